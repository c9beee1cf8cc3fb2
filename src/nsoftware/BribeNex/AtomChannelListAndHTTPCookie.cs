/*
 * Presents stored feed channel records and cookie items as public AtomChannel and HTTPCookie
 * objects. AtomChannelList wraps a non-generic IList whose elements are FeedChannelRecord or
 * AtomChannel objects. Reads pass each element through RWrap so callers get an AtomChannel, and
 * writes pass values through RUnwrap so the inner list holds records. A read-only flag set at
 * construction makes every mutating member throw NotSupportedException. AtomChannelEnumerator
 * applies the same wrapping delegate as items are read, and HTTPCookie forwards each property to a
 * FileTransfer.StoredItem, rethrowing its ProtocolException as BribeNexException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters;
using System.Security;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace nsoftware.BribeNex {
	#region Related Classes

	/// <summary>
	/// A list of Atom channels.
	/// </summary>
	public sealed class AtomChannelList : System.ICloneable, IList<AtomChannel>, IList {
		/// <summary>
		/// The list passed to the constructor is kept by reference and not copied, so changes made
		/// here are seen by its owner and changes made by the owner are seen here.
		/// </summary>
		private IList _list;
		/// <summary>
		/// Set only by the constructor, which no member calls again; Clone carries it over to the
		/// copy.
		/// </summary>
		private bool _readOnly;

		internal AtomChannelList(IList list, bool readOnly) {
			this._list = list;
			this._readOnly = readOnly;
		}
		#region IList Members

		public void Add(AtomChannel value)
		{
			if (_readOnly)
				throw new NotSupportedException(nsoftware.BribeNex.BribeNexException._notWritable());
			_list.Add(this.Unwrap(value));
		}

		public bool Contains(AtomChannel value)
		{
			return _list.Contains(this.Unwrap(value));
		}

		public int IndexOf(AtomChannel value)
		{
			return _list.IndexOf(this.Unwrap(value));
		}

		public void Insert(int index, AtomChannel value)
		{
			if (_readOnly)
				throw new NotSupportedException(nsoftware.BribeNex.BribeNexException._notWritable());
			_list.Insert(index, this.Unwrap(value));
		}

		public bool Remove(AtomChannel value)
		{
			if (_readOnly)
				throw new NotSupportedException(nsoftware.BribeNex.BribeNexException._notWritable());
			// Contains is checked first because IList.Remove returns void. The result reports
			// whether a matching record was present, and Remove itself drops only the first match.
			bool containsValue = _list.Contains(this.Unwrap(value));
			_list.Remove(this.Unwrap(value));
			return containsValue;
		}

		public void CopyTo(AtomChannel[] array, int index)
		{
			// Goes through the typed enumerator so each element is wrapped. Copying stops when the
			// array is full instead of throwing: 5 items copied into a length-4 array from index 2
			// fill only slots 2 and 3.
			IEnumerator e = this.GetEnumerator();
			while (e.MoveNext() && index < array.Length)
			{
				array.SetValue(e.Current, index++);
			}
		}

        public IEnumerator<AtomChannel> GetEnumerator()
        {
			// RWrap is handed to the enumerator as its delegate, so each item is wrapped when it
			// is read during iteration.
			return new AtomChannelEnumerator(_list.GetEnumerator(), new FileTransfer.ItemWrapper(RWrap));
        }
		#endregion

		#region IList Members

		/// <summary>
		/// The object overloads accept anything RUnwrap takes, either a record or an AtomChannel,
		/// so raw records can be added directly; the returned index is the one the inner list
		/// reports.
		/// </summary>
		public int Add(object value)
		{
			if (_readOnly)
				throw new NotSupportedException(nsoftware.BribeNex.BribeNexException._notWritable());
			return _list.Add(this.Unwrap(value));
		}

		public bool Contains(object value)
		{
			return _list.Contains(this.Unwrap(value));
		}

		public int IndexOf(object value)
		{
			return _list.IndexOf(this.Unwrap(value));
		}

		public void Insert(int index, object value)
		{
			if (_readOnly)
				throw new NotSupportedException(nsoftware.BribeNex.BribeNexException._notWritable());
			_list.Insert(index, this.Unwrap(value));
		}

		object IList.this[int index]
		{
            get { return this.Wrap(_list[index]); }
			set
			{
				if (_readOnly)
					throw new NotSupportedException(nsoftware.BribeNex.BribeNexException._notWritable());
				_list[index] = this.Unwrap(value);
			}
		}

		public void Remove(object value)
		{
			if (_readOnly)
				throw new NotSupportedException(nsoftware.BribeNex.BribeNexException._notWritable());
			_list.Remove(this.Unwrap(value));
		}
		#endregion

		#region ICollection Members

		/// <summary>
		/// Unlike the typed CopyTo, this reads the inner list directly and wraps each element
		/// itself; it stops when the array is full in the same way.
		/// </summary>
		public void CopyTo(Array array, int index)
		{
			IEnumerator e = _list.GetEnumerator();
			while (e.MoveNext() && index < array.Length)
			{
				array.SetValue(this.Wrap(e.Current), index++);
			}
		}

        /// <summary>
        /// An element already stored as AtomChannel is returned unchanged; otherwise a new
        /// AtomChannel is built around the record. Two reads of the same index therefore give two
        /// different wrapper objects, and any other element type fails the cast with
        /// InvalidCastException.
        /// </summary>
        static object RWrap(object obj)
        {
            if (obj is AtomChannel)
            {
                return (AtomChannel)obj;
            }
            else
            {
                return new AtomChannel((FileTransfer.FeedChannelRecord)obj);
            }
        }

        /// <summary>
        /// The inverse of RWrap: records pass through, and anything else must be an AtomChannel
        /// whose Unwrap supplies the record to store; other types fail the cast.
        /// </summary>
        static object RUnwrap(object obj)
        {
            if (obj is FileTransfer.FeedChannelRecord)
            {
                return (FileTransfer.FeedChannelRecord)obj;
            }
            else
            {
                return ((AtomChannel)obj).Unwrap();
            }
        }


        /// <summary>
        /// Null-tolerant front ends for RWrap and RUnwrap, so null elements are stored and returned
        /// as null and never reach the casts.
        /// </summary>
        private object Wrap(object obj)
        {
            if (obj != null)
                return RWrap(obj);
            return null;
        }

        private object Unwrap(object obj)
        {
            if (obj != null)
                return RUnwrap(obj);
            return null;
        }

		public int Count
		{
			get { return _list.Count; }
		}

		public bool IsSynchronized
		{
			get { return _list.IsSynchronized; }
		}

		public object SyncRoot
		{
			get { return _list.SyncRoot; }
		}
		#endregion

		#region IList<AtomChannel> Members

		/// <summary>
		/// Adds a clone of each item rather than the item itself, and each Add still applies the
		/// read-only check.
		/// </summary>
		public void AddRange(AtomChannelList coll)
		{
			foreach (AtomChannel item in coll)
				this.Add((AtomChannel)item.Clone());
		}

		public void Clear()
		{
			if (_readOnly)
				throw new NotSupportedException(nsoftware.BribeNex.BribeNexException._notWritable());
			_list.Clear();
		}

		public bool IsFixedSize
		{
			get { return _list.IsFixedSize; }
		}

		public bool IsReadOnly
		{
			get { return _readOnly; }
		}

		public void RemoveAt(int index)
		{
			if (_readOnly)
				throw new NotSupportedException(nsoftware.BribeNex.BribeNexException._notWritable());
			_list.RemoveAt(index);
		}

		public AtomChannel this[int index]
		{
            get { return (AtomChannel)this.Wrap(_list[index]); }
			set
			{
				if (_readOnly)
					throw new NotSupportedException(nsoftware.BribeNex.BribeNexException._notWritable());
				_list[index] = this.Unwrap(value);
			}
		}
		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// Non-generic enumeration uses FileTransfer.WrappingEnumerator with the same RWrap
			// delegate, so both foreach forms yield AtomChannel objects.
			return new FileTransfer.WrappingEnumerator(_list.GetEnumerator(), new FileTransfer.ItemWrapper(RWrap));
		}
		#endregion

        #region ICloneable Members

        /// <summary>
        /// Builds a new ExtendedArrayList holding the unwrapped clone of each element, keeping null
        /// entries as null. The copy keeps this list's read-only flag.
        /// </summary>
        public object Clone()
        {
            FileTransfer.ExtendedArrayList list = new FileTransfer.ExtendedArrayList();
            for (int i = 0; i < this.Count; i++)
            {
                list.Add(this[i] == null ? null : Unwrap(this[i].Clone()));
            }
            return new AtomChannelList(list, this._readOnly);
        }

        #endregion

    }

	/// <summary>
	/// Enumerator for AtomChannelList.
	/// </summary>
	public class AtomChannelEnumerator : System.Collections.Generic.IEnumerator<AtomChannel> {
		private System.Collections.IEnumerator _enumerator;
		private FileTransfer.ItemWrapper _wrap;

		internal AtomChannelEnumerator(System.Collections.IEnumerator enumerator, FileTransfer.ItemWrapper wrap) {
			this._enumerator = enumerator;
			this._wrap = wrap;
		}
		#region IEnumerator Members
		/// <summary>
		/// Applies the delegate given at construction and passes null through unchanged. Both
		/// Current properties use it, so wrapping happens on each read of Current.
		/// </summary>
		protected object WrapHelper(object o)
		{
			if (o != null)
    return _wrap(o);
			return null;
		}

		public AtomChannel Current
		{
			get { return (AtomChannel)WrapHelper(_enumerator.Current); }
		}

		object System.Collections.IEnumerator.Current
		{
			get { return WrapHelper(_enumerator.Current); }
		}

		public bool MoveNext()
		{
			return _enumerator.MoveNext();
		}

		public void Reset()
		{
			_enumerator.Reset();
		}

        #endregion
        #region IDisposable Members

        public void Dispose()
        {
            // Only drops the reference to the inner enumerator; the inner enumerator is not
            // disposed here.
            _enumerator = null;
        }

        #endregion
    }

	/// <summary>
	/// An HTTP cookie object that is received after retrieving a resource.
	/// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
	public class HTTPCookie : IDisposable, System.ICloneable, FileTransfer.IDescriptiveProps {
		/// <summary>
		/// Holds the cookie's data. Dispose sets it to null, and it is shared with whoever passed
		/// it to the internal constructor or received it from Unwrap.
		/// </summary>
		internal FileTransfer.StoredItem _instance = null;

		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] GetDescriptiveProps()
		{
			// Falls back to an empty array when the item does not implement IDescriptiveProps;
			// GetShouldSerialize below falls back to false in the same case.
			if (_instance != null && _instance is FileTransfer.IDescriptiveProps)
			{
				return ((FileTransfer.IDescriptiveProps)_instance).GetDescriptiveProps();
			}
			return new string[0];
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetShouldSerialize()
		{
			if (_instance != null && _instance is FileTransfer.IDescriptiveProps)
			{
				return ((FileTransfer.IDescriptiveProps)_instance).GetShouldSerialize();
			}
			return false;
		}

#region Constructors

        public HTTPCookie()
		{
			this._instance = new FileTransfer.StoredItem();
		}
        public HTTPCookie(string name, string value)
		{
			this._instance = new FileTransfer.StoredItem(name, value);
		}


		/// <summary>
		/// Wraps an existing item without copying it, so edits made through this cookie change that
		/// same item.
		/// </summary>
		internal HTTPCookie(FileTransfer.StoredItem obj)
		{
			this._instance = obj;
		}

		/// <summary>
		/// Returns the held item itself, not a copy.
		/// </summary>
		internal FileTransfer.StoredItem Unwrap() {
			return this._instance;
		}


#endregion

#region Properties
		

/// <summary>
	/// The domain the cookie is valid for. The default value is an empty string.
	/// </summary>
	///<remarks>
	/// This is a read-only property.
	///</remarks>
	[DefaultValueAttribute("")]
    public string Domain { get {

				// Store errors surface as BribeNexException, which keeps the inner exception, for
				// every property here.
				try	{
					return _instance.GetDomain();
				}
				catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}
    }

 
    
/// <summary>
	/// When the cookie will expire. The default value is an empty string.
	/// </summary>
	///<remarks>
	/// This is a read-only property.
	///</remarks>
	[DefaultValueAttribute("")]
    public string Expiration { get {

				try	{
					return _instance.GetPath();
				}
				catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}
    }

 
    
/// <summary>
	/// The name of the cookie.
	/// </summary>
	[DefaultValueAttribute("")]
    public string Name {get {

				try	{
					return _instance.GetKey();
				}
				catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}
      	// Name and Value are the only properties with setters; the others can only be read.
      	set {

				try	{
					_instance.SetKey(value);
				}
				catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}
    }

 
    
/// <summary>
	/// The path the cookie is valid for. The default value is an empty string.
	/// </summary>
	///<remarks>
	/// This is a read-only property.
	///</remarks>
	[DefaultValueAttribute("")]
    public string Path { get {

				try	{
					return _instance.GetGroup();
				}
				catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}
    }

 
    
/// <summary>
	/// Whether or not the cookie is secure.
	/// </summary>
	///<remarks>
	/// This is a read-only property.
	///</remarks>
	[DefaultValueAttribute(false)]
    public bool Secure { get {

				try	{
					return _instance.IsSecure();
				}
				catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}
    }

 
    
/// <summary>
	/// The value of the cookie.
	/// </summary>
	[DefaultValueAttribute("")]
    public string Value {get {

				try	{
					return _instance.GetValue();
				}
				catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}
      	set {

				try	{
					_instance.SetValue(value);
				}
				catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}
    }

 

#endregion
		
		/// <summary>
		/// Disposes the item only when it implements IDisposable, then clears the reference in
		/// every case.
		/// </summary>
		public void Dispose()
		{
			if (this._instance != null && this._instance is IDisposable) {
				((IDisposable)this._instance).Dispose();
			}
			
			this._instance = null;

		}
		
        public object Clone()
        {
			// Wraps the item's own Clone result in a new cookie rather than sharing _instance with
			// this one.
			return new HTTPCookie((FileTransfer.StoredItem)this._instance.Clone());
        }
	}
	#endregion
}
