namespace nsoftware.BribeNex
{
    using System;
    using FileTransfer;
    #region Event Args Classes
    /// <summary>
    /// Raised for a run of character data. Only the raw bytes are stored; the string form is
    /// produced on demand.
    /// </summary>
    public class XmlpCharactersEventArgs : EventArgs {
        
        /// <summary>
        /// Names the encoding used to turn the stored bytes into text. It is set inside the
        /// assembly alongside the data.
        /// </summary>
        internal string Charset;

        /// <summary>
        /// Filled by the parser. The property returns this same array instance, so any change a
        /// handler makes to it also changes what Text returns.
        /// </summary>
        internal byte[] _TextB;
        /// <summary>@doc: The characters in binary format.</summary>
        public byte[] TextB { get { return (_TextB); } }

        /// <summary>@doc: The characters in string format.</summary>
        public string Text { get { return (TextCodec.DecodeText(TextB, Charset)); } }

    }
    public class XmlpCommentEventArgs : EventArgs {
        
        internal string Charset;

        /// <summary>
        /// Already a string, so reading it costs nothing, unlike the Characters event.
        /// </summary>
        internal string _Text;
        /// <summary>@doc: The comment string when the <b>Element</b> is &lt;!--.</summary>
        public string Text { get { return (_Text); } }

    }
    public class XmlpEndElementEventArgs : EventArgs {
        
        internal string Charset;

        internal string _Namespace;
        /// <summary>@doc: The namespace portion of the element tag (if present).</summary>
        public string Namespace { get { return (_Namespace); } }

        internal string _Element;
        /// <summary>@doc: The Element portion of the element tag (without namespace).</summary>
        public string Element { get { return (_Element); } }

        internal string _QName;
        /// <summary>@doc: The complete Element tag, including namespace (if present).</summary>
        public string QName { get { return (_QName); } }

        /// <summary>
        /// The parser sets this flag on both the start and the end event for a self-closing tag, so
        /// handlers can match the two.
        /// </summary>
        internal bool _IsEmpty;
        /// <summary>@doc: Set to true when the <b>Element</b> is an empty element such as: &lt;Tag/&gt;</summary>
        public bool IsEmpty { get { return (_IsEmpty); } }

    }
    public class XmlpEndPrefixMappingEventArgs : EventArgs {
        
        internal string Charset;

        internal string _Prefix;
        /// <summary>@doc: The domain prefix used in the qualified name decoration</summary>
        public string Prefix { get { return (_Prefix); } }

    }
    public class XmlpErrorEventArgs : EventArgs {
        
        internal string Charset;

        /// <summary>
        /// The value is one of the numbers listed below. Handlers should compare against those
        /// numbers, not against Description, whose wording may change.
        /// </summary>
        internal int _ErrorCode;
        /// <summary>@doc: An error code associated to the problem.@item:The code can be any of the following:@list: 
        /// <item>300            The number or order of chracters in a Unicode sequence is incorrect</item>
        /// <item>301            An unrecognized UTF-16 code has been encountered</item>
        /// <item>302            A NULL was found where it is forbidden</item>
        /// <item>303            The character is forbidden here</item>
        /// <item>305            Not a space character while white space is required</item>
        /// <item>306            Found tags not allowed in strings</item>
        /// <item>307            end tag does not match the start tag being closed</item>
        /// <item>308            end tag is empty</item>
        /// <item>309            invalid character in a tag name</item>
        /// <item>310            tags are not whole</item>
        /// <item>311            could not find end of an attribute name</item>
        /// <item>312            could not find the value of an attribute</item>
        /// <item>313            could not find the beginning of an attribute value</item>
        /// <item>314            a closing attribute quote could not be found</item>
        /// <item>315            a quote in attribute value is not the one being closed</item>
        /// <item>316            A string char was ocurring where expected white space</item>
        /// <item>317            end of document found while in an element start declaration</item>
        /// <item>318            A document was found with more than one root node</item>
        /// <item>319            The character is forbidden here</item>
        /// <item>320            The "]]>" sequence is forbidden in character data</item>
        /// <item>321            There are extra characters after a document end tag</item>
        /// <item>322            There are unclosed tags in the document</item>
        /// <item>323            Found an extra closing tag</item>
        /// <item>324            Start of element was not found when end of tag encountered</item>
        /// <item>325            The character is forbidden in this context</item>
        /// <item>326            NULL found where it is forbidden</item>
        /// <item>327            White space is required</item>
        /// <item>328            NULL in character data is forbidden</item>
        /// <item>329            Could not find a first char after an opening tag</item>
        /// <item>330            Error</item>
        /// <item>331            Info</item>
        /// <item>332            Warning</item>
        /// <item>333            Start tag has no matching end tag</item>
        /// <item>334            Found multiple ids for the same notation</item>
        /// <item>335            Required variable not set</item>
        /// <item>336            No start tag was found for an end tag</item>
        /// <item>337            Entity character is invalid</item>
        /// <item>338            Character set is not supported</item>
        /// <item>339            Bad escaped sequence in character data</item>
        /// <item>400            Current token does not have the selected attribute</item>
        /// <item>401            Cannot complete operation while there are unparsed entries</item>
        /// <item>402            No current token</item>
        /// <item>403            Leaf text operation on a non leaf element</item>
        /// <item>404            Attributes operation on a token with no attributes</item>
        /// <item>405            Name part operation on element with no qualified name</item>
        /// <item>406            Current token cannot have a namespace prefix</item>
        /// <item>500            Selected token is not a tag start or tag end</item>
        /// <item>501            Selected token does not enclose a document fragment</item>
        /// <item>502            Current token cannot be appended or inserted at</item>
        /// <item>503            Insert operation on a token that is not a child of the target token</item>
        /// <item>504            Added or inserted document fragments are only allowed into an empty document</item>
        /// <item>505            Remove operation on a token that is not a child of the target token</item>
        /// <item>506            Insert or scratch pad operation on a token that is not a fragment</item>
        /// <item>1006           Another instance exists in the system with the same SMProperties name.</item>
        /// <item>2019           Shared Memory Object was not initialized</item>
        /// <item>4222           Data has been lost due to an invalid type conversion.</item>
        /// </list></summary>
        public int ErrorCode { get { return (_ErrorCode); } }

        /// <summary>
        /// Plain text meant for people, paired with ErrorCode.
        /// </summary>
        internal string _Description;
        /// <summary>@doc: A description of the error encountered.</summary>
        public string Description { get { return (_Description); } }

    }
    /// <summary>
    /// This is the one event here whose data flows back to the parser, through the Value setter.
    /// </summary>
    public class XmlpEvalEntityEventArgs : EventArgs {
        
        internal string Charset;

        internal string _Entity;
        /// <summary>@doc: The character entity name which was found when calling Parse.@item: &amp;amp; &amp;gt; &amp;lt;</summary>
        public string Entity { get { return (_Entity); } }

        /// <summary>
        /// Left as set by the parser unless a handler assigns it. Whatever a handler writes is what
        /// the parser reads after the event returns.
        /// </summary>
        internal string _Value;
        /// <summary>@doc: The value to use when rendering the entity in the filtered XML. If specified, the character entity will be rendered using the supplied value rather than the inherent character symbol.</summary>
        public string Value { get { return (_Value); } set { _Value = value; } }

    }
    /// <summary>
    /// Whitespace the parser classed as ignorable is reported here instead of through the
    /// Characters event.
    /// </summary>
    public class XmlpIgnorableWhitespaceEventArgs : EventArgs {
        
        internal string Charset;

        internal string _Text;
        /// <summary>@doc: The WhiteSpace characters that were ignored.</summary>
        public string Text { get { return (_Text); } }

    }
    public class XmlpMetaEventArgs : EventArgs {
        
        internal string Charset;

        internal string _Text;
        /// <summary>@doc: The meta information parsed. This takes the form of: PiSource=stylesheetxsl&amp;filter=FilterApply({InputStream},{OutputStream}).</summary>
        public string Text { get { return (_Text); } }

    }
    public class XmlpPIEventArgs : EventArgs {
        
        internal string Charset;

        internal string _Text;
        /// <summary>@doc: The name of the PI and the content of its attribute list.</summary>
        public string Text { get { return (_Text); } }

    }
    public class XmlpSpecialSectionEventArgs : EventArgs {
        
        internal string Charset;

        /// <summary>
        /// Identifies which kind of markup section is being reported. Text carries the whole
        /// section, delimiters included.
        /// </summary>
        internal string _SectionId;
        /// <summary>@doc: The section being reported (such as &lt;!Element ... &gt;).</summary>
        public string SectionId { get { return (_SectionId); } }

        internal string _Text;
        /// <summary>@doc: The entire inside of the tags (including the tags themselves.@item: &lt;![CDATA[ Some data goes here ]]&gt; &lt;!ELEMENT payment (#PCDATA)&gt;</summary>
        public string Text { get { return (_Text); } }

    }
    /// <summary>
    /// Has the same fields as the end-element event, so code that handles both can share its
    /// name-splitting logic.
    /// </summary>
    public class XmlpStartElementEventArgs : EventArgs {
        
        internal string Charset;

        /// <summary>
        /// Empty or unset when the tag has no prefix. QName then equals Element.
        /// </summary>
        internal string _Namespace;
        /// <summary>@doc: The namespace portion of the element tag (if present).</summary>
        public string Namespace { get { return (_Namespace); } }

        internal string _Element;
        /// <summary>@doc: The Element portion of the element tag (without namespace).</summary>
        public string Element { get { return (_Element); } }

        internal string _QName;
        /// <summary>@doc: The complete Element tag, including namespace (if present).</summary>
        public string QName { get { return (_QName); } }

        internal bool _IsEmpty;
        /// <summary>@doc: Set to true when the <b>Element</b> is an empty element such as: &lt;Tag/&gt;</summary>
        public bool IsEmpty { get { return (_IsEmpty); } }

    }
    /// <summary>
    /// Raised when an xmlns declaration comes into scope. The end-prefix event with the same Prefix
    /// closes that scope.
    /// </summary>
    public class XmlpStartPrefixMappingEventArgs : EventArgs {
        
        internal string Charset;

        internal string _Prefix;
        /// <summary>@doc: The domain prefix used in the qualified name decoration</summary>
        public string Prefix { get { return (_Prefix); } }

        /// <summary>
        /// Holds the value of the xmlns attribute exactly as written in the document.
        /// </summary>
        internal string _URI;
        /// <summary>@doc: Associated URL as defined in the xmlns, which denotes the namespace.</summary>
        public string URI { get { return (_URI); } }

    }
    #endregion

}
