/*
 * Presents a non-generic list of FileTransfer.Endpoint records as a list of MessageInfo objects.
 * Wrap builds a new MessageInfo around each stored item as it is read, and Unwrap turns incoming
 * MessageInfo values back into their stored form before they reach the inner list; null passes
 * through in both directions. Every mutating member checks the read-only flag fixed at
 * construction and throws NotSupportedException when it is set, while reads and lookups go
 * straight to the inner list. MessageInfoEnumerator applies the same Wrap delegate lazily during
 * typed enumeration.
 */
namespace nsoftware.BribeNex {
using System;
using System.Collections;
using System.Collections.Generic;

public sealed class MessageInfoList : ICloneable, IList<MessageInfo>, IList {
	/// <summary>
	/// Backing list, shared with the creator rather than copied; it holds the unwrapped items, so
	/// Count, IsFixedSize, IsSynchronized and SyncRoot report on it directly.
	/// </summary>
	private IList imvar;
	private bool readonlyvar = false;



    internal MessageInfoList(IList list, bool readOnly) {
        imvar = list;
        readonlyvar = readOnly;
    }

    public void Add(MessageInfo value) {
		if (readonlyvar) throw new NotSupportedException("BribeNexException: Collection is read-only.");
        imvar.Add(UnwrapHelper(value));
    }

    public bool Contains(MessageInfo value) {
        return imvar.Contains(UnwrapHelper(value));
    }

    public int IndexOf(MessageInfo value) {
        return imvar.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, MessageInfo value) {
		if (readonlyvar) throw new NotSupportedException("BribeNexException: Collection is read-only.");
        imvar.Insert(index, UnwrapHelper(value));
    }

    public bool Remove(MessageInfo value) {
		if (readonlyvar) throw new NotSupportedException("BribeNexException: Collection is read-only.");
        // The non-generic IList.Remove returns nothing, so Contains runs first to produce the bool
        // the generic interface expects, giving false for an absent item.
        bool ret= imvar.Contains(UnwrapHelper(value));
		imvar.Remove(UnwrapHelper(value));
		return ret;
    }

    /// <summary>
    /// Copying stops as soon as the array is full, so a short array gets only the leading items and
    /// no exception; for example, 5 items copied into a 4-slot array at index 2 fill only slots 2
    /// and 3.
    /// </summary>
    public void CopyTo(MessageInfo[] array, int index) {
        IEnumerator items = GetEnumerator();
        while (items.MoveNext() && index < array.Length) {
            // Items from GetEnumerator are already MessageInfo, so WrapHelper hands them back
            // unchanged.
            array.SetValue(WrapHelper(items.Current), index++);
        }
    }


    public IEnumerator<MessageInfo> GetEnumerator() {
        return new MessageInfoEnumerator(imvar.GetEnumerator(), Wrap);
    }


    public int Add(object value) {
		if (readonlyvar) throw new NotSupportedException("BribeNexException: Collection is read-only.");
        return imvar.Add(UnwrapHelper(value));
    }

    public bool Contains(object value) {
        return imvar.Contains(UnwrapHelper(value));
    }

    public int IndexOf(object value) {
        return imvar.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, object value) {
		if (readonlyvar) throw new NotSupportedException("BribeNexException: Collection is read-only.");
        imvar.Insert(index, UnwrapHelper(value));
    }

    object IList.this[int index] {
        get { return WrapHelper(imvar[index]); }
        set {
            if (readonlyvar) throw new NotSupportedException("BribeNexException: Collection is read-only.");
            imvar[index] = UnwrapHelper(value);
        }
    }



    public void Remove(object value) {
		if (readonlyvar) throw new NotSupportedException("BribeNexException: Collection is read-only.");
        imvar.Remove(UnwrapHelper(value));
    }

    public void CopyTo(Array array, int index) {
        IEnumerator items = imvar.GetEnumerator();
        while (items.MoveNext() && index < array.Length) {
            array.SetValue(WrapHelper(items.Current), index++);
        }
    }

    #region unwrapping helpers
	/// <summary>
	/// A stored item becomes a fresh MessageInfo on every read, so two reads of one index give
	/// distinct wrapper objects; a value that is neither MessageInfo nor Endpoint fails the cast
	/// with InvalidCastException.
	/// </summary>
	static private object Wrap(object o) {
		return ((o is MessageInfo) ? o : new MessageInfo((FileTransfer.Endpoint)(o)));
	}

	/// <summary>
	/// Inverse of Wrap: an Endpoint is stored as given, a MessageInfo contributes what its Unwrap
	/// returns, and any other type throws InvalidCastException.
	/// </summary>
	static private object Unwrap(object o) {
		return ((o is FileTransfer.Endpoint) ? o : ((MessageInfo)o).Unwrap());
	}

    private object WrapHelper(object o) {
        return (o == null ? null : Wrap(o));
    }

    private object UnwrapHelper(object o) {
        return (o == null ? null : Unwrap(o));
    }
    #endregion

    #region MessageInfoList Members

    public int Count {
        get { return imvar.Count; }
    }


    public bool IsSynchronized {
        get { return imvar.IsSynchronized; }
    }


    public object SyncRoot {
        get { return imvar.SyncRoot; }
    }

    /// <summary>
    /// Goes through Add, so a read-only target throws at the first item; clones are added rather
    /// than the source items themselves.
    /// </summary>
    public void AddRange(MessageInfoList coll) {
        foreach (MessageInfo item in coll) {
            Add((MessageInfo)item.Clone());
        }
    }


    public void Clear() {
        if (readonlyvar) throw new NotSupportedException("BribeNexException: Collection is read-only.");
        imvar.Clear();
    }

    public bool IsFixedSize {
        get { return imvar.IsFixedSize; }
    }

    public bool IsReadOnly {
        get { return readonlyvar; }
    }

    public void RemoveAt(int index) {
		if (readonlyvar) throw new NotSupportedException("BribeNexException: Collection is read-only.");
        imvar.RemoveAt(index);
    }

	public MessageInfo this[int index] {
		get { return (MessageInfo)WrapHelper(imvar[index]); }
		set {
			if (readonlyvar) throw new NotSupportedException("BribeNexException: Collection is read-only.");
			imvar[index] = UnwrapHelper(value);
		}
	}



    #endregion

    #region IEnumerable Members

    IEnumerator IEnumerable.GetEnumerator() {
        return new FileTransfer.WrappingEnumerator(imvar.GetEnumerator(), new FileTransfer.ItemWrapper(Wrap));
    }

    #endregion




    #region ICloneable Members

/// <summary>Creates a memberwise clone of this collection.</summary>
/// <remarks>Creates a new instance of this collection and clones all messages within it.</remarks>
    public object Clone() {
        // The copy is always backed by a new ExtendedArrayList, whatever list backed the original,
        // and keeps the original's read-only flag; null entries stay null instead of being cloned.
        FileTransfer.ExtendedArrayList list = new FileTransfer.ExtendedArrayList();
        for (int i = 0; i < Count; i++) {
            list.Add(this[i] == null ? null : UnwrapHelper(this[i].Clone()));
        }
        return new MessageInfoList(list, readonlyvar);
    }

    #endregion
}

/// <summary>
/// Typed enumerator that advances the inner enumerator and converts each Current through the
/// supplied delegate, returning null for null items without calling the delegate.
/// </summary>
public class MessageInfoEnumerator : IEnumerator<MessageInfo> {
    private IEnumerator enumerator;
    private FileTransfer.ItemWrapper wrap;
    internal MessageInfoEnumerator(IEnumerator enumerator, FileTransfer.ItemWrapper wrap) {
        this.enumerator = enumerator;
        this.wrap = wrap;
    }

    protected object WrapHelper(object o) {
        return (o == null ? null : wrap(o));
    }

    #region IEnumerator<MessageInfo> Members

    public MessageInfo Current {
        get { return (MessageInfo)WrapHelper(enumerator.Current); }
    }

    #endregion



    #region IEnumerator Members

    object IEnumerator.Current {
        get { return WrapHelper(enumerator.Current); }
    }

    public bool MoveNext() {
        return enumerator.MoveNext();
    }

    public void Reset() {
        enumerator.Reset();
    }

    #endregion


    #region IDisposable Members

    /// <summary>
    /// Only drops the inner enumerator, so any later MoveNext, Reset or Current dereferences null
    /// and throws NullReferenceException.
    /// </summary>
    public void Dispose() {
        enumerator = null;
    }
    #endregion
}


}
