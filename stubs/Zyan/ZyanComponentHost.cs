// Stand-in for Zyan.Communication: the host that listens on a TCP port, checks client logons,
// keeps their sessions and runs their calls and event subscriptions on the registered components.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting;
using System.Security;
using System.Security.Principal;
using System.Threading;
using Zyan.Communication.Protocols.Tcp;
using Zyan.Communication.Security;

namespace Zyan.Communication
{
  /// <summary>
  /// This stub has only Singleton. Zyan's ActivationType also has SingleCall, which creates a new
  /// component instance for each call.
  /// </summary>
  public enum ActivationType
  {
    /// <summary>
    /// One instance serves every client.
    /// </summary>
    Singleton
  }

  /// <summary>
  /// A component published by a host under its interface.
  /// </summary>
  public class ComponentRegistration
  {
    internal Type InterfaceType;
    internal Type ImplementationType;
    internal object SingletonInstance;
  }

  public class LoginEventArgs : EventArgs
  {
    internal LoginEventArgs(ServerSession session)
    {
      Timestamp = DateTime.Now;
      Identity = session.Identity;
      ClientAddress = session.ClientAddress;
    }

    public DateTime Timestamp { get; private set; }
    public IIdentity Identity { get; private set; }
    public string ClientAddress { get; private set; }
  }

  /// <summary>
  /// A logged-on client. CurrentSession is the session whose logon or call the current thread
  /// handles.
  /// </summary>
  public class ServerSession
  {
    [ThreadStatic]
    private static ServerSession _currentSession;

    internal IIdentity Identity;
    internal string ClientAddress;
    internal readonly List<Subscription> Subscriptions = new List<Subscription>();

    public static ServerSession CurrentSession
    {
      get { return _currentSession; }
      internal set { _currentSession = value; }
    }

    public Guid SessionID { get; internal set; }
  }

  /// <summary>
  /// A client's handler subscribed to an event of a component; raising the event asks the client
  /// to run its handler and brings back the handler's return value.
  /// </summary>
  internal sealed class Subscription
  {
    public int HandlerId;
    public EventInfo Event;
    public object Instance;
    public Delegate Handler;
    public Link Link;

    public object Raise(object[] args)
    {
      Message answer = Link.Request(new Message { Kind = MessageKind.Callback, HandlerId = HandlerId, Args = args });
      if (answer.Error != null)
        throw answer.Error;
      return answer.Result;
    }
  }

  /// <summary>
  /// The host's sessions by ID.
  /// </summary>
  public class SessionManager : IDisposable
  {
    private readonly ZyanComponentHost _host;
    private readonly Dictionary<Guid, ServerSession> _sessions = new Dictionary<Guid, ServerSession>();

    internal SessionManager(ZyanComponentHost host)
    {
      _host = host;
    }

    internal void Add(ServerSession session)
    {
      lock (_sessions)
        _sessions[session.SessionID] = session;
    }

    internal bool IsActive(ServerSession session)
    {
      lock (_sessions)
        return (session != null) && _sessions.ContainsKey(session.SessionID);
    }

    /// <summary>
    /// Forgets the session and drops its event subscriptions; false if it had already ended.
    /// </summary>
    internal bool End(ServerSession session)
    {
      lock (_sessions)
      {
        if (!_sessions.Remove(session.SessionID))
          return false;
      }
      lock (session.Subscriptions)
      {
        foreach (Subscription subscription in session.Subscriptions)
          subscription.Event.RemoveEventHandler(subscription.Instance, subscription.Handler);
        session.Subscriptions.Clear();
      }
      return true;
    }

    /// <summary>
    /// Ends a client's session; its link stays open, and its next call is refused with
    /// InvalidSessionException until it logs on again.
    /// </summary>
    public void TerminateSession(Guid sessionID)
    {
      ServerSession session;
      lock (_sessions)
        _sessions.TryGetValue(sessionID, out session);
      if ((session != null) && End(session))
        _host.OnClientSessionTerminated(session);
    }

    public void Dispose()
    {
      List<ServerSession> sessions;
      lock (_sessions)
        sessions = _sessions.Values.ToList();
      foreach (ServerSession session in sessions)
        End(session);
    }
  }

  public class ZyanComponentHost : IDisposable
  {
    private readonly string _name;
    private readonly IAuthenticationProvider _authProvider;
    private readonly TcpListener _listener;
    private readonly Dictionary<string, ComponentRegistration> _registrations = new Dictionary<string, ComponentRegistration>();
    private readonly List<Link> _links = new List<Link>();
    private bool _discoveryEnabled;

    public event EventHandler<LoginEventArgs> ClientLoggedOn;
    public event EventHandler<LoginEventArgs> ClientLoggedOff;
    public event EventHandler<LoginEventArgs> ClientSessionTerminated;

    /// <summary>
    /// Starts listening on the protocol's port at once; clients reach it as
    /// tcpex://host:port/name.
    /// </summary>
    public ZyanComponentHost(string name, TcpDuplexServerProtocolSetup protocolSetup)
    {
      _name = name;
      _authProvider = protocolSetup.AuthenticationProvider;
      SessionManager = new SessionManager(this);
      _listener = new TcpListener(IPAddress.Any, protocolSetup.Port);
      _listener.Start();
      new Thread(AcceptLoop) { IsBackground = true, Name = "Zyan host " + name }.Start();
    }

    public SessionManager SessionManager { get; private set; }

    public bool PollingEventTracingEnabled { get; set; }

    public void EnableDiscovery()
    {
      // Here enabling discovery only sets a flag, which nothing in this stub reads. In Zyan,
      // EnableDiscovery starts a discovery service that answers clients searching the network for
      // the host.
      _discoveryEnabled = true;
    }

    public void DisableDiscovery()
    {
      _discoveryEnabled = false;
    }

    public void RegisterComponent<I, T>(ActivationType activationType) where T : I
    {
      lock (_registrations)
        _registrations[typeof(I).FullName] = new ComponentRegistration { InterfaceType = typeof(I), ImplementationType = typeof(T) };
    }

    public void UnregisterComponent<I>()
    {
      lock (_registrations)
        _registrations.Remove(typeof(I).FullName);
    }

    public ComponentRegistration GetRegistration(Type interfaceType)
    {
      lock (_registrations)
        return _registrations[interfaceType.FullName];
    }

    /// <summary>
    /// The registration's one instance, created on first use.
    /// </summary>
    public object GetComponentInstance(ComponentRegistration registration)
    {
      lock (registration)
      {
        if (registration.SingletonInstance == null)
          registration.SingletonInstance = Activator.CreateInstance(registration.ImplementationType);
        return registration.SingletonInstance;
      }
    }

    private void AcceptLoop()
    {
      while (true)
      {
        TcpClient client;
        try
        {
          client = _listener.AcceptTcpClient();
        }
        catch
        {
          return;
        }
        // The link's session: none until the client logs on.
        ServerSession session = null;
        Link link = null;
        link = new Link(client, request => Handle(link, ref session, request));
        link.Closed += (sender, e) =>
        {
          lock (_links)
            _links.Remove(link);
          if ((session != null) && SessionManager.End(session))
            OnClientSessionTerminated(session);
        };
        lock (_links)
          _links.Add(link);
        link.Start();
      }
    }

    private Message Handle(Link link, ref ServerSession session, Message request)
    {
      if (request.Kind == MessageKind.Ping)
        return new Message();

      if (request.Kind == MessageKind.Logon)
      {
        if (request.Target != _name)
          throw new RemotingException("No component host named '" + request.Target + "' at this address.");
        AuthResponseMessage response = _authProvider.Authenticate(new AuthRequestMessage { Credentials = request.Credentials });
        if (!response.Success)
          throw new SecurityException(response.ErrorMessage);
        // A new logon on the same link replaces the earlier session.
        if (session != null)
          SessionManager.End(session);
        session = new ServerSession { SessionID = Guid.NewGuid(), Identity = response.AuthenticatedIdentity, ClientAddress = link.RemoteAddress };
        SessionManager.Add(session);
        ServerSession.CurrentSession = session;
        try
        {
          ClientLoggedOn?.Invoke(this, new LoginEventArgs(session));
        }
        finally
        {
          ServerSession.CurrentSession = null;
        }
        return new Message { Result = session.SessionID };
      }

      if (!SessionManager.IsActive(session))
        throw new InvalidSessionException("The session is not valid; log on first.");

      if (request.Kind == MessageKind.Logoff)
      {
        if (SessionManager.End(session))
          ClientLoggedOff?.Invoke(this, new LoginEventArgs(session));
        session = null;
        return new Message();
      }

      ComponentRegistration registration;
      lock (_registrations)
      {
        if (!_registrations.TryGetValue(request.Target, out registration))
          throw new RemotingException("No component registered for '" + request.Target + "'.");
      }
      object instance = GetComponentInstance(registration);

      ServerSession.CurrentSession = session;
      try
      {
        switch (request.Kind)
        {
          case MessageKind.Call:
            {
              MethodInfo method = new[] { registration.InterfaceType }.Concat(registration.InterfaceType.GetInterfaces())
                .SelectMany(i => i.GetMethods())
                .First(m => (m.Name == request.Member) && Message.SignatureOf(m).SequenceEqual(request.Signature));
              try
              {
                return new Message { Result = method.Invoke(instance, request.Args) };
              }
              catch (TargetInvocationException ex)
              {
                throw ex.InnerException;
              }
            }
          case MessageKind.Subscribe:
            {
              Subscription subscription = new Subscription { HandlerId = request.HandlerId, Event = registration.InterfaceType.GetEvent(request.Member), Instance = instance, Link = link };
              subscription.Handler = CreateForwarder(subscription);
              subscription.Event.AddEventHandler(instance, subscription.Handler);
              lock (session.Subscriptions)
                session.Subscriptions.Add(subscription);
              return new Message();
            }
          case MessageKind.Unsubscribe:
            {
              lock (session.Subscriptions)
              {
                Subscription subscription = session.Subscriptions.FirstOrDefault(s => s.HandlerId == request.HandlerId);
                if (subscription != null)
                {
                  subscription.Event.RemoveEventHandler(subscription.Instance, subscription.Handler);
                  session.Subscriptions.Remove(subscription);
                }
              }
              return new Message();
            }
          default:
            throw new RemotingException("Unexpected request " + request.Kind + ".");
        }
      }
      finally
      {
        ServerSession.CurrentSession = null;
      }
    }

    /// <summary>
    /// Builds a delegate of the event's type that hands its arguments to the subscription and
    /// returns what the client's handler returned.
    /// </summary>
    private static Delegate CreateForwarder(Subscription subscription)
    {
      MethodInfo invoke = subscription.Event.EventHandlerType.GetMethod("Invoke");
      ParameterExpression[] parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
      Expression call = Expression.Call(Expression.Constant(subscription), typeof(Subscription).GetMethod("Raise"),
        Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object)))));
      Expression body = invoke.ReturnType == typeof(void) ? call : Expression.Convert(call, invoke.ReturnType);
      return Expression.Lambda(subscription.Event.EventHandlerType, body, parameters).Compile();
    }

    internal void OnClientSessionTerminated(ServerSession session)
    {
      ClientSessionTerminated?.Invoke(this, new LoginEventArgs(session));
    }

    /// <summary>
    /// Stops listening and closes every client's link.
    /// </summary>
    public void Dispose()
    {
      _listener.Stop();
      List<Link> links;
      lock (_links)
        links = _links.ToList();
      foreach (Link link in links)
        link.Close();
    }
  }
}
