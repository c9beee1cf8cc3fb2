namespace FileTransfer
{
    internal interface IComponentCore
    {
        void FireError(int errorCode, string description);
        void FireHeader(int partIndex, string field, byte[] value);
        void FireProgress(int percentDone);
    }

    internal sealed class UploadSession : TraceRecorder
    {
        private IComponentCore events;

        public UploadSession(object owner, object syncRoot) : base(syncRoot)
        {
            events = owner as IComponentCore;
        }
    }
}
