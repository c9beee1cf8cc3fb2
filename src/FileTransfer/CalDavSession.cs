namespace FileTransfer
{
    internal sealed class CalDavSession : TransferClient
    {
        public CalDavSession(object owner, object context) : base(owner, context) { }
    }
}
