using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using Microsoft.Win32;

namespace FileTransfer
{
	internal class AuthToken
	{
		private string username;
		private string secret;
		private string server;
		private string path;
		private string query;
		private string nonce;
		private string identity;
		private int kind;
		private int port;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AuthToken()
		{
			this.kind = 0;
			this.port = 0;
			this.Reset();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AuthToken(string identity, int kind)
		{
			this.kind = 0;
			this.port = 0;
			this.SetIdentity(identity);
			this.SetKind(kind);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Reset()
		{
			this.username = "";
			this.secret = "";
			this.server = "";
			this.path = "";
			this.query = "";
			this.nonce = "";
			this.identity = "";
			this.kind = 0;
			this.port = 0;
		}
		/// <summary>
		/// Kind must be 0 to 3; anything else throws ProtocolException 222 and leaves the current
		/// kind unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetKind(int value)
		{
			bool inRange;
			if (value >= 0)
			{
				inRange = value < 4;
			}
			else
			{
				inRange = false;
			}
			if (!inRange)
			{
				throw new ProtocolException(222, StringTable.StringLookup.Get(299456));
			}
			this.kind = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetUsername(string value)
		{
			this.username = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSecret(string value)
		{
			this.secret = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetServer(string value)
		{
			this.server = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPath(string value)
		{
			this.path = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetQuery(string value)
		{
			this.query = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetNonce(string value)
		{
			this.nonce = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIdentity(string value)
		{
			this.identity = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPort(int value)
		{
			this.port = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetKind()
		{
			int value = this.kind;
			return value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetUsername()
		{
			string value = this.username;
			return value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetSecret()
		{
			string value = this.secret;
			return value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetServer()
		{
			string value = this.server;
			return value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetPath()
		{
			string value = this.path;
			return value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetQuery()
		{
			string value = this.query;
			return value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetNonce()
		{
			string value = this.nonce;
			return value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetIdentity()
		{
			string value = this.identity;
			return value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetPort()
		{
			int value = this.port;
			return value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ParseFrom(MarkupScanner scanner, string basePath)
		{
			ResponseParser reader = new ResponseParser();
			string kindText = reader.ReadField(scanner, basePath, StringTable.StringLookup.Get(299520));
			this.SetServer(reader.ReadField(scanner, basePath, StringTable.StringLookup.Get(299538)));
			this.SetPath(reader.ReadField(scanner, basePath, StringTable.StringLookup.Get(299560)));
			this.SetQuery(reader.ReadField(scanner, basePath, StringTable.StringLookup.Get(299588)));
			this.SetNonce(reader.ReadField(scanner, basePath, StringTable.StringLookup.Get(299610)));
			this.SetIdentity(reader.ReadField(scanner, basePath, StringTable.StringLookup.Get(299630)));
			this.SetUsername(reader.ReadField(scanner, basePath, StringTable.StringLookup.Get(299650)));
			this.SetPort(reader.ToInt(reader.ReadField(scanner, basePath, StringTable.StringLookup.Get(299668))));
			// An unrecognised or empty kind text falls back to kind 0, which makes BuildHeader
			// return an empty string.
			if (kindText.Equals(StringTable.StringLookup.Get(299686)))
			{
				this.SetKind(1);
			}
			else
			{
				if (kindText.Equals(StringTable.StringLookup.Get(299700)))
				{
					this.SetKind(2);
				}
				else
				{
					if (kindText.Equals(StringTable.StringLookup.Get(299718)))
					{
						this.SetKind(3);
					}
					else
					{
						this.SetKind(0);
					}
				}
			}
			// The secret is optional: a ProtocolException while locating it leaves the earlier
			// secret in place, while every other field has already been overwritten.
			try
			{
				scanner.EnsureFrame(basePath);
				this.SetSecret(scanner.FindItemValue(StringTable.StringLookup.Get(299732)));
			}
			catch (ProtocolException)
			{
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string BuildHeader()
		{
			TextBuilder builder = new TextBuilder();
			string secretPart;
			string result;
			// Kind 0 means no header and skips all validation.
			if (this.GetKind() == 0)
			{
				result = "";
			}
			else
			{
				// Identity is required for any other kind. Server and port must be set together:
				// one without the other throws 703.
				if (this.identity.Length == 0)
				{
					throw new ProtocolException(702, StringTable.StringLookup.Get(299750));
				}
				if (this.server.Length > 0 && this.port == 0)
				{
					throw new ProtocolException(703, StringTable.StringLookup.Get(299828));
				}
				if (this.server.Length == 0 && this.port > 0)
				{
					throw new ProtocolException(703, StringTable.StringLookup.Get(299828));
				}
				secretPart = "";
				if (this.GetSecret().Length > 0)
				{
					// The secret is trimmed and prefixed only when non-empty, so kinds 1 and 3
					// append the username with an empty secret part when none was set.
					secretPart = StringTable.StringLookup.Get(299958) + this.GetSecret().Trim();
				}
				CalDavSession.AppendProperty(builder, StringTable.StringLookup.Get(299978), StringTable.StringLookup.Get(299992));
				CalDavSession.AppendProperty(builder, StringTable.StringLookup.Get(300008), this.GetIdentity());
				CalDavSession.AppendProperty(builder, StringTable.StringLookup.Get(300026), this.GetServer());
				CalDavSession.AppendElement(builder, StringTable.StringLookup.Get(300046), this.GetPort());
				switch (this.GetKind())
				{
				case 1:
					CalDavSession.AppendProperty(builder, StringTable.StringLookup.Get(104366), StringTable.StringLookup.Get(299686));
					CalDavSession.AppendElement(builder, StringTable.StringLookup.Get(300062), this.GetUsername(), secretPart);
					break;
				case 2:
					CalDavSession.AppendProperty(builder, StringTable.StringLookup.Get(104366), StringTable.StringLookup.Get(299700));
					CalDavSession.AppendProperty(builder, StringTable.StringLookup.Get(300086), this.GetPath());
					break;
				case 3:
					CalDavSession.AppendProperty(builder, StringTable.StringLookup.Get(104366), StringTable.StringLookup.Get(299718));
					CalDavSession.AppendProperty(builder, StringTable.StringLookup.Get(300112), this.GetNonce());
					CalDavSession.AppendProperty(builder, StringTable.StringLookup.Get(300086), this.GetPath());
					CalDavSession.AppendProperty(builder, StringTable.StringLookup.Get(300130), this.GetQuery());
					CalDavSession.AppendElement(builder, StringTable.StringLookup.Get(300062), this.GetUsername(), secretPart);
					break;
				default:
					throw new ProtocolException(222, StringTable.StringLookup.Get(300150));
				}
				CalDavSession.AppendProperty(builder, StringTable.StringLookup.Get(81414), StringTable.StringLookup.Get(299992));
				result = builder.GetText();
			}
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object Clone()
		{
			// Shallow copy; string fields are immutable, so the copy and the original do not
			// affect each other through later setter calls.
			object copy = base.MemberwiseClone();
			return copy;
		}
	}
}
