using System;
using System.Net.Sockets;


namespace CoreFrameworkLibrary.Networking
{
    /// <summary>
    /// Delegate to carry out a task when connection has completed
    /// The need of the delegate arises because some initalization 
    /// needs to be done depending on the type of connection e.g.
    /// start receive calls
    /// </summary>
    /// <param name="Context"></param>
    public delegate void OnAsyncConnectionEvent(AsyncConnectionContext Context);

    /// <summary>
    /// Transfer logic on a data buffer
    /// </summary>
    /// <param name="Buffer"></param>
    public delegate void OnAsyncDataCallback(AsyncConnectionContext Context, byte[] Buffer, int Length);

    /// <summary>
    /// Called when client wants to connect
    /// </summary>
    /// <param name="Context"></param>
    public delegate void ClientConnectEvent(TcpClientContext Context);

    /// <summary>
    /// Called when data was received from the client
    /// </summary>
    /// <param name="Data"></param>
    /// <param name="DataLength"></param>
    /// <param name="Context"></param>
    public delegate void OnData(byte[] Data, UInt32 DataLength, TcpClientContext Context);
}
