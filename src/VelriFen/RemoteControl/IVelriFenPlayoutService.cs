using System;

namespace VelriFen.RemoteControl
{
  /// <summary>
  /// What a remote-control client sees of the playout service: it sends commands through
  /// ExecuteCommand, and the server reaches it through CommandReceived, whose handler's answer goes
  /// back to the server.
  /// </summary>
  public interface IVelriFenPlayoutService
  {
    event Func<string, string> CommandReceived;
    string ExecuteCommand(string command);
    void RaiseEvent(string name);
  }
}
