/*
 * Presents a list of stored text pairs as a collection of XMPPUserInfo objects. The list class
 * copies the given items into its own ArrayList and stores each added item in its unwrapped
 * TextPair form through Wrapper. On the way out, items are wrapped again through the ItemWrapper
 * delegate, which the enumerators apply to each Current value. Adding, removing and clearing are
 * refused when the list was built read-only. The map enumerator applies the same wrapping to the
 * values of a dictionary-style enumeration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;

namespace nsoftware.BribeNex {
	public sealed class XMPPUserInfoList : ICollection<XMPPUserInfo>
 {
		private IList wrapped;
		private bool readOnly = false;

		[MethodImpl(MethodImplOptions.NoInlining)]
internal XMPPUserInfoList(ICollection list, bool readOnly)
   {
			// Copying means later changes to the source collection do not show here, and changes
			// here do not reach the source.
			this.wrapped = new ArrayList(list);
			this.readOnly = readOnly;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void Add(XMPPUserInfo value)
   {
			if(readOnly)
				throw new NotSupportedException(Localized.GetString("E2018", typeof(XMPPUserInfo)));

			// A null value is stored as null, since Wrapper passes null through without calling
			// UnwrapHelper.
			wrapped.Add(Wrapper(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public bool Contains(XMPPUserInfo value)
   {
			// Matching is done on the unwrapped form, so the result depends on how the stored
			// TextPair objects compare for equality.
			return wrapped.Contains(Wrapper(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public bool Remove(XMPPUserInfo value)
   {
			if(readOnly)
				throw new NotSupportedException(Localized.GetString("E2018", typeof(XMPPUserInfo)));

			// Presence is checked first because IList.Remove returns nothing, so this is the only
			// way to report whether an item was removed.
			bool result = wrapped.Contains(Wrapper(value));
			wrapped.Remove(Wrapper(value));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void CopyTo(XMPPUserInfo[] array, int index)
   {
			IEnumerator e = GetEnumerator();
			// Copying stops silently at the end of the array, so items that do not fit are dropped
			// without an exception.
			while(e.MoveNext() && index < array.Length) {
				// e.Current is already an XMPPUserInfo, so WrapHelper returns it unchanged.
				array.SetValue(Wrap(e.Current), index++);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public IEnumerator<XMPPUserInfo> GetEnumerator()
   {
			// Stored TextPair items come back as a new XMPPUserInfo on every enumeration, so the
			// objects yielded are not the same instances that were added.
			return new XMPPUserInfoEnumerator(wrapped.GetEnumerator(), new FileTransfer.ItemWrapper(WrapHelper));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
private static object WrapHelper(object o)
   {
			if(o is XMPPUserInfo)
				return o;
			// Any stored item that is neither type fails this cast with InvalidCastException.
			return new XMPPUserInfo((FileTransfer.TextPair)o);
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
private static object UnwrapHelper(object o)
   {
			if(o is FileTransfer.TextPair)
				return o;
			return ((XMPPUserInfo)o).Unwrap();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
private object Wrap(object o)
   {
			return (o != null) ? WrapHelper(o) : null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
private object Wrapper(object o)
   {
			// Called Wrapper, yet it unwraps: UnwrapHelper turns an XMPPUserInfo into the TextPair
			// form that the list stores.
			return (o != null) ? UnwrapHelper(o) : null;
		}

		public int Count { [MethodImpl(MethodImplOptions.NoInlining)]
get { return wrapped.Count; } }

		[MethodImpl(MethodImplOptions.NoInlining)]
public void Clear()
   {
			if(readOnly)
				throw new NotSupportedException(Localized.GetString("E2018", typeof(XMPPUserInfo)));

			wrapped.Clear();
		}

		public bool IsReadOnly { [MethodImpl(MethodImplOptions.NoInlining)]
get { return readOnly; } }

		[MethodImpl(MethodImplOptions.NoInlining)]
System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
   {
			return new FileTransfer.WrappingEnumerator(wrapped.GetEnumerator(), new FileTransfer.ItemWrapper(WrapHelper));
		}
	}

	public class XMPPUserInfoEnumerator : IEnumerator<XMPPUserInfo>
 {
		private IEnumerator enumerator;
		private FileTransfer.ItemWrapper wrap;

		[MethodImpl(MethodImplOptions.NoInlining)]
internal XMPPUserInfoEnumerator(IEnumerator enumerator, FileTransfer.ItemWrapper wrap)
   {
			this.enumerator = enumerator;
			this.wrap = wrap;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
protected object WrapHelper(object o)
   {
			// Nulls skip the delegate, so the wrap function never receives null.
			return (o != null) ? wrap(o) : null;
		}

		public XMPPUserInfo Current { [MethodImpl(MethodImplOptions.NoInlining)]
get { return (XMPPUserInfo)WrapHelper(enumerator.Current); } }

		object System.Collections.IEnumerator.Current { [MethodImpl(MethodImplOptions.NoInlining)]
get { return WrapHelper(enumerator.Current); } }

		[MethodImpl(MethodImplOptions.NoInlining)]
public bool MoveNext()
   {
			return enumerator.MoveNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void Reset()
   {
			enumerator.Reset();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void Dispose()
   {
			enumerator = null;
		}
	}

	public class XMPPUserInfoMapEnumerator : IEnumerator<KeyValuePair<object, XMPPUserInfo>>
 {
		private IEnumerator enumerator;
		private FileTransfer.ItemWrapper wrap;

		[MethodImpl(MethodImplOptions.NoInlining)]
internal XMPPUserInfoMapEnumerator(IEnumerator enumerator, FileTransfer.ItemWrapper wrap)
   {
			this.enumerator = enumerator;
			this.wrap = wrap;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
protected object WrapHelper(object o)
   {
			return (o != null) ? wrap(o) : null;
		}

		public KeyValuePair<object, XMPPUserInfo> Current
 {
		  [MethodImpl(MethodImplOptions.NoInlining)]
get
   {
			  // The underlying enumerator must yield DictionaryEntry values, or this cast throws.
			  DictionaryEntry current = (DictionaryEntry)enumerator.Current;
			  // Only the value is wrapped; the key is passed on as stored.
			  return new KeyValuePair<object, XMPPUserInfo>(current.Key, (XMPPUserInfo)WrapHelper(current.Value));
		  }
		}

		object System.Collections.IEnumerator.Current
 {
		  [MethodImpl(MethodImplOptions.NoInlining)]
get
   {
			  DictionaryEntry current = (DictionaryEntry)enumerator.Current;
			  // The non-generic Current returns only the wrapped value and drops the key.
			  return WrapHelper(current.Value);
		  }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public bool MoveNext()
   {
			return enumerator.MoveNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void Reset()
   {
			enumerator.Reset();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
public void Dispose()
   {
			enumerator = null;
		}
	}
}
