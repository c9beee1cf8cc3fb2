/*
 * Presents a non-generic backing list as a collection of MIMEPart objects, through both the
 * generic and non-generic list interfaces. Every read passes the stored element through WrapItem,
 * and every write passes the incoming value through UnwrapItem, so the backing list keeps
 * unwrapped values while callers see only MIMEPart. The readOnly flag is fixed at construction and
 * checked by every mutating member before it touches the backing list. MIMEPartEnumerator applies
 * the same wrap step one element at a time as enumeration advances.
 */
namespace nsoftware.BribeNex {
	using FileTransfer;
	
	using System;
	using System.Collections;
	using System.Collections.Generic;

	using System.Runtime.CompilerServices;

	/// <exclude/>
	public sealed class MIMEPartList : ICloneable, System.Collections.Generic.IList<MIMEPart>, System.Collections.IList {
		/// <summary>
		/// Holds the reference passed to the constructor, not a copy, so changes made through this
		/// list and through any other holder of that reference are seen by both.
		/// </summary>
		IList items;
		/// <summary>
		/// When true, every mutator throws NotSupportedException; reads and Clone still work, and
		/// Clone carries the flag over to the copy.
		/// </summary>
		bool readOnly;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal MIMEPartList(IList list, bool readOnly) {
			items = null;
			this.readOnly = false;

			items = list;
			this.readOnly = readOnly;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(MIMEPart value) {
			if (this.readOnly)
				throw new NotSupportedException(";zFhEXHDQirCCmxdt*z(=y9jU`,UQCNvDrr/3;jT}]B_qO=tu>RZXdvB$vqEs7F\\\\Non|AlR}RR{[POHp\\\\yB.Fv`C4#j}9quMbMf69<T`Xw0V(f~j8QbZNj1rfLet :l!fBvWpw?=dl6uy=LlDA3|KSgTov   +XLF@:N/$g%c  c%?l");
			// The MIMEPart is unwrapped before storing, so the backing list never gains a wrapper
			// for a part it received as a MIMEPart.
			this.items.Add(UnwrapValue(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public System.Boolean Contains(MIMEPart value) {
			// Comparison runs on unwrapped values, so the result depends on how the backing list
			// compares those stored objects, not on MIMEPart identity.
			System.Boolean result = items.Contains(UnwrapValue(value));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int IndexOf(MIMEPart value) {
			System.Int32 result = items.IndexOf(UnwrapValue(value));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Insert(int index, MIMEPart value) {
			if (this.readOnly)
				throw new NotSupportedException(";zFhEXHDQirCCmxdt*z(=y9jU`,UQCNvDrr/3;jT}]B_qO=tu>RZXdvB$vqEs7F\\\\Non|AlR}RR{[POHp\\\\yB.Fv`C4#j}9quMbMf69<T`Xw0V(f~j8QbZNj1rfLet :l!fBvWpw?=dl6uy=LlDA3|KSgTov   +XLF@:N/$g%c  c%?l");
			this.items.Insert(index, UnwrapValue(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Remove(MIMEPart value) {
			if (this.readOnly)
				throw new NotSupportedException(";zFhEXHDQirCCmxdt*z(=y9jU`,UQCNvDrr/3;jT}]B_qO=tu>RZXdvB$vqEs7F\\\\Non|AlR}RR{[POHp\\\\yB.Fv`C4#j}9quMbMf69<T`Xw0V(f~j8QbZNj1rfLet :l!fBvWpw?=dl6uy=LlDA3|KSgTov   +XLF@:N/$g%c  c%?l");
			// The result is taken before the removal, so it reports whether the value was present;
			// removing an absent value returns false and leaves the list unchanged.
			System.Boolean result = this.items.Contains(UnwrapValue(value));
			this.items.Remove(UnwrapValue(value));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyTo(MIMEPart[] array, int index) {
			System.Collections.IEnumerator e = this.GetEnumerator();
			// Copying stops when the array is full, so a short array receives only the leading
			// elements and no exception is raised for the overflow.
			while (e.MoveNext() && index < array.Length) {
				array.SetValue(WrapValue(e.Current), index++);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public System.Collections.Generic.IEnumerator<MIMEPart> GetEnumerator() {
			// No element is wrapped here; the enumerator wraps each element only when Current is
			// read.
			System.Collections.Generic.IEnumerator<MIMEPart> result = new MIMEPartEnumerator(items.GetEnumerator(), new ItemWrapper(WrapItem));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int Add(System.Object value) {
			if (this.readOnly)
				throw new NotSupportedException(";zFhEXHDQirCCmxdt*z(=y9jU`,UQCNvDrr/3;jT}]B_qO=tu>RZXdvB$vqEs7F\\\\Non|AlR}RR{[POHp\\\\yB.Fv`C4#j}9quMbMf69<T`Xw0V(f~j8QbZNj1rfLet :l!fBvWpw?=dl6uy=LlDA3|KSgTov   +XLF@:N/$g%c  c%?l");
			System.Int32 result = items.Add(UnwrapValue(value));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public System.Boolean Contains(System.Object value) {
			System.Boolean result = items.Contains(UnwrapValue(value));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int IndexOf(System.Object value) {
			System.Int32 result = items.IndexOf(UnwrapValue(value));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Insert(int index, System.Object value) {
			if (this.readOnly)
				throw new NotSupportedException(";zFhEXHDQirCCmxdt*z(=y9jU`,UQCNvDrr/3;jT}]B_qO=tu>RZXdvB$vqEs7F\\\\Non|AlR}RR{[POHp\\\\yB.Fv`C4#j}9quMbMf69<T`Xw0V(f~j8QbZNj1rfLet :l!fBvWpw?=dl6uy=LlDA3|KSgTov   +XLF@:N/$g%c  c%?l");
			this.items.Insert(index, UnwrapValue(value));
		}

		System.Object System.Collections.IList.this[int index] {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
		// When the stored element is not a MIMEPart, each read builds a new MIMEPart around it, so
		// two reads of one index give two different objects.
		System.Object result = WrapValue(items[index]);
		return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
		if (readOnly)
			throw new NotSupportedException(";zFhEXHDQirCCmxdt*z(=y9jU`,UQCNvDrr/3;jT}]B_qO=tu>RZXdvB$vqEs7F\\\\Non|AlR}RR{[POHp\\\\yB.Fv`C4#j}9quMbMf69<T`Xw0V(f~j8QbZNj1rfLet :l!fBvWpw?=dl6uy=LlDA3|KSgTov   +XLF@:N/$g%c  c%?l");
		items[index] = UnwrapValue(value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Remove(System.Object value) {
			if (this.readOnly)
				throw new NotSupportedException(";zFhEXHDQirCCmxdt*z(=y9jU`,UQCNvDrr/3;jT}]B_qO=tu>RZXdvB$vqEs7F\\\\Non|AlR}RR{[POHp\\\\yB.Fv`C4#j}9quMbMf69<T`Xw0V(f~j8QbZNj1rfLet :l!fBvWpw?=dl6uy=LlDA3|KSgTov   +XLF@:N/$g%c  c%?l");
			this.items.Remove(UnwrapValue(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyTo(System.Array array, int index) {
			System.Collections.IEnumerator e = this.items.GetEnumerator();
			while (e.MoveNext() && index < array.Length) {
				array.SetValue(WrapValue(e.Current), index++);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static System.Object WrapItem(System.Object item) {
		System.Object result;
		// A MIMEPart passes through unchanged; any other element is cast to LinkDescriptor, so a
		// stored element of a third type throws InvalidCastException here.
		if (item is MIMEPart)
		result = (System.Object)item;
		else
		result = (System.Object)(new MIMEPart((LinkDescriptor) item));
		return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static System.Object UnwrapItem(object item) {
			System.Object result;
			// The reverse of WrapItem: a LinkDescriptor is stored as is, and anything else must be
			// a MIMEPart whose Unwrap result is stored.
			if (item is LinkDescriptor)
				result = (System.Object)item;
			else
			result = (System.Object)(((MIMEPart)item).Unwrap());
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private System.Object WrapValue(System.Object item) {
		// Null bypasses WrapItem, so null elements read back as null rather than failing the cast.
		System.Object result = (System.Object) ((item == null) ? null : WrapItem(item));
		return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private object UnwrapValue(Object item) {
			System.Object result = (System.Object) ((item == null) ? null : UnwrapItem(item));
			return result;
		}

		public int Count {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				System.Int32 result = items.Count;
				return result;
			}
		}

		public bool IsSynchronized {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				System.Boolean result = items.IsSynchronized;
				return result;
			}
		}

		public object SyncRoot {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				System.Object result = items.SyncRoot;
				return result;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddRange(MIMEPartList coll) {
			// Each source part is cloned before adding, and Add checks readOnly, so a read-only
			// target throws on the first element of a non-empty source.
			foreach (MIMEPart item in coll) {
				Add((MIMEPart) item.Clone());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Clear() {
			if (this.readOnly)
				throw new NotSupportedException(";zFhEXHDQirCCmxdt*z(=y9jU`,UQCNvDrr/3;jT}]B_qO=tu>RZXdvB$vqEs7F\\\\Non|AlR}RR{[POHp\\\\yB.Fv`C4#j}9quMbMf69<T`Xw0V(f~j8QbZNj1rfLet :l!fBvWpw?=dl6uy=LlDA3|KSgTov   +XLF@:N/$g%c  c%?l");
			items.Clear();
		}

		public bool IsFixedSize {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				System.Boolean result = items.IsFixedSize;
				return result;
			}
		}

		public bool IsReadOnly {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Reports this wrapper's own flag, not the backing list's, so a writable backing
				// list can still appear read-only here.
				System.Boolean result = readOnly;
				return result;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveAt(int index) {
			if (this.readOnly)
				throw new NotSupportedException(";zFhEXHDQirCCmxdt*z(=y9jU`,UQCNvDrr/3;jT}]B_qO=tu>RZXdvB$vqEs7F\\\\Non|AlR}RR{[POHp\\\\yB.Fv`C4#j}9quMbMf69<T`Xw0V(f~j8QbZNj1rfLet :l!fBvWpw?=dl6uy=LlDA3|KSgTov   +XLF@:N/$g%c  c%?l");
			items.RemoveAt(index);
		}

		public MIMEPart this[int index] {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				MIMEPart result = (MIMEPart) WrapValue(items[index]);
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				if (this.readOnly)
					throw new NotSupportedException(";zFhEXHDQirCCmxdt*z(=y9jU`,UQCNvDrr/3;jT}]B_qO=tu>RZXdvB$vqEs7F\\\\Non|AlR}RR{[POHp\\\\yB.Fv`C4#j}9quMbMf69<T`Xw0V(f~j8QbZNj1rfLet :l!fBvWpw?=dl6uy=LlDA3|KSgTov   +XLF@:N/$g%c  c%?l");
				items[index] = UnwrapValue(value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			IEnumerator result = new WrappingEnumerator(items.GetEnumerator(), new ItemWrapper(WrapItem));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Object Clone() {
			// The copy gets a fresh backing list instead of sharing items, so later edits to
			// either list do not reach the other.
			ExtendedArrayList result = new ExtendedArrayList();
			for (int i = 0; i < Count; i++) {
				// Each part is cloned and unwrapped before storing, so the copy holds unwrapped
				// values like the original; null elements stay null.
				result.Add(this[i] == null ? null : UnwrapValue(this[i].Clone()));
			}
			return new MIMEPartList(result, readOnly);
		}
	}

	/// <exclude/>
	public class MIMEPartEnumerator : System.Collections.Generic.IEnumerator<MIMEPart> {
		IEnumerator inner;
		ItemWrapper wrap;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal MIMEPartEnumerator(IEnumerator enumerator, ItemWrapper wrap) {
			inner = null;
			inner = enumerator;
			this.wrap = wrap;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected object WrapHelper(object o) {
		// Null elements skip the wrap delegate and come back as null.
		System.Object result = (System.Object) ((o == null) ? null : wrap(o));
		return result;
		}

		public MIMEPart Current {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				MIMEPart result = (MIMEPart)WrapHelper(inner.Current);
				return result;
			}
		}

		object System.Collections.IEnumerator.Current {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				System.Object result = WrapHelper(inner.Current);
				return result;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool MoveNext() {
			System.Boolean result = inner.MoveNext();
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Reset() {
			inner.Reset();
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() {
			// After Dispose the inner enumerator is gone, so MoveNext, Reset and Current throw
			// NullReferenceException.
			inner = null;
		}
	}
}
