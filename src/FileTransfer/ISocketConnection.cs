namespace FileTransfer
{
    using System;

    /// <summary>
    /// The connected stream socket an engine talks through (TcpSocketClient): addresses and socket
    /// options, the receive delimiter and read size, pausing and dispatching, and sending.
    /// </summary>
    internal interface ISocketConnection
    {
        string RemoteHost();
        void RemoteHost(string name);
        int RemotePort();
        void RemotePort(int port);
        string LocalHost();
        void LocalHost(string name);
        int LocalPort();
        void LocalPort(int port);
        bool PreferIPv6();
        void PreferIPv6(bool value);
        int ReceiveBufferSize();
        void ReceiveBufferSize(int size);
        int SendBufferSize();
        void SendBufferSize(int size);
        void ExclusiveAddress(bool value);
        bool Linger();
        void LingerEnabled(bool value);
        int LingerTime();
        void LingerTime(int seconds);
        bool KeepAlive();
        void KeepAlive(bool value);
        int KeepAliveTime();
        void KeepAliveTime(int value);
        int KeepAliveInterval();
        void KeepAliveInterval(int value);
        bool Debug();
        void Debug(bool value);
        bool Blocking();
        void Blocking(bool value);
        void SendOutOfBand(byte[] data);
        void SwapSocket(object socket);
        object GetActiveSocket();
        void SetIsReady(bool value);
        bool IsPaused();
        void SetPaused(bool value);
        void SetFlushing(bool value);
        void SetDelimiter(byte[] value);
        void SetMaxReadSize(int value);
        int GetPendingBytes();
        bool IsDispatching();
        void SetDispatching(bool value);
        long GetMaxBytesPerSecond();
        void SetMaxBytesPerSecond(long value);
        bool IsOpen2();
        void SetOpen(bool value);
        void Dispatch();
        void Close(bool prepare, bool wait);
        void Send(byte[] data);
        void Write(byte[] data, int offset, int count);
        void WriteSegment(byte[] data, int offset, int count, int mode);
    }
}
