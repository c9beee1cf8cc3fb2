namespace nsoftware.BribeNex {
	using System;
	using System.ComponentModel;
  using nsoftware.BribeNex;
  using FileTransfer;

	/// <summary>
	/// Public wrapper over a ConnectionInfo. Attrs maps to the wrapped label, Name to its address
	/// and Value to its port.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class SOAPParam :
		System.ICloneable,
		System.IDisposable,
		IDescriptiveProps {
		private ConnectionInfo wrappedObject;

		public SOAPParam () {
			wrappedObject = null;
			wrappedObject = new ConnectionInfo();
		}

		public SOAPParam (string name, string value) {
			wrappedObject = null;
			wrappedObject = new ConnectionInfo(name, value);
		}

		/// <summary>
		/// Wraps obj without copying, so the wrapper and any list holding obj share state.
		/// </summary>
		internal SOAPParam (FileTransfer.ConnectionInfo obj) {
			wrappedObject = null;
			wrappedObject = obj;
		}
		
		internal ConnectionInfo Unwrap() {
			return wrappedObject;
		}

		[DefaultValue("")]
		public string Attrs {
			get {
				try {
					return  wrappedObject.GetLabel();
				}
				catch(FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
			set {
				try {
					wrappedObject.SetLabel(value);
				}
				catch(FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		[DefaultValue("")]
		public string Name {
			get {
				try {
					return  wrappedObject.GetAddress();
				}
				catch(FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
			set {
				try {
					wrappedObject.SetAddress(value);
				}
				catch(FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		[DefaultValue("")]
		public string Value {
			get {
				try {
					return  wrappedObject.GetPort();
				}
				catch(FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
			set {
				try {
					wrappedObject.SetPort(value);
				}
				catch(FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}		

		/// <summary>
		/// After Dispose the wrapped object is null, so any later property access or Clone throws
		/// NullReferenceException.
		/// </summary>
		public void Dispose() {
			if (wrappedObject != null && wrappedObject is IDisposable) {
				((IDisposable)wrappedObject).Dispose();
			}
			wrappedObject = null;
		}

		/// <summary>
		/// Clones the wrapped object, so the copy's changes do not reach this instance.
		/// </summary>
		public object Clone() {
			return new SOAPParam((FileTransfer.ConnectionInfo) wrappedObject.Clone());
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] GetDescriptiveProps() {
			// Returns an empty array, never null, when the wrapped object lacks descriptive props.
			if (wrappedObject is FileTransfer.IDescriptiveProps) {
				return ((FileTransfer.IDescriptiveProps)wrappedObject).GetDescriptiveProps();
			}
			else {
				return new string[0];
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetShouldSerialize() {
			if (wrappedObject is FileTransfer.IDescriptiveProps) {
				return ((FileTransfer.IDescriptiveProps)wrappedObject).GetShouldSerialize();
			}
			else {
				return false;
			}
		}
	} // class SOAPParam

}
