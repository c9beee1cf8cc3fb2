namespace FileTransfer
{
    internal interface IBribeNexComponent3
    {
        void FireCommand(int commandCode);
        void FireConnected(int statusCode, string description);
        void FireConnectionStatus(string connectionEvent, int statusCode, string description);
        void FireDataIn(byte[] text);
        void FireDisconnected(int statusCode, string description);
        void FireDo(int optionCode);
        void FireDont(int optionCode);
        void FireError(int errorCode, string description);
        void FireReadyToSend();
        void FireSubOption(byte[] subOption);
        void FireWill(int optionCode);
        void FireWont(int optionCode);
    }

    internal sealed class TelnetSession : ProxySocketClient
    {
        private IBribeNexComponent3 events;

        public TelnetSession(object owner, object syncRoot) : base(null, syncRoot)
        {
            events = owner as IBribeNexComponent3;
        }
    }
}
