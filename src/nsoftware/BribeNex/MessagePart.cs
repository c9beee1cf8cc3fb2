/*
 * Exposes a FileTransfer.MetaRecord as a read-only set of message part properties, with each
 * getter reading one field of the record and rethrowing its ProtocolException as
 * BribeNexException. Cloning, disposal and the descriptive-property calls all delegate to the
 * record, with fallbacks for a record that lacks the needed interface or has been released.
 */
namespace nsoftware.BribeNex {
using System;
using System.ComponentModel;
using FileTransfer;

/// <summary>
/// ExpandableObjectConverter lets property grids show a part's properties as an expandable node.
/// </summary>
[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class MessagePart : ICloneable, IDisposable, IDescriptiveProps {
	private FileTransfer.MetaRecord _instance;

	#region Constructors

    public MessagePart() {
	 _instance = new FileTransfer.MetaRecord();
	}

	/// <summary>
	/// Wraps the given record without copying it, so this part and the caller share it, and Dispose
	/// here disposes it for both when it is IDisposable.
	/// </summary>
	internal MessagePart(FileTransfer.MetaRecord obj) {
	 _instance = obj;
	}

	#endregion

	#region Unwrap Method

    internal FileTransfer.MetaRecord Unwrap(){
	 return _instance;
	}
	#endregion

	/// <summary>
	/// The DefaultValue attributes mark an empty string, or 0 for Size, as the default, so
	/// designers and serializers treat those values as unchanged.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ContentDisposition {
		get { 
			// Protocol errors from the record surface as BribeNexException, so callers only need to
			// catch one exception type.
			try { return _instance.GetComment(); }
			catch(FileTransfer.ProtocolException ex) { throw new BribeNexException(ex); }
		}
	}

	[DefaultValueAttribute("")]
	public string ContentEncoding {
		get { 
			try { return _instance.GetKey(); }
			catch(FileTransfer.ProtocolException ex) { throw new BribeNexException(ex); }
		}
	}

	[DefaultValueAttribute("")]
	public string ContentId {
		get { 
			try { return _instance.GetDescription(); }
			catch(FileTransfer.ProtocolException ex) { throw new BribeNexException(ex); }
		}
	}

	[DefaultValueAttribute("")]
	public string ContentType {
		get { 
			try { return _instance.GetKind(); }
			catch(FileTransfer.ProtocolException ex) { throw new BribeNexException(ex); }
		}
	}

	[DefaultValueAttribute("")]
	public string Filename {
		get { 
			try { return _instance.GetAuthor(); }
			catch(FileTransfer.ProtocolException ex) { throw new BribeNexException(ex); }
		}
	}

	[DefaultValueAttribute("")]
	public string Id {
		get { 
			try { return _instance.GetName(); }
			catch(FileTransfer.ProtocolException ex) { throw new BribeNexException(ex); }
		}
	}

	[DefaultValueAttribute("")]
	public string MultipartMode {
		get { 
			try { return _instance.GetSource(); }
			catch(FileTransfer.ProtocolException ex) { throw new BribeNexException(ex); }
		}
	}

	[DefaultValueAttribute("")]
	public string Parameters {
		get { 
			try { return _instance.GetTarget(); }
			catch(FileTransfer.ProtocolException ex) { throw new BribeNexException(ex); }
		}
	}

	[DefaultValueAttribute(0)]
	public long Size {
		get { 
			try { return _instance.GetTimestamp(); }
			catch(FileTransfer.ProtocolException ex) { throw new BribeNexException(ex); }
		}
	}


	/// <summary>
	/// A second call does nothing because _instance is already null; after disposal, the property
	/// getters and Clone throw NullReferenceException, which is not translated into
	/// BribeNexException.
	/// </summary>
	public void Dispose() {
		if (_instance != null && _instance is IDisposable) ((IDisposable)_instance).Dispose();
		_instance = null;
	}

	#region ICloneable Members

/// <summary>Creates a copy of this part.</summary>
/// <remarks>Creates a new instance of this part around a clone of its data.</remarks>
	public object Clone() {
		return new MessagePart((FileTransfer.MetaRecord)_instance.Clone());
	}

	#endregion

	#region IDescriptiveProps Members

/// <summary>Serializes descriptive properties of this object.</summary>
/// <remarks>Avoid direct usage of this member.</remarks>
	[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
	public string[] GetDescriptiveProps() {
		// A record that does not implement IDescriptiveProps, including the null left after
		// Dispose, yields an empty array here and false from GetShouldSerialize.
		if (_instance is IDescriptiveProps) return ((IDescriptiveProps)_instance).GetDescriptiveProps();
		return new string[0];
	}

/// <summary>Gets whether the object should be serialized.</summary>
/// <remarks>Avoid direct usage of this member.</remarks>
	[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
	public bool GetShouldSerialize(){
		if (_instance is IDescriptiveProps) return ((IDescriptiveProps)_instance).GetShouldSerialize();
		return false;
	}

	#endregion
}

}
