/*
 * Writes the scanner's node tree to a file in the layout ProfileReader reads. It writes the two
 * header bytes, then each node depth first as full path, root and text, followed by its rules as
 * entries and then its children. An existing file at the path is replaced.
 */
using System;
using System.IO;
using Microsoft.VisualBasic;

namespace FileTransfer
{
    internal sealed class ProfileWriter
    {
		public void Save(MarkupScanner scanner, String path)
		{
			StreamWrapper
				stream = null;
			try
			{
				stream = (StreamWrapper)FileHandle.OpenStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);

				WriteHeader(stream);
				WriteNode(stream, scanner.TopFrame);
			}
			catch(Exception e)
			{
				throw new ProtocolException(e);
			}
			finally
			{
				if(stream != null)
				{
					try
					{
						stream.CloseInner();
					}
					catch (IOException e)
					{}
				}
			}
		}

		private void WriteHeader(StreamWrapper stream)
		{
			byte[]
				header = new byte[] {7, 2};
			stream.WriteBlock(header, 0, header.Length);
		}

		private void WriteNode(StreamWrapper stream, RouteNode node)
		{
			WriteString(stream, node.GetFullPath());
			WriteString(stream, node.GetRoot());
			WriteString(stream, node.Buffer.ToText());
			WriteInt(stream, node.Rules.GetCount());
			for(int
				i = 0; i < node.Rules.GetCount(); i++)
			{
				EntryRecord
					entry = (EntryRecord) (node.Rules.ReadAt(i));
				WriteEntry(stream, entry);
			}
			// The count written must equal the number of siblings walked below, or the reader
			// loses its place in the stream.
			WriteInt(stream, node.CountChildren());
			for(RouteNode
				child = node.GetFirstChild(); child != null; child = child.GetNextSibling())
			{
				WriteNode(stream, child);
			}
		}

		private void WriteEntry(StreamWrapper stream, EntryRecord entry)
		{
			String
				prefix = entry.GetPrefix();
			// A null or empty prefix writes the bare name. Otherwise prefix and name are joined by
			// a colon, which ProfileReader splits again.
			if((prefix != null) && (prefix.Length > 0))
			{
				WriteString(stream, prefix + ':' + entry.GetName());
			}
			else
				WriteString(stream, entry.GetName());
			WriteString(stream, entry.GetKind());
			WriteString(stream, entry.GetDetail());
		}

		private void WriteString(StreamWrapper stream, String value)
		{
			// Null and empty both write length 0, so a null value reads back as an empty string.
			if((value == null) || (value.Length == 0))
			{
				WriteInt(stream, 0);
			}
			else
			{
				// The prefix holds the length of the encoded bytes that follow, which the reader
				// takes as a byte count.
				byte[]
					bytes = StringUtil.EncodeDefault(value);
				WriteInt(stream, bytes.Length);
				stream.WriteBlock(bytes, 0, bytes.Length);
			}
		}

		private void WriteInt(StreamWrapper stream, int value)
		{
			byte[]
				bytes = StringUtil.IntToBigEndianBytes4(value);
			stream.WriteBlock(bytes, 0, bytes.Length);
		}
    }
}
