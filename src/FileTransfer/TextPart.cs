/*
 * Holds a text part whose text is kept in a private field. SetFragment only stores it, and Label
 * returns it unchanged. BuildDisplay always yields an empty string.
 */
namespace FileTransfer
{
using System;

using TResult =
System.String;

internal sealed class TextPart : LinkDescriptor
{
    public TextPart() : this("", "")
    {
    }


    public TextPart(TResult path, TResult text)
    {
        this.SetPath(path);
        this.SetFragment(text);
        this.ParseAuthority(StringTable.StringLookup.GetString(315260));
    }


    protected internal override TResult BuildDisplay()
    {
        return "";
    }


    public TResult Label()
    {
        return text;
    }


    public void SetFragment(TResult value)
    {
        text = value;
    }


    public override object Clone()
    {
        return MemberwiseClone();
    }

    private TResult text;

}


}
