/*
 * Exposes proxy connection settings as designer-editable properties backed by a single
 * ConnectionSettings instance, which is either created by the public constructors or passed in by
 * the internal one. Each property accessor makes one call on that instance. Dispose releases the
 * instance and nulls the reference. After that, property access and Clone fail with
 * NullReferenceException, which the catch blocks do not translate, while Dispose and the
 * IDescriptiveProps members still return normally.
 */
using FileTransfer;

using System;

using System.Runtime.CompilerServices;

using System.ComponentModel;

namespace nsoftware.BribeNex {
  /// <summary>
  /// Thin wrapper over ConnectionSettings; each property forwards to it and rethrows
  /// ProtocolException as BribeNexException so callers handle one exception type.
  /// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))] public class Proxy: IDisposable, ICloneable, IDescriptiveProps {
    [MethodImpl(MethodImplOptions.NoInlining)] public Proxy() { obj = new ConnectionSettings(); }

    [MethodImpl(MethodImplOptions.NoInlining)] public Proxy(string server, int port) {
      obj = new ConnectionSettings(server, port);
    }

    [MethodImpl(MethodImplOptions.NoInlining)] public Proxy(string server, int port, string user, string password) {
      obj = new ConnectionSettings(server, port, user, password);
    }

    /// <summary>
    /// Keeps the given instance by reference, so changes made through this Proxy are seen by the
    /// code that passed it in.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] internal Proxy(ConnectionSettings obj) { this.obj = obj; }

    /// <summary>
    /// Returns the live instance rather than a copy.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] internal ConnectionSettings Unwrap() { return obj; }

    /// <summary>
    /// DefaultValue only tells designers and serializers what counts as default; it does not set
    /// the property, which always reads what ConnectionSettings holds.
    /// </summary>
    [DefaultValue(ProxyAuthSchemes.authBasic)] public ProxyAuthSchemes AuthScheme {
      [MethodImpl(MethodImplOptions.NoInlining)] get {
        // The stored number is cast to the enum unchecked, so a number with no named
        // ProxyAuthSchemes member comes back as a bare numeric enum value.
        try { return (ProxyAuthSchemes)((int)obj.GetState()); } catch (ProtocolException ex) { throw new BribeNexException(ex); } }
      [MethodImpl(MethodImplOptions.NoInlining)] set {
        try { obj.SetState((int)value); } catch (ProtocolException ex) { throw new BribeNexException(ex); } }
    }
    [DefaultValue(false)] public bool AutoDetect {
      [MethodImpl(MethodImplOptions.NoInlining)] get {
        try { return (bool)(obj.IsEnabled()); } catch (ProtocolException ex) { throw new BribeNexException(ex); } }
      [MethodImpl(MethodImplOptions.NoInlining)] set {
        try { obj.SetEnabled(value); } catch (ProtocolException ex) { throw new BribeNexException(ex); } }
    }

    [DefaultValue("")] public string Password {
      [MethodImpl(MethodImplOptions.NoInlining)] get {
        try { return (string)(obj.GetKey()); } catch (ProtocolException ex) { throw new BribeNexException(ex); } }
      [MethodImpl(MethodImplOptions.NoInlining)] set {
        try { obj.SetKey(value); } catch (ProtocolException ex) { throw new BribeNexException(ex); } }
    }

    /// <summary>
    /// No range check happens here; the number passes straight through in both directions.
    /// </summary>
    [DefaultValue(80)] public int Port {
      [MethodImpl(MethodImplOptions.NoInlining)] get {
        try { return (int)(obj.GetPort()); } catch (ProtocolException ex) { throw new BribeNexException(ex); } }
      [MethodImpl(MethodImplOptions.NoInlining)] set {
        try { obj.SetPort(value); } catch (ProtocolException ex) { throw new BribeNexException(ex); } }
    }

    [DefaultValue("")] public string Server {
      [MethodImpl(MethodImplOptions.NoInlining)] get {
        try { return (string)(obj.GetHost()); } catch (ProtocolException ex) { throw new BribeNexException(ex); } }
      [MethodImpl(MethodImplOptions.NoInlining)] set {
        try { obj.SetHost(value); } catch (ProtocolException ex) { throw new BribeNexException(ex); } }
    }

    [DefaultValue("")] public string User {
      [MethodImpl(MethodImplOptions.NoInlining)] get {
        try { return (string)(obj.GetAccount()); } catch (ProtocolException ex) { throw new BribeNexException(ex); } }
      [MethodImpl(MethodImplOptions.NoInlining)] set {
        try { obj.SetAccount(value); } catch (ProtocolException ex) { throw new BribeNexException(ex); } }
    }
    /// <summary>
    /// The IDisposable test happens at run time, and a second call finds obj null and does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public void Dispose() { if (obj != null && obj is IDisposable) ((IDisposable)(object)obj).Dispose();obj = null; }

    /// <summary>
    /// Wraps a clone of the settings in a new Proxy; a ProtocolException from Clone is not
    /// translated the way the properties translate it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public object Clone() { return new Proxy((ConnectionSettings)obj.Clone()); }

    // IDescriptiveProps
    [MethodImpl(MethodImplOptions.NoInlining)][EditorBrowsable(EditorBrowsableState.Never)] public string[] GetDescriptiveProps() { return (obj is IDescriptiveProps) ? ((IDescriptiveProps)(object)obj).GetDescriptiveProps() : new string[] {}; }
    /// <summary>
    /// The is test is false for a null obj, so after Dispose these return an empty array and false
    /// instead of throwing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)][EditorBrowsable(EditorBrowsableState.Never)] public bool GetShouldSerialize() { return (obj is IDescriptiveProps) ? ((IDescriptiveProps)(object)obj).GetShouldSerialize() : false; }

    // wrapped instance, null if none
    ConnectionSettings obj = null;
  }
}
