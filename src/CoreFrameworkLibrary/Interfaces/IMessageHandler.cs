using System;

namespace CoreFrameworkLibrary.Interfaces
{
    /// <summary>
    /// MessageHandler encompasses various message events e.g. Raw, File
    /// that can be handled by the requesting class
    /// </summary>
    public interface IMessageHandler : EvtaTiaClass
    {
        /// <summary>
        /// Passes the incoming message to message handler. Return false if no 
        /// handler was found.
        /// </summary>
        /// <param name="Msg"></param>
        /// <param name="Param"></param>
        bool HandleMessage(IntPtr Data, uint Size, uint MessageCode);

        /// <summary>
        /// Passes the incoming message to message handler as a packet. 
        /// Return false if no handler was found.
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="Size"></param>
        /// <returns></returns>
        bool HandleMessage(byte[] Data, uint MessageCode);

        /// <summary>
        /// Register a handler for handling
        /// </summary>
        bool RegisterHandler(IMessageHandlerItem Handler);

        /// <summary>
        /// Unregister the handler
        /// </summary>
        /// <param name="Handler"></param>
        /// <returns></returns>
        bool UnRegisterHandler(IMessageHandlerItem Handler);
        /// <summary>
        /// Get specific handler from the collection
        /// </summary>
        IMessageHandlerItem this[int index] { get; }

        #region Statistics
        /// <summary>
        /// Returns total number of messages handled
        /// </summary>
        uint TotalMessagesHandled { get; }

        /// <summary>
        /// Returns total number of unhandled messages
        /// </summary>
        uint TotalMessagesUnHandled { get; }
        #endregion
    }

    /// <summary>
    /// Encapsulates a message handler. Use this for implementing your own handler
    /// </summary>
    public interface IMessageHandlerItem
    {
        /// <summary>
        /// Invoked when on message is handled
        /// </summary>
        /// <param name="Msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <returns></returns>
        void Execute(IntPtr Data, uint Size);

        /// <summary>
        /// Invoked when on message is handled and data is available as byte buffer.
        /// </summary>
        /// <param name="Buffer"></param>
        void Execute(byte[] Buffer);

        /// <summary>
        /// Description of the handler
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Get and Set enabled status of the handler
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Get message handler status
        /// </summary>
        IMessageHandler MessageHandler { get; }

        /// <summary>
        /// Code of the event handled by the handler
        /// </summary>
        uint MessageCode { get; }

    }
}
