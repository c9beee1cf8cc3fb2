/*
 * Keeps an ArrayList-based list, and a variant whose edits are mirrored into the child list of a
 * RouteNode. ExtendedArrayList wraps ArrayList calls in named helpers, some of them virtual.
 * SyncedArrayList overrides the adding, inserting and removing paths so each one changes the
 * node's children before it changes the list. Positioned edits are offset by the index of the
 * first child whose full path matches a string-table entry, so list index 0 lines up with that
 * child.
 */
namespace FileTransfer
{
	internal class ExtendedArrayList : System.Collections.ArrayList
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ExtendedArrayList()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ExtendedArrayList(System.Collections.ICollection items)
			: base(items)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ExtendedArrayList(int capacity)
			: base(capacity)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal int GetCount()
		{
			int result = this.Count;
			return result;
		}

		/// <summary>
		/// Shrinks by cutting the tail or grows by padding with null, e.g. Count 5 and size 3
		/// removes 2 items starting at index 3. A negative size makes RemoveRange throw.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void ResizeTo(int size)
		{
			if (size < this.Count)
			{
				this.RemoveRange(size, this.Count - size);
			}
			else
			{
				while (size > this.Count)
				{
					this.Add(null);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal virtual void InsertAt(object value, int index)
		{
			this.Insert(index, value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal virtual void Append(object value)
		{
			this.Add(value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal virtual void AppendRange(System.Collections.ICollection items)
		{
			this.AddRange(items);
		}

		/// <summary>
		/// Delegates to the virtual InsertAt, so a subclass override of InsertAt is used here too.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal virtual void InsertValueAt(int index, object value)
		{
			this.InsertAt(value, index);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal virtual void SetAt(object value, int index)
		{
			this[index] = value;
		}

		/// <summary>
		/// Throws a plain Exception on an empty list instead of returning null.
		/// </summary>
		internal object PeekLast()
		{
			if (this.Count == 0)
			{
				throw new System.Exception();
			}
			object result = this[this.Count - 1];
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal bool IsEmpty()
		{
			bool result = this.Count == 0;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal object GetAt(int index)
		{
			object result = this[index];
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal object ReadAt(int index)
		{
			object result = this[index];
			return result;
		}

		/// <summary>
		/// Removes only the first element that Equals the value, and reports whether one was found.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal virtual bool TryRemove(object value)
		{
			int num = base.IndexOf(value);
			bool result = num != -1;
			if (result)
			{
				this.RemoveAt(this.IndexOf(value));
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal virtual void RemoveAtIndex(int index)
		{
			this.RemoveAt(index);
		}

		/// <summary>
		/// Text from the string table goes between elements. Every element must be non-null,
		/// because ToString is called on each one, and ResizeTo may have padded with nulls.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append('[');
			for (int i = 0; i < this.Count; i++)
			{
				if (i > 0)
				{
					stringBuilder.Append(StringTable.StringLookup.GetString(10418));
				}
				stringBuilder.Append(this[i].ToString());
			}
			string result;
			result = stringBuilder.Append(']').ToString();
			return result;
		}

		/// <summary>
		/// Only the element references are copied. On a SyncedArrayList this yields a plain
		/// ExtendedArrayList that is not tied to any node.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override object Clone()
		{
			object result = new ExtendedArrayList(this);
			return result;
		}
	}
	internal sealed class SyncedArrayList : ExtendedArrayList, System.ICloneable
	{
		/// <summary>
		/// Node whose children mirror this list. The list's elements are cast to ConfigFile, and
		/// each one's GetRoot is what is stored as a child.
		/// </summary>
		internal RouteNode store;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal SyncedArrayList(RouteNode node)
		{
			this.store = node;
		}

		/// <summary>
		/// Example: with 5 children and the first match at index 2, it returns 2, so list index 1
		/// maps to child position 3. With no match, i ends equal to count and the offset falls back
		/// to 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int GetBaseIndex()
		{
			int i = 0;
			int count = this.store.GetChildCount();
			while (i < count)
			{
				if (this.store.ChildAt(i).GetFullPath().Equals(StringTable.StringLookup.GetString(195554)))
				{
					break;
				}
				i++;
			}
			int result;
			result = ((i != count) ? i : 0);
			return result;
		}

		/// <summary>
		/// Calls base.InsertAt rather than this.InsertAt, since the override would insert the root
		/// into the node a second time.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override void InsertValueAt(int index, object value)
		{
			int num = this.GetBaseIndex();
			this.store.Insert(((ConfigFile)value).GetRoot(), num + index);
			base.InsertAt(value, index);
		}

		/// <summary>
		/// Appends the root at the end of the node's children, not at an offset from GetBaseIndex.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override int Add(object value)
		{
			this.store.AddChild(((ConfigFile)value).GetRoot());
			int result = base.Add(value);
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddUntracked(object value)
		{
			base.Add(value);
		}

		/// <summary>
		/// Repeats the removal until no child matches, so every child with that path is gone before
		/// the list empties.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Clear()
		{
			while (!(this.store.FindChild(StringTable.StringLookup.GetString(195554)) == null))
			{
				this.store.RemoveByPath(StringTable.StringLookup.GetString(195554));
			}
			base.Clear();
		}

		/// <summary>
		/// The child is removed from the node even when the value is not in the list.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override bool TryRemove(object value)
		{
			this.store.RemoveChild(((ConfigFile)value).GetRoot());
			bool result = base.TryRemove(value);
			return result;
		}

		/// <summary>
		/// Uses the same offset as the inserts, so it removes the node child at the position that
		/// matches the list index.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override void RemoveAtIndex(int index)
		{
			int num = this.GetBaseIndex();
			this.store.RemoveAt(num + index);
			base.RemoveAtIndex(index);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override void InsertAt(object value, int index)
		{
			int num = this.GetBaseIndex();
			this.store.Insert(((ConfigFile)value).GetRoot(), num + index);
			base.InsertAt(value, index);
		}
	}
}
