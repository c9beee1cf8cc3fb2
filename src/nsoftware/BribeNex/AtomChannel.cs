/*
 * Exposes the fields of an Atom feed channel or entry as public properties over a wrapped
 * FeedChannelRecord: author, contributor, category, link, rights, subtitle, title, identity and
 * update time. The wrapper stores no field values itself. Every property reads or writes through
 * its own getter/setter pair on the record, and the three text-type properties cast between an int
 * and an enum. The public constructor creates a new record, while the internal one adopts an
 * existing record; Unwrap hands that same record back to internal code. Dispose releases the
 * record and nulls the field, after which the properties and Clone fail. Clone wraps the record's
 * own copy in a new wrapper.
 */
using System;
using System.Timers;
using System.Resources;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Net.Mail;
using System.Net.Mime;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Drawing;
using FileTransfer;

namespace nsoftware.BribeNex {
	/// <summary>
	/// Represents an Atom data feed channel or one of its entries.
	/// </summary>
	[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public class AtomChannel : System.ICloneable, System.IDisposable, IDescriptiveProps {

		#region Object model

		/// <summary>
		/// The only state in this class. Each constructor sets it and only Dispose clears it. The
		/// properties and Clone dereference it without a null check, while Unwrap,
		/// GetDescriptiveProps and GetShouldSerialize cope with null.
		/// </summary>
		private FeedChannelRecord m_inner;

        /// <summary>
        /// Creates a new FeedChannelRecord that this wrapper alone holds. The DefaultValue
        /// attributes on the properties are metadata for designers and property grids; they do not
        /// write those values into the record.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AtomChannel() {
			m_inner = null;
            m_inner=new FeedChannelRecord();
		}
        /// <summary>
        /// Adopts the caller's record without copying it, so edits made through this wrapper and
        /// through any other holder of obj land on the same object. Disposing this wrapper also
        /// disposes that shared record. A null obj is accepted, and then every property throws
        /// NullReferenceException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal AtomChannel(FeedChannelRecord obj) {
			m_inner = null;
            m_inner=obj;
		}

		#endregion

        /// <summary>
        /// Returns the very record the properties use, not a copy, so changes made through it show
        /// up at once through this wrapper. After Dispose it returns null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal FeedChannelRecord Unwrap() {
			return m_inner;
        }

		/// <summary>
		/// The email address of the author of the feed.

		/// </summary>
		[DefaultValue("")]
		public string AuthorEmail {
			// Each property forwards to one Read/Write pair on the store, and both accessors must
			// use the same pair (here Alpha). Only ProtocolException is rewrapped as
			// BribeNexException, with the original passed in. Other exceptions pass through
			// unchanged. That includes the NullReferenceException thrown by any property after
			// Dispose.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return m_inner.GetAuthorEmail();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetAuthorEmail(value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// The name of the author of the feed.

		/// </summary>
		[DefaultValue("")]
		public string AuthorName {
			// Nothing is cached. A value read here reflects any change made to the same record
			// through Unwrap or through another wrapper built on it.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return m_inner.GetAuthorName();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetAuthorName(value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// The Web page associated with the author of the feed.

		/// </summary>
		[DefaultValue("")]
		public string AuthorUri {
			// The URI travels as a plain string. No System.Uri parsing or validation happens in
			// the wrapper, so malformed text reaches the record exactly as given.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return m_inner.GetAuthorUri();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetAuthorUri(value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// Sets the label and term to a human-readable value.

		/// </summary>
		[DefaultValue("")]
		public string CategoryLabel {
			// CategoryLabel, CategoryScheme and CategoryTerm each forward to their own record
			// call. Nothing in the wrapper keeps the three consistent with one another or requires
			// one to be set before another.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return m_inner.GetCategoryLabel();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetCategoryLabel(value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// A URI that identifies the categorization scheme.

		/// </summary>
		[DefaultValue("")]
		public string CategoryScheme {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return m_inner.GetCategoryScheme();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetCategoryScheme(value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// Sets the category.

		/// </summary>
		[DefaultValue("")]
		public string CategoryTerm {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return m_inner.GetCategoryTerm();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetCategoryTerm(value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// The email address of the contributor of the feed.

		/// </summary>
		[DefaultValue("")]
		public string ContributorEmail {
			// The contributor properties mirror the author ones but call the record's Contributor
			// getters and setters, never the Author ones. Keep that pairing if either group is
			// changed.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return m_inner.GetContributorEmail();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetContributorEmail(value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// The name of the contributor of the feed.

		/// </summary>
		[DefaultValue("")]
		public string ContributorName {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return m_inner.GetContributorName();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetContributorName(value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// The Web page associated with the contributor of the feed.

		/// </summary>
		[DefaultValue("")]
		public string ContributorUri {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return m_inner.GetContributorUri();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetContributorUri(value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// The name of the software that generated the feed.

		/// </summary>
		[DefaultValue("")]
		public string Generator {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return m_inner.GetGenerator();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetGenerator(value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// The image that provides visual identity for the feed.

		/// </summary>
		[DefaultValue("")]
		public string Icon {
			// Icon and Logo are plain strings. Nothing here loads, fetches or checks the image
			// they refer to.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return m_inner.GetIcon();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetIcon(value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// The permanent, universally unique identifier for the feed.

		/// </summary>
		[DefaultValue("")]
		public string Id {
			// No uniqueness or format check happens here, so two channels can be given the same Id
			// without the wrapper noticing.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return m_inner.GetId();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetId(value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// The URI of the reference resource.

		/// </summary>
		[DefaultValue("")]
		public string LinkHref {
			// The six Link properties each forward separately to the record. The wrapper does not
			// tie them together, so setting LinkHref leaves LinkTitle, LinkType and the rest as
			// the record already holds them.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return m_inner.GetLinkHref();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetLinkHref(value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// The language of the referenced resource.

		/// </summary>
		[DefaultValue("")]
		public string LinkHrefLang {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return m_inner.GetLinkHrefLang();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetLinkHrefLang(value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// The size of the referenced resource.

		/// </summary>
		[DefaultValue("")]
		public string LinkLength {
			// The size is carried as text, not a number, so no parsing or range check happens
			// here. For example, "1024" and "abc" are both passed through unchanged.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return m_inner.GetLinkLength();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetLinkLength(value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// The relationship between the feed and the referenced resource.

		/// </summary>
		[DefaultValue("")]
		public string LinkRel {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return m_inner.GetLinkRel();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetLinkRel(value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// A human-readable title for the reference resource.

		/// </summary>
		[DefaultValue("")]
		public string LinkTitle {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return m_inner.GetLinkTitle();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetLinkTitle(value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// The format of the referenced resource.

		/// </summary>
		[DefaultValue("")]
		public string LinkType {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return m_inner.GetLinkType();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetLinkType(value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// An image that identifies the feed.

		/// </summary>
		[DefaultValue("")]
		public string Logo {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return m_inner.GetLogo();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetLogo(value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// The copyright information for the feed.

		/// </summary>
		[DefaultValue("")]
		public string Rights {
			// Rights holds only the text. Its text type is read and written through the separate
			// RightsTextType call, so changing one property here does not touch the other.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return m_inner.GetRights();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetRights(value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// Specifies the text construct type of the Rights member.

		/// </summary>
		[DefaultValue(ChannelRightsTextTypes.ttText)]
		public ChannelRightsTextTypes RightsTextType {
			// The record keeps the text type as an int. The cast does not check range, so an int
			// that matches no ChannelRightsTextTypes member comes back as an undefined enum value,
			// not an exception. Property grids treat ttText as the default when deciding whether
			// the value shows as changed.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return (ChannelRightsTextTypes) m_inner.GetRightsTextType();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			// The (int) cast passes any enum value straight to the record, including undefined
			// ones produced by casting. Whether such a value is rejected is up to the record, and
			// a rejection surfaces here only as a BribeNexException.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetRightsTextType((int) value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// A concise description of the feed.

		/// </summary>
		[DefaultValue("")]
		public string Subtitle {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return m_inner.GetSubtitle();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetSubtitle(value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// Specifies the text construct type of the Subtitle member.

		/// </summary>
		[DefaultValue(ChannelSubtitleTextTypes.ttText)]
		public ChannelSubtitleTextTypes SubtitleTextType {
			// This is the same int-to-enum round trip as RightsTextType, using
			// ChannelSubtitleTextTypes. Each text-type property has its own enum type even though
			// the record side is an int for all of them.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return (ChannelSubtitleTextTypes) m_inner.GetSubtitleTextType();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetSubtitleTextType((int) value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// The title of the data feed.

		/// </summary>
		[DefaultValue("")]
		public string Title {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return m_inner.GetTitle();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetTitle(value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// Specifies the text construct type of the Title member.

		/// </summary>
		[DefaultValue(ChannelTitleTextTypes.ttText)]
		public ChannelTitleTextTypes TitleTextType {
			// Title and TitleTextType are separate record calls, so changing the text type does
			// not rewrite or re-encode the Title string in this wrapper.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return (ChannelTitleTextTypes) m_inner.GetTitleTextType();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetTitleTextType((int) value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

		/// <summary>
		/// The date and time that the feed was last modified.

		/// </summary>
		[DefaultValue("")]
		public string Updated {
			// The timestamp is a string that the wrapper neither parses nor formats. Whatever text
			// the record returns is passed back unchanged.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return m_inner.GetUpdated();
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					m_inner.SetUpdated(value);
				} catch(ProtocolException Ex) {
					throw new BribeNexException(Ex);
				}
			}
		}

        /// <summary>
        /// Disposes the record only if its type implements IDisposable, but drops the reference
        /// either way. A second call finds m_inner null, skips the dispose and just assigns null
        /// again. Because the internal constructor may have adopted a shared record, other holders
        /// of that record see it disposed too.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose() {
			if ((m_inner!=null) && (m_inner is System.IDisposable))
				((System.IDisposable)m_inner).Dispose();
			m_inner=null;
		}

        /// <summary>
        /// Returns object because ICloneable requires it, so callers cast the result back to
        /// AtomChannel. The copy gets its own record from the store's Clone, so disposing one
        /// wrapper does not null the other's field.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object Clone() {
			// The cast requires the store's Clone to return a FeedChannelRecord, otherwise it throws
			// InvalidCastException. After Dispose this line throws NullReferenceException. How
			// deep the copy goes is decided by the store.
			return new AtomChannel((FeedChannelRecord)m_inner.Clone());
		}

        /// <summary>
        /// Delegates to the record when it implements IDescriptiveProps and otherwise returns a new
        /// empty array. After Dispose the is-test fails on null, so the method returns an empty
        /// array instead of throwing. EditorBrowsableState.Never keeps it out of editor member
        /// lists.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
        public string[] GetDescriptiveProps() {
			if (m_inner is IDescriptiveProps) 
				return ((IDescriptiveProps)m_inner).GetDescriptiveProps();
			else
				return new string[0];
		}

        /// <summary>
        /// Uses the same fallback. When there is no IDescriptiveProps record, including after
        /// Dispose, the answer is false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
        public bool GetShouldSerialize() {
			if (m_inner is IDescriptiveProps)
				return ((IDescriptiveProps)m_inner).GetShouldSerialize();
			else
				return false;
		}
	}
}
