namespace FileTransfer
{
    internal interface EvtaTiaComponent
    {
        void FireConnected(int statusCode, string description);
        void FireConnectionStatus(string connectionEvent, int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireError(int errorCode, string description);
        void FireProgress(int percentDone);
    }

    internal sealed class TransferSession2 : AsyncConnection
    {
        private EvtaTiaComponent events;

        public TransferSession2(object owner, object syncRoot) : base(syncRoot)
        {
            events = owner as EvtaTiaComponent;
        }
    }
}
