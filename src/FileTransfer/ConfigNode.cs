/*
 * Holds one node of a keyed tree: a key, a text value, a list of EntryRecord attributes, and child
 * ConfigNodes kept in the inherited list. A node is built either from a key and value, or from a
 * scanned RouteNode, whose parent's path may add a prefix to the key and whose value may include
 * text taken from each child. Path lookups split a path into a child key and an optional attribute
 * name, and SetValueAt creates a missing child and sets Dirty. WriteTo writes the node by calling
 * WriteHeader, WriteChildren and WriteEntry in that order, passing this node's Mode down to every
 * child it recurses into.
 */
using Microsoft.VisualBasic;
using System;
using System.Runtime.CompilerServices;

namespace FileTransfer
{
	internal class ConfigNode : ExtendedArrayList
	{
		private string nodeKey;

		private string nodeValue;

		/// <summary>
		/// Set by SetValueAt and cleared by WriteTo and Reset.
		/// </summary>
		internal bool Dirty;

		internal ExtendedArrayList Attributes;

		internal ExtendedArrayList Children;

		/// <summary>
		/// Zero makes WriteChildren escape the value text, and any other value writes it raw;
		/// WriteChildren copies it to each child before that child writes.
		/// </summary>
		public int Mode;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConfigNode(string key, string value)
		{
			nodeKey = "";
			nodeValue = "";
			Dirty = false;
			Attributes = new ExtendedArrayList();
			Children = new ExtendedArrayList();
			Mode = 0;
			nodeKey = key;
			nodeValue = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConfigNode(MarkupScanner scanner, RouteNode node, bool includeContent)
		{
			nodeKey = "";
			nodeValue = "";
			Dirty = false;
			Attributes = new ExtendedArrayList();
			Children = new ExtendedArrayList();
			Mode = 0;
			LoadFrom(scanner, node, includeContent);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void LoadFrom(MarkupScanner scanner, RouteNode node, bool includeContent)
		{
			// The key starts as the node's full path and gets one of two prefixes when the
			// parent's path matches a looked-up string; the first test ignores case and the second
			// is exact.
			nodeKey = node.GetFullPath();
			RouteNode parent = node.GetParent();
			bool flag = parent != null && parent.GetFullPath().ToLower().Equals(StringTable.StringLookup.GetString(338564));
			if (flag)
			{
				nodeKey = StringTable.StringLookup.GetString(339146) + nodeKey;
			}
			else
			{
				flag = parent != null && parent.GetFullPath().Equals(StringTable.StringLookup.GetString(338578));
				if (flag)
				{
					nodeKey = StringTable.StringLookup.GetString(339162) + nodeKey;
				}
			}
			// Attributes now refers to the node's Rules list itself, so SetAttribute on this
			// ConfigNode also changes that list.
			Attributes = node.Rules;
			RouteNode routeNode = node;
			int capacity = 16;
			flag = includeContent;
			if (flag)
			{
				// Capacity is only a starting size for the buffer: Ordinal minus Index when
				// content is included, otherwise 16.
				capacity = routeNode.Ordinal - routeNode.Index;
			}
			TextBuffer text = new TextBuffer(capacity);
			text.Append(routeNode.Buffer.ToText());
			flag = includeContent;
			if (flag)
			{
				// Each child's extracted text is appended in sibling order after the node's own
				// buffer text.
				for (RouteNode child = routeNode.GetFirstChild(); child != null; child = child.GetNextSibling())
				{
					text.Append(scanner.ExtractText(child.Weight, child.Priority));
				}
			}
			nodeValue = text.ToText();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string CountKeys(string key)
		{
			int count = 0;
			for (int i = 0; i < GetCount(); i++)
			{
				ConfigNode child = GetChild(i);
				bool flag = child.GetKey().Equals(key);
				if (flag)
				{
					count++;
				}
			}
			// The count is returned as text, so three children with the key give "3" and none give
			// "0".
			return "" + count.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetValueAt(string path)
		{
			// The first part of the path names a child and an optional second part names an
			// attribute; any further parts are ignored. A missing child gives
			// TextConstants.NotFound, but a missing attribute gives null from GetAttribute.
			string[] array = StringUtil.SplitTextPlain(path, StringTable.StringLookup.GetString(78286));
			ConfigNode child = FindChild(array[0]);
			string result;
			bool flag = child == null;
			if (flag)
			{
				result = TextConstants.NotFound;
			}
			else
			{
				flag = array.Length > 1;
				if (flag)
				{
					result = child.GetAttribute(array[1]);
				}
				else
				{
					result = child.GetValue();
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetValueAt(string path, string value)
		{
			string[] array = StringUtil.SplitTextPlain(path, StringTable.StringLookup.GetString(78286));
			ConfigNode child = FindChild(array[0]);
			bool flag = child == null;
			if (flag)
			{
				// A missing child is appended with an empty value before the value or attribute is
				// set, so SetValueAt never fails to find its target.
				child = new ConfigNode(array[0], "");
				Add(child);
			}
			flag = array.Length > 1;
			if (flag)
			{
				child.SetAttribute(array[1], value);
			}
			else
			{
				child.SetValue(value);
			}
			// Dirty is set even when the new value equals the old one.
			Dirty = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetKey()
		{
			return nodeKey;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetValue()
		{
			return nodeValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetValue(string value)
		{
			nodeValue = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetAttribute(string name)
		{
			EntryRecord entry = FindAttribute(name);
			string result;
			bool flag = entry == null;
			if (flag)
			{
				result = null;
			}
			else
			{
				result = entry.Detail;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private EntryRecord FindAttribute(string name)
		{
			for (int i = 0; i < Attributes.GetCount(); i++)
			{
				// Linear search in which the first attribute with an equal name wins.
				bool flag = ((EntryRecord)Attributes.GetAt(i)).GetName().Equals(name);
				if (flag)
				{
					return (EntryRecord)Attributes.GetAt(i);
				}
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetAttribute(string name, string value)
		{
			EntryRecord entry = FindAttribute(name);
			bool flag = entry == null;
			if (flag)
			{
				entry = new EntryRecord
				{
					Name = name
				};
				Attributes.Add(entry);
			}
			entry.Detail = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConfigNode GetChild(int index)
		{
			return (ConfigNode)GetAt(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConfigNode FindChild(string key)
		{
			for (int i = 0; i < GetCount(); i++)
			{
				ConfigNode child = GetChild(i);
				bool flag = child.GetKey().Equals(key);
				if (flag)
				{
					return child;
				}
				// When there is no exact match, a key that starts with this child's key and ends
				// with a looked-up suffix is read as base key plus a zero-based index. The digits
				// between the delimiter and the last character select among children whose key
				// equals the base key: an index of 2 skips two matches and returns the third.
				// Fewer matches give null, and text that is not a number makes int.Parse throw.
				bool flag2 = key.StartsWith(child.GetKey()) && key.EndsWith(StringTable.StringLookup.GetString(42262));
				if (flag2)
				{
					int index = int.Parse(StringUtil.SubstringRange(key, key.IndexOf(StringTable.StringLookup.GetString(106062)) + 1, key.Length - 1));
					string baseKey = key.Substring(0, key.IndexOf(StringTable.StringLookup.GetString(106062)));
					for (int j = 0; j < GetCount(); j++)
					{
						if (GetChild(j).GetKey().Equals(baseKey))
						{
							if (index == 0)
							{
								return GetChild(j);
							}
							index--;
						}
					}
					return null;
				}
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteHeader(TextBuffer output)
		{
			// A node whose key starts with the prefix added in LoadFrom, or with another looked-up
			// prefix in any case, writes nothing here; WriteChildren and WriteEntry make the same
			// test, so its whole subtree is left out.
			bool flag = !nodeKey.StartsWith(StringTable.StringLookup.GetString(339146)) && !nodeKey.ToLower().StartsWith(StringTable.StringLookup.GetString(339186));
			if (flag)
			{
				output.Append(StringTable.StringLookup.GetString(19518) + nodeKey);
				WriteAttributes(output);
				flag = HasContent();
				if (flag)
				{
					// A node with content gets one of two closing tokens depending on whether its
					// own value is empty, and a node without content gets a third token.
					output.Append((nodeValue.Length > 0) ? StringTable.StringLookup.GetString(19524) : StringTable.StringLookup.GetString(302498));
				}
				else
				{
					output.Append(StringTable.StringLookup.GetString(305660));
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool HasContent()
		{
			// Content means a non-empty value or at least one child.
			return nodeValue.Length > 0 || GetCount() > 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteAttributes(TextBuffer output)
		{
			for (int i = 0; i < Attributes.GetCount(); i++)
			{
				EntryRecord entry = (EntryRecord)Attributes.GetAt(i);
				output.Append(StringTable.StringLookup.GetString(6374));
				bool flag = entry.Prefix.Length > 0;
				if (flag)
				{
					output.Append(entry.Prefix + StringTable.StringLookup.GetString(1324));
				}
				// Each attribute is written with its optional prefix and separator first, and its
				// value is escaped with quotes included.
				output.Append(entry.Name + StringTable.StringLookup.GetString(296864) + Escape(entry.Detail, true) + StringTable.StringLookup.GetString(19306));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteEntry(TextBuffer output)
		{
			bool flag = !nodeKey.StartsWith(StringTable.StringLookup.GetString(339146)) && !nodeKey.ToLower().StartsWith(StringTable.StringLookup.GetString(339186));
			if (flag)
			{
				flag = HasContent();
				if (flag)
				{
					output.Append(StringTable.StringLookup.GetString(296986) + nodeKey + StringTable.StringLookup.GetString(302498));
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void WriteChildren(TextBuffer output)
		{
			bool flag = !nodeKey.StartsWith(StringTable.StringLookup.GetString(339146)) && !nodeKey.ToLower().StartsWith(StringTable.StringLookup.GetString(339186));
			if (flag)
			{
				flag = HasContent();
				if (flag)
				{
					// The value text is written before the children, and each child gets this
					// node's Mode before it writes, so the whole subtree follows one Mode.
					output.Append((Mode != 0) ? nodeValue : Escape(nodeValue, false));
					for (int i = 0; i < GetCount(); i++)
					{
						GetChild(i).SetMode(Mode);
						GetChild(i).WriteTo(output);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetMode(int mode)
		{
			Mode = mode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string Escape(string text, bool escapeQuotes)
		{
			// Replaces &, < and > with looked-up strings, and " only when escapeQuotes is true;
			// attribute values escape quotes and element text does not.
			TextBuffer buffer = new TextBuffer();
			for (int i = 0; i < text.Length; i++)
			{
				char ch = text[i];
				switch (ch)
				{
				case '&':
					buffer.Append(StringTable.StringLookup.GetString(297132));
					break;
				case '<':
					buffer.Append(StringTable.StringLookup.GetString(297108));
					break;
				case '>':
					buffer.Append(StringTable.StringLookup.GetString(297120));
					break;
				case '"':
					if (escapeQuotes)
					{
						buffer.Append(StringTable.StringLookup.GetString(297146));
					}
					else
					{
						buffer.Append(ch);
					}
					break;
				default:
					buffer.Append(ch);
					break;
				}
			}
			return buffer.ToText();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteTo(TextBuffer output)
		{
			// The order of the three calls sets the output order: header, then value and children,
			// then the closing entry.
			WriteHeader(output);
			WriteChildren(output);
			WriteEntry(output);
			Dirty = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Reset()
		{
			Clear();
			Attributes.Clear();
			Children.Clear();
			// The key is cleared only when it equals one looked-up string; any other key survives
			// Reset.
			bool flag = nodeKey.Equals(StringTable.StringLookup.GetString(338852));
			if (flag)
			{
				nodeKey = "";
			}
			nodeValue = "";
			Dirty = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object Clone()
		{
			// Passes straight to the base class, so it copies no ConfigNode fields of its own.
			return base.Clone();
		}
	}
}
