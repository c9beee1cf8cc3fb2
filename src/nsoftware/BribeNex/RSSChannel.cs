using System;
using System.ComponentModel;
namespace nsoftware.BribeNex {
	/// <summary>
	/// An RSS channel.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class RSSChannel : ICloneable, IDisposable, FileTransfer.IDescriptiveProps {
		/// <summary>
		/// Every property reads and writes through this object, and the instance keeps no copies of
		/// its own. Two RSSChannel instances over the same object therefore see each other's
		/// changes.
		/// </summary>
		private FileTransfer.StringList m_managedImpl = null;
		
		/// <summary>
		/// The instance always creates its own inner object here, so nothing is shared with other
		/// channels.
		/// </summary>
		public RSSChannel() {
			m_managedImpl = new FileTransfer.StringList();
		}
		public RSSChannel(string title, string description) {
			m_managedImpl = new FileTransfer.StringList(title, description);
		}
		
		/// <summary>
		/// The given object is stored as is, with no copy. RSSChannelList uses this to make a view
		/// over a list entry, so edits made through the view change that entry.
		/// </summary>
		internal RSSChannel(FileTransfer.StringList obj) {
			m_managedImpl = obj;
		}
		/// <summary>
		/// This returns the same inner object, not a copy. A caller that changes it changes this
		/// channel, and the object becomes unusable when this channel is disposed.
		/// </summary>
		internal FileTransfer.StringList Unwrap() {
			FileTransfer.StringList impl = m_managedImpl;
			return impl;
		}
		/// <summary>
		/// The category(s) that the channel belongs to.
		/// </summary>
		/// <remarks>
		/// Any number of categories an RSSChannel belongs to may appear. The Domain
		/// for a category can be specified with <see cref='CategoryDomain'/>.
		/// </remarks>
		[System.ComponentModel.DefaultValue("")]
		public string Category {
			// All accessors follow one pattern. FileTransfer.ProtocolException is rethrown as
			// BribeNexException, so callers catch one library type. Any other exception type passes
			// through unchanged.
			get {
				string val;
				try {
					val = m_managedImpl.GetKey();
				}
				catch (FileTransfer.ProtocolException e) {
					// The caught exception is passed to the new exception, so its details are
					// carried along.
					throw new BribeNexException(e);
				}
				return val;
			}
			set {
				try {
					m_managedImpl.CountKeys(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// The Domain attribute for Category.
		/// </summary>
		/// <remarks>
		/// A string identifying the categorization taxonomy.
		/// Does apply to Category. It is unique to a given instance of the
		/// element. If multiple elements are present in the same Channel, then
		/// each instance of an element may contain a unique Domain value.
		/// </remarks>
		[System.ComponentModel.DefaultValue("")]
		public string CategoryDomain {
			get {
				string val;
				try {
					val = m_managedImpl.GetValue();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
				return val;
			}
			set {
				try {
					m_managedImpl.GetValueAt(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// A copyright notice.
		/// </summary>
		/// <remarks>
		/// If present, this notice may be displayed to provide copyright information.
		/// </remarks>
		[System.ComponentModel.DefaultValue("")]
		public string Copyright {
			get {
				string val;
				try {
					val = m_managedImpl.HasContent();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
				return val;
			}
			set {
				try {
					m_managedImpl.SetValue(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// The channel's description.
		/// </summary>
		/// <remarks>
		/// The description may be displayed by some aggregators along with the title.
		/// </remarks>
		[System.ComponentModel.DefaultValue("")]
		public string Description {
			get {
				string val;
				try {
					val = m_managedImpl.Slot04();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
				return val;
			}
			set {
				try {
					m_managedImpl.GetAttribute(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// The channel's documentation (URL).
		/// </summary>
		/// <remarks>
		/// This is a URL to human readable HTML documenting the particular feed format used.
		/// </remarks>
		[System.ComponentModel.DefaultValue("http://backend.userland.com/rss2")]
		public string Docs {
			get {
				string val;
				try {
					val = m_managedImpl.Slot05();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
				return val;
			}
			set {
				try {
					m_managedImpl.Slot05(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// The application used to generate this channel.
		/// </summary>
		/// <remarks>
		/// This optional string indicates the program that was used to generate this channel.
		/// </remarks>
		[System.ComponentModel.DefaultValue("IP*Works! Version 8.0 RSS Component")]
		public string Generator {
			get {
				string val;
				try {
					val = m_managedImpl.Slot06();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
				return val;
			}
			set {
				try {
					m_managedImpl.Slot06(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// The description of the channel's associated image.
		/// </summary>
		/// <remarks>
		/// This optional description may be used to identity the image associated
		/// with this Channel.
		/// </remarks>
		[System.ComponentModel.DefaultValue("")]
		public string ImageDescription {
			get {
				string val;
				try {
					val = m_managedImpl.Slot07();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
				return val;
			}
			set {
				try {
					m_managedImpl.FindChild(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// The height of the channel's associated image.
		/// </summary>
		/// <remarks>
		/// The Image Height element must be an integer that indicates the height
		/// in pixels that the image in Image URL is. The maximum value that may
		/// appear here is 400; its default value is 31.
		/// </remarks>
		[System.ComponentModel.DefaultValue("")]
		public string ImageHeight {
			// Although the remarks give a maximum of 400, the value is a string. No parsing or
			// range check happens in this class; the value is handed on exactly as given.
			get {
				string val;
				try {
					val = m_managedImpl.Slot08();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
				return val;
			}
			set {
				try {
					m_managedImpl.Slot08(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// The website associated with the channel's image.
		/// </summary>
		/// <remarks>
		/// This optional element may be used to identify the website associated with 
		/// the channel's image.
		/// </remarks>
		[System.ComponentModel.DefaultValue("")]
		public string ImageLink {
			get {
				string val;
				try {
					val = m_managedImpl.Slot09();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
				return val;
			}
			set {
				try {
					m_managedImpl.Slot09(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// The title of the channel's associated image.
		/// </summary>
		/// <remarks>
		/// This optional parameter is used to identify a title for the image.
		/// </remarks>
		[System.ComponentModel.DefaultValue("")]
		public string ImageTitle {
			get {
				string val;
				try {
					val = m_managedImpl.Slot10();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
				return val;
			}
			set {
				try {
					m_managedImpl.Slot10(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// The URL of the channel's associated image.
		/// </summary>
		/// <remarks>
		/// This element is required for any channel element containing a Image element.
		/// This element refers to the source of an image associated with the channel
		/// (<see cref='RSSChannel.ImageHeight'/>, <see cref='RSSChannel.ImageWidth'/>, <see cref='RSSChannel.ImageTitle'/>)
		/// that may be displayed by RSS readers (can be a GIF, JPEG, or PNG).
		/// </remarks>
		[System.ComponentModel.DefaultValue("")]
		public string ImageUrl {
			get {
				string val;
				try {
					val = m_managedImpl.Slot11();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
				return val;
			}
			set {
				try {
					m_managedImpl.Slot11(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// The width of the channel's associated image.
		/// </summary>
		/// <remarks>
		/// The Image Width element must be an integer that indicates the width in
		/// pixels that the image in Image URL is. The maximum value that may appear
		/// here is 144; its default value is 88.
		/// </remarks>
		[System.ComponentModel.DefaultValue("")]
		public string ImageWidth {
			// As with ImageHeight, the documented maximum of 144 is not checked here, and
			// non-numeric text is passed on too.
			get {
				string val;
				try {
					val = m_managedImpl.Slot12();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
				return val;
			}
			set {
				try {
					m_managedImpl.Slot12(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// The channel's language.
		/// </summary>
		/// <remarks>
		/// A channel can optionally specify what human language it is written in.
		/// This language descriptor is specified with a sequence of two-letter
		/// language tags, followed optionally by sub-tags specifying language
		/// dialect or country codes.
		/// </remarks>
		[System.ComponentModel.DefaultValue("")]
		public string Language {
			get {
				string val;
				try {
					val = m_managedImpl.Slot13();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
				return val;
			}
			set {
				try {
					m_managedImpl.Slot13(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// The channel's last build date.
		/// </summary>
		/// <remarks>
		/// This is an optional element on a channel which specifies when the
		/// contents in the channel were last updated.
		/// The RFC 822 date format is strongly recommended for this property.
		/// </remarks>
		[System.ComponentModel.DefaultValue("")]
		public string LastBuildDate {
			get {
				string val;
				try {
					val = m_managedImpl.Slot14();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
				return val;
			}
			set {
				try {
					m_managedImpl.Slot14(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// The URL to the HTML version of the channel.
		/// </summary>
		/// <remarks>
		/// This is the URL to the HTML website corresponding to the
		/// channel.
		/// </remarks>
		[System.ComponentModel.DefaultValue("")]
		public string Link {
			get {
				string val;
				try {
					val = m_managedImpl.Slot15();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
				return val;
			}
			set {
				try {
					m_managedImpl.Slot15(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// The email address of the channel's editor.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		public string ManagingEditor {
			get {
				string val;
				try {
					val = m_managedImpl.Slot16();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
				return val;
			}
			set {
				try {
					m_managedImpl.Slot16(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// The channel's publication date.
		/// </summary>
		/// <remarks>
		/// This is the publication date for the content in the channel.  For example, the New York Times publishes on a daily basis, the publication date flips once every 24 hours.  That's when the pubDate of the channel changes. All dates must comply with the RFC 822 standard (see http://asg.web.cmu.edu/rfc/rfc822.html). E.g., "Sun, 23 Sep 2001 06:00:00 GMT".
		/// </remarks>
		[System.ComponentModel.DefaultValue("")]
		public string PubDate {
			get {
				string val;
				try {
					val = m_managedImpl.Slot17();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
				return val;
			}
			set {
				try {
					m_managedImpl.Slot17(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// A day of the week on which feed reading software should not read the feed.
		/// </summary>
		/// <remarks>
		/// This element contains up to seven <b>Day</b> elements for the days, in the GMT
		/// time zone, of the week on which feed reading software should not check the feed.
		/// If multiple days are listed, then feed reading software should only check those
		/// days which are not skipped. Only English days are allowed, and the values
		/// should be written in lowercase.
		/// </remarks>
		[System.ComponentModel.DefaultValue("")]
		public string SkipDays {
			// This holds one string for the whole property. No splitting into separate days, and
			// no lowercase check, is done in this class.
			get {
				string val;
				try {
					val = m_managedImpl.Slot18();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
				return val;
			}
			set {
				try {
					m_managedImpl.Slot18(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// An hour of the day on which feed reading software should not read the feed.
		/// </summary>
		/// <remarks>
		/// This element contains up to twenty-four <b>Hour</b> elements for the hours, as expressed
		/// in the GMT time zone, of the day feed reading software should not check the feed. Hours
		/// are expressed in military (24 hour time) time, where zero (0) is the first hour of
		/// the day. For example, a value of 12 is equivalent to 12 noon.
		/// </remarks>
		[System.ComponentModel.DefaultValue("")]
		public string SkipHours {
			// As with SkipDays, no range check is made here on the hour values.
			get {
				string val;
				try {
					val = m_managedImpl.Slot19();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
				return val;
			}
			set {
				try {
					m_managedImpl.Slot19(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}


		/// <summary>
		/// The title of the channel.
		/// </summary>
		/// <remarks>
		/// The main purpose of the title is to let a reader know what subject the
		/// channel deals with, or what a channel is about in general. The title
		/// should be restricted to text.
		/// </remarks>
		[System.ComponentModel.DefaultValue("")]
		public string Title {
			get {
				string val;
				try {
					val = m_managedImpl.Slot24();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
				return val;
			}
			set {
				try {
					m_managedImpl.Slot23(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// The time to live of this feed.
		/// </summary>
		/// <remarks>
		/// <b>Ttl</b> stands for time to live. Ttl is a number of minutes that
		/// indicates how long a channel can be cached before refreshing from
		/// the source.
		/// </remarks>
		[System.ComponentModel.DefaultValue("")]
		public string Ttl {
			// The value is a string of minutes and is not parsed here. For example, "60" is stored
			// as text, not as a number.
			get {
				string val;
				try {
					val = m_managedImpl.Slot25();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
				return val;
			}
			set {
				try {
					m_managedImpl.Slot24(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// The email address of the channel's webmaster.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		public string WebMaster {
			get {
				string val;
				try {
					val = m_managedImpl.Slot26();
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
				return val;
			}
			set {
				try {
					m_managedImpl.Slot25(value);
				}
				catch (FileTransfer.ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// A second call is harmless, because the field is null after the first call. After
		/// disposal, any property access or Clone throws NullReferenceException rather than
		/// BribeNexException, since only ProtocolException is translated.
		/// </summary>
		public void Dispose() {
			if (m_managedImpl != null && m_managedImpl is IDisposable)
				((IDisposable)m_managedImpl).Dispose();
			m_managedImpl = null;
		}
		
		#region ICloneable Members
		/// <summary>
		/// The new channel wraps a clone of the inner object instead of sharing it, so later edits
		/// to either channel are meant to stay apart.
		/// </summary>
		public object Clone() {
			return (object) new RSSChannel((FileTransfer.StringList) m_managedImpl.Clone());
		}
		#endregion

		
		#region BribeNex Internal Methods

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "return")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public string[] GetDescriptiveProps	()
		{
			// A null field, as after Dispose, also fails the "is" test, so a disposed channel
			// reports an empty array instead of throwing.
			if (m_managedImpl is FileTransfer.IDescriptiveProps)
				return ((FileTransfer.IDescriptiveProps)m_managedImpl).GetDescriptiveProps();
			else
				return new string[0];
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool GetShouldSerialize()
		{
			// As above, a disposed channel or an inner object without the interface yields false
			// instead of an exception.
			if (m_managedImpl is FileTransfer.IDescriptiveProps)
				return ((FileTransfer.IDescriptiveProps)m_managedImpl).GetShouldSerialize();
			else
				return false;
		}

		
		#endregion

	}
}
