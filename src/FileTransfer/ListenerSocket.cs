/*
 * Wraps an IPv4 TCP socket that accepts connections. The constructor with an address binds and
 * listens at once, while the parameterless one leaves the socket unbound. Accepts use the
 * Begin/EndAccept pattern passed straight to the socket.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace FileTransfer {

internal sealed class ListenerSocket
{
    #region Constructors

    /// <summary>
    /// Bind or Listen throws a SocketException if, for example, the port is in use. listenQueue is
    /// the backlog of pending connections.
    /// </summary>
    internal ListenerSocket(int port, int listenQueue, IPAddress ipaddress) {
      socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
      pendingAccepts = 0;
      socket.Bind(new IPEndPoint(ipaddress, port));
      socket.Listen(listenQueue);
    }

    internal ListenerSocket() {
      socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
      pendingAccepts = 0;
    }

    #endregion

    #region Api

    internal void SetPendingAccepts(int value) {
      pendingAccepts = value;
    }
    
    internal IAsyncResult BeginAccept(AsyncCallback callback, object stateObject) {
      return socket.BeginAccept(callback, stateObject);
    }
    
    /// <summary>
    /// asyncResult must come from BeginAccept on this socket.
    /// </summary>
    internal Socket EndAccept(IAsyncResult asyncResult) {
      return socket.EndAccept(asyncResult);
    }

    internal void Close() {
      socket.Close();
    }

    #endregion

    #region Privates

    private Socket socket;
    private int pendingAccepts;

    #endregion
}
}
