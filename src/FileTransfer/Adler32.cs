namespace FileTransfer {
/// <summary>
/// This class calculates a rolling adler 32 checksum on a given stream of bytes. 
/// </summary>
internal sealed class Adler32 : ChecksumBase
{
	#region Public methods
	
	/// <summary>
	/// Construct a new Adler object.
	/// </summary>
	public Adler32()
	{
		// The sums start at A = 1 and B = 0, so an empty input checksums to 1.
		this.modulus = 65521;
		this.sumA = 1;
		this.sumB = 0;
	}
	
	/// <summary>
	/// Rolls the checksum forward with a new block of data.
	/// </summary>
	public void Update(byte[] data, int offset, int count)
	{
		for(int i=offset; i<(offset+count); ++i) 
		{
			// Masking with 0xFF keeps the byte as 0 to 255. Reducing every step prevents int
			// overflow. For "a" (97): A = 98, B = 98.
			this.sumA=((this.sumA+(data[i]&(0xFF)))%this.modulus);
			this.sumB=(this.sumB+this.sumA)%this.modulus;
		}
	}
	
	/// <summary>
	/// Gets the current checksum.
	/// </summary>
	public long GetValue()
	{

		// B fills the high 16 bits and A the low 16. For "a" this gives 98 × 65536 + 98 =
		// 0x00620062.
		long checksum = (((long)this.sumB)<<16)+(this.sumA);

		return checksum;

	}

	/// <summary>
	/// Gets the checksum as bytes.
	/// </summary>
	public byte[] GetBytes()
	{
		long checksum = this.GetValue();
		byte[] result = new byte[4];
		for(int i=0; i<4; ++i) {
			// The checksum is written big-endian, most significant byte first; for 0x00620062 the
			// bytes are 00 62 00 62.
			result[i] = (byte)(checksum >> (24-8*i) & 0xFF); //write out 4 bytes.
		}
		return result;
	}

	#endregion

	#region Private fields

	internal int modulus; //base (0xFFF1), the largest prime below 65536
	internal int sumA; //	(0x0001)	
	
	internal int sumB; //	(0x0000) 

	#endregion
}
}
