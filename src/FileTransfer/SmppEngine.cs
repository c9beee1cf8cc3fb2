namespace FileTransfer
{
    internal interface IRuntimeComponent
    {
        void FireConnected(int statusCode, string description);
        void FireConnectionStatus(string connectionEvent, int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireError(int errorCode, string description);
        void FireMessageIn(string sourceAddress, string scheduleDeliveryTime, string validityPeriod, string message, int messagePart, int messagePartCount, int messagePartReference, string destinationAddress, int[] responseErrorCode);
        void FireMessageStatus(string messageId, int messageState, int messageError, string finalDate);
        void FirePITrail(int direction, byte[] PDU, int commandLength, int commandId, string commandDescription, string commandStatus, int sequenceNumber);
        void FireReadyToSend();
    }

    internal sealed class SmppEngine : ProxySocketClient
    {
        private IRuntimeComponent events;

        public SmppEngine(object owner, object syncRoot) : base(null, syncRoot)
        {
            events = owner as IRuntimeComponent;
        }
    }
}
