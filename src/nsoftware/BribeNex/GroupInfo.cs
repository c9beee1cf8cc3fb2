/*
 * Presents one newsgroup entry from the FileTransfer layer as read-only properties. The public
 * constructor starts from a new NewsGroupEntry, while the internal one wraps an existing entry,
 * which Unwrap hands back to other library code. Clone copies through the entry's own Clone, and
 * Dispose releases the entry and clears the reference.
 */
using System;

using FileTransfer;

namespace nsoftware.BribeNex
{
/// <summary>
/// Each getter turns ProtocolException from the inner object into BribeNexException, so callers only
/// see the library's exception type.
/// </summary>
[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class GroupInfo : ICloneable, IDisposable, IDescriptiveProps
{
	/// <summary>
	/// Null only after Dispose; each property reads it directly.
	/// </summary>
	private NewsGroupEntry inner;

	public GroupInfo()
	{
		inner = null;
		inner = new NewsGroupEntry();
	}

	internal GroupInfo(NewsGroupEntry obj)
	{
		inner = null;
		inner = obj;
	}
	
	
	internal NewsGroupEntry Unwrap()
	{
		return inner;
	}

	/// <summary>
	/// The DefaultValue attributes tell designers and serializers which values count as unchanged.
	/// </summary>
	[System.ComponentModel.DefaultValue(false)]
	public bool CanPost
	{
		get
		{
			try
			{
				return inner.CanPost();
			}
			catch (ProtocolException ye)
			{
				throw new BribeNexException(ye);
			}
		}
	}

	[System.ComponentModel.DefaultValue(0)]
	public int FirstArticle
	{
		get
		{
			try
			{
				return inner.GetFirstArticle();
			}
			catch (ProtocolException ye)
			{
				throw new BribeNexException(ye);
			}
		}
	}

	[System.ComponentModel.DefaultValue("")]
	public string Group
	{
		get
		{
			try
			{
				return inner.GetGroup();
			}
			catch (ProtocolException ye)
			{
				throw new BribeNexException(ye);
			}
		}
	}

	[System.ComponentModel.DefaultValue(0)]
	public int LastArticle
	{
		get
		{
			try
			{
				return inner.GetLastArticle();
			}
			catch (ProtocolException ye)
			{
				throw new BribeNexException(ye);
			}
		}
	}

	#region IDisposable Members

	public void Dispose()
	{
		// Only entries that implement IDisposable are disposed; the reference is cleared either
		// way.
		if ((inner != null) && (inner is IDisposable))
		{
			((IDisposable)inner).Dispose();
		}
		inner = null;
	}

	#endregion


	#region ICloneable Members

    public object Clone()
	{
		return new GroupInfo((NewsGroupEntry)inner.Clone());
	}

	#endregion
	
	
	
	#region DescriptiveProps Interface

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public string[] GetDescriptiveProps()
	{
		// Returns an empty array here, and false below, when the entry does not provide
		// descriptive properties.
		return (inner is IDescriptiveProps) ? ((IDescriptiveProps)inner).GetDescriptiveProps() : new string[0];
	}

	
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public bool GetShouldSerialize()
	{
		return (inner is IDescriptiveProps) ? ((IDescriptiveProps)inner).GetShouldSerialize() : false;
	}
	#endregion
	
}
}
