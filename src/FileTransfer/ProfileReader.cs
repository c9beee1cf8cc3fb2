/*
 * Rebuilds the scanner's node tree from a file written by ProfileWriter. The file holds a two-byte
 * header, then each node depth first: name, namespace and text strings, an entry count with its
 * entries, and a child count followed by the children. Integers take four bytes, and each string
 * carries a byte-length prefix. Every qualified name is split on its colon and turned into a
 * symbol by the scanner. Each new prefix and namespace pair goes into one prefixes list that this
 * reader keeps for all nodes.
 */
using System;
using System.IO;
using Microsoft.VisualBasic;

namespace FileTransfer
{
    internal sealed class ProfileReader
    {
		public void Load(MarkupScanner scanner, String path)
		{
			StreamWrapper 
				stream = null;
			try
			{
				stream = (StreamWrapper)FileHandle.OpenStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);

				// The header is checked before the scanner is reset, so a file with the wrong
				// header fails before the scanner's state is touched.
				ReadHeader(stream);
				scanner.Reset();
				scanner.SetParsingDocument(true);
				scanner.TopFrame = ReadNode(stream, scanner, null);
			}
			catch(Exception e)
			{
				// Every failure is wrapped in a new ProtocolException, including a
				// ProtocolException from the header or length checks. An IOException while closing
				// is dropped so it does not replace that exception.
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

		private void ReadHeader(StreamWrapper stream)
		{
			byte[] 
				header = new byte[2];
			int 
				count = stream.ReadBlock(header, 0, header.Length);
			if((count != header.Length) || (header[0] != 7) || (header[1] != 2))
				throw new ProtocolException(204, StringTable.StringLookup.GetString(359312));
		}

		private RouteNode ReadNode(StreamWrapper stream, MarkupScanner scanner, RouteNode parent)
		{
			String 
				name = ReadString(stream),
				ns = ReadString(stream);
			RouteSettings
				symbol = ResolveName(scanner, name, ns);
			String
				text = ReadString(stream);
			ExtendedArrayList 
				entries = ReadEntries(stream, scanner);
			// Entries are read before the node is built, so their prefixes are already in the
			// shared list passed here.
			RouteNode
				node = new RouteNode(parent, symbol, entries, prefixes, 0, 0);
			node.Buffer.Append(text);
			int 
				childCount = ReadInt(stream);
			for(int 
				i = 0; i < childCount; i++)
			{
				RouteNode 
					child = ReadNode(stream, scanner, node);
				node.AddChild(child);
			}
			return node;
		}

		private ExtendedArrayList ReadEntries(StreamWrapper stream, MarkupScanner scanner)
		{
			int 
				count = ReadInt(stream);
			ExtendedArrayList 
				entries = new ExtendedArrayList();
			for(int 
				i = 0; i < count; i++)
			{
				entries.Add(ReadEntry(stream, scanner));
			}
			return entries;
		}

		private EntryRecord ReadEntry(StreamWrapper stream, MarkupScanner scanner)
		{
			String
				name = ReadString(stream),
				ns = ReadString(stream);
			RouteSettings 
				symbol = ResolveName(scanner, name, ns);
			String 
				detail = ReadString(stream);
			EntryRecord 
				entry = new EntryRecord(symbol.Name, symbol.Root, symbol.Prefix, detail);
			return entry;
		}

		private String ReadString(StreamWrapper stream)
		{
			int 
				length = ReadInt(stream);
			if(length < 0)
				throw new ProtocolException(204, StringTable.StringLookup.GetString(359312));
			if(length == 0)
				return "";
			else
			{
				//-- Read in chunks so that memory grows only with the data actually present.
				byte[] 
					chunk = new byte[Math.Min(length, 8192)];
				MemoryStream 
					data = new MemoryStream();
				int 
					remaining = length;
				// If the stream ends early, the loop stops and the bytes read so far are decoded.
				// Example: a length of 20000 uses an 8192-byte chunk and asks for 8192, 8192, then
				// 3616 bytes.
				while(remaining > 0)
				{
					int 
						count = stream.ReadBlock(chunk, 0, Math.Min(remaining, chunk.Length));
					if(count <= 0)
						break;
					data.Write(chunk, 0, count);
					remaining -= count;
				}
				byte[] 
					bytes = data.ToArray();
				return StringUtil.DecodeDefaultRange(bytes, 0, bytes.Length);
			}
		}

		private RouteSettings ResolveName(MarkupScanner scanner, String qualifiedName, String ns)
		{
			String 
				localName = qualifiedName;
			int
				colon = qualifiedName.IndexOf(':');
			String
				prefix = "";
			// Only a colon after the first character splits the name: "x:item" gives prefix "x"
			// and local name "item", while ":item" keeps the prefix empty.
			if(colon > 0)
			{
				prefix = StringUtil.SubstringRange(qualifiedName, 0, colon);
				localName = StringUtil.SubstringFrom(qualifiedName, colon+1);
			}
			RegisterPrefix(prefix, ns);
			RouteSettings
				symbol = scanner.CreateSymbol(qualifiedName, prefix, localName, ns);
			return symbol;
		}

		private void RegisterPrefix(String prefix, String ns)
		{
			for(int
				i = 0; i < prefixes.GetCount(); i++)
			{
				NamespaceDeclaration 
					label = (NamespaceDeclaration) (prefixes.ReadAt(i));
				// A pair already present is not added again, so the list holds each prefix and
				// namespace pair once.
				if(prefix.Equals(label.GetPrefix()) && (ns.Equals(label.GetLocalName())))
					return;
			}
			prefixes.Add(new NamespaceDeclaration(ns, prefix));
		}

		private int ReadInt(StreamWrapper stream)
		{
			int 
				total = 0;
			// ReadBlock may return fewer bytes than asked, so reading repeats until all four
			// arrive, and an end of stream throws instead. The shared intBuffer is overwritten on
			// each call.
			while(total < 4)
			{
				int 
					count = stream.ReadBlock(intBuffer, total, 4 - total);
				if(count <= 0)
					throw new ProtocolException(204, StringTable.StringLookup.GetString(359312));
				total += count;
			}
			return (StringUtil.ReadBigEndianInt(intBuffer, 0, 4));
		}

		public ProfileReader()
		{
			intBuffer = new byte[4];
			prefixes = new ExtendedArrayList();
		}

		private byte[] intBuffer;
		private ExtendedArrayList prefixes;
    }
}
