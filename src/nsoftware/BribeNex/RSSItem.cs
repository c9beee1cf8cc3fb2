/*
 * Exposes one feed item record as a set of string and bool properties for callers and designers.
 * Each getter and setter forwards to a single method of the held FileTransfer.FeedItemRecord, so
 * the item keeps no state of its own beyond that reference. RSSItemList stores raw records and
 * builds an RSSItem around one on every read. It moves between the two forms through the internal
 * constructor and Unwrap. The ExpandableObjectConverter attribute lets a property grid show the
 * item as an expandable node.
 */
using System;
using System.ComponentModel;
using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
    
  /// <summary>
  /// The Item implements the items for RSS channels.
  /// </summary>
  /// 
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class RSSItem : ICloneable, IDisposable, FileTransfer.IDescriptiveProps {
    /// <summary>
    /// The single backing record, set by every constructor and cleared only by Dispose; after that,
    /// any property access throws NullReferenceException rather than BribeNexException.
    /// </summary>
    FileTransfer.FeedItemRecord m_item;
    
    public RSSItem() {
      m_item = new FileTransfer.FeedItemRecord();
    }
    
    public RSSItem(string title, string description) {
      m_item = new FileTransfer.FeedItemRecord(title, description);
    }

    /// <summary>
    /// Wraps an existing record by reference, not a copy, so an RSSItem returned from an
    /// RSSItemList indexer edits the very record the list stores.
    /// </summary>
    internal RSSItem(FileTransfer.FeedItemRecord obj) {
      m_item = obj;
    }

    /// <summary>
    /// Gives back the same record reference, letting RSSItemList.Unbox store the raw record instead
    /// of the wrapper; returns null once Dispose has run.
    /// </summary>
    internal FileTransfer.FeedItemRecord Unwrap() {
      FileTransfer.FeedItemRecord ret = m_item;
      return ret;
    }
    
    /// <summary>
    /// Who wrote the item.
    /// </summary>
    /// 
    [DefaultValueAttribute("")]
    public string Author {
      // DefaultValue("") only tells designers and serializers that an empty string need not be
      // persisted; it does not initialise the property, which starts as whatever the record
      // reports.
      get {
        // Each accessor turns FileTransfer.ProtocolException into BribeNexException so callers only
        // handle the library's own exception; other exceptions pass through unchanged.
        try {
          return m_item.GetValue();
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
      // The setter's only effect is the GetValueAt call, and any result that call may return is
      // dropped; CategoryDomain, EnclosureLength and ItemXML follow the same shape with
      // GetAttribute, FindChild and CountKeys.
      set {
        try {
          m_item.GetValueAt(value);
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
    }
    
    /// <summary>
    /// Includes principal categories for an item.
    /// </summary>
    /// 
    [DefaultValueAttribute("")]
    public string Category {
      get {
        try {
          return m_item.HasContent();
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
      set {
        try {
          m_item.SetValue(value);
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
    }
    
    /// <summary>
    /// Identifies the URI of the category scheme.
    /// </summary>
    /// 
    [DefaultValueAttribute("")]
    public string CategoryDomain {
      get {
        try {
          return m_item.ReadCopy();
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
      set {
        try {
          m_item.GetAttribute(value);
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
    }
    
    /// <summary>
    /// Points to associated comments.
    /// </summary>
    /// 
    [DefaultValueAttribute("")]
    public string Comments {
      get {
        try {
          return m_item.ReadSubject();
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
      set {
        try {
          m_item.WriteSubject(value);
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
    }
    
    /// <summary>
    /// The item synopsis.
    /// </summary>
    /// 
    [DefaultValueAttribute("")]
    public string Description {
      get {
        try {
          return m_item.ReadName();
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
      set {
        try {
          m_item.WriteName(value);
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
    }
    
    /// <summary>
    /// Length of the media object (in bytes).
    /// </summary>
    /// 
    [DefaultValueAttribute("")]
    public string EnclosureLength {
      // Although it describes a byte count, the value travels as a string both ways; no parsing or
      // range check happens here, so text such as "abc" reaches FindChild unchanged.
      get {
        try {
          return m_item.ReadKind();
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
      set {
        try {
          m_item.FindChild(value);
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
    }
    
    /// <summary>
    /// Standard MIME type of the media object.
    /// </summary>
    /// 
    [DefaultValueAttribute("")]
    public string EnclosureType {
      get {
        try {
          return m_item.ReadTag();
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
      set {
        try {
          m_item.WriteTag(value);
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
    }
    
    /// <summary>
    /// URL where the media object can be found.
    /// </summary>
    /// 
    [DefaultValueAttribute("")]
    public string EnclosureUrl {
      get {
        try {
          return m_item.ReadReference();
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
      set {
        try {
          m_item.WriteReference(value);
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
    }
    
    /// <summary>
    /// Identifies the item unambiguously.
    /// </summary>
    /// 
    [DefaultValueAttribute("")]
    public string Guid {
      // This is plain text unrelated to System.Guid, and no format is enforced on set.
      get {
        try {
          return m_item.ReadStatus();
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
      set {
        try {
          m_item.WriteStatus(value);
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
    }
    
    /// <summary>
    /// Whether the GUID points directly to the item.
    /// </summary>
    /// 
    [DefaultValueAttribute(true)]
    public bool GuidIsPermaLink {
      // Unlike the string properties, the designer default here is true, so serializers that
      // honour DefaultValue write only a false value.
      get {
        try {
          return m_item.IsFlagged();
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
      set {
        try {
          m_item.SetFlagged(value);
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
    }
    
    /// <summary>
    /// Allows you to specify an item's markup.
    /// </summary>
    /// 
    [DefaultValueAttribute("")]
    public string ItemXML {
      // This wrapper does no well-formedness check; the markup string goes to the record exactly
      // as given.
      get {
        try {
          return m_item.GetKey();
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
      set {
        try {
          m_item.CountKeys(value);
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
    }
    
    /// <summary>
    /// URL of the item.
    /// </summary>
    /// 
    [DefaultValueAttribute("")]
    public string Link {
      get {
        try {
          return m_item.ReadOwner();
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
      set {
        try {
          m_item.WriteOwner(value);
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
    }
    
    /// <summary>
    /// Indicates when the item was published.
    /// </summary>
    /// 
    [DefaultValueAttribute("")]
    public string PubDate {
      get {
        try {
          return m_item.ReadRegion();
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
      set {
        try {
          m_item.WriteRegion(value);
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
    }
    
    /// <summary>
    /// The source of this item.
    /// </summary>
    /// 
    [DefaultValueAttribute("")]
    public string Source {
      get {
        try {
          return m_item.ReadCategory();
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
      set {
        try {
          m_item.WriteCategory(value);
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
    }
    
    /// <summary>
    /// The URL of the RSS channel where this item originated.
    /// </summary>
    /// 
    [DefaultValueAttribute("")]
    public string SourceURL {
      get {
        try {
          return m_item.ReadOrigin();
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
      // No URL validation happens before WriteOrigin; the same holds for Link and EnclosureUrl.
      set {
        try {
          m_item.WriteOrigin(value);
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
    }
    
    /// <summary>
    /// The item title.
    /// </summary>
    /// 
    [DefaultValueAttribute("")]
    public string Title {
      get {
        try {
          return m_item.ReadIdentifier();
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
      set {
        try {
          m_item.WriteIdentifier(value);
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
    }
    
    /// <summary>
    /// Disposes the record only when it implements IDisposable, then drops the reference so a
    /// second Dispose does nothing. List indexers wrap the stored record by reference, so disposing
    /// such a wrapper also disposes the record the list still holds.
    /// </summary>
    public void Dispose() {
      if (m_item != null && m_item is IDisposable) ((IDisposable) m_item).Dispose();
      m_item = null;
    }
    
    /// <summary>
    /// Builds a new wrapper around the record's own Clone instead of sharing this record.
    /// RSSItemList.AddRange and Clone rely on this to give each added item its own record. After
    /// Dispose, this throws NullReferenceException.
    /// </summary>
    public object Clone() {
      object clone = new RSSItem((FileTransfer.FeedItemRecord) m_item.Clone());
      return clone;
    }

    /// <summary>
    /// EditorBrowsable(Never) hides this from IntelliSense. It forwards to the record when the
    /// record implements IDescriptiveProps; otherwise, including after Dispose, it returns an empty
    /// array rather than null.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      string[] ret = (m_item is FileTransfer.IDescriptiveProps) ? ((FileTransfer.IDescriptiveProps) m_item).GetDescriptiveProps() : new string[0];
      return ret;
    }

    /// <summary>
    /// Uses the same forwarding, answering false when the record lacks IDescriptiveProps or is null
    /// after Dispose.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      bool ret = (m_item is FileTransfer.IDescriptiveProps) ? ((FileTransfer.IDescriptiveProps) m_item).GetShouldSerialize() : false;
      return ret;
    }
  }
}
