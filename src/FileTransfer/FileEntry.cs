/*
 * Holds one entry's name, path, directory flag, size and checksum as plain values set by a
 * constructor and read back through getters; Clone copies the entry field by field.
 */
namespace FileTransfer
{
	internal class FileEntry : ConfigBase
	{
		/// <summary>
		/// These fields are protected internal, so other code in the assembly can change an entry
		/// even though the class itself offers only getters.
		/// </summary>
		protected internal string Name;

		protected internal string Path;

		protected internal bool Directory;

		protected internal long Size;

		protected internal string Checksum;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public FileEntry(string name, string path, bool directory, long size, string checksum)
		{
			this.Name = name;
			this.Path = path;
			Directory = directory;
			Size = size;
			this.Checksum = checksum;
		}

		/// <summary>
		/// The parameterless form leaves every string empty rather than null, so callers can read
		/// the getters without null checks.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public FileEntry()
		{
			this.Name = "";
			this.Path = "";
			Directory = false;
			Size = 0L;
			this.Checksum = "";
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetName()
		{
			string result = this.Name;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetPath()
		{
			string result = this.Path;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool IsDirectory()
		{
			bool result = Directory;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public long GetSize()
		{
			long result = Size;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetChecksum()
		{
			string result = this.Checksum;
			return result;
		}

		/// <summary>
		/// MemberwiseClone gives a shallow copy; since every field is a string, bool or long, later
		/// assignments on the copy leave the original unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override object Clone()
		{
			object result = MemberwiseClone();
			return result;
		}
	}
}
