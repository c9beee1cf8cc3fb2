using System;
using System.Collections;
using System.IO;
using FileTransfer;
namespace FileTransfer
{
	internal class LinkDescriptor : ConfigBase
	{
		protected internal ExtendedArrayList Parameters = new ExtendedArrayList();

		protected internal ExtendedArrayList ExtraParameters = new ExtendedArrayList();

		protected internal string Scheme = "";

		protected internal string Options = "";

		protected internal string Label2 = "";

		protected internal string Host = "";

		protected internal string Remainder = "";

		protected internal string Type = "";

		protected internal string Source = "";

		protected internal string Path = "";

		protected internal string Url = "";

		protected internal string Fragment = "";

		protected internal string Charset = "";

		protected internal StreamWrapper Input = null;

		protected internal StreamWrapper Output = null;

		public byte[] Content = TextConstants.EmptyBytes;

		public int TypeIndex = -1;

		protected internal bool Dirty = true;

		private UploadSession session = null;

		public long StartOffset = -1L;

		public long Size = -1L;

		private static string[] typeNames;

		private static Hashtable extensionTypes;

		/// <summary>
		/// Extension table: each entry maps an extension to its media type and one of the five type
		/// names. Several extensions share a media type. The third AddExtension argument indexes
		/// typeNames, so it must stay in the range 0 to 4.
		/// </summary>
		static LinkDescriptor()
		{
			LinkDescriptor.typeNames = new string[]
			{
				StringTable.StringLookup.GetString(311544),
				StringTable.StringLookup.GetString(311556),
				StringTable.StringLookup.GetString(311592),
				StringTable.StringLookup.GetString(311608),
				StringTable.StringLookup.GetString(213336)
			};
			LinkDescriptor.extensionTypes = new Hashtable();
			LinkDescriptor.AddExtension(311620, 311630, 2);
			LinkDescriptor.AddExtension(80956, 296454, 1);
			LinkDescriptor.AddExtension(311652, 311662, 2);
			LinkDescriptor.AddExtension(311714, 311724, 1);
			LinkDescriptor.AddExtension(311744, 311754, 2);
			LinkDescriptor.AddExtension(224708, 311662, 2);
			LinkDescriptor.AddExtension(296422, 296432, 1);
			LinkDescriptor.AddExtension(296358, 296368, 1);
			LinkDescriptor.AddExtension(297162, 296368, 1);
			LinkDescriptor.AddExtension(296390, 311794, 2);
			LinkDescriptor.AddExtension(311818, 311794, 2);
			LinkDescriptor.AddExtension(311830, 311840, 2);
			LinkDescriptor.AddExtension(311864, 311840, 2);
			LinkDescriptor.AddExtension(311876, 311888, 2);
			LinkDescriptor.AddExtension(311930, 311940, 2);
			LinkDescriptor.AddExtension(311974, 311984, 2);
			LinkDescriptor.AddExtension(312008, 311984, 2);
			LinkDescriptor.AddExtension(312018, 312030, 2);
			LinkDescriptor.AddExtension(312054, 312030, 2);
			LinkDescriptor.AddExtension(312064, 312074, 2);
			LinkDescriptor.AddExtension(296476, 296486, 2);
			LinkDescriptor.AddExtension(312108, 312118, 2);
			LinkDescriptor.AddExtension(312170, 312180, 1);
			LinkDescriptor.AddExtension(312202, 312180, 1);
			LinkDescriptor.AddExtension(312214, 312224, 2);
			LinkDescriptor.AddExtension(312286, 312296, 2);
			LinkDescriptor.AddExtension(312334, 312344, 2);
			LinkDescriptor.AddExtension(312368, 312344, 2);
			LinkDescriptor.AddExtension(51640, 258850, 1);
			LinkDescriptor.AddExtension(312380, 312390, 2);
			LinkDescriptor.AddExtension(312412, 312422, 2);
			LinkDescriptor.AddExtension(312454, 312464, 2);
			LinkDescriptor.AddExtension(312496, 259574, 1);
			LinkDescriptor.AddExtension(210710, 312506, 2);
		}

		private static void AddExtension(int extensionId, int mediaTypeId, int typeIndex)
		{
			string extension = StringTable.StringLookup.GetString(extensionId);
			string mediaType = StringTable.StringLookup.GetString(mediaTypeId);
			// Each entry is stored as a two-element array, media type then type name, which
			// DetectTypeFromName reads by position.
			NetworkHelpers.SetValue(LinkDescriptor.extensionTypes, extension, new string[] { mediaType, LinkDescriptor.typeNames[typeIndex] });
		}

		public LinkDescriptor(string url)
		{
			this.Open(url);
		}

		public LinkDescriptor(StreamWrapper input)
		{
			this.SetInput(input);
		}

		public LinkDescriptor(StreamWrapper input, string typeName)
		{
			// An empty type name keeps detection open, so SetInput then sets type index 2. Passing
			// null throws.
			bool a = typeName.Length > 0;
			if (a)
			{
				this.SetTypeName(typeName);
			}
			this.SetInput(input);
		}

		public LinkDescriptor(byte[] content) : this("", -1, content)
		{
		}

		public LinkDescriptor(string headers, int typeIndex, byte[] content)
		{
			this.ParseScheme(StringTable.StringLookup.GetString(258850));
			this.LoadEntries(headers);
			this.SetTypeIndex(typeIndex);
			this.SetContent(content);
		}

		public LinkDescriptor() : this(true, null)
		{
		}

		public LinkDescriptor(bool dirty, UploadSession session)
		{
			this.Dirty = dirty;
			this.session = session;
		}

		public string Fragment2()
		{
			string a = this.Fragment;
			return a;
		}

		public void SetFragment(string value)
		{
			LinkDescriptor a = this;
			string c;
			if (value == null)
			{
				c = "";
			}
			else
			{
				c = value;
			}
			a.Fragment = c;
		}

		/// <summary>
		/// The text before the first separator becomes Host and the rest is parsed as parameters. A
		/// separator at position 0 or none at all keeps the whole value as Host.
		/// </summary>
		public void ParseAuthority(string value)
		{
			int a = value.IndexOf(StringTable.StringLookup.GetString(9420));
			bool c = a > 0;
			if (c)
			{
				this.Host = StringUtil.SubstringRange(value, 0, a);
				this.ParseQuery(StringUtil.SubstringFrom(value, a + 1));
			}
			else
			{
				this.Host = value;
			}
		}

		public string Host2()
		{
			string a = this.Host;
			return a;
		}

		/// <summary>
		/// The 210434 parameter fills Source and the 194726 parameter fills Path, both unfolded.
		/// Any other parameter is re-serialized into Remainder, joined by the 291418 text, so
		/// unknown parameters survive a round trip.
		/// </summary>
		public void ParseQuery(string value)
		{
			this.Remainder = "";
			ExtendedArrayList a = Cookie.ParseCookies(value);
			for (int c = 0; c < a.GetCount(); c++)
			{
				Cookie d = (Cookie)a.GetAt(c);
				if (d.NameEquals(StringTable.StringLookup.GetString(210434)))
				{
					this.Source = HeaderFieldList.UnfoldLines(d.GetValue());
				}
				else if (d.NameEquals(StringTable.StringLookup.GetString(194726)))
				{
					this.Path = HeaderFieldList.UnfoldLines(d.GetValue());
				}
				else
				{
					bool e = this.Remainder.Length > 0;
					if (e)
					{
						this.Remainder = this.Remainder + StringTable.StringLookup.GetString(291418);
					}
					this.Remainder = this.Remainder + d.ToString();
				}
			}
		}

		public string FullPath()
		{
			string a = this.BuildFullString();
			return a;
		}

		public void SetLabel(string value)
		{
			this.Label2 = value;
		}

		public string Label()
		{
			string a = this.Label2;
			return a;
		}

		public void ParseScheme(string value)
		{
			int a = value.IndexOf(StringTable.StringLookup.GetString(9420));
			bool c = a > 0;
			if (c)
			{
				this.Scheme = StringUtil.SubstringRange(value, 0, a);
				this.ParseOptions(StringUtil.SubstringFrom(value, a + 1));
			}
			else
			{
				this.Scheme = value;
			}
		}

		public string Scheme2()
		{
			string a = this.Scheme;
			return a;
		}

		public string Value()
		{
			string a = this.BuildDisplay();
			return a;
		}

		/// <summary>
		/// Same split as ParseQuery. The 312558 parameter fills Fragment and is kept raw, not
		/// unfolded. Charset is both copied out and left in Options.
		/// </summary>
		public void ParseOptions(string value)
		{
			this.Options = "";
			this.Charset = "";
			ExtendedArrayList a = Cookie.ParseCookies(value);
			for (int c = 0; c < a.GetCount(); c++)
			{
				Cookie d = (Cookie)a.GetAt(c);
				if (d.NameEquals(StringTable.StringLookup.GetString(194726)))
				{
					this.Path = HeaderFieldList.UnfoldLines(d.GetValue());
				}
				else if (d.NameEquals(StringTable.StringLookup.GetString(312558)))
				{
					this.Fragment = d.GetValue();
				}
				else
				{
					bool e = this.Options.Length > 0;
					if (e)
					{
						this.Options = this.Options + StringTable.StringLookup.GetString(291418);
					}
					this.Options = this.Options + d.ToString();
					if (d.NameEquals(StringTable.StringLookup.GetString(285172)))
					{
						this.Charset = d.GetValue();
					}
				}
			}
		}

		public void SetTypeIndex(int value)
		{
			this.TypeIndex = value;
			LinkDescriptor a = this;
			string c;
			// An out-of-range index keeps the number but clears Type. With -1, for example,
			// TypeIndex stays -1 and Type becomes empty.
			if (value < 0 || value >= LinkDescriptor.typeNames.Length)
			{
				c = "";
			}
			else
			{
				c = LinkDescriptor.typeNames[value];
			}
			a.Type = c;
		}

		public int TypeIndex2()
		{
			int a = this.TypeIndex;
			return a;
		}

		/// <summary>
		/// The name is kept as given even when it is not in typeNames, in which case TypeIndex is
		/// -1. Matching ignores case, and the first match wins.
		/// </summary>
		public void SetTypeName(string value)
		{
			this.Type = value;
			this.TypeIndex = -1;
			for (int a = 0; a < LinkDescriptor.typeNames.Length; a++)
			{
				if (StringUtil.EqualsIgnoreCase(LinkDescriptor.typeNames[a], value))
				{
					this.TypeIndex = a;
					break;
				}
			}
		}

		public string Type2()
		{
			string a = this.Type;
			return a;
		}

		public virtual void ApplyKindName(string value)
		{
			this.DetectTypeFromName(value);
		}

		private void DetectTypeFromName(string name)
		{
			this.Source = name;
			int c = name.LastIndexOf('.');
			// The extension is looked up only when no scheme is set yet, and is lower-cased first,
			// so table keys must be lower case. A name without a dot leaves the scheme untouched.
			// Lookup errors are swallowed.
			bool b = this.Scheme.Length == 0 && c > -1;
			if (b)
			{
				try
				{
					string d = StringUtil.SubstringFrom(name, c + 1).ToLower();
					string[] e = (string[])NetworkHelpers.GetValue(LinkDescriptor.extensionTypes, d);
					b = (e != null);
					if (b)
					{
						this.ParseScheme(e[0]);
						this.SetTypeName(e[1]);
					}
					else
					{
						this.ParseScheme(StringTable.StringLookup.GetString(311662));
					}
				}
				catch (Exception)
				{
				}
			}
			// Remainder is cleared whether or not detection ran.
			this.Remainder = "";
		}

		public virtual string Source2()
		{
			string a = this.Source;
			return a;
		}

		public virtual void SetPath(string value)
		{
			this.Path = value;
		}

		public string Path2()
		{
			string a = this.Path;
			return a;
		}

		public void LoadFromItems(ExtendedArrayList items)
		{
			this.LoadFrom(items, true);
		}

		public void LoadFrom(ExtendedArrayList items, bool parseKnown)
		{
			this.LoadItems(items, parseKnown, false);
		}

		/// <summary>
		/// Every item is kept in Parameters, even the recognised ones, so Entries returns the input
		/// list unchanged. The skipSpecial flag has no effect here.
		/// </summary>
		public void LoadItems(ExtendedArrayList items, bool parseKnown, bool skipSpecial)
		{
			this.ExtraParameters.Clear();
			this.Parameters.Clear();
			for (int a = 0; a < items.GetCount(); a++)
			{
				NameValue c = (NameValue)items.GetAt(a);
				if (c.NameEquals(StringTable.StringLookup.GetString(105196)))
				{
					if (parseKnown)
					{
						this.ParseScheme(c.GetValue());
					}
				}
				else if (c.NameEquals(StringTable.StringLookup.GetString(312578)))
				{
					if (parseKnown)
					{
						this.SetLabel(c.GetValue());
					}
				}
				else if (c.NameEquals(StringTable.StringLookup.GetString(312602)))
				{
					if (parseKnown)
					{
						this.ParseAuthority(c.GetValue());
					}
				}
				else if (c.NameEquals(StringTable.StringLookup.GetString(312644)))
				{
					if (parseKnown)
					{
						this.SetTypeName(c.GetValue());
					}
				}
				this.Parameters.Add(c);
			}
		}

		public ExtendedArrayList Entries()
		{
			ExtendedArrayList a;
			// Parameters is rebuilt from the fields only when it is empty. Once it has been loaded
			// or built, later field changes do not show up in Entries or Serialize.
			bool c = !(this.Parameters.GetCount() == 0);
			if (!c)
			{
				this.BuildItems();
			}
			a = this.Parameters;
			return a;
		}

		public void LoadEntries(string value)
		{
			ExtendedArrayList a = new ExtendedArrayList();
			HeaderFieldList.ParseHeaders(a, value);
			this.LoadFromItems(a);
		}

		public string Serialize()
		{
			string a = HeaderFieldList.ToHeaderString(this.Entries());
			return a;
		}

		public void Open(string value)
		{
			this.SetUrl(value, false);
		}

		public void SetUrl(string value, bool force)
		{
			string a;
			bool c = !(value == null);
			if (!c)
			{
				this.Url = "";
			}
			else
			{
				this.Url = value;
				// A URL replaces any in-memory content. Type and scheme are cleared only when
				// content was present, so a type set on an empty descriptor is kept and blocks
				// detection below unless force is true.
				c = this.Content.Length == 0;
				if (!c)
				{
					this.Content = TextConstants.EmptyBytes;
					this.Type = "";
					this.Scheme = "";
				}
				bool d;
				if (!force)
				{
					if (this.Type.Length == 0)
					{
						d = !(this.Scheme.Length == 0);
					}
					else
					{
						d = true;
					}
				}
				else
				{
					d = false;
				}
				c = d;
				if (!c)
				{
					// Detection from the file name: type index 2, the file name as path, a fixed
					// authority value, then the media type from the extension.
					a = new FileHandle(value).GetName();
					this.SetTypeIndex(2);
					this.SetPath(a);
					this.ParseAuthority(StringTable.StringLookup.GetString(312726));
					this.DetectTypeFromName(a);
				}
			}
		}

		public string GetUrl()
		{
			this.EnsureLoaded(true);
			string a = this.Url;
			return a;
		}

		public void SetContentRange(byte[] content, int offset, int count)
		{
			this.SetContent(StringUtil.SafeSubarray(content, offset, count));
		}

		public void SetContent(byte[] content)
		{
			LinkDescriptor h = this;
			byte[] i;
			if (content == null)
			{
				i = TextConstants.EmptyBytes;
			}
			else
			{
				i = content;
			}
			h.Content = i;
			bool a = false;
			bool c = false;
			bool f = this.Url.Length == 0;
			// Content set after a URL wipes the URL-derived path, host, source, type and scheme so
			// the byte sniffing below runs fresh. The Url field itself is left as it was.
			if (!f)
			{
				this.SetPath("");
				this.ParseAuthority("");
				this.ApplyKindName("");
				this.Type = "";
				this.Scheme = "";
			}
			bool j;
			// Sniffing only runs when neither Type nor Scheme is already set, so a caller-supplied
			// type survives SetContent.
			if (this.Type.Length == 0)
			{
				j = !(this.Scheme.Length == 0);
			}
			else
			{
				j = true;
			}
			f = j;
			if (!f)
			{
				a = false;
				c = false;
				// Scans the bytes from last to first and stops at the first control byte other
				// than CR, LF or tab. Bytes above '~' seen before that point only matter when no
				// control byte is found, since hitting one resets the flag and ends the scan.
				for (int d = this.Content.Length - 1; d >= 0; d--)
				{
					char e = (char)this.Content[d];
					bool l = e >= ' ' || e == '\r' || e == '\n' || e == '\t';
					f = l;
					if (!f)
					{
						a = false;
						c = true;
						break;
					}
					f = (e > '~');
					if (f)
					{
						a = true;
					}
				}
				LinkDescriptor n = this;
				int p;
				// No byte above '~' gives type index 2, and any such byte gives index 1. Scheme
				// becomes the 258850 text unless a control byte was found, in which case it
				// becomes the 311662 text, the same fallback DetectTypeFromName uses for unknown
				// extensions.
				if (!a)
				{
					p = 2;
				}
				else
				{
					p = 1;
				}
				n.SetTypeIndex(p);
				LinkDescriptor q = this;
				string t;
				if (!c)
				{
					t = StringTable.StringLookup.GetString(258850);
				}
				else
				{
					t = StringTable.StringLookup.GetString(311662);
				}
				q.Scheme = t;
			}
			this.Dirty = true;
		}

		public byte[] GetContent()
		{
			this.EnsureLoaded(false);
			byte[] a = this.Content;
			return a;
		}

		private void EnsureLoaded(bool encoded)
		{
			// Lazy load happens only once. When a session is attached and the descriptor is not
			// dirty, the session fills the content, after which the descriptor counts as dirty and
			// detached, with StartOffset 0 and Size set to the loaded byte count.
			bool c = !this.Dirty && this.session != null;
			if (c)
			{
				this.session.Transfer(this, encoded);
				this.Dirty = true;
				this.session = null;
				this.StartOffset = 0L;
				this.Size = (long)this.Content.Length;
			}
		}

		public int GetLength()
		{
			// A descriptor that is not dirty reports the recorded Size. Size is a long and is cast
			// to int, so values over int.MaxValue wrap.
			if (!this.Dirty)
			{
				return (int)this.Size;
			}
			// Order of precedence: input stream, then file URL, then in-memory bytes, then a
			// positive Size, else 0. A failing stream reports 0 rather than throwing.
			if (this.Input != null)
			{
				try
				{
					return this.Input.RemainingLength();
				}
				catch (Exception)
				{
					return 0;
				}
			}
			if (this.Url.Length > 0)
			{
				return (int)new FileHandle(this.Url).Size();
			}
			if (this.Content != null && this.Content.Length > 0)
			{
				return this.Content.Length;
			}
			if (this.Size > 0L)
			{
				return (int)this.Size;
			}
			return 0;
		}

		public void SetInput(StreamWrapper input)
		{
			this.Input = input;
			bool a = this.Type.Length == 0;
			if (a)
			{
				this.SetTypeIndex(2);
			}
		}

		public void WriteTo(StreamWrapper output)
		{
			this.Output = output;
			try
			{
				output.Write(this.GetContent());
			}
			catch (IOException a)
			{
				// I/O failures are rethrown as ProtocolException code 304 with the original
				// message appended.
				throw new ProtocolException(304, StringTable.StringLookup.GetString(312750) + ProtocolException.MessageOf(a));
			}
		}

		protected internal virtual string BuildDisplay()
		{
			TextBuffer a = new TextBuffer();
			string c;
			bool d = this.Fragment.Length > 0;
			if (d)
			{
				// A suspended session writes the fragment in an alternate form without the closing
				// text.
				bool e = this.session != null && this.session.GetSuspended();
				if (e)
				{
					a.Append(StringTable.StringLookup.GetString(312798) + this.Fragment);
				}
				else
				{
					a.Append(StringTable.StringLookup.GetString(312820) + this.Fragment + StringTable.StringLookup.GetString(19306));
				}
			}
			d = this.Path.Length > 0;
			if (d)
			{
				d = a.GetLength() > 0;
				if (d)
				{
					a.Append(StringTable.StringLookup.GetString(291418));
				}
				a.Append(StringTable.StringLookup.GetString(303856) + this.Path + StringTable.StringLookup.GetString(19306));
			}
			d = this.Options.Length > 0;
			if (d)
			{
				d = a.GetLength() > 0;
				if (d)
				{
					a.Append(StringTable.StringLookup.GetString(291418));
				}
				a.Append(this.Options);
			}
			c = a.ToText();
			return c;
		}

		protected internal virtual string BuildFullString()
		{
			string a = this.Path;
			string c = this.Source;
			TextBuffer d = new TextBuffer();
			string e;
			bool f = a.Length > 0;
			if (f)
			{
				d.Append(StringTable.StringLookup.GetString(303856) + a + StringTable.StringLookup.GetString(19306));
			}
			f = c.Length > 0;
			if (f)
			{
				f = d.GetLength() > 0;
				if (f)
				{
					d.Append(StringTable.StringLookup.GetString(291418));
				}
				d.Append(StringTable.StringLookup.GetString(312844) + c + StringTable.StringLookup.GetString(19306));
			}
			f = this.Remainder.Length > 0;
			if (f)
			{
				f = d.GetLength() > 0;
				if (f)
				{
					d.Append(StringTable.StringLookup.GetString(291418));
				}
				d.Append(this.Remainder);
			}
			e = d.ToText();
			return e;
		}

		protected internal virtual void BuildItems()
		{
			this.Parameters.Clear();
			string a = this.Label();
			bool c = a.Length > 0;
			if (c)
			{
				// The label is written under the 312868 name, while LoadItems reads it from
				// 312578, so a label does not come back under the same name.
				this.Parameters.Append(new NameValue(StringTable.StringLookup.GetString(312868), a));
			}
			string p = this.Host2();
			c = p.Length > 0;
			if (c)
			{
				string d = this.FullPath();
				c = d.Length > 0;
				if (c)
				{
					p = p + StringTable.StringLookup.GetString(291418) + d;
				}
				this.Parameters.Append(new NameValue(StringTable.StringLookup.GetString(312602), p));
			}
			string q = this.Scheme2();
			c = q.Length > 0;
			if (c)
			{
				string e = this.Value();
				c = e.Length > 0;
				if (c)
				{
					q = q + StringTable.StringLookup.GetString(291418) + e;
				}
				this.Parameters.Append(new NameValue(StringTable.StringLookup.GetString(105196), q));
			}
			string r = this.Type2();
			c = r.Length > 0;
			if (c)
			{
				this.Parameters.Append(new NameValue(StringTable.StringLookup.GetString(312644), r));
			}
			// Extra parameters are always appended after the generated ones.
			for (int b = 0; b < this.ExtraParameters.GetCount(); b++)
			{
				NameValue f = (NameValue)this.ExtraParameters.GetAt(b);
				this.Parameters.Append(f);
			}
		}

		public StreamWrapper GetInput()
		{
			StreamWrapper a = this.Input;
			return a;
		}

		public StreamWrapper GetOutput()
		{
			StreamWrapper a = this.Output;
			return a;
		}

		public override object Clone()
		{
			// This is a shallow copy, so the parameter lists, content array and streams are shared
			// with the original.
			object a = this.MemberwiseClone();
			return a;
		}

		public override string Charset2()
		{
			string a = this.Charset;
			return a;
		}
	}
}
