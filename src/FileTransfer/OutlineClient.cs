namespace FileTransfer
{
    internal sealed class OutlineClient : TransferBase
    {
        public OutlineClient(object owner, object context) : base(owner, context) { }
    }
}
