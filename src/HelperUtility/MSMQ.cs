/*
 * Wraps System.Messaging queues: QueueManager makes sure a queue exists and can purge it, and
 * MSMQ<T> reads and writes XML-serialized T bodies with string labels. Receiving is asynchronous:
 * StartReceiving starts one BeginReceive, and each completion raises MessageReceived with the
 * body, source machine and label, then starts the next receive. The lookup and delete helpers work
 * by label. Every public operation catches exceptions, passes them to Log and reports failure as
 * false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Messaging;
using System.Security.Principal;
namespace HelperUtility
{
    /// <summary>
    /// Carries a received body cast to T, plus the sending machine name and label, to
    /// MessageReceived subscribers.
    /// </summary>
    public class MessageReceivedEventArgs<T> : EventArgs
    {
        private T _message;
        private string _Sender;
        private string _Label;

        public T Message
        {
            get { return _message; }
        }

        public string Sender
        {
            get { return _Sender; }
        }
        public string Label
        {
            get { return _Label; }
        }

        public MessageReceivedEventArgs(T message, string Senderm, string Labelm)
        {
            _message = message;
            _Sender = Senderm;
            _Label = Labelm;
        }
    }
    public class PeekCompletedEventArgs<T> : EventArgs
    {
        private T _message;

        public T Message
        {
            get { return _message; }
        }
        public PeekCompletedEventArgs(T message)
        {
            this._message = message;
        }
    }
    

    public class QueueManager : MessageQueue
    {
        #region "Constructors"

        /// <summary>
        /// The base constructor binds to the path before the existence check, so the queue is
        /// created only after this instance is already bound to it.
        /// </summary>
        public QueueManager(string path)
            : base(path)
        {
            if (!MessageQueue.Exists(path))
            {
                MessageQueue q = MessageQueue.Create(path);
                // Grants the current Windows identity delete, peek and write rights. This runs
                // only when this constructor created the queue.
                q.SetPermissions(WindowsIdentity.GetCurrent().Name, MessageQueueAccessRights.DeleteMessage | MessageQueueAccessRights.PeekMessage | MessageQueueAccessRights.WriteMessage, AccessControlEntryType.Set);
            }
        }
        #endregion
        #region "Functions"

        /// <returns>true/false</returns>
        public bool DeleteAllMessagesFromQueue()
        {
            // Purge removes every message. A failure gives false, not an exception.
            try
            {
                this.Purge();
                return true;
            }
            catch (Exception err)
            {
                err.Log();
                return false;
            }
        }
        #endregion
    }




    public class MSMQ<T> : MessageQueue
    {
        #region "Events"

        public event MessageReceivedEventHandler<T> MessageReceived;
        #endregion

        #region "Constructors"

        /// <summary>
        /// Handlers are wired here, but nothing is received until StartReceiving is called.
        /// </summary>
        public MSMQ(string path) : base(path)
        {
            // Without this filter, SourceMachine would not be read, and the receive handler passes
            // it on as the event's Sender.
            MessageReadPropertyFilter.SourceMachine = true;
            // Bodies are deserialized only as T. A body of another type makes the cast in the
            // receive handler throw.
            Formatter = new XmlMessageFormatter(new Type[] { typeof(T) });
            PeekCompleted += this.MSMQ_PeekCompleted;
            ReceiveCompleted += this.MSMQ_ReceiveCompleted;
        }
        #endregion
        #region "Event Handling"

        /// <summary>
        /// A bad cast or a throwing subscriber is logged here, so it never stops the loop.
        /// </summary>
        private void MSMQ_ReceiveCompleted(object sender, ReceiveCompletedEventArgs e)
        {
            try
            {
                MessageReceivedEventArgs<T> args = new MessageReceivedEventArgs<T>((T)e.Message.Body, e.Message.SourceMachine, e.Message.Label);
                if (MessageReceived != null)
                    MessageReceived(sender, args);
            }
            catch (Exception err)
            {
                err.Log();
            }
            finally
            {
                // Runs in finally, so each completion starts the next asynchronous receive whether
                // or not the event succeeded.
                this.BeginReceive();
            }
        }
        private void MSMQ_PeekCompleted(object sender, PeekCompletedEventArgs e)
        {
        }
        #endregion
        #region "Functions"
        /// <summary>
        /// Returns only the first message whose label equals ALabel. On no match or an error it
        /// returns false, and AMessage is null.
        /// </summary>
        public bool FindMessageByLabel(string ALabel, out System.Messaging.Message AMessage)
        {
            AMessage = null;
            TimeSpan t = TimeSpan.FromSeconds(1);
            bool Result = false;
            try
            {
                // GetAllMessages takes a snapshot of the queue without removing anything.
                Message[] q = this.GetAllMessages();
                for (int i = 0; i < q.Length; i++)
                {
                    Message m = q[i];
                    if (m.Label == ALabel)
                    {
                        AMessage = m;
                        Result = true;
                        break;
                    }
                }
            }
            catch (Exception err)
            {
                err.Log();
                Result = false;
            }
            return Result;
        }

        /// <summary>
        /// Keyed by label, so labels must be unique. Messages stay in the queue.
        /// </summary>
        public bool ReadAllMessagesFromQueue(out Dictionary<string, T> AMessages)
        {
            AMessages = new Dictionary<string, T>();
            try
            {
                Message[] q = this.GetAllMessages();
                for (int i = 0; i < q.Length; i++)
                {
                    Message m = q[i];
                    // A duplicate label makes Add throw. That returns false, and AMessages then
                    // holds only the entries added before the duplicate.
                    AMessages.Add(m.Label, (T)m.Body);
                }
                return true;
            }
            catch (Exception err)
            {
                err.Log();
                return false;
            }
        }
        /// <summary>
        /// Removes at most one message, the first whose label matches, and returns false if none
        /// matches.
        /// </summary>
        public bool DeleteMessageFromQueueByLabel(string ALabel)
        {
            try
            {
                TimeSpan t = TimeSpan.FromSeconds(1);
                MessageEnumerator msgEnum = base.GetMessageEnumerator2();
                while (msgEnum.MoveNext())
                {
                    // Reads the label by peeking the current message's Id. The using block
                    // disposes each peeked copy.
                    using (Message currMsg = this.PeekById(msgEnum.Current.Id))
                    {
                        if (currMsg.Label == ALabel)
                        {
                            // RemoveCurrent takes the message at the enumerator's position out of
                            // the queue.
                            msgEnum.RemoveCurrent();
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception err)
            {
                err.Log();
                return false;
            }
        }

        /// <returns>true/false</returns>
        public bool DeleteAllMessagesFromQueue()
        {
            try
            {
                this.Purge();
                return true;
            }
            catch (Exception err)
            {
                err.Log();
                return false;
            }
        }

        /// <returns>true/false</returns>
        public bool SendMessage(string ALabel, T ABody)
        {
            // The body is serialized with the XML formatter set in the constructor, and the label
            // is stored alongside it.
            try
            {
                this.Send(ABody, ALabel);
                return true;
            }
            catch (Exception err)
            {
                err.Log();
                return false;
            }
        }
        /// <summary>
        /// Call this once. The receive handler then keeps the loop going.
        /// </summary>
        public void StartReceiving()
        {
            base.BeginReceive();
        }
        #endregion
    }
}
