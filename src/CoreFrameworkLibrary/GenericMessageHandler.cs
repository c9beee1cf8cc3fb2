/*
 * Dispatches messages keyed by a value of type T to handler items, each of which carries its own
 * key and an on/off switch. Items are registered once under their Id. ExecuteHandler later looks
 * the key up, runs the item if it is enabled, and updates the shared handled and failed counters.
 * Dispatch never adds entries, so only RegisterHandler calls decide which keys exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace CoreFrameworkLibrary
{
    using CoreFrameworkLibrary.Interfaces;

    public abstract class MessageHandlerItem<T> : CoreClass
    {
        private T id = default(T);
        private bool enabled = false;

        public abstract void Execute(object Data, object[] Params = null);

        /// <summary>
        /// Owner is accepted but not passed on, because the base is always built with null. New
        /// items start enabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MessageHandlerItem(EvtaTiaClass Owner, T Code)
            : base(null, null)
        {
            id = Code;
            Enabled = true;
        }

        public T Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return id; }
        }

        public bool Enabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return enabled; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { enabled = value; }
        }
    }

    public class MessageHandler<T> : CoreClass
    {
        private Dictionary<T, MessageHandlerItem<T>> itemsByKey = null;
        private uint handledCount = 0;
        private uint failedCount = 0;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MessageHandler() : base(null, null)            
        {
            itemsByKey = new Dictionary<T, MessageHandlerItem<T>>();
        }

        /// <summary>
        /// Keys are unique: an item whose Id is already present is not added and null is returned,
        /// so callers can tell success by a non-null result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MessageHandlerItem<T> RegisterHandler(MessageHandlerItem<T> Item)
        {
            if (!itemsByKey.ContainsKey(Item.Id))
            {
                itemsByKey.Add(Item.Id, Item);
                return Item;
            }

            return null;
        }
        /// <summary>
        /// An unknown key returns false without touching either counter. A disabled item counts as
        /// failed and returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ExecuteHandler(T Key, object Data, object[] DataParams = null)
        {
            MessageHandlerItem<T> item;
            if (itemsByKey.TryGetValue(Key, out item))
            {
                try
                {
                    if (item.Enabled == true)
                    {
                        item.Execute(Data, DataParams);
                        handledCount++;
                    }
                    else
                        failedCount++;

                    // Enabled is read again after Execute. A handler that disables itself
                    // therefore reports false even though handledCount was already incremented.
                    return item.Enabled;
                }
                catch(Exception ex)
                {
                    Logger.WriteLog(ToString() + " : Errore di messaggio non previsto durante l'esecuzione " + Key.ToString() + " ERRORE : " + ex.Message, LogType.Exception);
                    failedCount++;
                    return false;
                }
            }

            return false;
        }

        public MessageHandlerItem<T> this[int Index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Copies the values into a new list on every call, in the dictionary's enumeration
                // order. An empty handler gives null, and an index outside 0..Count-1 throws
                // ArgumentOutOfRangeException.
                return (itemsByKey.Count > 0) ? itemsByKey.Values.ToList<MessageHandlerItem<T>>()[Index] : null;
            }
        }

        public uint MessagesHandled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return handledCount; }
        }

        public uint MessagesFailed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return failedCount; }
        }
    }
}
