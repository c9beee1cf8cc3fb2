namespace nsoftware.BribeNex {
  using System;
  using FileTransfer;

  /// <summary>One part of a MIME message (Mime.Parts): its content type, transfer encoding,
  /// disposition, name and content.</summary>
  public class MIMEPart : ICloneable {
    private LinkDescriptor obj;

    public MIMEPart() { obj = new LinkDescriptor(); }

    internal MIMEPart(LinkDescriptor obj) { this.obj = obj; }

    internal LinkDescriptor Unwrap() { return obj; }

    public object Clone() { return new MIMEPart((LinkDescriptor)obj.Clone()); }

    /// <summary>The part's content type.</summary>
    public string ContentType {
      get { return obj.Scheme2(); }
      set { obj.ParseScheme(value ?? ""); }
    }

    /// <summary>The transfer encoding name.</summary>
    public string ContentEncoding {
      get { return obj.Type2(); }
      set { obj.SetTypeName(value ?? ""); }
    }

    /// <summary>The content disposition.</summary>
    public string ContentDisposition {
      get { return obj.Host2(); }
      set { obj.ParseAuthority(value ?? ""); }
    }

    /// <summary>The part's name.</summary>
    public string Name {
      get { return obj.Path2(); }
      set { obj.SetPath(value); }
    }

    /// <summary>The decoded content as text, in the part's charset.</summary>
    public string DecodedString {
      get { try { return TextCodec.DecodeText(obj.GetContent(), obj.Charset2()); } catch (ProtocolException e) { throw new BribeNexException(e); } }
      set { try { obj.SetContent(TextCodec.EncodeText(value, obj.Charset2())); } catch (ProtocolException e) { throw new BribeNexException(e); } }
    }

    /// <summary>The part's headers.</summary>
    public string Headers {
      get { return obj.Serialize(); }
    }
  }
}
