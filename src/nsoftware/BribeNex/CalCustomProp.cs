/*
 * Exposes a text triple as a named custom property, mapping Name, Value and Attribute to its
 * first, second and third parts. Cloning copies the triple, and disposal forwards to it when it is
 * disposable.
 */
using System;
using System.ComponentModel;
using FileTransfer;

namespace nsoftware.BribeNex {
/// <summary>
/// Lets property grids show Name, Value and Attribute as expandable child entries.
/// </summary>
[TypeConverter(typeof(ExpandableObjectConverter))]
public class CalCustomProp : ICloneable, IDisposable, IDescriptiveProps {
  private TextTriple _object;

  public CalCustomProp() {
    _object = null;
    _object = new TextTriple();
  }

  public CalCustomProp(string name, string value) {
    _object = null;
    _object = new TextTriple(name, value);
  }

  public CalCustomProp(string name, string value, string attribute) {
    _object = null;
    _object = new TextTriple(name, value, attribute);
  }

  /// <summary>
  /// Wraps an existing triple without copying, so changes made here show through the original
  /// object.
  /// </summary>
  internal CalCustomProp(TextTriple obj) {
    _object = null;
    _object = obj;
  }

  internal TextTriple Unwrap() {
    return _object;
  }


  /// <summary>
  /// With an empty default, designers treat an empty value as unchanged and do not serialize it.
  /// </summary>
  [DefaultValue("")]
  public string Attribute {
    get {
      // Library protocol errors are rethrown as BribeNexException so callers see one exception
      // type.
      try { return _object.GetThird(); }
      catch (ProtocolException really) { throw new BribeNexException(really); }
    }
    set {
      try { _object.SetThird(value); }
      catch (ProtocolException really) { throw new BribeNexException(really); }
    }
  }

  [DefaultValue("")]
  public string Name {
    get {
      try { return _object.GetFirst(); }
      catch (ProtocolException really) { throw new BribeNexException(really); }
    }
    set {
      try { _object.SetFirst(value); }
      catch (ProtocolException really) { throw new BribeNexException(really); }
    }
  }

  [DefaultValue("")]
  public string Value {
    get {
      try { return _object.GetSecond(); }
      catch (ProtocolException really) { throw new BribeNexException(really); }
    }
    set {
      try { _object.SetSecond(value); }
      catch (ProtocolException really) { throw new BribeNexException(really); }
    }
  }

  public void Dispose() {
    // The cast through object lets this check compile whatever TextTriple implements; afterwards
    // _object is null, so property access throws NullReferenceException, which the
    // ProtocolException handlers do not catch.
    if (_object != null && (object)_object is IDisposable) {
      ((IDisposable)(object)_object).Dispose();
    }
    _object = null;
  }

  public object Clone() {
    return new CalCustomProp((TextTriple)_object.Clone());
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public string[] GetDescriptiveProps() {
    // Returns an empty array, and GetShouldSerialize returns false, when the triple does not
    // provide descriptive properties.
    if ((object)_object is IDescriptiveProps) {
      return ((IDescriptiveProps)(object)_object).GetDescriptiveProps();
    }
    return new string[]{};
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public bool GetShouldSerialize() {
    if ((object)_object is IDescriptiveProps) {
      return ((IDescriptiveProps)(object)_object).GetShouldSerialize();
    }
    return false;
  }
}
} // nsoftware.BribeNex
