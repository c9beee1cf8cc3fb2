/*
 * Supplies an About-box type editor plus the exception and event-argument types used by a
 * multicast component. The editor hands its arguments to the base class's EditAbout. The exception
 * only forwards to BribeNexException constructors. Each event-args class keeps internal backing
 * fields, which are set from within the assembly, and exposes them through read-only getters, with
 * Charset deciding how raw bytes become text.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using FileTransfer;

namespace nsoftware.BribeNex {
[System.Runtime.InteropServices.ComVisible(false)]
public class AboutLdapTypeEditor : TypeEditorBase {
	public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, Object value) {
		#pragma warning disable 162
		// Passes the fixed id 33 along with the unchanged context, provider and value, and returns
		// whatever EditAbout produces.
		object retObj = EditAbout(33, context, provider, value);
		return retObj;
		#pragma warning restore 162
	}
}
[System.Serializable]
public class BribeNexMcastException : BribeNexException {
	public BribeNexMcastException() : base() {}
	public BribeNexMcastException(string msg) : base(msg) {}
	public BribeNexMcastException(string msg, Exception e) : base(msg, e) {}
	protected BribeNexMcastException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}

	[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
	public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
		base.GetObjectData(info, context);
	}

	/// <summary>
	/// Lets internal code wrap a ProtocolException through the matching base constructor.
	/// </summary>
	internal BribeNexMcastException(ProtocolException e) : base(e) {}
}
public class McastDataInEventArgs : EventArgs {
	internal string Charset;
	/// <summary>
	/// Hands back the internal array reference itself, so callers see the same buffer.
	/// </summary>
	public byte[] DatagramB {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			byte[] retval = _DatagramB;
			return retval;
		}
	}
	public string Datagram {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			// Decodes DatagramB with Charset on every read and caches nothing, so Charset must be
			// set before this getter is used.
			String retval = TextCodec.DecodeText(DatagramB, Charset);
			return retval;
		}
	}
	internal byte[] _DatagramB;
	public string SourceAddress {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			string retval = _SourceAddress;
			return retval;
		}
	}
	internal string _SourceAddress;
	public int SourcePort {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			int retval = _SourcePort;
			return retval;
		}
	}
	internal int _SourcePort;
}
public class McastErrorEventArgs : EventArgs {
	internal string Charset;
	public int ErrorCode {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			int retval = _ErrorCode;
			return retval;
		}
	}
	internal int _ErrorCode;
	public string Description {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			string retval = _Description;
			return retval;
		}
	}
	internal string _Description;
}
public class McastReadyToSendEventArgs : EventArgs {
internal string Charset;}
}
