/*
 * Exposes lists of form variables and file attachments by wrapping internal part objects in public
 * types. FormVarList holds a caller-supplied IList of internal TextPart items and converts at its
 * boundary: items leaving the list are wrapped as FormVar, and FormVar arguments are unwrapped
 * before they reach the inner list. Generic enumeration goes through FormVarEnumerator, which
 * applies the same wrapping lazily to each element as it is read. FileVar wraps a single MimePart
 * and forwards every property to it. Each FileVar accessor turns a ProtocolException from the part
 * into a BribeNexException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using FileTransfer;

namespace nsoftware.BribeNex
{
	/// <summary>
	/// A list view over stored TextPart items in which null passes through unchanged, so null
	/// entries can be stored and read back. A read-only flag blocks every mutating member.
	/// </summary>
	public sealed class FormVarList : ICloneable, IList<FormVar>, IList
	{
		/// <summary>
		/// Holds the reference passed to the constructor, not a copy, so changes made through the
		/// original list show up here and the reverse.
		/// </summary>
		private IList innerList;

		/// <summary>
		/// Only this wrapper checks the flag; it does not stop anyone holding innerList from
		/// changing it.
		/// </summary>
		private bool isReadOnly;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal FormVarList(IList list, bool readOnly)
		{
			innerList = null;
			isReadOnly = false;
			innerList = list;
			isReadOnly = readOnly;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(FormVar value)
		{
			// Every mutator, including both indexer setters, Clear and RemoveAt, starts with this
			// same check and throws NotSupportedException. Contains, IndexOf, reads and
			// enumeration stay allowed on a read-only list.
			if (isReadOnly)
			{
				throw new NotSupportedException(StringTable.StringTable.Get(284716));
			}
			innerList.Add(UnwrapOrNull(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Contains(FormVar value)
		{
			return innerList.Contains(UnwrapOrNull(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int IndexOf(FormVar value)
		{
			return innerList.IndexOf(UnwrapOrNull(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Insert(int index, FormVar value)
		{
			if (isReadOnly)
			{
				throw new NotSupportedException(StringTable.StringTable.Get(284716));
			}
			innerList.Insert(index, UnwrapOrNull(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Remove(FormVar value)
		{
			if (isReadOnly)
			{
				throw new NotSupportedException(StringTable.StringTable.Get(284716));
			}
			// Presence is tested before removing so the result can report it. For [a, b],
			// Remove(c) returns false and leaves the list unchanged, while Remove(a) returns true
			// and leaves [b].
			bool result = innerList.Contains(UnwrapOrNull(value));
			innerList.Remove(UnwrapOrNull(value));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyTo(FormVar[] array, int index)
		{
			// GetEnumerator already yields FormVar objects, so the WrapOrNull below returns each
			// one unchanged, because WrapItem passes FormVar through.
			IEnumerator enumerator = GetEnumerator();
			// Copying stops silently when the array is full. With 5 items, a length-4 array and
			// index 2, only the first two items land, in slots 2 and 3, and no exception is
			// thrown.
			while (enumerator.MoveNext() && index < array.Length)
			{
				array.SetValue(WrapOrNull(enumerator.Current), index++);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerator<FormVar> GetEnumerator()
		{
			// Elements are wrapped only as they are read, so each pass builds new FormVar objects
			// around the stored parts.
			return new FormVarEnumerator(innerList.GetEnumerator(), new ItemWrapper(WrapItem));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int Add(object value)
		{
			if (isReadOnly)
			{
				throw new NotSupportedException(StringTable.StringTable.Get(284716));
			}
			return innerList.Add(UnwrapOrNull(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Contains(object value)
		{
			return innerList.Contains(UnwrapOrNull(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int IndexOf(object value)
		{
			return innerList.IndexOf(UnwrapOrNull(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Insert(int index, object value)
		{
			if (isReadOnly)
			{
				throw new NotSupportedException(StringTable.StringTable.Get(284716));
			}
			innerList.Insert(index, UnwrapOrNull(value));
		}

		object IList.this[int index]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return WrapOrNull(innerList[index]);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (isReadOnly)
				{
					throw new NotSupportedException(StringTable.StringTable.Get(284716));
				}
				innerList[index] = UnwrapOrNull(value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Remove(object value)
		{
			if (isReadOnly)
			{
				throw new NotSupportedException(StringTable.StringTable.Get(284716));
			}
			innerList.Remove(UnwrapOrNull(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyTo(Array array, int index)
		{
			// Unlike the generic CopyTo, this reads raw stored items, so WrapOrNull does the
			// actual wrapping here.
			IEnumerator enumerator = innerList.GetEnumerator();
			while (enumerator.MoveNext() && index < array.Length)
			{
				array.SetValue(WrapOrNull(enumerator.Current), index++);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static object WrapItem(object a)
		{
			// An item that is already a FormVar is returned as is. Any other non-null item is cast
			// to TextPart, so an item of an unrelated type throws InvalidCastException.
			if (a is FormVar)
			{
				return a;
			}
			return new FormVar((TextPart)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static object UnwrapItem(object a)
		{
			// Mirrors WrapItem: a TextPart is stored as is, and anything else must be a FormVar
			// whose underlying part is stored instead.
			if (a is TextPart)
			{
				return a;
			}
			return ((FormVar)a).Unwrap();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private object WrapOrNull(object a)
		{
			// Both OrNull helpers make null a legal item in either direction without reaching the
			// casts.
			if (a != null)
			{
				return WrapItem(a);
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private object UnwrapOrNull(object a)
		{
			if (a != null)
			{
				return UnwrapItem(a);
			}
			return null;
		}

		public int Count
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return innerList.Count;
			}
		}

		public bool IsSynchronized
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return innerList.IsSynchronized;
			}
		}

		public object SyncRoot
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return innerList.SyncRoot;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddRange(FormVarList coll)
		{
			IEnumerator<FormVar> enumerator = coll.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					FormVar current = enumerator.Current;
					// Each source item is cloned before it is added, so the two lists don't share
					// the added FormVar objects. The add goes through Add, so a read-only target
					// throws on the first item.
					Add((FormVar)current.Clone());
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Clear()
		{
			if (isReadOnly)
			{
				throw new NotSupportedException(StringTable.StringTable.Get(284716));
			}
			innerList.Clear();
		}

		public bool IsFixedSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return innerList.IsFixedSize;
			}
		}

		public bool IsReadOnly
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isReadOnly;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveAt(int index)
		{
			if (isReadOnly)
			{
				throw new NotSupportedException(StringTable.StringTable.Get(284716));
			}
			innerList.RemoveAt(index);
		}

		public FormVar this[int index]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (FormVar)WrapOrNull(innerList[index]);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (isReadOnly)
				{
					throw new NotSupportedException(StringTable.StringTable.Get(284716));
				}
				innerList[index] = UnwrapOrNull(value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		IEnumerator IEnumerable.GetEnumerator()
		{
			// Non-generic enumeration uses a separate enumerator type with the same WrapItem
			// delegate, so foreach over IList still yields FormVar objects.
			return new WrappingEnumerator(innerList.GetEnumerator(), new ItemWrapper(WrapItem));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object Clone()
		{
			ExtendedArrayList items = new ExtendedArrayList();
			for (int i = 0; i < Count; i++)
			{
				// Each element is wrapped by the indexer, cloned, then unwrapped to its part for
				// storage. A null slot stays null, and the copy keeps this list's read-only flag.
				items.Add(UnwrapOrNull(this[i] == null ? null : this[i].Clone()));
			}
			return new FormVarList(items, isReadOnly);
		}
	}
	/// <summary>
	/// Forwards movement to an inner enumerator and passes each current element through the
	/// supplied wrapper delegate.
	/// </summary>
	public class FormVarEnumerator : IEnumerator<FormVar>, IDisposable, IEnumerator
	{
		private IEnumerator innerEnumerator;

		private ItemWrapper wrapper;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal FormVarEnumerator(IEnumerator enumerator, ItemWrapper wrap)
		{
			innerEnumerator = null;
			innerEnumerator = enumerator;
			wrapper = wrap;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected object WrapHelper(object o)
		{
			// Null elements skip the delegate, which matches the null pass-through of FormVarList.
			if (o != null)
			{
				return wrapper(o);
			}
			return null;
		}

		public FormVar Current
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (FormVar)WrapHelper(innerEnumerator.Current);
			}
		}

		object IEnumerator.Current
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return WrapHelper(innerEnumerator.Current);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool MoveNext()
		{
			return innerEnumerator.MoveNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Reset()
		{
			innerEnumerator.Reset();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			// Only drops the reference. Any later MoveNext, Reset or Current call dereferences
			// null.
			innerEnumerator = null;
		}
	}
	/// <summary>
	/// One file field, backed by a MimePart that the parameterless constructor creates with empty
	/// name and file strings.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FileVar : ICloneable, IDisposable, IDescriptiveProps
	{
		private MimePart part;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FileVar()
		{
			part = null;
			part = new MimePart(string.Empty, string.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FileVar(string name, string file)
		{
			part = null;
			part = new MimePart(name, file);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FileVar(string name, Stream inputStream)
		{
			part = null;
			part = new MimePart(name, (StreamWrapper)inputStream);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FileVar(string name, byte[] inputData)
		{
			part = null;
			string text = name;
			byte[] data;
			// The array is copied, so later changes to the caller's array do not reach the part. A
			// null array is passed on as null.
			if (inputData != null)
			{
				data = (byte[])inputData.Clone();
			}
			else
			{
				data = null;
			}
			part = new MimePart(text, data);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal FileVar(MimePart obj)
		{
			part = null;
			part = obj;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal MimePart Unwrap()
		{
			return part;
		}

		[DefaultValue("")]
		public string ContentType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Every FileVar accessor follows this pattern, so callers see BribeNexException
				// rather than ProtocolException.
				try
				{
					// The read goes through a LinkDescriptor cast of the part, while the setter
					// calls ParseScheme on the part directly.
					return ((LinkDescriptor)part).Scheme2();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexException(ex);
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					part.ParseScheme(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexException(ex);
				}
			}
		}

		[DefaultValue("")]
		public string File
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					return part.Label();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexException(ex);
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					part.SetFragment(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexException(ex);
				}
			}
		}

		public byte[] InputDataB
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					MimePart target = part;
					byte[] array;
					// This property is write-only. As in the byte[] constructor, the value is
					// cloned before the part takes it, and null stays null.
					if (value == null)
					{
						array = null;
					}
					else
					{
						array = (byte[])value.Clone();
					}
					target.SetContent2(array);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexException(ex);
				}
			}
		}

		public string InputData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					// The text becomes bytes using the charset the part currently reports, so any
					// charset change must happen before this set to take effect.
					part.SetContent2(TextCodec.EncodeText(value, part.Charset2()));
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexException(ex);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetInputData(byte[] inputData, int offset, int length)
		{
			try
			{
				// The offset and length are passed straight to the part without checks here.
				// Unlike InputDataB, this passes the caller's array itself rather than a copy.
				part.SetContentRange2(inputData, offset, length);
			}
			catch (ProtocolException ex)
			{
				throw new BribeNexException(ex);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Stream InputStream
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					// The getter casts the result of Scheme2 to Stream, while the setter casts the
					// given Stream to StreamWrapper before handing it to SetHeader.
					return (Stream)part.Scheme2();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexException(ex);
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					part.SetHeader((StreamWrapper)value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexException(ex);
				}
			}
		}

		[DefaultValue("")]
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					return part.Path2();
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexException(ex);
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					part.SetPath(value);
				}
				catch (ProtocolException ex)
				{
					throw new BribeNexException(ex);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			// The part is disposed only when it implements IDisposable. The field is then cleared
			// either way, so every accessor depends on this not having run yet.
			if (!(part == null) && part is IDisposable)
			{
				((IDisposable)(object)part).Dispose();
			}
			part = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object Clone()
		{
			// Builds a new FileVar around the part's own Clone result; how much is copied depends
			// on MimePart.Clone.
			return new FileVar((MimePart)part.Clone());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] GetDescriptiveProps()
		{
			// Parts that don't implement IDescriptiveProps report an empty array here and false
			// from GetShouldSerialize.
			if ((object)part is IDescriptiveProps)
			{
				return ((IDescriptiveProps)(object)part).GetDescriptiveProps();
			}
			return new string[0];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetShouldSerialize()
		{
			if ((object)part is IDescriptiveProps)
			{
				return ((IDescriptiveProps)(object)part).GetShouldSerialize();
			}
			return false;
		}
	}
}
