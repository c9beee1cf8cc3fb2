/*
 * Wraps a LineGroup object as a read-only, property-style view. Each public getter reads one value
 * from the wrapped object, some through a SectionBase cast, and turns ProtocolException into
 * BribeNexException. The internal constructor and Unwrap let other code in the assembly move
 * between this wrapper and the wrapped object, while Clone wraps a copy of it. Dispose disposes
 * the wrapped object when it is disposable and then clears the reference.
 */
using System;
using System.ComponentModel;
using FileTransfer;

namespace nsoftware.BribeNex {
    /// <summary>
    ///   ODataSchemaProperty collection element.
    /// </summary>
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public class ODataSchemaProperty: System.ICloneable, System.IDisposable,FileTransfer.IDescriptiveProps {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public ODataSchemaProperty() {
        // The public constructor gives each instance its own new LineGroup.
        inner = null;
        inner = new LineGroup();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal ODataSchemaProperty(LineGroup obj) {
        // The given object is kept by reference, so the getters read the caller's LineGroup live,
        // not a snapshot.
        inner = null;
        inner = obj;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal LineGroup Unwrap() {
        // Returns the very object held internally, so changes made through it show up in this
        // wrapper's getters.
        LineGroup a = inner;
        return a;
      }

      #region ODataSchemaProperty
      [DefaultValue("")]
      public string Attributes {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
          try {
            string result = inner.GetName();
            return result;
          }
          catch(ProtocolException e) {
            // Library protocol errors are rethrown as BribeNexException so callers see a single
            // exception type from every getter.
            throw new BribeNexException(e);
          }
         }
      }

      [DefaultValue("")]
      public string Description {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
          try {
            // Description, Name and Summary call members through a SectionBase cast, while
            // Attributes, IsComplexType, Nullable and Type call LineGroup members directly.
            string result = ((SectionBase)inner).GetLabel();
            return result;
          }
          catch(ProtocolException e) {
            throw new BribeNexException(e);
          }
         }
      }

      [DefaultValue(false)]
      public bool IsComplexType {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
          try {
            // GetDescription and GetSource called on LineGroup return bool here, while the same
            // names reached through the SectionBase cast in Summary and Name return string.
            bool result = inner.GetDescription();
            return result;
          }
          catch(ProtocolException e) {
            throw new BribeNexException(e);
          }
         }
      }

      [DefaultValue("")]
      public string Name {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
          try {
            string result = ((SectionBase)inner).GetSource();
            return result;
          }
          catch(ProtocolException e) {
            throw new BribeNexException(e);
          }
         }
      }

      [DefaultValue(false)]
      public bool Nullable {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
          try {
            bool result = inner.GetSource();
            return result;
          }
          catch(ProtocolException e) {
            throw new BribeNexException(e);
          }
         }
      }

      [DefaultValue("")]
      public string Summary {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
          try {
            string result = ((SectionBase)inner).GetDescription();
            return result;
          }
          catch(ProtocolException e) {
            throw new BribeNexException(e);
          }
         }
      }

      [DefaultValue("")]
      public string Type {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
          try {
            string result = inner.GetLabel();
            return result;
          }
          catch(ProtocolException e) {
            throw new BribeNexException(e);
          }
         }
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void Dispose() {
        // After Dispose, inner is null, and the getters then throw NullReferenceException, which
        // their ProtocolException handlers do not catch.
        if (inner != null & inner is IDisposable) {
          ((IDisposable)inner).Dispose();
        }
        inner = null;
      }

      #endregion

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public object Clone() {
        // How deep the copy goes depends on LineGroup's own Clone; the result wraps that copy, not
        // the original object.
        object result = new ODataSchemaProperty((LineGroup)inner.Clone());
        return result;
      }


      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
      public string[] GetDescriptiveProps() {
        // When the wrapped object does not implement IDescriptiveProps, an empty array is
        // returned, not null.
        string[] result = inner is IDescriptiveProps ? ((IDescriptiveProps)inner).GetDescriptiveProps() : new string[]{};
        return result;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
      public bool GetShouldSerialize() {
        // Falls back to false when the wrapped object does not implement IDescriptiveProps, which
        // includes the state after Dispose, because a null reference fails every "is" test.
        bool result = inner is IDescriptiveProps ? ((IDescriptiveProps)inner).GetShouldSerialize() : false;
        return result;
      }

      private LineGroup inner;
    }

}
