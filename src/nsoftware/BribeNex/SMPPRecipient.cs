namespace nsoftware.BribeNex {
	using System;
	using System.ComponentModel;
  using nsoftware.BribeNex;
  using FileTransfer;

	/// <summary>
	/// Public wrapper over a NamedLevel; Address maps to the wrapped name and RecipientType to its
	/// level.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class SMPPRecipient :
		System.ICloneable,
		System.IDisposable,
		IDescriptiveProps {
		private NamedLevel wrappedObject;

		public SMPPRecipient () {
			wrappedObject = null;
			wrappedObject = new NamedLevel();
		}

		public SMPPRecipient (string address) {
			wrappedObject = null;
			wrappedObject = new NamedLevel(address);
		}

		public SMPPRecipient (string address, int recipientType) {
			wrappedObject = null;
			wrappedObject = new NamedLevel(address, recipientType);
		}

		/// <summary>
		/// Wraps the given instance without copying, so changes through this wrapper and through
		/// the list that owns obj are shared.
		/// </summary>
		internal SMPPRecipient (FileTransfer.NamedLevel obj) {
			wrappedObject = null;
			wrappedObject = obj;
		}
		
		internal NamedLevel Unwrap() {
			return wrappedObject;
		}

		[DefaultValue("")]
		public string Address {
			get {
				try {
					return  wrappedObject.GetName();
				}
				catch(FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
			set {
				try {
					wrappedObject.SetName(value);
				}
				catch(FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		[DefaultValue(SMPPRecipientTypes.smppRecipientTypeNormal)]
		public SMPPRecipientTypes RecipientType {
			get {
				try {
					// The level is cast straight to the enum; an integer outside the defined
					// members still comes back as an unnamed enum value.
					return (SMPPRecipientTypes) wrappedObject.GetLevel();
				}
				catch(FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
			set {
				try {
					wrappedObject.SetLevel((int) value);
				}
				catch(FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}		

		/// <summary>
		/// After Dispose the wrapped object is null, and any later property access or Clone throws
		/// NullReferenceException.
		/// </summary>
		public void Dispose() {
			if (wrappedObject != null && wrappedObject is IDisposable) {
				((IDisposable)wrappedObject).Dispose();
			}
			wrappedObject = null;
		}

		/// <summary>
		/// Clones the wrapped object, so the copy shares no state with this instance.
		/// </summary>
		public object Clone() {
			return new SMPPRecipient((FileTransfer.NamedLevel) wrappedObject.Clone());
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] GetDescriptiveProps() {
			// When the wrapped object does not expose descriptive props, an empty array is
			// returned rather than null.
			if (wrappedObject is FileTransfer.IDescriptiveProps) {
				return ((FileTransfer.IDescriptiveProps)wrappedObject).GetDescriptiveProps();
			}
			else {
				return new string[0];
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetShouldSerialize() {
			// Without descriptive props on the wrapped object, nothing is marked for
			// serialization.
			if (wrappedObject is FileTransfer.IDescriptiveProps) {
				return ((FileTransfer.IDescriptiveProps)wrappedObject).GetShouldSerialize();
			}
			else {
				return false;
			}
		}
	} // class SMPPRecipient

	/// <summary>
	/// Yields SMPPRecipient wrappers over the raw items of an untyped enumerator, wrapping each
	/// item as it is read.
	/// </summary>
	public class SMPPRecipientEnumerator : System.Collections.Generic.IEnumerator<SMPPRecipient> {
		private System.Collections.IEnumerator enumerator;
		private FileTransfer.ItemWrapper wrapDelegate;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal SMPPRecipientEnumerator(System.Collections.IEnumerator enumerator, FileTransfer.ItemWrapper wrap) {
			this.enumerator = enumerator;
			wrapDelegate = wrap;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected object WrapHelper(object o) {
			object ret = (o != null)
				? wrapDelegate(o)
				: null;
			;
			return ret;
		}


		public SMPPRecipient Current {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				// Each read of Current calls the wrap delegate again; for raw items this builds a
				// new wrapper, so two reads may give distinct objects over the same item.
				SMPPRecipient result = (SMPPRecipient)WrapHelper(enumerator.Current);
				return result;
			}
		}
		
		object System.Collections.IEnumerator.Current {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				object result = WrapHelper(enumerator.Current);
				return result;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool MoveNext() {
			bool result = enumerator.MoveNext();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Reset() {
			enumerator.Reset();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose() {
			enumerator = null;
		}
		
	} // SMPPRecipientEnumerator

	/// <summary>
	/// Typed list view over an untyped list of wrapped items; entries are unwrapped on the way in
	/// and wrapped on the way out.
	/// </summary>
	public sealed class SMPPRecipientList : ICloneable, System.Collections.Generic.IList<SMPPRecipient>, System.Collections.IList {

		private System.Collections.IList collection;
		private bool isReadOnly;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal SMPPRecipientList(System.Collections.IList list, bool readOnly) {
			collection = null;
			isReadOnly = false;
			collection = list;
			isReadOnly = readOnly;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Add(SMPPRecipient value) {
			if (isReadOnly) {
				throw new System.NotSupportedException("This collection cannot be modified");
			}
			// The unwrapped inner object is stored, not the wrapper; reading the same index later
			// yields a wrapper that shares the stored object.
			collection.Add(UnwrapHelper(value));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool Contains(SMPPRecipient value) {
			// Lookup compares inner objects, so a different wrapper around the same inner object
			// is found.
			bool result = collection.Contains(UnwrapHelper(value));
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int IndexOf(SMPPRecipient value) {
			int result = collection.IndexOf(UnwrapHelper(value));
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Insert(int index, SMPPRecipient value) {
			if (isReadOnly) {
				throw new System.NotSupportedException("This collection cannot be modified");
			}
			collection.Insert(index, UnwrapHelper(value));
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool Remove(SMPPRecipient value) {
			if (isReadOnly) {
				throw new System.NotSupportedException("This collection cannot be modified");
			}
			bool result = collection.Contains(UnwrapHelper(value));
			collection.Remove(UnwrapHelper(value));
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CopyTo(SMPPRecipient[] array, int index)
		{
			// Copying stops at the end of the array instead of throwing, so a short array gets
			// only as many items as fit.
			for (System.Collections.IEnumerator e = GetEnumerator(); e.MoveNext() && index < array.Length;)
				array.SetValue(WrapHelper(e.Current), index++);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public System.Collections.Generic.IEnumerator<SMPPRecipient> GetEnumerator() {
			// Enumerates the wrapper type; the non-generic path further down uses a different
			// enumerator with the same wrap function.
			System.Collections.Generic.IEnumerator<SMPPRecipient> result = new SMPPRecipientEnumerator(collection.GetEnumerator(), SMPPRecipientListWrap);
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int Add(object value) {
			if (isReadOnly) {
				throw new System.NotSupportedException("This collection cannot be modified");
			}
			int result = collection.Add(UnwrapHelper(value));
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool Contains(object value) {
			bool result = collection.Contains(UnwrapHelper(value));
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int IndexOf(object value) {
			int result = collection.IndexOf(UnwrapHelper(value));
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Insert(int index, object value) {
			if (isReadOnly) {
				throw new System.NotSupportedException("This collection cannot be modified");
			}
			collection.Insert(index, UnwrapHelper(value));
		}

		object System.Collections.IList.this[int index] {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				object result = WrapHelper(collection[index]);
				return result;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				if (isReadOnly) {
					throw new System.NotSupportedException("This collection cannot be modified");
				}
				collection[index] = UnwrapHelper(value);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Remove(object value) {
			if (isReadOnly) {
				throw new System.NotSupportedException("This collection cannot be modified");
			}
			collection.Remove(UnwrapHelper(value));
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CopyTo(System.Array array, int index)
		{
			for (System.Collections.IEnumerator e = collection.GetEnumerator(); e.MoveNext() && index < array.Length;)
				array.SetValue(WrapHelper(e.Current), index++);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static object SMPPRecipientListWrap(object a) {
			return (a is SMPPRecipient) ? a : new SMPPRecipient((FileTransfer.NamedLevel)a);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object WrapHelper(object a) {
			return (a != null) ? SMPPRecipientListWrap(a) : null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static object SMPPRecipientListUnwrap(object a) {
			// Accepts either a raw NamedLevel or a wrapper; any other type throws
			// InvalidCastException from the cast.
			return (a is FileTransfer.NamedLevel) ? a : ((SMPPRecipient)a).Unwrap();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object UnwrapHelper(object a) {
			return (a != null) ? SMPPRecipientListUnwrap(a) : null;
		}

		public int Count {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				int result = collection.Count;
				return result;
			}
		}

		public bool IsSynchronized {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				bool result = collection.IsSynchronized;
				return result;
			}
		}

		public object SyncRoot {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				object result = collection.SyncRoot;
				return result;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddRange(SMPPRecipientList coll) {
			foreach (SMPPRecipient item in coll) {
				Add((SMPPRecipient)((SMPPRecipient)item).Clone());
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Clear() {
			if (isReadOnly) {
				throw new System.NotSupportedException("This collection cannot be modified");
			}
			collection.Clear();
		}
		
		public bool IsFixedSize {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				bool result = collection.IsFixedSize;
				return result;
			}
		}
		
		public bool IsReadOnly {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				bool result = isReadOnly;
				return result;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RemoveAt(int index) {
			if (isReadOnly) {
				throw new System.NotSupportedException("This collection cannot be modified");
			}
			collection.RemoveAt(index);
		}
		
		public SMPPRecipient this[int index] {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				SMPPRecipient result = (SMPPRecipient)WrapHelper(collection[index]);
				return result;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				if (isReadOnly) {
					throw new System.NotSupportedException("This collection cannot be modified");
				}
				collection[index] = UnwrapHelper(value);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			System.Collections.IEnumerator result = new FileTransfer.WrappingEnumerator(collection.GetEnumerator(), SMPPRecipientListWrap);
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object Clone() {
			// Deep copy: each item is cloned into a new backing list, and the copy keeps the
			// read-only flag.
			FileTransfer.ExtendedArrayList intParams = new FileTransfer.ExtendedArrayList();
			for (int i = 0; i < this.Count; i++) {
				intParams.Add(this[i] == null ? null : UnwrapHelper(this[i].Clone()));
			}
			object result = new SMPPRecipientList(intParams, isReadOnly);
			return result;
		}

	} // SMPPRecipientList
}
