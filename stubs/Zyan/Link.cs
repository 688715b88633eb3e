// Stand-in for Zyan.Communication: the duplex TCP link that both ZyanComponentHost and
// ZyanConnection speak over. Each message is a BinaryFormatter graph sent as a length-prefixed frame;
// either end may send requests, and answers are matched to requests by their Id.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;

namespace Zyan.Communication
{
  internal enum MessageKind { Logon, Logoff, Call, Subscribe, Unsubscribe, Ping, Callback, Answer }

  [Serializable]
  internal sealed class Message
  {
    public MessageKind Kind;
    public int Id;
    public string Target;      // host name (Logon) or interface full name (Call, Subscribe, Unsubscribe)
    public string Member;      // method or event name
    public string[] Signature; // parameter type names of the called method
    public object[] Args;
    public int HandlerId;      // client-side handler of an event subscription
    public Hashtable Credentials;
    public object Result;
    public Exception Error;

    public static string[] SignatureOf(MethodInfo method)
    {
      return method.GetParameters().Select(p => p.ParameterType.FullName).ToArray();
    }
  }

  internal sealed class Link
  {
    private readonly TcpClient _client;
    private readonly NetworkStream _stream;
    private readonly object _writeLock = new object();
    private readonly Dictionary<int, Pending> _pending = new Dictionary<int, Pending>();
    private readonly Func<Message, Message> _onRequest;
    private int _nextId;
    private volatile bool _closed;

    private sealed class Pending
    {
      public readonly ManualResetEvent Done = new ManualResetEvent(false);
      public Message Answer;
    }

    /// <summary>
    /// Raised once when the link is closed, by either end.
    /// </summary>
    public event EventHandler Closed;

    public Link(TcpClient client, Func<Message, Message> onRequest)
    {
      _client = client;
      _client.NoDelay = true;
      _stream = client.GetStream();
      _onRequest = onRequest;
      RemoteAddress = ((System.Net.IPEndPoint)client.Client.RemoteEndPoint).Address.ToString();
    }

    /// <summary>
    /// Starts reading; called once the owner has stored the link.
    /// </summary>
    public void Start()
    {
      new Thread(ReadLoop) { IsBackground = true, Name = "Zyan link" }.Start();
    }

    public string RemoteAddress { get; private set; }

    public bool IsClosed { get { return _closed; } }

    /// <summary>
    /// Sends a request and waits for its answer; a broken link throws RemotingException.
    /// </summary>
    public Message Request(Message request)
    {
      Pending pending = new Pending();
      lock (_pending)
      {
        if (_closed)
          throw new RemotingException("The connection is closed.");
        request.Id = ++_nextId;
        _pending[request.Id] = pending;
      }
      Send(request);
      pending.Done.WaitOne();
      if (pending.Answer == null)
        throw new RemotingException("The connection was closed before an answer arrived.");
      return pending.Answer;
    }

    private void Send(Message message)
    {
      MemoryStream buffer = new MemoryStream();
      buffer.Position = 4;
      new BinaryFormatter().Serialize(buffer, message);
      byte[] frame = buffer.GetBuffer();
      int length = (int)buffer.Length - 4;
      BitConverter.GetBytes(length).CopyTo(frame, 0);
      try
      {
        lock (_writeLock)
          _stream.Write(frame, 0, length + 4);
      }
      catch (Exception ex)
      {
        Close();
        throw new RemotingException("The connection is closed.", ex);
      }
    }

    private void ReadLoop()
    {
      try
      {
        byte[] header = new byte[4];
        while (ReadExactly(header))
        {
          byte[] body = new byte[BitConverter.ToInt32(header, 0)];
          if (!ReadExactly(body))
            break;
          Message message = (Message)new BinaryFormatter().Deserialize(new MemoryStream(body));
          if (message.Kind == MessageKind.Answer)
          {
            Pending pending;
            lock (_pending)
            {
              if (_pending.TryGetValue(message.Id, out pending))
                _pending.Remove(message.Id);
            }
            if (pending != null)
            {
              pending.Answer = message;
              pending.Done.Set();
            }
          }
          else
          {
            // Requests run off the reading thread, so a request may itself wait for an answer
            // from the other end (a callback during a call).
            ThreadPool.QueueUserWorkItem(_ => Answer(message));
          }
        }
      }
      catch { }
      Close();
    }

    private void Answer(Message request)
    {
      Message answer;
      try
      {
        answer = _onRequest(request);
      }
      catch (Exception ex)
      {
        answer = new Message { Error = ex };
      }
      answer.Kind = MessageKind.Answer;
      answer.Id = request.Id;
      try
      {
        Send(answer);
      }
      catch (System.Runtime.Serialization.SerializationException ex)
      {
        // A result or exception that cannot cross the link is reported by its text.
        Send(new Message { Kind = MessageKind.Answer, Id = request.Id, Error = new RemotingException(ex.Message) });
      }
      catch { }
    }

    private bool ReadExactly(byte[] buffer)
    {
      int offset = 0;
      while (offset < buffer.Length)
      {
        int read = _stream.Read(buffer, offset, buffer.Length - offset);
        if (read <= 0)
          return false;
        offset += read;
      }
      return true;
    }

    public void Close()
    {
      List<Pending> waiting;
      lock (_pending)
      {
        if (_closed)
          return;
        _closed = true;
        waiting = new List<Pending>(_pending.Values);
        _pending.Clear();
      }
      try { _client.Close(); }
      catch { }
      foreach (Pending pending in waiting)
        pending.Done.Set();
      try
      {
        Closed?.Invoke(this, EventArgs.Empty);
      }
      catch { }
    }
  }
}
