// Stand-in for Zyan.Communication: the duplex TCP protocol setups of host and client.
using System;
using Zyan.Communication.Security;

namespace Zyan.Communication.Protocols.Tcp
{
  /// <summary>
  /// Host side: the port to listen on and the provider that checks logons. The encryption flag is
  /// accepted, but this stand-in does not encrypt.
  /// </summary>
  public class TcpDuplexServerProtocolSetup
  {
    internal int Port { get; private set; }
    internal IAuthenticationProvider AuthenticationProvider { get; private set; }

    public TcpDuplexServerProtocolSetup(int tcpPort, IAuthenticationProvider authProvider, bool encryption)
    {
      Port = tcpPort;
      AuthenticationProvider = authProvider;
    }
  }

  /// <summary>
  /// Client side of the duplex TCP protocol; the encryption flag is accepted, but this stand-in
  /// does not encrypt.
  /// </summary>
  public class TcpDuplexClientProtocolSetup
  {
    public TcpDuplexClientProtocolSetup(bool encryption)
    {
    }
  }
}
