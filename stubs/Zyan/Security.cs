// Stand-in for Zyan.Communication: the logon credentials a client sends and the authentication
// provider through which the host accepts or refuses them.
using System;
using System.Collections;
using System.Security.Principal;

namespace Zyan.Communication.Security
{
  /// <summary>
  /// Logon credentials, a set of named values (for example "Password").
  /// </summary>
  public class AuthCredentials
  {
    internal Hashtable Values { get; private set; }

    public AuthCredentials(Hashtable values)
    {
      Values = values;
    }

    public static implicit operator AuthCredentials(Hashtable values)
    {
      return new AuthCredentials(values);
    }
  }

  /// <summary>
  /// Decides on the host whether a client's logon is accepted.
  /// </summary>
  public interface IAuthenticationProvider
  {
    AuthResponseMessage Authenticate(AuthRequestMessage authRequest);
  }

  public class AuthRequestMessage
  {
    public Hashtable Credentials { get; set; }
  }

  public class AuthResponseMessage
  {
    public bool Success { get; set; }
    public string ErrorMessage { get; set; }
    /// <summary>
    /// The identity a successful logon runs under; its Name reaches the host's logon events.
    /// </summary>
    public IIdentity AuthenticatedIdentity { get; set; }
  }
}
