namespace FileTransfer {
/// <summary>
/// A data holder backed by a stream.
/// </summary>
internal sealed class MemoryBufferStream : StreamWrapper
{
	/// <summary>
	/// A holder over its own, empty, memory buffer.
	/// </summary>
   public MemoryBufferStream() : base(new System.IO.MemoryStream())
   {
   }

	#region Public methods

	/// <summary>
	/// Get the length of the stream.
	/// </summary>
   public long GetLength()
   {
      long length = this.InnerStream.Length;
      return length;
   }
	
	/// <summary>
	/// Get the byte representation of the stream's content.
	/// </summary>
   public byte[] ToBytes()
   {
      byte[] result = this.ToByteArray();
      return result;
   }

	/// <summary>
	/// Erases the stream.
	/// </summary>
   public void Reset()
   {
      // Position is reset before truncating so that later writes start at zero.
      this.InnerStream.Position = 0;
      this.InnerStream.SetLength(0);
   }	
	#endregion Public methods
}
}
