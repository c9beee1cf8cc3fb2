/*
 * Presents an untyped list of FileTransfer.ConfigItem records as a typed list of
 * ODataEntryProperty, converting each item on the way in through Unwrap and on the way out by
 * wrapping it in a new ODataEntryProperty. Reads, enumeration and copies wrap lazily, item by
 * item, and a read-only flag set at construction makes every mutator throw NotSupportedException.
 */
namespace nsoftware.BribeNex {
	using System;
	using System.Collections;
	using System.Collections.Generic;

	public sealed class ODataEntryPropertyList : ICloneable, IList<ODataEntryProperty>, IList
	{
		/// <summary>
		/// Backing list, held by reference rather than copied, so changes made here are seen by
		/// whoever else holds it. It may hold ConfigItem or ODataEntryProperty objects and null.
		/// </summary>
		private IList inner;
		/// <summary>
		/// Checked only by this class; it is independent of inner.IsReadOnly, which IsReadOnly does
		/// not consult.
		/// </summary>
		private bool readOnly;

		internal ODataEntryPropertyList(IList list, bool readOnly) {
			this.inner = null;
			this.readOnly = false;

			inner = list;
			this.readOnly = readOnly;
		}

		#region IList<ODataEntryProperty> methods

		public void Add(ODataEntryProperty value)
		{
			if (readOnly)
				throw new NotSupportedException(Constants.errReadOnlyCollection);
			inner.Add(WrapInnerObject(value));
		}

		public bool Contains(ODataEntryProperty value)
		{
			return inner.Contains(WrapInnerObject(value));
		}

		public int IndexOf(ODataEntryProperty value)
		{
			return inner.IndexOf(WrapInnerObject(value));
		}

		public void Insert(int index, ODataEntryProperty value)
		{
			if (readOnly)
				throw new NotSupportedException(Constants.errReadOnlyCollection);
			inner.Insert(index, WrapInnerObject(value));
		}

		public bool Remove(ODataEntryProperty value)
		{
			if (readOnly)
				throw new NotSupportedException(Constants.errReadOnlyCollection);
			// IList.Remove returns nothing, so a Contains check made first supplies the bool
			// result: true only if the item was present before removal.
			bool ret = inner.Contains(WrapInnerObject(value));
			inner.Remove(WrapInnerObject(value));
			return ret;
		}

		public void CopyTo(ODataEntryProperty[] array, int index)
		{
			IEnumerator e = GetEnumerator();
			// Copying stops when the array is full instead of throwing, so surplus items are
			// dropped: 5 items copied into a length-3 array from index 1 fill only slots 1 and 2.
			while (e.MoveNext() && index < array.Length)
				array.SetValue(WrapObject(e.Current), index++);
		}

		public IEnumerator<ODataEntryProperty> GetEnumerator()
		{
			// Items are wrapped one at a time as the enumerator's Current is read, not when the
			// enumerator is created.
			return new ODataEntryPropertyEnumerator(inner.GetEnumerator(), new FileTransfer.ItemWrapper(ToProperty));
		}

		#endregion

		#region IList methods

		public int Add(Object value)
		{
			if (readOnly)
				throw new NotSupportedException(Constants.errReadOnlyCollection);
			return inner.Add(WrapInnerObject(value));
		}

		public bool Contains(Object value)
		{
			return inner.Contains(WrapInnerObject(value));
		}

		public int IndexOf(Object value)
		{
			return inner.IndexOf(WrapInnerObject(value));
		}

		public void Insert(int index, Object value)
		{
			if (readOnly)
				throw new NotSupportedException(Constants.errReadOnlyCollection);
			inner.Insert(index, WrapInnerObject(value));
		}

		object IList.this[int index] {
			get { return WrapObject(inner[index]); }
			set {
				if (readOnly)
					throw new NotSupportedException(Constants.errReadOnlyCollection);
				inner[index] = WrapInnerObject(value);
			}
		}
		public void Remove(Object value)
		{
			if (readOnly)
				throw new NotSupportedException(Constants.errReadOnlyCollection);
			inner.Remove(WrapInnerObject(value));
		}

		public void CopyTo(Array array, int index)
		{
			IEnumerator e = inner.GetEnumerator();
			while (e.MoveNext() && index < array.Length)
				array.SetValue(WrapObject(e.Current), index++);
		}

		#endregion

		#region Collection wrappers

		private static Object ToProperty(Object o)
		{
			// Items already in wrapped form pass through unchanged. Any other type fails the
			// ConfigItem cast with InvalidCastException.
			return (o is ODataEntryProperty) ? o : (new ODataEntryProperty((FileTransfer.ConfigItem) o));
		}

		private static Object ToInner(Object o)
		{
			// Mirror of ToProperty: ConfigItem passes through, anything else must be an
			// ODataEntryProperty or the cast throws.
			return (o is FileTransfer.ConfigItem) ? o : ((ODataEntryProperty) o).Unwrap();
		}

		/// <summary>
		/// Null stays null in both directions, so the list can store null slots.
		/// </summary>
		private object WrapObject(object o) {
			return (o == null) ? null : ToProperty(o);
		}

		private object WrapInnerObject(object o) {
			return (o == null) ? null : ToInner(o);
		}

		#endregion

		#region IList public properties

		public int Count {
			get { return inner.Count; }
		}

		public bool IsSynchronized {
			get { return inner.IsSynchronized; }
		}

		public object SyncRoot {
			get { return inner.SyncRoot; }
		}

		#endregion

		#region extended methods

		public void AddRange(ODataEntryPropertyList coll) {
			// Each item is cloned before it is added, so the two lists do not share entries. Add
			// still enforces this list's read-only flag.
			foreach (var item in coll)
				Add((ODataEntryProperty) item.Clone());
		}

		public void Clear() {
			if (readOnly)
				throw new NotSupportedException(Constants.errReadOnlyCollection);
			inner.Clear();
		}

		public bool IsFixedSize {
			get { return inner.IsFixedSize; }
		}

		public bool IsReadOnly {
			get { return readOnly; }
		}

		public void RemoveAt(int index) {
			if (readOnly)
				throw new NotSupportedException(Constants.errReadOnlyCollection);
			inner.RemoveAt(index);
		}

		public ODataEntryProperty this[int index] {
			// Each read builds a fresh wrapper around the stored ConfigItem, so two reads of the
			// same index return distinct objects.
			get { return (ODataEntryProperty) WrapObject(inner[index]); }
			set {
				if (readOnly)
					throw new NotSupportedException(Constants.errReadOnlyCollection);
				inner[index] = WrapInnerObject(value);
			}
		}

		IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return new FileTransfer.WrappingEnumerator(inner.GetEnumerator(), new FileTransfer.ItemWrapper(ToProperty));
		}

		public object Clone() {
			FileTransfer.ExtendedArrayList arr = new FileTransfer.ExtendedArrayList();
			for (int i = 0; i < Count; i++) {
				// Deep copy: each element is cloned and stored in inner form, while null slots
				// stay null. The copy keeps the same read-only flag.
				arr.Add(this[i] == null ? null : WrapInnerObject(this[i].Clone()));
			}
			return new ODataEntryPropertyList(arr, readOnly);
		}

		#endregion
		
	} //end ODataEntryPropertyList

	public class ODataEntryPropertyEnumerator : IEnumerator<ODataEntryProperty>
	{
		private IEnumerator inner;
		private FileTransfer.ItemWrapper wrap;

		    internal ODataEntryPropertyEnumerator (IEnumerator enumerator, FileTransfer.ItemWrapper wrap) {
			this.inner = null;

			inner = enumerator;
			this.wrap = wrap;
		}

		protected object WrapHelper(object o) {
			// Passes null through without calling the wrapper delegate, matching the list's null
			// handling.
			return (o == null) ? null : wrap(o);
		}

		public ODataEntryProperty Current {
			get { return (ODataEntryProperty) WrapHelper(inner.Current); }
		}

		object IEnumerator.Current {
			get { return WrapHelper(inner.Current); }
		}

		public bool MoveNext() {
			return inner.MoveNext();
		}

		public void Reset() {
			inner.Reset();
		}

		public void Dispose() {
			// Only drops the reference; the wrapped enumerator itself is not disposed.
			inner = null;
		}

	} //end ODataEntryPropertyEnumerator

}
