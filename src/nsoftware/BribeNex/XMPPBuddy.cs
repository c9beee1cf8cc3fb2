/*
 * Exposes a FileTransfer.DownloadItem through buddy-style properties. Each accessor forwards to
 * one accessor of the wrapped item and rethrows FileTransfer.ProtocolException as
 * BribeNexException. Group maps to the item's name, Id to its group key, NickName to its URL,
 * RealName to its label, and Subscription to its priority; only Group and NickName are writable.
 * The public constructor creates a fresh item, the internal one wraps an existing item that Unwrap
 * hands back, and Clone wraps a clone of the item.
 */
using System;
using System.ComponentModel;

namespace nsoftware.BribeNex {
[TypeConverter(typeof(ExpandableObjectConverter))]
public class XMPPBuddy : ICloneable, IDisposable, FileTransfer.IDescriptiveProps {

	/// <summary>
	/// Every member reads or writes through this item, and Dispose sets it to null.
	/// </summary>
	FileTransfer.DownloadItem o;

	public XMPPBuddy() {
		o = null;
		o = new FileTransfer.DownloadItem();
	}

	/// <summary>
	/// Keeps obj itself rather than a copy, so changes made through this buddy show up in the item
	/// the caller holds.
	/// </summary>
	internal XMPPBuddy(FileTransfer.DownloadItem obj) {
		o = null;
		o = obj;
	}

	internal FileTransfer.DownloadItem Unwrap() {
		FileTransfer.DownloadItem result29 = o;
		return result29;
	}


	[DefaultValue("")]
	public string Group {
		get {
			string result30;
			try {
				result30 = o.GetName();
			} catch (FileTransfer.ProtocolException ex) {
				throw new BribeNexException(ex);
			}
			return result30;
		}
		set {
			try {
				o.SetName(value);
			} catch (FileTransfer.ProtocolException ex) {
				throw new BribeNexException(ex);
			}
		}
	}

	[DefaultValue("")]
	public string Id {
		get {
			string result31;
			try {
				result31 = o.GetGroupKey();
			} catch (FileTransfer.ProtocolException ex) {
				throw new BribeNexException(ex);
			}
			return result31;
		}
	}

	[DefaultValue("")]
	public string NickName {
		get {
			string result32;
			try {
				result32 = o.GetUrl();
			} catch (FileTransfer.ProtocolException ex) {
				throw new BribeNexException(ex);
			}
			return result32;
		}
		set {
			try {
				o.SetUrl(value);
			} catch (FileTransfer.ProtocolException ex) {
				throw new BribeNexException(ex);
			}
		}
	}

	[DefaultValue("")]
	public string RealName {
		get {
			string result33;
			try {
				result33 = o.GetLabel();
			} catch (FileTransfer.ProtocolException ex) {
				throw new BribeNexException(ex);
			}
			return result33;
		}
	}

	[DefaultValue(nsoftware.BribeNex.XMPPBuddySubscriptions.stNone)]
	public XMPPBuddySubscriptions Subscription {
		get {
			XMPPBuddySubscriptions result34;
			try {
				// The priority is cast with no range check, so a number with no matching
				// XMPPBuddySubscriptions member comes back as that bare numeric value.
				result34 = (XMPPBuddySubscriptions)o.GetPriority();
			} catch (FileTransfer.ProtocolException ex) {
				throw new BribeNexException(ex);
			}
			return result34;
		}
	}

	public void Dispose() {
		// The null check makes a second Dispose call do nothing.
		if (o != null && o is IDisposable) {
			((IDisposable)o).Dispose();
		}
		o = null;
	}


	public object Clone() {
		object result35 = new XMPPBuddy((FileTransfer.DownloadItem)o.Clone());
		return result35;
	}

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public string[] GetDescriptiveProps() {
		string[] result36;
	// Falls back to an empty array when the item does not implement IDescriptiveProps;
	// GetShouldSerialize likewise falls back to false.
	if (o is FileTransfer.IDescriptiveProps) {
			result36 = ((FileTransfer.IDescriptiveProps)o).GetDescriptiveProps();
		} else {
			result36 = new string[0];
		}
		return result36;
	}

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public bool GetShouldSerialize() {
		bool result37;
	if (o is FileTransfer.IDescriptiveProps) {
			result37 = ((FileTransfer.IDescriptiveProps)o).GetShouldSerialize();
		} else {
			result37 = false;
		}
		return result37;
	}

}
}
