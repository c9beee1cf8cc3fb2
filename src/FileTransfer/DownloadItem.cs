using System;

namespace FileTransfer
{
	/// <summary>
	/// Describes one transfer item. Equality is decided by Group alone.
	/// </summary>
	internal class DownloadItem : ConfigBase
	{
		internal QualifiedName Group;

		internal string Label;

		internal string Url;

		internal int Priority;

		internal string Name;

		internal string Path;

		internal int Order;

		internal string Kind;

		internal ClientSession Registry;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DownloadItem(ClientSession session)
		{
			Group = null;
			Label = "";
			Url = "";
			Priority = 0;
			Name = "";
			Path = "";
			Order = 0;
			Kind = StringTable.StringLookup.GetString(372496);
			Registry = null;
			Name = "";
			Group = null;
			Url = "";
			Label = "";
			Priority = 0;
			Registry = session;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DownloadItem()
			: this((ClientSession)null)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool Equals(object other)
		{
			bool result;
			bool A;
			if (other is DownloadItem)
			{
				result = object.Equals(Group, ((DownloadItem)other).Group);
			}
			else
			{
				A = other is QualifiedName;
				if (!A)
				{
					result = false;
				}
				else
				{
					result = object.Equals(Group, other);
				}
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			// Equal items share a Group, so the hash is the Group's (0 while none is set).
			int result = (Group == null) ? 0 : Group.GetHashCode();
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetName()
		{
			string result = Name;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetGroupKey()
		{
			// Empty while no Group is set.
			string result = (Group == null) ? "" : Group.ExpandedName;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetUrl()
		{
			string result = Url;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetLabel()
		{
			string result = Label;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int GetPriority()
		{
			int result = Priority;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetName(string value)
		{
			Name = value;
			bool A = Registry == null;
			if (!A)
			{
				Registry.WriteRecord(this);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetUrl(string value)
		{
			Url = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override object Clone()
		{
			object result = MemberwiseClone();
			return result;
		}
	}
}
