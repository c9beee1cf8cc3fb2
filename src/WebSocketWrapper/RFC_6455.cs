using System;

namespace WebSocketWrapper
{
    /// <summary>
    /// The whole first byte of a frame: the FIN bit with the opcode.
    /// </summary>
    public enum OPCODE_DType : byte
    {
        FIN_OPCODE_NONE = 0x00,
        FIN_OPCODE_BIN = 0x82
    }

    public partial class RFC_6455
    {
        /// <summary>
        /// Takes one complete frame out of rxBuffer: 7, 16 or 64-bit length, payload unmasked when
        /// the mask bit is set. Returns null, and leaves the bytes in place, while the frame is
        /// incomplete.
        /// </summary>
        private byte[] UnwrapFrame(out OPCODE_DType DType)
        {
            DType = OPCODE_DType.FIN_OPCODE_NONE;
            int used = rxBuffer.BufUsed;
            if (used < 2) return null;

            byte[] head = new byte[Math.Min(used, 14)];
            rxBuffer.Peek(head, head.Length);

            long payloadLen = head[1] & 0x7F;
            int pos = 2;
            if (payloadLen == 126)
            {
                if (used < 4) return null;
                payloadLen = (head[2] << 8) | head[3];
                pos = 4;
            }
            else if (payloadLen == 127)
            {
                if (used < 10) return null;
                payloadLen = 0;
                for (int i = 2; i < 10; i++) payloadLen = (payloadLen << 8) | head[i];
                pos = 10;
            }
            bool masked = (head[1] & 0x80) != 0;
            int maskPos = pos;
            if (masked) pos += 4;
            if (used < pos + payloadLen) return null;

            byte[] frame = new byte[pos + payloadLen];
            rxBuffer.Read(frame, frame.Length);
            byte[] payload = new byte[payloadLen];
            Array.Copy(frame, pos, payload, 0, payloadLen);
            if (masked)
                for (int i = 0; i < payload.Length; i++) payload[i] ^= frame[maskPos + (i % 4)];

            DType = (OPCODE_DType)head[0];
            return payload;
        }
    }
}
