using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;

namespace FileTransfer
{
	/// <summary>
	/// Wraps a FileInfo that is null for an empty or invalid path; most queries then report false,
	/// empty or zero instead of throwing.
	/// </summary>
	internal sealed class FileHandle
	{
		private FileNotFoundException notFoundError;

		private FileInfo file;

		private string originalPath;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal FileHandle(string path)
		{
			notFoundError = null;
			originalPath = path;
			bool A = !path.Equals("");
			if (!A)
			{
				file = null;
			}
			else
			{
				try
				{
					file = new FileInfo(path);
				}
				catch (Exception)
				{
					file = null;
				}
			}
			// The not-found exception is built up front and thrown later by GetFullPathOrThrow.
			notFoundError = new FileNotFoundException(StringTable.StringLookup.GetString(372520) + path + StringTable.StringLookup.GetString(329232));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal string GetName()
		{
			string result;
			bool A = file == null;
			if (!A)
			{
				result = file.Name;
			}
			else
			{
				result = "";
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetFullName()
		{
			string result = file.FullName;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal bool ExistsAsFileOrDirectory()
		{
			bool result;
			bool A = file == null;
			if (A)
			{
				result = false;
			}
			else
			{
				bool num;
				// A directory also counts as existing, because FileInfo.Exists is false for
				// directories.
				if (!file.Exists)
				{
					num = IsDirectory();
				}
				else
				{
					num = true;
				}
				result = num;
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal bool DeleteEntry()
		{
			bool result;
			try
			{
				// Directory.Delete without recursion removes only empty directories; any failure
				// is reported as false.
				bool A = !IsDirectory();
				if (!A)
				{
					Directory.Delete(file.FullName);
				}
				else
				{
					file.Delete();
				}
				result = true;
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		[SpecialName]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal long Size()
		{
			long length;
			try
			{
				length = file.Length;
			}
			catch (Exception)
			{
				// Missing files and directories report a size of 0 rather than throwing.
				length = 0L;
			}
			return length;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string GetTempFileName()
		{
			string tempFileName = Path.GetTempFileName();
			return tempFileName;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static FileHandle CreateTempFile(string prefix, string suffix)
		{
			// prefix and suffix are not used. Path.GetTempFileName also creates an empty file on
			// disk.
			FileHandle result = new FileHandle(GetTempFileName());
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static FileHandle CreateTempFileIn(string directory)
		{
			string text = null;
			FileHandle result;
			bool A = !string.IsNullOrEmpty(directory);
			if (!A)
			{
				// With no directory, an empty file is created in the system temp folder; with a
				// directory, only a random name is made and nothing is created.
				text = Path.GetTempFileName();
			}
			else
			{
				text = Path.Combine(directory, Path.GetRandomFileName());
			}
			result = new FileHandle(text);
			return result;
		}

		[SpecialName]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string DirectorySeparator()
		{
			string text = "" + Path.DirectorySeparatorChar;
			return text;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal bool MoveTo(FileHandle target)
		{
			bool result;
			try
			{
				file.MoveTo(target.GetFullPathOrThrow());
				result = true;
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal string GetFullPathOrThrow()
		{
			string result;
			bool A = !(file == null);
			if (!A)
			{
				throw notFoundError;
			}
			result = file.FullName;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal string GetPathOrOriginal()
		{
			string result;
			bool A = file == null;
			if (!A)
			{
				result = file.FullName;
			}
			else
			{
				result = originalPath;
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal bool IsDirectory()
		{
			bool result;
			bool A = !(file == null);
			if (!A)
			{
				result = false;
			}
			else
			{
				result = Directory.Exists(file.FullName);
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal bool EnsureDirectory()
		{
			string text;
			bool result;
			try
			{
				text = file.FullName;
				// A path with an extension is treated as a file, so its parent directory is
				// created; any other path is created as a directory itself.
				bool A = !Path.HasExtension(file.FullName);
				if (!A)
				{
					Directory.CreateDirectory(Path.GetDirectoryName(file.FullName));
				}
				else
				{
					Directory.CreateDirectory(Path.GetFullPath(file.FullName));
				}
				result = true;
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal string[] ListEntries(NameFilter filter)
		{
			try
			{
				string[] array = Directory.GetFileSystemEntries(file.FullName);
				ArrayList arrayList = new ArrayList();
				for (int num = 0; num < array.Length; num++)
				{
					string text = StringUtil.StringOrEmpty(array[num]);
					// Both kinds of separator are stripped so that only the bare entry name
					// reaches the filter, whatever separator the path uses.
					text = text.Substring(text.LastIndexOf('/') + 1);
					text = text.Substring(text.LastIndexOf('\\') + 1);
					bool A = !filter.MatchesSuffix(this, text);
					if (!A)
					{
						arrayList.Add(text);
					}
				}
				string[] array2 = new string[arrayList.Count];
				for (int num = 0; num < array2.Length; num++)
				{
					array2[num] = (string)arrayList[num];
				}
				return array2;
			}
			catch (Exception)
			{
				// Any failure, including a missing directory, gives null rather than an empty
				// array.
				return null;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Stream OpenStream(string path, FileMode mode, FileAccess access, FileShare share)
		{
			Stream result = new FileStream(path, mode, access, share);
			return result;
		}
	}
}
