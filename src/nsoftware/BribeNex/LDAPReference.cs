/*
 * Wraps an internal FileTransfer.TextNode as a public LDAP reference whose only exposed value is
 * the URL text read from the node. The parameterless constructor creates its own node, while the
 * internal constructor adopts an existing one that Unwrap hands back unchanged. Cloning, disposal
 * and descriptive-property queries are all forwarded to the node.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace nsoftware.BribeNex {
	/// <summary>
	/// ExpandableObjectConverter lets property grids show the URL as an expandable child property.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class LDAPReference : ICloneable, IDisposable, FileTransfer.IDescriptiveProps {

		private FileTransfer.TextNode wrappedObj;


		[MethodImpl(MethodImplOptions.NoInlining)]
		public LDAPReference() {
			wrappedObj = new FileTransfer.TextNode();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal LDAPReference(FileTransfer.TextNode obj) {
			wrappedObj = obj;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal FileTransfer.TextNode Unwrap() {
			return wrappedObj;
		}
		[DefaultValue("")]
		public string URL {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					return wrappedObj.GetText();
				} catch (FileTransfer.ProtocolException err) {
					// Protocol errors from the node are rethrown as BribeNexException, so callers
					// see a single exception type.
					throw new BribeNexException(err);
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() {
			// The node is disposed only if it implements IDisposable, and the field is cleared
			// either way, so a second Dispose call does nothing.
			if (wrappedObj != null && wrappedObj is IDisposable) ((IDisposable)wrappedObj).Dispose();
			wrappedObj = null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object Clone() {
			return new LDAPReference((FileTransfer.TextNode)wrappedObj.Clone());
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] GetDescriptiveProps() {
			// Nodes without IDescriptiveProps yield an empty array, and GetShouldSerialize
			// likewise falls back to false.
			if (wrappedObj is FileTransfer.IDescriptiveProps) return ((FileTransfer.IDescriptiveProps)wrappedObj).GetDescriptiveProps();
			return new String[0];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetShouldSerialize() {
			if (wrappedObj is FileTransfer.IDescriptiveProps) return ((FileTransfer.IDescriptiveProps)wrappedObj).GetShouldSerialize();
			return false;
		}
	}
}
