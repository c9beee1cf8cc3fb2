using System;
using System.IO;

namespace FileTransfer {

/// <summary>
/// This is a class for saving data from the application to a file.
/// </summary>
internal sealed class FileWriteStream : StreamWrapper
{
	#region Public methods

	/// <summary>
	/// Create a new data holder bound to a file for writing data to.
	/// </summary>
	internal FileWriteStream(string filename) : this (filename, false)
	{
	}
	
	/// <summary>
	/// Create a new data holder. If append mode is selected, the data will be written to the end of the bound file.
	/// </summary>
	internal FileWriteStream(string filename, bool append) : this (filename, append, FileShare.None)
	{
	}
	
	/// <summary>
	/// Create a new data holder with the specified shared state. If append mode is selected, the data will be written to the end of the bound file.
	/// </summary>
	internal FileWriteStream(string filename, bool append, FileShare fileShare) 
	{
		try 
		{
      		// Append mode adds to the end or creates the file; otherwise any existing content is
      		// truncated.
      		this.InnerStream = FileHandle.OpenStream(filename, (append) ? FileMode.Append : FileMode.Create, FileAccess.Write, fileShare);			
		}
		catch (Exception e) 
		{
            // Callers only need to catch IOException; the original error is kept as the inner
            // exception.
            throw new IOException(e.Message, e);
		}
	}

	#endregion
}
}
