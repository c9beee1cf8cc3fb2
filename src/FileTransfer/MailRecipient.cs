/*
 * Builds a mail recipient entry on top of LinkDescriptor. Every constructor chains to the
 * four-argument one, which applies a non-empty type name, fragment and path and a non-null input,
 * in that order. Whenever a path and an input are both present, the path is passed to
 * ApplyKindName. Content type reads and writes go through the scheme accessors.
 */
using System.Data;
using System.Net.Mail;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Net.Security;
using System.Text;
namespace FileTransfer
{
	internal class MailRecipient : LinkDescriptor
	{
		public MailRecipient() : this("", "", null, "")
		{
		}

		public MailRecipient(string fragment) : this(fragment, "", null, "")
		{
		}

		public MailRecipient(string path, string fragment) : this(fragment, path, null, "")
		{
		}

		public MailRecipient(string path, StreamWrapper input) : this("", path, input, "")
		{
		}

		public MailRecipient(string path, StreamWrapper input, string typeName) : this("", path, input, typeName)
		{
		}

		/// <summary>
		/// The path is set before the input, so SetPath finds no input yet and SetDomain applies
		/// the kind name once with the stored path; ParseAuthority runs last on every construction.
		/// </summary>
		public MailRecipient(string fragment, string path, StreamWrapper input, string typeName)
		{
			if (typeName.Length > 0)
			{
				this.SetTypeName(typeName);
			}
			if (fragment.Length > 0)
			{
				this.SetFragment(fragment);
			}
			if (path.Length > 0)
			{
				this.SetPath(path);
			}
			if (input != null)
			{
				this.SetDomain(input);
			}
			this.ParseAuthority(StringTable.StringLookup.GetString(312726));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string Fragment2()
		{
			string result = this.GetUrl();
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public StreamWrapper Host2()
		{
			StreamWrapper result = this.GetInput();
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetPath(string path)
		{
			base.SetPath(path);
			// The new path goes to ApplyKindName only when an input is attached; otherwise
			// SetDomain does this once an input arrives.
			if (this.Host2() != null)
			{
				this.ApplyKindName(path);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFragment(string fragment)
		{
			this.Open(fragment);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDomain(StreamWrapper input)
		{
			if (input != null)
			{
				// This runs before SetInput and uses the current path; a null input is stored
				// without applying a kind name.
				this.ApplyKindName(this.Path2());
			}
			this.SetInput(input);
		}

		/// <summary>The name the content type is found from (the mailers' auto-detection).</summary>
		public string GetTypeSourceName()
		{
			return this.Path2();
		}

		public void SetTypeSourceName(string name)
		{
			this.ApplyKindName(name);
		}

		/// <summary>The attachment's content type.</summary>
		public string GetContentType()
		{
			return this.Scheme2();
		}

		public void SetContentType(string contentType)
		{
			this.ParseScheme(contentType);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object Clone()
		{
			// MemberwiseClone makes a shallow copy, so reference fields such as the input wrapper
			// are shared with the original.
			object result = base.MemberwiseClone();
			return result;
		}
	}
}
