using System;
using CoreFrameworkLibrary.Interfaces;
using System.Linq;
using System.Text;

namespace CoreFrameworkLibrary.Networking
{
    /// <summary>
    /// NetworkPacketSequencer
    /// </summary>
    public class NetworkPacketSequencer : CoreClass
    {
        /// <summary>
        /// Raw buffer to handle the incoming data packets
        /// </summary>
        byte[] RawBufTcpTmp;
        /// <summary>
        /// Contains the Length of the valid packet
        /// </summary>
        uint ulPacketLen;
        /// <summary>
        /// current Buffer Pointer
        /// Contains the Number of bytes in the data buffer
        /// </summary>
        uint ulbufPtr;
        /// <summary>
        /// Sometime there could be spare inforamation added by network card or other middleware, 
        /// so that for these packets , we need to cross check the actual content size buffer to fix that 
        /// number alone.
        /// If it is set as 0, then the whole content in the Packet Header is taken
        /// If any value, then this value is customised to find the whole Value
        /// Default Value is 0
        /// </summary>
        uint extPacketHeaderSize;
        /// <summary>
        /// Contains the LengthFieldSize in Bytes
        /// </summary>
        uint LengthFieldSize_;
        /// <summary>
        /// Contains the position of the length field in bytes
        /// </summary>
        uint LengthFieldPosition_;
        /// <summary>
        /// Byte swapping of Packet length
        /// </summary>
        bool autoSwap;

        /// <summary>
        /// Size of the length field in bytes: 1, 2, 4 or 5
        /// </summary>
        public uint LengthFieldSize
        {
            get { return LengthFieldSize_; }
            set { LengthFieldSize_ = value; }
        }

        /// <summary>
        /// Starting position of the length field in the packet
        /// </summary>
        public uint LengthFieldPosition
        {
            get { return LengthFieldPosition_; }
            set { LengthFieldPosition_ = value; }
        }

        /// <summary>
        /// Byte swapping of Packet length. Required to determine whether processing system is big endian
        /// or little endian.
        /// default is false if set to true it will swap bytes
        /// </summary>
        public bool IsByteSwapRequired
        {
            get { return autoSwap; }
            set { autoSwap = value; }
        }

        public uint OuterHeaderSize
        {
            get { return extPacketHeaderSize; }
            set { extPacketHeaderSize = value; }
        }

        /// <summary>
        /// To check if the valid packet is received based on LengthFieldSize, 
        /// LengthFieldPosition, byteSwap and OuterHeaderSize given via SetLengthField
        /// method
        /// </summary>
        public bool IsValidPacket
        {
            get
            {
                if (ulPacketLen > 0)
                    return (ulbufPtr >= ulPacketLen);
                return false;
            }
        }
        /// <summary>
        /// To check packet length is exceeding permission
        /// the packet length is limited to 16K
        /// if this function returns true then LengthFieldPosition, LengthFieldSize or OuterHeaderSize
        /// shall be modified as per requirement by calling SetLengthField function defined in this class
        /// </summary>
        /// <returns>true / false</returns>
        public bool IsDataPacketLengthExeeds()
        {
            if (ulPacketLen > 16384)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Set the inneraction parameters for getting the length
        /// field from the processed packets
        /// </summary>
        /// <param name="Length">Length data segment length</param>
        /// <param name="Position">Position staring position in the segment</param>
        /// <param name="ByteSwap">Byte swap for else endian goof ups</param>
        /// <param name="HeaderSize">Length outside the packet length holder(like crc, optional headers, etc)</param>
        public void SetLengthField(uint Length, uint Position, bool ByteSwap = false, uint HeaderSize = (uint)0)
        {
            LengthFieldSize = Length;
            LengthFieldPosition = Position;
            IsByteSwapRequired = ByteSwap;
            OuterHeaderSize = HeaderSize;
        }

        /// <summary>
        /// Adds proper size of data
        /// if Packet is found based on Length field size, then fills ulPacketLen and ulbufPtr
        /// else only fills ulbufPtr
        /// </summary>
        /// <param name="Buffer">Buffer</param>
        /// <param name="Length">Length</param>
        public void ProcessPacket(byte[] Buffer, uint Length)
        {
            if ((Length >= RawBufTcpTmp.Length))
            {
                throw new System.NotSupportedException("Illegal buffer length exceeds"+ Length.ToString() + 
                    "local buffer max supported is" + RawBufTcpTmp.Length.ToString());
            }
            // The rest of a long packet may not fit behind the bytes already buffered: the buffer
            // grows, so no chunk is dropped and the stream stays in step.
            if (ulbufPtr + Length > RawBufTcpTmp.Length)
                Array.Resize(ref RawBufTcpTmp, (int)(ulbufPtr + Length));
            try
            {
                Array.Copy(Buffer, 0, RawBufTcpTmp, ulbufPtr, Length);
                ulbufPtr += Length;
                if (ulPacketLen == 0)
                {
                    if (ulbufPtr >= (LengthFieldSize + LengthFieldPosition))
                        defineLengthByType();
                }
            }
            catch (Exception E)
            {
                Logger.WriteLog(this.ToString()+ " Caught Exception:" + E.Message, CoreFrameworkLibrary.Interfaces.LogType.Exception);
            }
        }
        /// <summary>
        /// Clear all the internal buffers
        /// </summary>
        public void Clear()
        {
            /// Clearing buffer
            ulbufPtr = 0;
            ulPacketLen = 0;

        }
        public void SetBufferSize(int BufferLength)
        {
            #region CheckifDataAvailable
            if (ulbufPtr > 0)
                throw new System.NotSupportedException("Not allowed, Data is available");
            #endregion
            RawBufTcpTmp = new byte[BufferLength];
            Clear();
        }
        /// <summary> 
        /// Returns a packet if available
        /// </summary>
        /// <param name="piPacketSize">Actual size of the Buffer</param>
        /// <returns>Buffer</returns>
        public byte[] GetValidPacket(out uint piPacketSize)
        {
            piPacketSize = 0;
            if (IsValidPacket)
            {
                try
                {
                    byte[] Buffer = new byte[ulPacketLen];
                    Array.Copy(RawBufTcpTmp, 0, Buffer, 0, ulPacketLen);
                    piPacketSize = ulPacketLen;
                    /// Copy our back over original buffer
                    Array.Copy(RawBufTcpTmp, ulPacketLen, RawBufTcpTmp, 0, RawBufTcpTmp.Length - ulPacketLen);
                    ulbufPtr -= ulPacketLen;
                    ulPacketLen = 0;
                    /// Check for more packets in the buffer
                    if (ulbufPtr >= (LengthFieldSize + LengthFieldPosition))
                        defineLengthByType();
                    return Buffer;
                }
                catch (Exception E)
                {
                    Logger.WriteLog(this.ToString() + " Caught Exception:" + E.Message, CoreFrameworkLibrary.Interfaces.LogType.Exception);
                    throw E;
                }
            }
            return null;
        }
        /// <summary>
        /// Finding the lenth of the packet based on LengthFieldSize
        /// and its Position
        /// </summary>
        void defineLengthByType()
        {
            switch (LengthFieldSize)
            {
                case 1:
                    {
                        // 1 byte size field, add offset to send packet full length
                        ulPacketLen = (uint)RawBufTcpTmp[LengthFieldPosition] + OuterHeaderSize;
                        break;
                    }
                case 2:
                    {
                        //2 bytes size, check big/little endian
                        ushort tmpSize = BitConverter.ToUInt16(RawBufTcpTmp, (int)LengthFieldPosition);
                        if (IsByteSwapRequired)
                        {
                            tmpSize = BitConverter.ToUInt16(BitConverter.GetBytes(tmpSize).Reverse().ToArray(), 0);
                        }
                        ulPacketLen = tmpSize + OuterHeaderSize;
                        break;
                    }
                case 4:
                    {
                        //4 bytes size field, unsigned int 32 bit size
                        ulPacketLen = BitConverter.ToUInt32(RawBufTcpTmp, (int)LengthFieldPosition);
                        if (IsByteSwapRequired)
                        {
                            ulPacketLen = BitConverter.ToUInt32(BitConverter.GetBytes(ulPacketLen).Reverse().ToArray(), 0);
                        }
                        ulPacketLen = ulPacketLen + OuterHeaderSize;
                        break;
                    }
                case 5:
                    {
                        //Length given as ASCII text
                        string HexString = Encoding.ASCII.GetString(RawBufTcpTmp, (int)LengthFieldPosition, (int)LengthFieldSize);
                        ulPacketLen = Convert.ToUInt32(HexString) + OuterHeaderSize;
                        break;
                    }
                default:
                    {
                        throw new System.NotSupportedException("LengthFieldSize should be in between 1, 2, 4, 8");
                    }
            }
        }

        public NetworkPacketSequencer() : base(null, null)
        {
            RawBufTcpTmp = new byte[8192];
            ulbufPtr = 0;
            ulPacketLen = 0;
            LengthFieldSize = 0;
            LengthFieldPosition = 0;
        }
    }
}
