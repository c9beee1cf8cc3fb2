/*
 * Presents a list of ArticleData items as a list of ArticleInfo, through both the generic and
 * non-generic list interfaces over one inner IList. Writes pass values through UnwrapOrNull, so
 * the inner list gets the ArticleData behind an ArticleInfo. Reads pass through Wrap, which builds
 * a new ArticleInfo around the stored item, so reading the same index twice gives two distinct
 * wrapper objects. On a read-only list, mutators throw NotSupportedException while reads and
 * lookups still work. ArticleInfoEnumerator applies the same wrapping in foreach loops.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FileTransfer;

namespace nsoftware.BribeNex
{
public sealed class ArticleInfoList: ICloneable, IList<ArticleInfo>, IList
{

	/// <summary>
	/// Shared, not copied: changes made through this class show in the caller's list, and the
	/// reverse.
	/// </summary>
	private IList innerList;
	/// <summary>
	/// Set only by the constructor; Clone passes it on to the copy.
	/// </summary>
	private bool isReadOnly;

	internal ArticleInfoList(IList list, bool readOnly)
	{
		innerList = null;
		isReadOnly = false;
		innerList = list;
		isReadOnly = readOnly;
	}


	public void Add(ArticleInfo value)
	{
		if (isReadOnly)
		{
			throw new NotSupportedException(StringTable.StringTable.GetString(284716));
		}
		innerList.Add(UnwrapOrNull(value));
	}

	public bool Contains(ArticleInfo value)
	{
		// Comparison runs on the unwrapped items, so the result depends on how the inner list
		// compares ArticleData, not on wrapper identity.
		bool con = innerList.Contains(UnwrapOrNull(value));
		return con;
	}

	public int IndexOf(ArticleInfo value)
	{
		int index = innerList.IndexOf(UnwrapOrNull(value));
		return index;
	}

	public void Insert(int index, ArticleInfo value)
	{
		if (isReadOnly)
		{
			throw new NotSupportedException(StringTable.StringTable.GetString(284716));
		}
		innerList.Insert(index, UnwrapOrNull(value));
	}

	public bool Remove(ArticleInfo value)
	{
		if (isReadOnly)
		{
			throw new NotSupportedException(StringTable.StringTable.GetString(284716));
		}
		// Checked before removing because IList.Remove returns nothing, while the generic Remove
		// must report whether an item was there.
		var result = innerList.Contains(UnwrapOrNull(value));
		innerList.Remove(UnwrapOrNull(value));
		return result;
	}

	public void CopyTo(ArticleInfo[] array, int index)
	{
		IEnumerator enumerator = GetEnumerator();
		// Stops quietly at the array's end instead of throwing: with 5 items, a 4-slot array and
		// index 2, only slots 2 and 3 are filled.
		while (enumerator.MoveNext() && index < array.Length)
		{
			array.SetValue(WrapOrNull(enumerator.Current), index++);
		}
	}

	public IEnumerator<ArticleInfo> GetEnumerator()
	{
		return new ArticleInfoEnumerator(innerList.GetEnumerator(), Wrap);
	}

	public int Add(object value)
	{
		if (isReadOnly)
		{
			throw new NotSupportedException(StringTable.StringTable.GetString(284716));
		}
		return innerList.Add(UnwrapOrNull(value));
	}

	public bool Contains(object value)
	{
		bool con = innerList.Contains(UnwrapOrNull(value));
		return con;
	}

	public int IndexOf(object value)
	{
		int index = innerList.IndexOf(UnwrapOrNull(value));
		return index;
	}

	public void Insert(int index, object value)
	{
		if (isReadOnly)
		{
			throw new NotSupportedException(StringTable.StringTable.GetString(284716));
		}
		innerList.Insert(index, UnwrapOrNull(value));
	}

	object IList.this[int index]
	{
		get
		{
			return WrapOrNull(innerList[index]);
		}
		set
		{
			if (isReadOnly)
			{
				throw new NotSupportedException(StringTable.StringTable.GetString(284716));
			}
			innerList[index] = UnwrapOrNull(value);
		}
	}

	public void Remove(object value)
	{
		if (isReadOnly)
		{
			throw new NotSupportedException(StringTable.StringTable.GetString(284716));
		}
		innerList.Remove(UnwrapOrNull(value));
	}

	public void CopyTo(Array array, int index)
	{
		IEnumerator enumerator = innerList.GetEnumerator();
		while (enumerator.MoveNext() && index < array.Length)
		{
			array.SetValue(WrapOrNull(enumerator.Current), index++);
		}
	}

	private static object Wrap(object obj)
	{
		// An ArticleInfo already in the inner list is passed through rather than wrapped a second
		// time.
		if (obj is ArticleInfo)
		{
			return obj;
		}
		// Any item that is neither ArticleInfo nor ArticleData makes this cast throw
		// InvalidCastException.
		return new ArticleInfo((ArticleData)obj);
	}

	private static object Deunwrap(object o)
	{
		if (o is ArticleData)
		{
			return o;
		}
		// The reverse of Wrap: anything that is not ArticleData must be an ArticleInfo, or the
		// cast throws.
		return ((ArticleInfo)o).Unwrap();
	}

	private object WrapOrNull(object obj)
	{
		return (obj == null) ? null : Wrap(obj);
	}

	private object UnwrapOrNull(object obj)
	{
		return (obj == null) ? null : Deunwrap(obj);
	}


	public int Count
	{
		get
		{
			return innerList.Count;
		}
	}


	public bool IsSynchronized
	{
		get
		{
			return innerList.IsSynchronized;
		}
	}

	public object SyncRoot
	{
		get
		{
			return innerList.SyncRoot;
		}
	}
			
			
			
	/// <summary>
	/// Adds clones rather than the source items, and goes through Add, so a read-only list throws
	/// on the first item.
	/// </summary>
	public void AddRange(ArticleInfoList coll)
	{
		foreach (var item in coll)
		{
			Add((ArticleInfo)item.Clone());
		}
	}

	public void Clear()
	{
		if (isReadOnly)
		{
			throw new NotSupportedException(StringTable.StringTable.GetString(284716));
		}
		innerList.Clear();
	}

	public bool IsFixedSize
	{
		get
		{
			return innerList.IsFixedSize;
		}
	}

	public bool IsReadOnly
	{
		get
		{
			return isReadOnly;
		}
	}

	public void RemoveAt(int index)
	{
		if (isReadOnly)
		{
			throw new NotSupportedException(StringTable.StringTable.GetString(284716));
		}
		innerList.RemoveAt(index);
	}

	public ArticleInfo this[int index]
	{
		get
		{
			return (ArticleInfo)WrapOrNull(innerList[index]);
		}
		set
		{
			if (isReadOnly)
			{
				throw new NotSupportedException(StringTable.StringTable.GetString(284716));
			}
			innerList[index] = UnwrapOrNull(value);
		}
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return new WrappingEnumerator(innerList.GetEnumerator(), Wrap);
	}


	/// <summary>
	/// Clones each item into a new ExtendedArrayList, so the copy does not share the inner list;
	/// null entries stay null.
	/// </summary>
	public object Clone()
	{
		ExtendedArrayList temp = new ExtendedArrayList();
		for (int i = 0; i < Count; i++)
    	{
			temp.Add(this[i] == null ? null : UnwrapOrNull(this[i].Clone()));
		}
		return new ArticleInfoList(temp, isReadOnly);
	}

}

public class ArticleInfoEnumerator: IEnumerator<ArticleInfo>
{
	private IEnumerator innerEnumerator;
	private ItemWrapper wrapper;

	/// <summary>
	/// The wrap delegate turns each raw item into an ArticleInfo; WrapHelper passes nulls around
	/// it.
	/// </summary>
	internal ArticleInfoEnumerator(IEnumerator enumerator, ItemWrapper wrap)
	{
		innerEnumerator = null;
		innerEnumerator = enumerator;
		wrapper = wrap;
	}

	protected object WrapHelper(object o)
	{
		return (o == null) ? null : wrapper(o);
	}

	public ArticleInfo Current
	{
		get
		{
			return (ArticleInfo)WrapHelper(innerEnumerator.Current);
		}
	}

	object IEnumerator.Current
	{
		get
		{
			return WrapHelper(innerEnumerator.Current);
		}
	}


	public bool MoveNext()
	{
		return innerEnumerator.MoveNext();
	}

	public void Reset()
	{
		innerEnumerator.Reset();
	}

	#region IDisposable Members

	/// <summary>
	/// Drops the reference without disposing the inner enumerator.
	/// </summary>
	public void Dispose()
	{
		innerEnumerator = null;
	}

	#endregion
}
}
