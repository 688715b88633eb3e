using System.Security.Principal;
using Zyan.Communication.Security;

namespace VelriFen.RemoteControl
{
  /// <summary>
  /// Accepts a remote-control client whose "Password" matches this station's remote password; the
  /// client's "remotecontrol" value (its machine name) becomes the session's identity name.
  /// </summary>
  public class ClientNamePasswordAuthProvider : IAuthenticationProvider
  {
    public AuthResponseMessage Authenticate(AuthRequestMessage authRequest)
    {
      if ((string)authRequest.Credentials["Password"] == ld.AppCore.Config.REMOTE_TCPServerPassword)
      {
        return new AuthResponseMessage
        {
          Success = true,
          AuthenticatedIdentity = new GenericIdentity((string)authRequest.Credentials["remotecontrol"])
        };
      }
      return new AuthResponseMessage { Success = false, ErrorMessage = "Invalid password" };
    }
  }
}
