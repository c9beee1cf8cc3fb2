/*
 * Dispatches messages identified by a nonzero uint code to registered handler items, taking the
 * data either as raw unmanaged memory or as a managed byte array. For an array, the item copies
 * the bytes into a temporary unmanaged block, calls its abstract pointer-based Execute and then
 * frees the block. Both paths therefore end in Execute(IntPtr, uint). MessageHandler holds one
 * item per code and counts successes and failures in two shared totals.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace CoreFrameworkLibrary
{
    using CoreFrameworkLibrary.Interfaces;

    public abstract class MessageHandlerItem : CoreClass, IMessageHandlerItem
    {
        private uint messageCode = 0;
        private string description = null;
        private bool enabled2 = false;

        public abstract void Execute(IntPtr Data, uint Size);

        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return description; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { description = value;}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Execute(byte[] Buffer)
        {
            // The block lives only for this call and is freed in the finally block, so
            // Execute(IntPtr, uint) must not keep the pointer. A null Buffer throws here, before
            // any allocation.
            IntPtr buffer = Marshal.AllocHGlobal(Buffer.Length);
            try
            {  
                // Marshal our byte[] data over to an IntPtr stream
                Marshal.Copy(Buffer, 0, buffer, Buffer.Length);

                try
                {
                    // Invoke the user function
                    Execute(buffer, (uint)Buffer.Length);
                }
                catch
                {
                    // Handler exceptions are logged and swallowed here. For items derived from
                    // this class, HandleMessage(byte[]) therefore still counts such a call as
                    // handled and returns true.
                    Logger.WriteLog("Esecuzione messaggio fallito, errore non previsto", LogType.Exception);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        public bool Enabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return enabled2;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { enabled2 = value;}
        }

        public IMessageHandler MessageHandler
        {
            // Null when the owner is not an IMessageHandler.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Owner as IMessageHandler; }
        }

        public uint MessageCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return messageCode; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MessageHandlerItem(EvtaTiaClass Owner, uint MsgCode)
            : base(Owner, null)            
        {
            messageCode = MsgCode;
        }

    }

    public class MessageHandler : CoreClass , IMessageHandler
    {
        // Hash table for all our handlers
        private Dictionary<uint, IMessageHandlerItem> handlers = null;
        private uint totalHandled = 0;
        private uint totalUnhandled = 0;

        /// <summary>
        /// Data and Size reach the item exactly as given, with no copy or length check, so the
        /// caller must keep the memory valid for the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HandleMessage(IntPtr Data, uint Size, uint MessageCode)
        {
            IMessageHandlerItem item;

            // We need to handle the data and execute the handler
            if (handlers.TryGetValue(MessageCode, out item))
            {
                // Execute the function and return its result
                try
                {
                    item.Execute(Data, Size);

                    // Incerement total handled
                    totalHandled++;
                    return true;
                }
                catch
                {
                    Logger.WriteLog("Errore di esecuzione dell'handle per il messaggio : {0}", new object[]{MessageCode}, LogType.Exception);
                    totalUnhandled++;
                    return false;
                }
            }

            // TryGetValue leaves item null on a miss, so an unknown code returns false without
            // changing either counter.
            return item != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HandleMessage(byte[] Data, uint MessageCode)
        {
            IMessageHandlerItem item;
            bool rc = false;

            try
            {
                // We need to handle the data and execute the handler
                if (handlers.TryGetValue(MessageCode, out item))
                {
                    // For example, a 16-byte array leads to a 16-byte unmanaged copy and a call to
                    // Execute(ptr, 16).
                    item.Execute(Data);

                    // Incerement total handled
                    totalHandled++;
                    rc = true;
                }
            }
            catch
            {
                // Reached only by exceptions that escape the item's own handling, such as a null
                // Data array.
                totalUnhandled++;
                Logger.WriteLog("Errore di esecuzione dell'handle del messaggio non previsto", LogType.Exception);
            }

            return rc;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RegisterHandler(IMessageHandlerItem Handler)
        {
            // Code 0 is reserved and rejected. A duplicate code makes Add throw ArgumentException,
            // so there is one item per code.
            if (Handler.MessageCode == 0)
                throw new InvalidOperationException("Cannot register a Message Handler with a MessageCode = 0");

            handlers.Add(Handler.MessageCode, Handler);

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UnRegisterHandler(IMessageHandlerItem Handler)
        {
            // Removal goes by code only, so it removes whatever item is registered under Handler's
            // code, even if that is a different instance.
            return handlers.Remove(Handler.MessageCode);
        }

        public IMessageHandlerItem this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        public uint TotalMessagesHandled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return totalHandled; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { totalHandled = value;}
        }

        public uint TotalMessagesUnHandled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return totalUnhandled; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { totalUnhandled = value;}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MessageHandler(EvtaTiaClass Owner)
            : base(Owner, null)
        {
            handlers = new Dictionary<uint, IMessageHandlerItem>();
        }
    }
}
