namespace FileTransfer
{
    internal interface IJsonHandler { }
    internal sealed class JsonParser : TraceRecorder
    {
        public JsonParser(object handler, object context) : base(context) { }
    }
}
