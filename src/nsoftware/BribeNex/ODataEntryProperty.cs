/*
 * Wraps a ConfigItem as a public object whose properties map to the item's fields. Each get and
 * set passes to a matching inner method: Attributes to the details, IsNull to the required flag,
 * Type to the tag, Name and Value directly, and XPath to the source, which can only be read. The
 * wrapper is built either around a new item or around one handed in internally. Unwrap returns
 * that same item to internal callers.
 */
namespace nsoftware.BribeNex {
    using FileTransfer;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// ExpandableObjectConverter lets a property grid show this object as an expandable node with
    /// its properties underneath.
    /// </summary>
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class ODataEntryProperty : IDisposable, ICloneable, IDescriptiveProps {

        #region Helper Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public ODataEntryProperty() {
            _obj = null;

            // Each instance owns an inner item from the start, so property calls never reach a
            // null field before Dispose.
            _obj = new ConfigItem();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public ODataEntryProperty(string name, string value) {
            _obj = null;

            _obj = new ConfigItem(name, value);
        }

        /// <summary>
        /// The given item is kept by reference, not copied, so this wrapper and the code that
        /// passed the item in change the same object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal ODataEntryProperty(ConfigItem obj) {
            _obj = null;

            _obj = obj;
        }

        /// <summary>
        /// Returns the same item the wrapper works on, not a copy, so edits made through either
        /// side are seen by both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal ConfigItem Unwrap() {
            return _obj;
        }
        #endregion

        /// <summary>
        /// Each property passes through to the inner item and rethrows its ProtocolException as
        /// BribeNexException, so callers catch only the public type.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string Attributes {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { try { return _obj.GetDetails(); } catch(ProtocolException e) { throw new BribeNexException(e); } }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { try { _obj.SetDetails(value); } catch(ProtocolException e) { throw new BribeNexException(e); } }
        }

        /// <summary>
        /// DefaultValue tells designers and serializers which value counts as unchanged: false for
        /// this flag and empty strings for the text properties.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool IsNull {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { try { return _obj.IsRequired(); } catch(ProtocolException e) { throw new BribeNexException(e); } }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { try { _obj.SetRequired(value); } catch(ProtocolException e) { throw new BribeNexException(e); } }
        }

        [System.ComponentModel.DefaultValue("")]
        public string Name {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { try { return _obj.GetName(); } catch(ProtocolException e) { throw new BribeNexException(e); } }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { try { _obj.SetName(value); } catch(ProtocolException e) { throw new BribeNexException(e); } }
        }

        [System.ComponentModel.DefaultValue("")]
        public string Type {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { try { return _obj.GetTag(); } catch(ProtocolException e) { throw new BribeNexException(e); } }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { try { _obj.SetTag(value); } catch(ProtocolException e) { throw new BribeNexException(e); } }
        }

        [System.ComponentModel.DefaultValue("")]
        public string Value {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { try { return _obj.GetValue(); } catch(ProtocolException e) { throw new BribeNexException(e); } }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { try { _obj.SetValue(value); } catch(ProtocolException e) { throw new BribeNexException(e); } }
        }

        /// <summary>
        /// Only a getter is given, so the source can be read but not set through this wrapper.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string XPath {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { try { return _obj.GetSource(); } catch(ProtocolException e) { throw new BribeNexException(e); } }

        }
        #region IDisposable Members

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void Dispose() {
            // Only an inner item that implements IDisposable is disposed, but the field is nulled
            // in every case. After that, property access throws NullReferenceException, which the
            // catch blocks do not translate.
            if (_obj != null && _obj is IDisposable)
                ((IDisposable)_obj).Dispose();
            _obj = null;
        }

        #endregion

        #region ICloneable Members

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public object Clone() {
            // The new wrapper holds whatever the inner item's own Clone returns, cast back to
            // ConfigItem; the cast throws if Clone returns another type.
            return new ODataEntryProperty((ConfigItem)_obj.Clone());
        }

        #endregion

        #region IDescriptiveProps Members

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public string[] GetDescriptiveProps() {
            // An inner item without the interface, or a null one after Dispose, yields an empty
            // array instead of an exception.
            return _obj is IDescriptiveProps ? ((IDescriptiveProps)_obj).GetDescriptiveProps() : new string[0];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool GetShouldSerialize() {
            // Same fallback as above: false when the inner item lacks the interface or has been
            // disposed.
            return _obj is IDescriptiveProps ? ((IDescriptiveProps)_obj).GetShouldSerialize() : false;
        }

        #endregion

        #region Private Members
        private ConfigItem _obj;

        #endregion
    }
}
