namespace FileTransfer
{
    // The callbacks that the remote-execution, mail and XMPP engines make on the component that
    // owns them: one interface per component, members as the engines call them.

    /// <summary>Rexec, through BufferedDataSession.</summary>
    internal interface IRexecHost
    {
        void FireConnected(int statusCode, string description);
        void FireConnectionStatus(string connectionEvent, int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireError(int errorCode, string description);
        void FireStderr(byte[] text, bool EOL);
        void FireStdout(byte[] text, bool EOL);
    }

    /// <summary>Rshell, through ConnectionEventForwarder.</summary>
    internal interface IShellComponent
    {
        void FireConnected(int statusCode, string description);
        void FireConnectionStatus(string connectionEvent, int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireError(int errorCode, string description);
        void FireStderr(byte[] text, bool EOL);
        void FireStdout(byte[] text, bool EOL);
    }

    /// <summary>Htmlmailer, through TransformWriter.</summary>
    internal interface IMailComponent
    {
        void FireConnectionStatus(string connectionEvent, int statusCode, string description);
        void FireEndTransfer(int direction);
        void FireError(int errorCode, string description);
        void FirePITrail(int direction, string message);
        void FireStartTransfer(int direction);
        void FireTransfer(int direction, long bytesTransferred, int percentDone);
    }

    /// <summary>The file mailer's owner, through FileMailerSession.</summary>
    internal interface IFileMailerComponent
    {
        void FireConnectionStatus(string connectionEvent, int statusCode, string description);
        void FireEndTransfer(int direction);
        void FireError(int errorCode, string description);
        void FirePITrail(int direction, string message);
        void FireStartTransfer(int direction);
        void FireTransfer(int direction, long bytesTransferred, int percentDone);
    }

    /// <summary>Xmpp, through ClientSession.</summary>
    internal interface IEventHost
    {
        void FireBuddyUpdate(int buddyIdx);
        void FireConnected(int statusCode, string description);
        void FireConnectionStatus(string connectionEvent, int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireEndTransfer(int direction, string fileId, string filename, bool success);
        void FireError(int errorCode, string description);
        void FireIQ(string iq, string id, string from, string iqType, bool[] ignore);
        void FireMessageIn(string messageId, string from, string domain, string resource, int messageType, string subject, string messageThread, string messageText, string messageHTML, string other);
        void FirePITrail(int direction, string pi);
        void FirePresence(string user, string domain, string resource, int availability, string status);
        void FireReadyToSend();
        void FireStartTransfer(int direction, string fileId, string user, string domain, string resource, string[] filename, string datetime, long size, bool[] accept);
        void FireSubscriptionRequest(string from, string domain, bool[] accept);
        void FireSync();
        void FireTransfer(int direction, string fileId, string filename, long bytesTransferred, int percentDone, byte[] text, bool[] cancel);
    }
}
