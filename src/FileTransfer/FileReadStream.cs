using System;
using System.IO;

namespace FileTransfer {

/// <summary>
/// This is a class for loading files from disk into the application.
/// </summary>
internal sealed class FileReadStream : StreamWrapper
{

	#region Public methods
	
	/// <summary>
	/// Create a new data holder which is populated by reading the value from the specified file.
	/// </summary>
	internal FileReadStream(string filename)
	{
		try
		{
      		// FileShare.ReadWrite lets other processes keep writing while this file is read.
      		this.InnerStream = FileHandle.OpenStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);			
		}
		catch (Exception e)
		{
            // Any open failure surfaces as an IOException that keeps the original as the inner
            // exception.
            throw new IOException(e.Message, e);
		}
	}

	#endregion Public methods
}
}
