namespace FileTransfer
{
    internal interface IDnsEngine
    {
        void FireError(int errorCode, string description);
        void FireResponse(int requestId, string domain, int statusCode, string description, bool authoritative);
    }

    internal sealed class DnsSession : DnsResolver
    {
        private IDnsEngine events;

        public DnsSession(object owner, object syncRoot) : base(owner, syncRoot)
        {
            events = owner as IDnsEngine;
        }
    }
}
