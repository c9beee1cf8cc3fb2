/*
 * Wraps one FileTransfer.ConfigFile as a public Atom entry object whose properties read and write
 * through that wrapped instance. Every constructor runs Bootstrap.RuntimeInitializer.Initialize
 * before the wrapped instance is created or adopted, so that setup comes before any impl call.
 * Property accessors turn FileTransfer.ProtocolException into BribeNexException. Clone, Dispose
 * and the descriptive-props members delegate to impl directly. The impl field is the only state.
 * Dispose sets it to null, after which property access throws NullReferenceException and the
 * descriptive-props members return their empty results.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;
namespace nsoftware.BribeNex {
  /// <summary>
  /// ExpandableObjectConverter lets a property grid show an AtomEntry as an expandable node listing
  /// its public properties instead of a single text value.
  /// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class AtomEntry : System.IDisposable, System.ICloneable
          , FileTransfer.IDescriptiveProps
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public AtomEntry(){
      // Initialize is called before the ConfigFile constructor here and in every other
      // constructor, including the internal one that adopts an existing object.
      Bootstrap.RuntimeInitializer.Initialize();
      // The field is set to null and then assigned, so it holds the new ConfigFile once the
      // constructor returns; if ConfigFile's constructor throws, no AtomEntry is produced.
      impl = null;
      impl = new FileTransfer.ConfigFile() ;
    }
    
    // Title
    [MethodImpl(MethodImplOptions.NoInlining)]
    public AtomEntry(string title){
      Bootstrap.RuntimeInitializer.Initialize();
      impl = null;
      // The title goes only to ConfigFile's constructor; ConfigFile decides which impl slot it
      // lands in, and so which property reads it back.
      impl = new FileTransfer.ConfigFile(title) ;
    }
    
    // Title
    // Content
    [MethodImpl(MethodImplOptions.NoInlining)]
    public AtomEntry(string title, string content){
      Bootstrap.RuntimeInitializer.Initialize();
      impl = null;
      // Both arguments are handed on in the same order, with no null or empty checks at this
      // level.
      impl = new FileTransfer.ConfigFile(title, content) ;
    }
    
    // Title
    // Content
    // LinkHref
    [MethodImpl(MethodImplOptions.NoInlining)]
    public AtomEntry(string title, string content, string linkHref){
      Bootstrap.RuntimeInitializer.Initialize();
      impl = null;
      // Same as above with a third argument; none of the three strings is checked here.
      impl = new FileTransfer.ConfigFile(title, content, linkHref) ;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal AtomEntry(FileTransfer.ConfigFile obj) 
    {
      Bootstrap.RuntimeInitializer.Initialize();
      impl = null;
      // The passed object is stored by reference, not copied, so this wrapper and any other holder
      // of obj see the same state, and Dispose on this wrapper disposes obj too. A null obj is
      // stored as is.
      impl = obj;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal FileTransfer.ConfigFile Unwrap(){
      // Returns the live wrapped instance, not a copy, so changes made through it show up in this
      // wrapper's properties; after Dispose it returns null.
      return impl;
    }
    
    /// <summary>
    /// Each property forwards to an impl member pair with a different name. AuthorEmail, for
    /// example, is stored through GetServer and SetServer. A getter and its setter must use the
    /// same pair, or a written value is read back from another slot. Only
    /// FileTransfer.ProtocolException is turned into BribeNexException, and any other exception
    /// passes through unchanged.
    /// </summary>
    [DefaultValue("")]
    public string AuthorEmail {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetServer();
        }
        catch(FileTransfer.ProtocolException ex) {
          // This wraps the original exception rather than rethrowing it, so callers catch
          // BribeNexException, not the internal type.
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          // The value goes to impl unchanged; null or empty strings are not filtered here, so any
          // check belongs to ConfigFile.
          impl.SetServer(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// DefaultValue only tells designers and serializers which value counts as unchanged; it does
    /// not set the property. AuthorName is stored through the GetUser and SetUser pair.
    /// </summary>
    [DefaultValue("")]
    public string AuthorName {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetUser();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetUser(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// AuthorUri uses the GetPath and SetPath pair.
    /// </summary>
    [DefaultValue("")]
    public string AuthorUri {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetPath();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetPath(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// CategoryLabel uses the GetDatabase and SetDatabase pair.
    /// </summary>
    [DefaultValue("")]
    public string CategoryLabel {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetDatabase();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetDatabase(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// CategoryScheme uses GetPort and SetPort, which pass a string in both directions here.
    /// </summary>
    [DefaultValue("")]
    public string CategoryScheme {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetPort();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetPort(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// CategoryTerm uses the GetTimeout and SetTimeout pair, again as a plain string.
    /// </summary>
    [DefaultValue("")]
    public string CategoryTerm {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetTimeout();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetTimeout(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// Content uses GetName and SetName; the two- and three-argument constructors also pass a
    /// content string to ConfigFile.
    /// </summary>
    [DefaultValue("")]
    public string Content {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetName();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetName(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// The enum is kept in impl as an int through GetCount and SetCount. The getter casts without
    /// checking that the int is a defined member, so a stored 7 comes back as
    /// (EntryContentTextTypes)7 even if no member has that number.
    /// </summary>
    [DefaultValue(EntryContentTextTypes.ttText)]
    public EntryContentTextTypes ContentTextType {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return (EntryContentTextTypes)(impl.GetCount());
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          // The cast writes the enum's underlying number, so renumbering members of
          // EntryContentTextTypes changes what impl stores and how earlier stored values read
          // back.
          impl.SetCount((int)value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// ContributorEmail uses the GetScheme and SetScheme pair.
    /// </summary>
    [DefaultValue("")]
    public string ContributorEmail {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetScheme();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetScheme(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// ContributorName uses the GetHost and SetHost pair.
    /// </summary>
    [DefaultValue("")]
    public string ContributorName {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetHost();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetHost(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// ContributorUri uses GetLogLevel and SetLogLevel, passed as a string.
    /// </summary>
    [DefaultValue("")]
    public string ContributorUri {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetLogLevel();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetLogLevel(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    [DefaultValue("")]
    public string Copyright {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetLogPath();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetLogPath(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// Created uses GetMode and SetMode; it is held as a plain string, and no date parsing or
    /// format check happens in this wrapper.
    /// </summary>
    [DefaultValue("")]
    public string Created {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetMode();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetMode(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// Unlike every other property, the setter calls impl.Load instead of a Set method, while the
    /// getter reads GetText; both strings come from ConfigFile, so this wrapper does not make the
    /// value read back equal the value written.
    /// </summary>
    [DefaultValue("")]
    public string EntryXML {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetText();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          // A ProtocolException raised during the load reaches the caller as BribeNexException,
          // like the other setters.
          impl.Load(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// Id uses the GetCharset and SetCharset pair.
    /// </summary>
    [DefaultValue("")]
    public string Id {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetCharset();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetCharset(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// Issued uses GetTag and SetTag, held as a string with no date handling here.
    /// </summary>
    [DefaultValue("")]
    public string Issued {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetTag();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetTag(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// LinkHref uses GetExtension and SetExtension; the three-argument constructor also passes a
    /// link href to ConfigFile.
    /// </summary>
    [DefaultValue("")]
    public string LinkHref {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetExtension();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetExtension(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// LinkHrefLang uses the GetEncoding and SetEncoding pair.
    /// </summary>
    [DefaultValue("")]
    public string LinkHrefLang {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetEncoding();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetEncoding(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// LinkLength uses GetRegion and SetRegion and is kept as a string, so no numeric parsing or
    /// range check takes place here.
    /// </summary>
    [DefaultValue("")]
    public string LinkLength {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetRegion();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetRegion(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// LinkRel uses the GetAlias and SetAlias pair.
    /// </summary>
    [DefaultValue("")]
    public string LinkRel {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetAlias();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetAlias(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// LinkTitle uses the GetLabel and SetLabel pair.
    /// </summary>
    [DefaultValue("")]
    public string LinkTitle {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetLabel();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetLabel(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// LinkType uses the GetComment and SetComment pair.
    /// </summary>
    [DefaultValue("")]
    public string LinkType {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetComment();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetComment(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// Modified uses the GetNote and SetNote pair.
    /// </summary>
    [DefaultValue("")]
    public string Modified {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetNote();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetNote(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// Published uses the GetOwner and SetOwner pair.
    /// </summary>
    [DefaultValue("")]
    public string Published {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetOwner();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetOwner(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// Rights uses the GetOrigin and SetOrigin pair.
    /// </summary>
    [DefaultValue("")]
    public string Rights {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetOrigin();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetOrigin(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// RightsTextType is stored as an int through GetLimit and SetLimit, with the same unchecked
    /// cast on read as ContentTextType.
    /// </summary>
    [DefaultValue(EntryRightsTextTypes.ttText)]
    public EntryRightsTextTypes RightsTextType {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return (EntryRightsTextTypes)(impl.GetLimit());
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetLimit((int)value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// Source and Title are the only two properties whose impl pair carries the same name as the
    /// property.
    /// </summary>
    [DefaultValue("")]
    public string Source {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetSource();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetSource(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// Summary uses the GetTarget and SetTarget pair.
    /// </summary>
    [DefaultValue("")]
    public string Summary {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetTarget();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetTarget(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// SummaryTextType is stored as an int through GetDepth and SetDepth; an undefined stored
    /// number is returned as an undefined enum value, not rejected.
    /// </summary>
    [DefaultValue(EntrySummaryTextTypes.ttText)]
    public EntrySummaryTextTypes SummaryTextType {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return (EntrySummaryTextTypes)(impl.GetDepth());
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetDepth((int)value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// Title uses GetTitle and SetTitle; each public constructor that takes arguments passes the
    /// title first to ConfigFile.
    /// </summary>
    [DefaultValue("")]
    public string Title {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetTitle();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetTitle(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// TitleTextType is stored as an int through GetRetryCount and SetRetryCount; a written member
    /// reads back as the same member only if ConfigFile keeps that int unchanged.
    /// </summary>
    [DefaultValue(EntryTitleTextTypes.ttText)]
    public EntryTitleTextTypes TitleTextType {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return (EntryTitleTextTypes)(impl.GetRetryCount());
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetRetryCount((int)value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    /// <summary>
    /// Updated uses the GetFallback and SetFallback pair.
    /// </summary>
    [DefaultValue("")]
    public string Updated {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        try {
          return impl.GetFallback();
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        try {
          impl.SetFallback(value);
        }
        catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }
    
    // Frees all resources and dereferences any objects tied to this object. 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose() {
      // With the null check and the IDisposable test, a second Dispose call, or a ConfigFile that
      // does not implement IDisposable, only clears the field. Any later property access or Clone
      // then throws NullReferenceException rather than BribeNexException, since only
      // ProtocolException is caught.
      if(impl != null && impl is System.IDisposable)
        ((System.IDisposable)impl).Dispose();	    
      impl = null;
      
    }
    
    /// <summary>
    /// The copy is built through the internal constructor, so Initialize runs again for it; after
    /// Dispose, impl is null and the impl.Clone call throws NullReferenceException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public object Clone() {
      // The copy wraps whatever impl.Clone returns, and a result that is not a ConfigFile makes
      // the cast throw InvalidCastException. A ProtocolException from impl.Clone is not converted
      // to BribeNexException here.
      return new AtomEntry((FileTransfer.ConfigFile)(impl.Clone()));
    }
    /// <summary>
    /// Forwards to impl only when it implements FileTransfer.IDescriptiveProps; EditorBrowsable
    /// Never keeps this member out of code-completion lists in editors that honor the attribute.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public String[] GetDescriptiveProps() {
      if(((object)impl) is FileTransfer.IDescriptiveProps)
        return ((FileTransfer.IDescriptiveProps)((object)impl)).GetDescriptiveProps();
      // Reached when impl lacks the interface, or is null after Dispose, because the is test is
      // false for null; this branch returns an empty array, never null.
      return new String[0];
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      if(((object)impl) is FileTransfer.IDescriptiveProps)
        return ((FileTransfer.IDescriptiveProps)((object)impl)).GetShouldSerialize();
      // Same fallback as above: false when impl is null or does not implement the interface.
      return false;
    }
    /// <summary>
    /// The single piece of state; the constructors set it and only Dispose resets it to null.
    /// </summary>
    private FileTransfer.ConfigFile impl;
  }
}
