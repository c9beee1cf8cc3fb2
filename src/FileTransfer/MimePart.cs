/*
 * Describes one attachment part whose content comes from a named file, a caller stream or an
 * in-memory byte array. The constructors all funnel into the four-argument form, and in-memory
 * bytes are wrapped in a MemoryByteSource that the part owns and closes when replaced.
 */
namespace FileTransfer
{
using System;

using TResult =
System.String;

internal sealed class MimePart : LinkDescriptor
{
    public MimePart() : this("", "", null, null)
    {
    }


    public MimePart(TResult path, TResult fileName) : this(path, fileName, null, null)
    {
    }


    public MimePart(TResult path, StreamWrapper stream) : this(path, "", stream, null)
    {
    }


    public MimePart(TResult path, byte[] data) : this(path, "", null, data)
    {
    }


    public MimePart(TResult path, TResult fileName, StreamWrapper stream, byte[] data)
    {
        source = null;

        // Both path and fileName must be non-null because their Length is read. A non-empty byte
        // array wins over the stream, so an empty array with a stream falls through to the stream.
        if (fileName.Length > 0)
        {
            this.SetFragment(fileName);
        }

        if (path.Length > 0)
        {
            this.SetPath(path);
        }

        if (data != null && data.Length > 0)
        {
            this.SetContent2(data);
        }
        else if (stream != null)
        {
            this.SetHeader(stream);
        }

        this.ParseAuthority(StringTable.StringLookup.GetString(315260));
    }


    protected internal override TResult BuildDisplay()
    {
        return "";
    }


    public TResult Label()
    {
        return this.GetUrl();
    }


    public StreamWrapper Scheme2()
    {

        // Returns the input stream only when no in-memory source is held. Parts built from bytes
        // return null.
        return (source == null) ? this.GetInput() : null;
    }


    public void SetFragment(TResult fileName)
    {
        this.Open(fileName);
        FileHandle file = new FileHandle(fileName);
        this.ApplyKindName(file.GetName());
        this.ParseAuthority(StringTable.StringLookup.GetString(315260));
    }


    public void SetHeader(StreamWrapper stream)
    {
        this.SetInput(stream);
    }


    public void SetContent2(byte[] data)
    {
        this.SetContentRange2(data, 0, (data != null) ? data.Length : 0);
    }


    public void SetContentRange2(byte[] data, int offset, int count)
    {
        // Any earlier byte source is closed first. A new input is set only when data is non-null
        // and count is positive.
        ReleaseSource();

        if (data != null && count > 0)
        {
            source = new MemoryByteSource(data, offset, count);
            this.SetInput(source);
        }
    }


    private void ReleaseSource()
    {
        if (source != null)
        {
            try
            {
                // Errors while closing the old source are ignored, and the field is cleared either
                // way.
                source.CloseInner();
            }
            catch (Exception)
            {
            }

            source = null;
        }
    }


    public override object Clone()
    {
        // MemberwiseClone makes the copy share the same source object as the original.
        return MemberwiseClone();
    }

    private MemoryByteSource source;

}


}
