namespace FileTransfer
{
    // The callbacks each engine makes on the component that owns it: one interface per component,
    // holding exactly the events that engine raises. The component implements it and turns each
    // call into its .NET event.

    /// <summary>Events the engine raises on Imap.</summary>
    internal interface ClientEvents
    {
        void FireConnectionStatus(string connectionEvent, int statusCode, string description);
        void FireEndTransfer(int direction);
        void FireHeader(string field, string value);
        void FireMailboxACL(string mailbox, string user, string rights);
        void FireMailboxList(string mailbox, string separator, string flags);
        void FireMessageInfo(string messageId, string subject, string messageDate, string from, string flags, long size);
        void FireMessagePart(string partId, long size, string contentType, string filename, string contentEncoding, string parameters, string multipartMode, string contentId, string contentDisposition);
        void FirePITrail(int direction, string message);
        void FireStartTransfer(int direction);
        void FireTransfer(int direction, long bytesTransferred, int percentDone, string text);
    }

    /// <summary>Events the engine raises on Ping.</summary>
    internal interface IPingComponent
    {
        void FireError(int errorCode, string description);
        void FireResponse(int requestId, string responseSource, string responseStatus, int responseTime);
    }

    /// <summary>Events the engine raises on Xmlp.</summary>
    internal interface ContentHandler
    {
        void FireCharacters(byte[] text);
        void FireComment(string text);
        void FireEndElement(string nameSpace, string element, string QName, bool isEmpty);
        void FireEndPrefixMapping(string prefix);
        void FireError(int errorCode, string description);
        void FireEvalEntity(string entity, string[] value);
        void FireIgnorableWhitespace(string text);
        void FireMeta(string text);
        void FirePI(string text);
        void FireSpecialSection(string sectionId, string text);
        void FireStartElement(string nameSpace, string element, string QName, bool isEmpty);
        void FireStartPrefixMapping(string prefix, string URI);
    }


    /// <summary>Events the engine raises on Netclock.</summary>
    internal interface ErrorListener
    {
        void FireError(int errorCode, string description);
    }

    /// <summary>Events the engine raises on Whois.</summary>
    internal interface IComponentEngine
    {
        void FireConnected(int statusCode, string description);
        void FireConnectionStatus(string connectionEvent, int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireError(int errorCode, string description);
    }

    /// <summary>Events the engine raises on Udpport.</summary>
    internal interface IComponentHost
    {
        void FireDataIn(byte[] datagram, string sourceAddress, int sourcePort);
        void FireError(int errorCode, string description);
        void FireReadyToSend();
    }

    /// <summary>Events the engine raises on Icmpport.</summary>
    internal interface IEngineHost
    {
        void FireDataIn(int messageType, int messageSubType, byte[] messageData, int checksum, string sourceAddress);
        void FireError(int errorCode, string description);
    }

    /// <summary>Events the engine raises on Ipmonitor.</summary>
    internal interface IIpmonitorHost
    {
        void FireError(int errorCode, string description);
        void FireIPAddress(string ipAddress);
        void FireIPPacket(string sourceAddress, int sourcePort, string destinationAddress, int destinationPort, int IPVersion, int TOS, int id, int flags, int offset, int TTL, int checksum, int IPProtocol, byte[] payload);
    }

    /// <summary>Events the engine raises on Ipport.</summary>
    internal interface IIpportEngine
    {
        void FireConnected(int statusCode, string description);
        void FireConnectionStatus(string connectionEvent, int statusCode, string description);
        void FireDataIn(byte[] text, bool EOL);
        void FireDisconnected(int statusCode, string description);
        void FireError(int errorCode, string description);
        void FireReadyToSend();
    }

    /// <summary>Events the engine raises on Ldap.</summary>
    internal interface ILdapComponent
    {
        void FireConnected(int statusCode, string description);
        void FireConnectionStatus(string connectionEvent, int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireError(int errorCode, string description);
        void FireExtendedResponse(int messageId, string DN, int resultCode, string description, string responseName, byte[] responseValue);
        void FireResult(int messageId, string DN, int resultCode, string description);
        void FireSearchComplete(int messageId, string DN, int resultCode, string description);
        void FireSearchPage(int messageId, string DN, int resultCode, string description, bool[] cancelSearch);
        void FireSearchResult(int messageId, string DN);
        void FireSearchResultReference(int messageId, string ldapUrl);
    }

    /// <summary>Events the engine raises on Pop.</summary>
    internal interface IPopComponent
    {
        void FireConnectionStatus(string connectionEvent, int statusCode, string description);
        void FireEndTransfer(int direction);
        void FireError(int errorCode, string description);
        void FireHeader(string field, string value);
        void FireMessageList(int messageNumber, string messageUID, int messageSize);
        void FirePITrail(int direction, string message);
        void FireStartTransfer(int direction);
        void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text, bool EOL);
    }

    /// <summary>Events the engine raises on Mcast.</summary>
    internal interface IMulticastComponent
    {
        void FireDataIn(byte[] datagram, string sourceAddress, int sourcePort);
        void FireError(int errorCode, string description);
    }

    /// <summary>Events the engine raises on MailExchanger.</summary>
    internal interface INetComponent
    {
        void FireError(int errorCode, string description);
        void FireResponse(int requestId, string domain, string mailServer, int precedence, int timeToLive, int statusCode, string description, bool authoritative);
    }

    /// <summary>Events the engine raises on Netcode.</summary>
    internal interface INetcodeHost
    {
        void FireProgress(int percentDone);
    }

    /// <summary>Events the engine raises on Ipinfo.</summary>
    internal interface INetworkComponent
    {
        void FireError(int errorCode, string description);
        void FireRequestComplete(int requestId, int statusCode, string description);
    }

    /// <summary>Events the engine raises on the news component.</summary>
    internal interface INntpHost
    {
        void FireConnectionStatus(string connectionEvent, int statusCode, string description);
        void FireEndTransfer(int direction);
        void FireError(int errorCode, string description);
        void FireGroupList(string group, int firstArticle, int lastArticle, bool canPost);
        void FireGroupOverview(int articleNumber, string subject, string from, string articleDate, string messageId, string references, int articleSize, int articleLines, string otherHeaders);
        void FireGroupSearch(int articleNumber, string header);
        void FireHeader(string field, string value);
        void FirePITrail(int direction, string message);
        void FireStartTransfer(int direction);
        void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text, bool EOL);
    }

    /// <summary>Events the engine raises on Smtp.</summary>
    internal interface ISmtpEngine
    {
        void FireConnectionStatus(string connectionEvent, int statusCode, string description);
        void FireEndTransfer(int direction);
        void FireError(int errorCode, string description);
        void FireExpand(string address);
        void FirePITrail(int direction, string message);
        void FireStartTransfer(int direction);
        void FireTransfer(int direction, long bytesTransferred, int percentDone);
    }

    /// <summary>Events the engine raises on the paging component.</summary>
    internal interface ISnppComponent
    {
        void FireConnectionStatus(string connectionEvent, int statusCode, string description);
        void FireError(int errorCode, string description);
        void FirePITrail(int direction, string message);
    }

    /// <summary>Events the engine raises on Tftp.</summary>
    internal interface ITftpComponent
    {
        void FireEndTransfer(int direction);
        void FireError(int errorCode, string description);
        void FireStartTransfer(int direction);
        void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text);
    }

    /// <summary>Events the engine raises on Traceroute.</summary>
    internal interface ITracerouteEngine
    {
        void FireError(int errorCode, string description);
        void FireHop(int hopNumber, string hostAddress, int duration);
        void FireHopResolved(int hopNumber, int statusCode, string hopHostName);
    }

    /// <summary>Events the engine raises on Ftp.</summary>
    internal interface ITransferListener
    {
        void FireConnectionStatus(string connectionEvent, int statusCode, string description);
        void FireDirList(string dirEntry, string fileName, bool isDir, long fileSize, string fileTime);
        void FireEndTransfer(int direction);
        void FireError(int errorCode, string description);
        void FirePITrail(int direction, string message);
        void FireStartTransfer(int direction);
        void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text);
    }

    /// <summary>Events the engine raises on Xmlw.</summary>
    internal interface IXmlwComponent
    {
        void FireError(int errorCode, string description);
    }
}
