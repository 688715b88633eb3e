/*
 * Hosts the playout remote-control service over a Zyan TCP duplex channel on a configurable port,
 * and tracks logged-on clients by identity name. StartServer first tears down any previous host
 * through StopServer. It then registers one shared VelriFenPlayoutService, hooks login events and
 * enables discovery. StopServer undoes these steps, ends every tracked session and disposes the
 * host. The service reference doubles as the running flag, and DispatchCommand forwards commands
 * from the application to that service while the server runs.
 */
using System;
using Zyan.Communication;
using Zyan.Communication.Protocols.Tcp;
using System.Collections.Concurrent;

namespace VelriFen.RemoteControl
{


  public class RemoteControlPlayoutServer : IDisposable
  {
    private ZyanComponentHost _host;
    private VelriFenPlayoutService _service;
    /// <summary>
    /// The default value is replaced by the constructor argument.
    /// </summary>
    private int _port = 9142;
    /// <summary>
    /// Maps each client identity name to its session ID. There is one entry per name, and a new
    /// login under the same name replaces the old session.
    /// </summary>
    public ConcurrentDictionary<string, Guid> ActiveClients { get; set; }
    public RemoteControlPlayoutServer(int port)
    {
      _port = port;
      ActiveClients = new ConcurrentDictionary<string, Guid>();
    }

    public int Port { get { return _port; } }

    public bool IsStarted
    {
      get
      {
        return _service != null;
      }
    }


    // Startet den Server
    public void StartServer()
    {
      StopServer();
      try
      {
        if (_host == null)
        {
          var tcpServerProtocol = new TcpDuplexServerProtocolSetup(Port, new ClientNamePasswordAuthProvider(), true);
          _host = new ZyanComponentHost("VelriFenRemoteControlPlayoutServer", tcpServerProtocol);
        }
        _host.PollingEventTracingEnabled = true;
        _host.RegisterComponent<IVelriFenPlayoutService, VelriFenPlayoutService>(ActivationType.Singleton);
        // As a singleton, this instance is the one remote clients call, so DispatchCommand and
        // remote calls share it. _service is set only after registration succeeds, so IsStarted
        // stays false when setup throws.
        _service = _host.GetComponentInstance(_host.GetRegistration(typeof(IVelriFenPlayoutService))) as VelriFenPlayoutService;

        _host.ClientLoggedOn += _host_ClientLoggedOn;
        _host.ClientLoggedOff += _host_ClientLoggedOff;
        _host.ClientSessionTerminated += _host_ClientSessionTerminated;

        _host.EnableDiscovery();
      }
      catch { }

      // Runs whether or not startup threw, so the displayed status follows IsStarted.
      ld.AppCore.MainWindow.UpdateRemotePlayoutServerStatus();

    }

    private void _host_ClientSessionTerminated(object sender, LoginEventArgs e)
    {
      if (VelriFen_ONAIR.DebugLogger != null)
        VelriFen_ONAIR.DebugLogger.Enqueue($"C_SessionTerminated: {e.Timestamp.ToString()} : {e.Identity.Name} : {e.ClientAddress}");
      Guid val;
      ActiveClients.TryRemove(e.Identity.Name, out val);
    }

    private void _host_ClientLoggedOff(object sender, LoginEventArgs e)
    {
      if (VelriFen_ONAIR.DebugLogger != null)
        VelriFen_ONAIR.DebugLogger.Enqueue($"C_LoginOff: {e.Timestamp.ToString()} : {e.Identity.Name} : {e.ClientAddress}");
      Guid val;
      ActiveClients.TryRemove(e.Identity.Name, out val);
    }

    private void _host_ClientLoggedOn(object sender, LoginEventArgs e)
    {
      if (VelriFen_ONAIR.DebugLogger != null)
        VelriFen_ONAIR.DebugLogger.Enqueue($"C_LoginOn: {e.Timestamp.ToString()} : {e.Identity.Name} : {e.ClientAddress}");
      // AddOrUpdate stores the session ID for a new name and replaces it when the same name logs
      // on again.
      ActiveClients.AddOrUpdate(e.Identity.Name, ServerSession.CurrentSession.SessionID, (key, oldValue) => ServerSession.CurrentSession.SessionID);
    }

    // Stoppt den Server (beendet den Listener und gibt Ressourcen frei)
    public void StopServer()
    {
      // Cleared first, so IsStarted reports false even if the teardown below fails.
      _service = null;
      try
      {
        if (_host != null)
        {
          try
          {
            _host.PollingEventTracingEnabled = false;
            _host.DisableDiscovery();
            _host.UnregisterComponent<IVelriFenPlayoutService>();
            _host.ClientLoggedOn -= _host_ClientLoggedOn;
            _host.ClientLoggedOff -= _host_ClientLoggedOff;
            _host.ClientSessionTerminated -= _host_ClientSessionTerminated;
          }
          catch { }
          try
          {
            if (_host.SessionManager != null)
            {
              // Sessions in ActiveClients are ended before the session manager is disposed. The
              // logoff handlers are already detached at this point, so those entries are not
              // removed from the dictionary.
              foreach (var item in ActiveClients.Values)
              {
                _host.SessionManager.TerminateSession(item);
              }
              _host.SessionManager.Dispose();
            }
          }
          catch { }

          _host.Dispose();
          _host = null;
        }
      }
      catch { }
      ld.AppCore.MainWindow.UpdateRemotePlayoutServerStatus();
    }

    // Methode, um Befehle an den Service zu übergeben (vom Hauptprogramm aufzurufen)
    public string DispatchCommand(string command)
    {
      if (_service != null)
      {
        return _service.RaiseCommandReceived(command);
      }
      return "Not Ok";
    }

    public void Dispose()
    {
      StopServer();
    }
  }
}
