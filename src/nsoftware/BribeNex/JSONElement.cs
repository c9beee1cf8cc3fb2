/*
 * Exposes a FileTransfer.TreeNode as a JSON element with a name and a text value, turning protocol
 * errors from the node into BribeNexException. The public constructor creates a fresh node. The
 * internal one wraps an existing node without copying it, and Unwrap hands that same node back.
 * Clone, Dispose and the descriptive-property calls are passed through to the node.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;

namespace nsoftware.BribeNex {
	/// <summary>The JSON Element.</summary>
  [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class JSONElement : ICloneable, IDisposable, FileTransfer.IDescriptiveProps {
		/// <summary>
		/// Set to null by Dispose, and every member except Dispose and the descriptive-property
		/// calls uses it.
		/// </summary>
		private FileTransfer.TreeNode m_obj;

    [MethodImpl(MethodImplOptions.NoInlining)]
		public JSONElement(): base() {
			this.m_obj = null;
			this.m_obj = new FileTransfer.TreeNode();
		}

    [MethodImpl(MethodImplOptions.NoInlining)]
		internal JSONElement(FileTransfer.TreeNode obj): base() {
			this.m_obj = null;
      this.m_obj = obj;
		}

    [MethodImpl(MethodImplOptions.NoInlining)]
		internal FileTransfer.TreeNode Unwrap() {
			return this.m_obj;
		}



    /// <summary>The name of the element, if it has one.</summary>
    [DefaultValue("")]

		public string Name {
      [MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Node errors surface as BribeNexException, so callers handle a single exception
				// type.
				try {
					return this.m_obj.GetLabel();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}
		}

    /// <summary>The XText value of the element.</summary>
    [DefaultValue("")]

		public string XText {
      [MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					return this.m_obj.GetValue();
				} catch (FileTransfer.ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}
		}

    /// <summary>
    /// The node is disposed only if it implements IDisposable. The reference is then cleared, so a
    /// second Dispose does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose() {
      if ((this.m_obj != null) && this.m_obj is IDisposable) {
        ((IDisposable)this.m_obj).Dispose();
      }
      this.m_obj = null;
    }

    /// <summary>
    /// The node is cloned as well, so the copy does not share its node with this element.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Object Clone() {
			return new JSONElement((FileTransfer.TreeNode)m_obj.Clone());
    }

   	/// <summary>
   	/// With a node that does not implement the interface, this returns an empty array, and
   	/// GetShouldSerialize returns false.
   	/// </summary>
   	[MethodImpl(MethodImplOptions.NoInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
		public string[] GetDescriptiveProps() {
			if (this.m_obj is FileTransfer.IDescriptiveProps) {
				return ((FileTransfer.IDescriptiveProps)m_obj).GetDescriptiveProps();
			} else {
				return (new String[0]);
			}
		}

    [MethodImpl(MethodImplOptions.NoInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetShouldSerialize() {
			if (this.m_obj is FileTransfer.IDescriptiveProps) {
				return ((FileTransfer.IDescriptiveProps)m_obj).GetShouldSerialize();
			} else {
				return (false);
			}
		}
  }
}
