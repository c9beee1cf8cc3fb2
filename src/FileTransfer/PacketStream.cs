/*
 * Byte buffer with a 16-byte header of four 32-bit integers: writing starts with them zeroed,
 * reading skips them, and GetLength leaves them out of the reported length.
 */
namespace FileTransfer {
	internal sealed class PacketStream : ByteBuffer {
		public PacketStream() : base() {
			this.WriteInt32(0);
			this.WriteInt32(0);
			this.WriteInt32(0);
			this.WriteInt32(0);
		}

		public PacketStream(byte[] data) : base(data) {
			this.ReadInt32();
			this.ReadInt32();
			this.ReadInt32();
			this.ReadInt32();
		}

		public override int GetLength() {
			int num = this.Length - 16;
			return num;
		}

		public bool HasRemaining() {
			bool result;
			if (this.Position < this.Length) {
				result = true;
			} else {
				result = false;
			}
			return result;
		}

		public override void WriteBlock(byte[] data) {
			this.WriteByteValue(data.Length);
			this.WriteRange(data, 0, data.Length);
		}

		public override byte[] ReadBlock() {
			// The length prefix is a single byte, read back as the count for ReadBytes.
			byte[] result = this.ReadBytes(this.ReadByte());
			return result;
		}

		public void WriteLengthPrefixed(int value, byte[] data) {
			this.WriteInt16(value);
			this.WriteInt16(data.Length);
			this.WriteRange(data, 0, data.Length);
		}

		public void SkipBytes(int count) {
			// The bounds are checked before the position moves.
			this.CheckAvailable(count);
			this.Position += count;
		}
	}
}
