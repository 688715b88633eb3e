// Stand-in for Zyan.Communication: the client's connection to a ZyanComponentHost, the transparent
// proxies whose calls and event subscriptions run on the host, and the events that report a lost
// link, a needed logon and a failed call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Serialization;
using System.Threading;
using Zyan.Communication.Protocols.Tcp;
using Zyan.Communication.Security;

namespace Zyan.Communication
{
  /// <summary>
  /// Thrown by the host for a call whose session has ended or never began.
  /// </summary>
  [Serializable]
  public class InvalidSessionException : Exception
  {
    public InvalidSessionException(string message) : base(message) { }

    protected InvalidSessionException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }

  public class DisconnectedEventArgs : EventArgs
  {
    /// <summary>
    /// Set by a handler to make the connection log on again.
    /// </summary>
    public bool Retry { get; set; }
  }

  public class NewLogonNeededEventArgs : EventArgs
  {
    public AuthCredentials Credentials { get; set; }
    public bool Cancel { get; set; }
  }

  public enum ZyanErrorAction
  {
    ThrowException,
    Retry,
    Ignore
  }

  public class ZyanErrorEventArgs : EventArgs
  {
    internal ZyanErrorEventArgs(Exception exception)
    {
      Exception = exception;
    }

    public Exception Exception { get; private set; }
    /// <summary>
    /// What the failed call does next: throw (the default), run again, or return the default value.
    /// </summary>
    public ZyanErrorAction Action { get; set; }
  }

  public class ZyanConnection : IDisposable
  {
    private readonly string _host;
    private readonly int _port;
    private readonly string _componentHostName;
    private readonly bool _autoLoginOnExpiredSession;
    private AuthCredentials _credentials;
    private Link _link;
    private readonly Dictionary<int, Delegate> _handlers = new Dictionary<int, Delegate>();
    private int _nextHandlerId;
    private readonly Timer _pollingTimer;
    private TimeSpan _pollingInterval = TimeSpan.FromMinutes(1);
    private bool _pollingEnabled;
    private int _polling;

    public event EventHandler<DisconnectedEventArgs> Disconnected;
    public event EventHandler Reconnected;
    public event EventHandler<NewLogonNeededEventArgs> NewLogonNeeded;
    public event EventHandler<ZyanErrorEventArgs> Error;

    /// <summary>
    /// Connects to tcpex://host:port/hostname and logs on; a refused logon throws.
    /// </summary>
    public ZyanConnection(string serverUrl, TcpDuplexClientProtocolSetup protocolSetup, AuthCredentials credentials, bool autoLoginOnExpiredSession, bool keepSessionAlive)
    {
      Uri uri = new Uri(serverUrl);
      _host = uri.Host;
      _port = uri.Port;
      _componentHostName = uri.AbsolutePath.Trim('/');
      _autoLoginOnExpiredSession = autoLoginOnExpiredSession;
      _credentials = credentials;
      _pollingTimer = new Timer(Poll);
      try
      {
        Logon(credentials);
      }
      catch
      {
        Dispose();
        throw;
      }
    }

    /// <summary>
    /// How often the link to the host is checked while PollingEnabled.
    /// </summary>
    public TimeSpan PollingInterval
    {
      get { return _pollingInterval; }
      set
      {
        _pollingInterval = value;
        if (_pollingEnabled)
          _pollingTimer.Change(value, value);
      }
    }

    public bool PollingEnabled
    {
      get { return _pollingEnabled; }
      set
      {
        _pollingEnabled = value;
        if (value)
          _pollingTimer.Change(_pollingInterval, _pollingInterval);
        else
          _pollingTimer.Change(Timeout.Infinite, Timeout.Infinite);
      }
    }

    public T CreateProxy<T>()
    {
      return (T)new ZyanProxy(typeof(T), this).GetTransparentProxy();
    }

    /// <summary>
    /// Logs on again (opening a new link if the old one is gone). Without autoLoginOnExpiredSession
    /// NewLogonNeeded supplies the credentials or cancels.
    /// </summary>
    public bool Reconnect()
    {
      AuthCredentials credentials = _credentials;
      if (!_autoLoginOnExpiredSession && (NewLogonNeeded != null))
      {
        NewLogonNeededEventArgs e = new NewLogonNeededEventArgs { Credentials = credentials };
        NewLogonNeeded(this, e);
        if (e.Cancel)
          return false;
        credentials = e.Credentials;
      }
      try
      {
        Logon(credentials);
      }
      catch
      {
        return false;
      }
      _credentials = credentials;
      Reconnected?.Invoke(this, EventArgs.Empty);
      if (_pollingEnabled)
        _pollingTimer.Change(_pollingInterval, _pollingInterval);
      return true;
    }

    private void Logon(AuthCredentials credentials)
    {
      Link link = _link;
      if ((link == null) || link.IsClosed)
      {
        link = new Link(new TcpClient(_host, _port), HandleCallback);
        link.Closed += LinkClosed;
        _link = link;
        link.Start();
      }
      // The host forgets a session's subscriptions, so handlers of an earlier session are dropped.
      lock (_handlers)
        _handlers.Clear();
      Message answer = link.Request(new Message { Kind = MessageKind.Logon, Target = _componentHostName, Credentials = (credentials != null) ? credentials.Values : null });
      if (answer.Error != null)
        throw answer.Error;
    }

    private void LinkClosed(object sender, EventArgs e)
    {
      // A lost link is reported by the next poll, which runs at once.
      if ((sender == _link) && _pollingEnabled)
        _pollingTimer.Change(TimeSpan.Zero, _pollingInterval);
    }

    private void Poll(object state)
    {
      if (Interlocked.Exchange(ref _polling, 1) == 1)
        return;
      try
      {
        Link link = _link;
        if (link == null)
          return;
        link.Request(new Message { Kind = MessageKind.Ping });
      }
      catch (Exception)
      {
        _pollingTimer.Change(Timeout.Infinite, Timeout.Infinite);
        DisconnectedEventArgs e = new DisconnectedEventArgs();
        Disconnected?.Invoke(this, e);
        if (e.Retry)
          Reconnect();
      }
      finally
      {
        Interlocked.Exchange(ref _polling, 0);
      }
    }

    /// <summary>
    /// Runs a client handler of a host event and returns its result to the host.
    /// </summary>
    private Message HandleCallback(Message request)
    {
      Delegate handler;
      lock (_handlers)
        _handlers.TryGetValue(request.HandlerId, out handler);
      if (handler == null)
        throw new RemotingException("No handler subscribed under this connection.");
      try
      {
        return new Message { Result = handler.DynamicInvoke(request.Args) };
      }
      catch (TargetInvocationException ex)
      {
        throw ex.InnerException;
      }
    }

    internal object Send(Message request)
    {
      Link link = _link;
      if (link == null)
        throw new RemotingException("The connection is closed.");
      Message answer = link.Request(request);
      if (answer.Error != null)
        throw answer.Error;
      return answer.Result;
    }

    internal int AddHandler(Delegate handler)
    {
      lock (_handlers)
      {
        _handlers[++_nextHandlerId] = handler;
        return _nextHandlerId;
      }
    }

    /// <summary>
    /// Forgets an equal handler and returns its ID, or 0 if none was subscribed.
    /// </summary>
    internal int RemoveHandler(Delegate handler)
    {
      lock (_handlers)
      {
        int id = _handlers.FirstOrDefault(h => h.Value.Equals(handler)).Key;
        _handlers.Remove(id);
        return id;
      }
    }

    internal void OnError(ZyanErrorEventArgs e)
    {
      Error?.Invoke(this, e);
    }

    /// <summary>
    /// Logs off and closes the link.
    /// </summary>
    public void Dispose()
    {
      _pollingEnabled = false;
      _pollingTimer.Dispose();
      Link link = _link;
      _link = null;
      if (link != null)
      {
        try
        {
          link.Request(new Message { Kind = MessageKind.Logoff });
        }
        catch { }
        link.Close();
      }
    }
  }

  /// <summary>
  /// Transparent proxy of a host component: method calls are sent to the host, and adding or
  /// removing an event handler subscribes or unsubscribes it on the host's instance.
  /// </summary>
  internal sealed class ZyanProxy : RealProxy
  {
    private readonly Type _interfaceType;
    private readonly ZyanConnection _connection;

    public ZyanProxy(Type interfaceType, ZyanConnection connection) : base(interfaceType)
    {
      _interfaceType = interfaceType;
      _connection = connection;
    }

    public override IMessage Invoke(IMessage msg)
    {
      IMethodCallMessage call = (IMethodCallMessage)msg;
      MethodInfo method = (MethodInfo)call.MethodBase;
      while (true)
      {
        try
        {
          return new ReturnMessage(Forward(method, call.Args), null, 0, call.LogicalCallContext, call);
        }
        catch (Exception ex)
        {
          ZyanErrorEventArgs e = new ZyanErrorEventArgs(ex);
          _connection.OnError(e);
          if (e.Action == ZyanErrorAction.Retry)
            continue;
          if (e.Action == ZyanErrorAction.Ignore)
          {
            object none = method.ReturnType.IsValueType && (method.ReturnType != typeof(void)) ? Activator.CreateInstance(method.ReturnType) : null;
            return new ReturnMessage(none, null, 0, call.LogicalCallContext, call);
          }
          return new ReturnMessage(ex, call);
        }
      }
    }

    private object Forward(MethodInfo method, object[] args)
    {
      EventInfo subscribed = _interfaceType.GetEvents().FirstOrDefault(ev => ev.GetAddMethod() == method);
      if (subscribed != null)
      {
        int id = _connection.AddHandler((Delegate)args[0]);
        try
        {
          return _connection.Send(new Message { Kind = MessageKind.Subscribe, Target = _interfaceType.FullName, Member = subscribed.Name, HandlerId = id });
        }
        catch
        {
          _connection.RemoveHandler((Delegate)args[0]);
          throw;
        }
      }
      EventInfo unsubscribed = _interfaceType.GetEvents().FirstOrDefault(ev => ev.GetRemoveMethod() == method);
      if (unsubscribed != null)
      {
        int id = _connection.RemoveHandler((Delegate)args[0]);
        return (id == 0) ? null : _connection.Send(new Message { Kind = MessageKind.Unsubscribe, Target = _interfaceType.FullName, Member = unsubscribed.Name, HandlerId = id });
      }
      return _connection.Send(new Message { Kind = MessageKind.Call, Target = _interfaceType.FullName, Member = method.Name, Signature = Message.SignatureOf(method), Args = args });
    }
  }
}
