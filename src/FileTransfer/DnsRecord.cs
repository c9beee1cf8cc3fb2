/*
 * Turns one resource record of a DNS response into text, one field at a time, for callers that
 * walk a record field by field. A static table indexed by record type code gives each supported
 * type a name and an ordered list of field names. The constructor keeps a reference to the whole
 * packet plus the offset and length of the record data, so compressed names can be followed
 * anywhere in the message. A caller picks a field with SetIndex and reads it with GetCurrentRdata,
 * or asks for a field by name with FindRdata. FormatRdata parses lazily into a shared buffer that
 * acts as a one-field cache, so every change of field must reset that buffer first.
 */
using System;

namespace FileTransfer
{
    internal sealed class DnsRecord : ConfigBase
    {
        /// <summary>
        /// Size of the type table. Valid type codes are 1 to 255, and IsKnownType rejects codes
        /// outside that range before the table is indexed.
        /// </summary>
        private const int MaxType = 256;

        /// <summary>
        /// Indexed by record type code. Each entry holds the type's name and its field names, in
        /// the order FormatRdata produces the fields. Codes with no entry stay null and count as
        /// unknown.
        /// </summary>
        private static CommandRequest[] recordTypes;

        /// <summary>
        /// Fills the table once, before the class is first used, so every instance shares the same
        /// entries.
        /// </summary>
        static DnsRecord()
        {
            recordTypes = new CommandRequest[MaxType];
            for (int i = 0; i < MaxType; ++i)
            {
                recordTypes[i] = null;
            }
            // The order of names in each array must match the order in which FormatRdata's case
            // for that type parses and returns fields, because a name's position is the field
            // number passed to FormatRdata.
            recordTypes[1] = new CommandRequest(StringTable.StringLookup.Get(27230), new string[] { StringTable.StringLookup.Get(310400) });
            recordTypes[2] = new CommandRequest(StringTable.StringLookup.Get(310418), new string[] { StringTable.StringLookup.Get(310426) });
            recordTypes[3] = new CommandRequest(StringTable.StringLookup.Get(310440), new string[] { StringTable.StringLookup.Get(310448) });
            recordTypes[4] = new CommandRequest(StringTable.StringLookup.Get(310466), new string[] { StringTable.StringLookup.Get(310448) });
            recordTypes[5] = new CommandRequest(StringTable.StringLookup.Get(310474), new string[] { StringTable.StringLookup.Get(310474) });

            // Seven field names for type 6, matching the two names and five 4-byte numbers its
            // FormatRdata case reads.
            recordTypes[6] = new CommandRequest(StringTable.StringLookup.Get(310488), new string[] 
            {   
                StringTable.StringLookup.Get(310498),
                StringTable.StringLookup.Get(310512),
                StringTable.StringLookup.Get(310526),
                StringTable.StringLookup.Get(81364),
                StringTable.StringLookup.Get(310542),
                StringTable.StringLookup.Get(310556),
                StringTable.StringLookup.Get(310572)
            });
            recordTypes[7] = new CommandRequest(StringTable.StringLookup.Get(210584), new string[] { StringTable.StringLookup.Get(310448) });
            recordTypes[8] = new CommandRequest(StringTable.StringLookup.Get(310590), new string[] { StringTable.StringLookup.Get(310598) });
            recordTypes[9] = new CommandRequest(StringTable.StringLookup.Get(310616), new string[] { StringTable.StringLookup.Get(310624) });
            // Type 10 gets an empty field list. GetFieldCount is therefore 0 for it, SetIndex
            // rejects every index, and FormatRdata has no case for it and throws.
            recordTypes[10] = new CommandRequest(StringTable.StringLookup.Get(133308), new string[0]);
            recordTypes[11] = new CommandRequest(StringTable.StringLookup.Get(310642), new string[] 
            {   
                StringTable.StringLookup.Get(310400),
                StringTable.StringLookup.Get(310652),
                StringTable.StringLookup.Get(310672)
            });
            recordTypes[12] = new CommandRequest(StringTable.StringLookup.Get(310696), new string[] { StringTable.StringLookup.Get(310706) });
            recordTypes[13] = new CommandRequest(StringTable.StringLookup.Get(310726), new string[] { StringTable.StringLookup.Get(310740), StringTable.StringLookup.Get(77982) });
            recordTypes[14] = new CommandRequest(StringTable.StringLookup.Get(310750), new string[] { StringTable.StringLookup.Get(310764), StringTable.StringLookup.Get(310782) });
            recordTypes[15] = new CommandRequest(StringTable.StringLookup.Get(310800), new string[] { StringTable.StringLookup.Get(310808), StringTable.StringLookup.Get(310832) });
            recordTypes[16] = new CommandRequest(StringTable.StringLookup.Get(39106), new string[] { StringTable.StringLookup.Get(39106) });
            recordTypes[17] = new CommandRequest(StringTable.StringLookup.Get(310852), new string[] { StringTable.StringLookup.Get(310860), StringTable.StringLookup.Get(310882) });
            recordTypes[18] = new CommandRequest(StringTable.StringLookup.Get(310902), new string[] { StringTable.StringLookup.Get(310916), StringTable.StringLookup.Get(310934) });
            recordTypes[19] = new CommandRequest(StringTable.StringLookup.Get(310954), new string[] { StringTable.StringLookup.Get(310964) });
            recordTypes[20] = new CommandRequest(StringTable.StringLookup.Get(310990), new string[] { StringTable.StringLookup.Get(311002) });
            recordTypes[21] = new CommandRequest(StringTable.StringLookup.Get(311028), new string[] { StringTable.StringLookup.Get(310808), StringTable.StringLookup.Get(311036) });
            // Codes left unset here, such as 22 to 27, stay null. Records of those types report no
            // fields and an empty type name.
            recordTypes[28] = new CommandRequest(StringTable.StringLookup.Get(311064), new string[] { StringTable.StringLookup.Get(310400) });
            recordTypes[33] = new CommandRequest(StringTable.StringLookup.Get(311076), new string[] 
            {   
                StringTable.StringLookup.Get(304232),    
                StringTable.StringLookup.Get(311086),   
                StringTable.StringLookup.Get(311102),  
                StringTable.StringLookup.Get(128462)     
            });
            recordTypes[35] = new CommandRequest(StringTable.StringLookup.Get(311114), new string[] 
            {   
                StringTable.StringLookup.Get(311128),
                StringTable.StringLookup.Get(304232),
                StringTable.StringLookup.Get(311142),
                StringTable.StringLookup.Get(311156),
                StringTable.StringLookup.Get(311176),
                StringTable.StringLookup.Get(311192)
            });
            recordTypes[38] = new CommandRequest(StringTable.StringLookup.Get(311218), new string[] 
            {   
                StringTable.StringLookup.Get(311226),
                StringTable.StringLookup.Get(311250),
                StringTable.StringLookup.Get(311282)
            });
            recordTypes[39] = new CommandRequest(StringTable.StringLookup.Get(310426), new string[] { StringTable.StringLookup.Get(310426) });

        }

        /// <summary>
        /// Selected field number. It stays -1 until SetIndex succeeds.
        /// </summary>
        private int index = -1;
        /// <summary>
        /// Holds the whole response message, not just this record, because name compression
        /// pointers are offsets from the start of the message.
        /// </summary>
        private byte[] message = null;
        private int rdataOffset = 0;
        /// <summary>
        /// Only the WKS case reads this, to know where the port bitmap ends. Every other case stops
        /// after its last known field.
        /// </summary>
        private int rdataLength = 0;
        private string name = string.Empty;
        private int recordClass = 0;
        private int ttl = 0;
        private int recordType = 0;
        /// <summary>
        /// Holds the text of the last parsed field. While it is non-empty, FormatRdata returns its
        /// content without parsing again.
        /// </summary>
        private GrowableByteBuffer buffer = new GrowableByteBuffer();

        public DnsRecord()
        {
        }

        /// <summary>
        /// Stores the packet by reference. Parsing happens later, on each field request, so the
        /// array contents matter for as long as this record is used.
        /// </summary>
        public DnsRecord(byte[] Packet, int RdataOffset, int RdataLength, string ResponseName, int RecordClass, int Ttl, int Type)
        {
            message = Packet;
            rdataOffset = RdataOffset;
            rdataLength = RdataLength;
            name = ResponseName;
            recordClass = RecordClass;
            ttl = Ttl;
            recordType = Type;
        }

        public byte[] GetMessage()
        {
            return message;
        }

        public string GetName()
        {
            return name;
        }

        /// <summary>
        /// True only for codes 1 to 255 that have a table entry. Every table lookup below checks
        /// this first, so an unknown code can neither index past the array nor reach a null entry.
        /// </summary>
        private bool IsKnownType()
        {
            return recordType > 0 && recordType < MaxType && recordTypes[recordType] != null;
        }

        /// <summary>
        /// The entry's ArgumentCount, or 0 for an unknown type. SetIndex uses it as its exclusive
        /// upper bound.
        /// </summary>
        public int GetFieldCount()
        {
            return !IsKnownType() ? 0 : recordTypes[recordType].ArgumentCount;
        }

        public int GetIndex()
        {
            return index;
        }

        /// <summary>
        /// Accepts 0 to GetFieldCount() - 1. For unknown types the count is 0, so any value throws
        /// with code 221. The buffer is cleared only when the index actually changes, so setting
        /// the same index again keeps the cached field text.
        /// </summary>
        public void SetIndex(int value)
        {
            if (value < 0 || value >= this.GetFieldCount())
            {
                throw new ProtocolException(221, StringTable.StringLookup.Get(311308));
            }
            if (index != value)
            {
                index = value;
                buffer.Reset();
            }
        }

        /// <summary>
        /// Returns the name of the selected field. SetIndex must be called first, because the index
        /// starts at -1.
        /// </summary>
        public string GetCurrentField()
        {
            return !IsKnownType() ? "" : recordTypes[recordType].Arguments[index];
        }

        public int GetClass()
        {
            return recordClass;
        }

        public int GetTtl()
        {
            return ttl;
        }

        public int GetRecordType()
        {
            return recordType;
        }

        /// <summary>
        /// Returns an empty string for unknown types instead of throwing.
        /// </summary>
        public string GetTypeName()
        {
            return !IsKnownType() ? "" : recordTypes[recordType].Name;
        }

        /// <summary>The charset of the record's text: the system default, as its field buffer uses.</summary>
        public string GetEncoding()
        {
            return "";
        }

        /// <summary>
        /// Parses using the selected index. If the buffer already holds text from an earlier call,
        /// that text is returned unchanged.
        /// </summary>
        public byte[] GetCurrentRdata()
        {
            return this.FormatRdata(index);
        }

        /// <summary>
        /// Compares field names without regard to case and uses the first match. The buffer is
        /// cleared before parsing, so text cached for the selected index is not returned for this
        /// field. It is cleared again afterwards, so the next GetCurrentRdata parses its own field.
        /// No match throws with code 221; an unknown type throws with code 223.
        /// </summary>
        public byte[] FindRdata(string fieldName)
        {
            if (!IsKnownType()) throw new ProtocolException(223, StringTable.StringLookup.Get(311458));
            string[] items = recordTypes[recordType].Arguments;

            for (int i = 0; i < items.Length; ++i)
            {
                if (StringUtil.EqualsIgnoreCase(fieldName, items[i]))
                {
                    buffer.Reset();
                    byte[] result = this.FormatRdata(i);
                    buffer.Reset();
                    return result;
                }
            }
            throw new ProtocolException(221, StringTable.StringLookup.Get(311362));
        }

        /// <summary>
        /// Walks the record data in wire order from rdataOffset, writing each field's text into the
        /// buffer, and returns as soon as the requested field is complete. For one-field types the
        /// field number is ignored, and a number past the last field leaves the last field in the
        /// buffer. Parsing runs only while the buffer is empty, so callers must reset it on every
        /// change of field, as SetIndex and FindRdata do. An unhandled type throws with code 223.
        /// </summary>
        public byte[] FormatRdata(int field)
        {
            int offset, end;
            if (buffer.Length() == 0)
            {
                offset = rdataOffset;
                switch (recordType)
                {
                    case 1: // A
                        buffer.Append(StringUtil.EncodeDefault("" + (message[offset++] & 0xFF))).AppendByte((byte)'.');
                        buffer.Append(StringUtil.EncodeDefault("" + (message[offset++] & 0xFF))).AppendByte((byte)'.');
                        buffer.Append(StringUtil.EncodeDefault("" + (message[offset++] & 0xFF))).AppendByte((byte)'.');
                        buffer.Append(StringUtil.EncodeDefault("" + (message[offset++] & 0xFF)));
                        break;

                    case 2:  // NS
                    case 3:  // MD
                    case 4:  // MF
                    case 5:  // CNAME
                    case 7:  // MB
                    case 8:  // MG
                    case 9:  // MR
                    case 12: // PTR
                    case 19: // X25
                    case 20: // ISDN
                    case 39: // DNAME
                        // ReadName clears the buffer itself and then writes the dotted name.
                        offset = ReadName(message, offset, buffer);
                        break;

                    // Two names followed by five 4-byte numbers. ReadName resets the buffer, so
                    // field 1 holds only the second name. Each number field resets the buffer
                    // before writing, so only the requested field's text is returned.
                    case 6: // SOA
                        offset = ReadName(message, offset, buffer);
                        if (field == 0) return buffer.ToArray();
                        offset = ReadName(message, offset, buffer);
                        if (field == 1) return buffer.ToArray();
                        buffer.Reset();
                        // The 4-byte value from ReadBigEndianPrefix is written as decimal text,
                        // and offset then moves past those four bytes.
                        buffer.Append(StringUtil.EncodeDefault("" + StringUtil.ReadBigEndianPrefix(message, offset, 4)));
                        offset += 4;
                        if (field == 2) return buffer.ToArray();
                        buffer.Reset();
                        buffer.Append(StringUtil.EncodeDefault("" + StringUtil.ReadBigEndianPrefix(message, offset, 4)));
                        offset += 4;
                        if (field == 3) return buffer.ToArray();
                        buffer.Reset();
                        buffer.Append(StringUtil.EncodeDefault("" + StringUtil.ReadBigEndianPrefix(message, offset, 4)));
                        offset += 4;
                        if (field == 4) return buffer.ToArray();
                        buffer.Reset();
                        buffer.Append(StringUtil.EncodeDefault("" + StringUtil.ReadBigEndianPrefix(message, offset, 4)));
                        offset += 4;
                        if (field == 5) return buffer.ToArray();
                        buffer.Reset();
                        buffer.Append(StringUtil.EncodeDefault("" + StringUtil.ReadBigEndianPrefix(message, offset, 4)));
                        offset += 4;
                        break;

                    // Four address bytes as dotted decimal, then the next byte in decimal, then
                    // the rest of the record data as a bitmap.
                    case 11: // WKS
                        buffer.Append(StringUtil.EncodeDefault("" + (message[offset++] & 0xFF))).AppendByte((byte)'.');
                        buffer.Append(StringUtil.EncodeDefault("" + (message[offset++] & 0xFF))).AppendByte((byte)'.');
                        buffer.Append(StringUtil.EncodeDefault("" + (message[offset++] & 0xFF))).AppendByte((byte)'.');
                        buffer.Append(StringUtil.EncodeDefault("" + (message[offset++] & 0xFF)));
                        if (field == 0) return buffer.ToArray();
                        buffer.Reset();
                        buffer.Append(StringUtil.EncodeDefault("" + (message[offset++] & 0xFF)));
                        if (field == 1) return buffer.ToArray();
                        buffer.Reset();
                        // Bits are read most significant first, and i counts bit positions across
                        // the whole bitmap, so bit j of bitmap byte k gives the number 8 * k + j.
                        // A first bitmap byte of 0x41 yields "1 7". Numbers are separated by
                        // single spaces.
                        byte mask = (byte)0x80;
                        for (int i = 0; offset < rdataOffset + rdataLength; ++offset)
                        {
                            for (int j = 0; j < 8; ++j)
                            {
                                if ((message[offset] & (mask >> j)) != 0)
                                {
                                    if (buffer.Length() > 0) buffer.AppendByte((byte)' ');
                                    buffer.Append(StringUtil.EncodeDefault("" + i));
                                }
                                ++i;
                            }
                        }
                        break;

                    // Two length-prefixed strings, each a length byte L followed by L bytes copied
                    // raw without re-encoding. Offset then moves past 1 + L bytes.
                    case 13: // HINFO
                        buffer.Reset();
                        buffer.Append(StringUtil.SafeSubarray(message, offset + 1, (message[offset] & 0xFF)));
                        offset += (message[offset] & 0xFF) + 1;
                        if (field == 0) return buffer.ToArray();
                        buffer.Reset();
                        buffer.Append(StringUtil.SafeSubarray(message, offset + 1, (message[offset] & 0xFF)));
                        offset += (message[offset] & 0xFF) + 1;
                        break;

                    // Two names in a row. ReadName resets the buffer, so field 1 holds only the
                    // second name.
                    case 14: // MINFO
                    case 17: // RP
                        offset = ReadName(message, offset, buffer);
                        if (field == 0) return buffer.ToArray();
                        offset = ReadName(message, offset, buffer);
                        break;

                    // A 2-byte number comes first, then a name. ReadName clears the number's text,
                    // so field 1 is just the name.
                    case 15: // MX
                    case 18: // AFSDB
                    case 21: // RT
                        buffer.Append(StringUtil.EncodeDefault("" + StringUtil.ReadBigEndianPrefix(message, offset, 2)));
                        offset += 2;
                        if (field == 0) return buffer.ToArray();
                        offset = ReadName(message, offset, buffer);
                        break;

                    // Only the first length-prefixed string of the record is copied.
                    case 16: // TXT
                        buffer.Reset();
                        buffer.Append(StringUtil.SafeSubarray(message, offset + 1, (message[offset] & 0xFF)));
                        offset += (message[offset] + 1);
                        break;

                    // Three 2-byte numbers, then a target name. Fields 0 to 2 are the numbers and
                    // field 3 is the name.
                    case 33: // SRV
                        buffer.Append(StringUtil.EncodeDefault("" + StringUtil.ReadBigEndianPrefix(message, offset, 2)));
                        offset += 2;
                        if (field == 0) return buffer.ToArray();
                        buffer.Reset();
                        buffer.Append(StringUtil.EncodeDefault("" + StringUtil.ReadBigEndianPrefix(message, offset, 2)));
                        offset += 2;
                        if (field == 1) return buffer.ToArray();
                        buffer.Reset();
                        buffer.Append(StringUtil.EncodeDefault("" + StringUtil.ReadBigEndianPrefix(message, offset, 2)));
                        offset += 2;
                        if (field == 2) return buffer.ToArray();
                        offset = ReadName(message, offset, buffer);
                        break;

                    // Two 2-byte numbers, three length-prefixed strings copied raw, then a name.
                    // These make six fields, matching the six names in the table entry.
                    case 35: // NAPTR
                        buffer.Append(StringUtil.EncodeDefault("" + StringUtil.ReadBigEndianPrefix(message, offset, 2)));
                        offset += 2;
                        if (field == 0) return buffer.ToArray();
                        buffer.Reset();
                        buffer.Append(StringUtil.EncodeDefault("" + StringUtil.ReadBigEndianPrefix(message, offset, 2)));
                        offset += 2;
                        if (field == 1) return buffer.ToArray();
                        buffer.Reset();
                        buffer.Append(StringUtil.SafeSubarray(message, offset + 1, (message[offset] & 0xFF)));
                        offset += (message[offset] & 0xFF) + 1;
                        if (field == 2) return buffer.ToArray();
                        buffer.Reset();
                        buffer.Append(StringUtil.SafeSubarray(message, offset + 1, (message[offset] & 0xFF)));
                        offset += (message[offset] & 0xFF) + 1;
                        if (field == 3) return buffer.ToArray();
                        buffer.Reset();
                        buffer.Append(StringUtil.SafeSubarray(message, offset + 1, (message[offset] & 0xFF)));
                        offset += (message[offset] & 0xFF) + 1;
                        if (field == 4) return buffer.ToArray();
                        offset = ReadName(message, offset, buffer);
                        break;

                    // The 16 address bytes are read as eight 2-byte groups. A non-zero group is
                    // written with StringUtil.FormatInt and followed by endLine, except for the
                    // last group. A zero group appends tempLine when the buffer is empty or ends
                    // in something else. It appends nothing when the buffer already ends with
                    // tempLine, and appends endLine when the buffer ends with endLine.
                    case 28: // AAAA
                        end = offset + 16;
                        // Both separators are taken from the string table and encoded once per
                        // call.
                        byte[] endLine = StringUtil.EncodeDefault(StringTable.StringLookup.Get(1324));
                        byte[] tempLine = StringUtil.EncodeDefault(StringTable.StringLookup.Get(311450));
                        while (offset < end)
                        {
                            // On reaching the last four bytes, if exactly two bytes have been
                            // written so far, those four bytes are written as a dotted decimal
                            // quad, as for type 1, instead of two groups.
                            if (offset == end - 4 && buffer.Length() == 2)// IP
                            {
                                buffer.Append(StringUtil.EncodeDefault("" + (message[offset++] & 0xFF))).AppendByte((byte)'.');
                                buffer.Append(StringUtil.EncodeDefault("" + (message[offset++] & 0xFF))).AppendByte((byte)'.');
                                buffer.Append(StringUtil.EncodeDefault("" + (message[offset++] & 0xFF))).AppendByte((byte)'.');
                                buffer.Append(StringUtil.EncodeDefault("" + (message[offset++] & 0xFF)));
                            }
                            else if (StringUtil.ReadBigEndianPrefix(message, offset, 2) == 0)
                            {
                                if (buffer.Length() == 0)
                                {
                                    buffer.Append(tempLine);
                                }
                                else if (buffer.LastIndexOf(tempLine) == buffer.Length() - 2)
                                {
                                    // the zero group is already marked
                                }
                                else if (buffer.LastIndexOf(endLine) == buffer.Length() - 1)
                                {
                                    buffer.Append(endLine);
                                }
                                else
                                {
                                    buffer.Append(tempLine);
                                }
                            }
                            else
                            {
                                int type = StringUtil.ReadBigEndianPrefix(message, offset, 2);
                                string text = StringUtil.FormatInt(type);
                                buffer.AppendText(text);
                                if (offset < end - 2) buffer.Append(endLine);
                            }
                            // After the four-byte branch, which already advanced offset by 4, this
                            // step moves offset past end and the loop stops.
                            offset += 2;
                        }
                        break;

                    // One prefix-length byte, then as many suffix bytes as the remaining 128 -
                    // prefix bits need, rounded up to whole bytes, then a name. Prefix 64 gives
                    // (64 + 7) / 8 = 8 bytes, prefix 0 gives 16, and prefix 128 gives 0.
                    case 38: // A6
                        int prefixLength = StringUtil.ReadBigEndianPrefix(message, offset, 1);
                        buffer.Reset();
                        buffer.Append(StringUtil.EncodeDefault("" + prefixLength));
                        if (field == 0) return buffer.ToArray();
                        offset += 1;
                        buffer.Reset();
                        int suffixLength = (128 - prefixLength + 7) / 8;
                        // The suffix bytes are returned raw, not as text.
                        buffer.Append(StringUtil.SafeSubarray(message, offset, suffixLength));
                        if (field == 1) return buffer.ToArray();
                        // The returned offset is not used, since no field follows the name in this
                        // record.
                        ReadName(message, offset + suffixLength, buffer);
                        break;

                    default:
                        string err = StringTable.StringLookup.Get(311458);
                        throw new ProtocolException(223, err);
                }
            }
            return buffer.ToArray();
        }

        private static int ReadName(byte[] data, int offset, GrowableByteBuffer output)
        {
            output.Reset();
            int nextOffset = ReadLabels(data, offset, output, true);
            return nextOffset;
        }

        private static int ReadLabels(byte[] data, int offset, GrowableByteBuffer output, bool recurse)
        {
            return ReadLabels(data, offset, output, recurse, data.Length);
        }

        /// <summary>
        /// Reads one label or pointer and recurses for the rest of the name. An offset outside the
        /// array returns data.Length, which ends the name. limit bounds the offsets a pointer may
        /// lead to.
        /// </summary>
        private static int ReadLabels(byte[] data, int offset, GrowableByteBuffer output, bool recurse, int limit)
        {
            if (offset >= data.Length || offset < 0)
                return data.Length;

            else if (data[offset] == 0x0)
                return offset + 1;

            else if ((data[offset] & 0xC0) != 0x0)
            {
                // Any byte with either of its top two bits set is treated as a pointer. Its low
                // six bits and the whole next byte form a 14-bit offset from the start of the
                // message, so C0 0C points to offset 12.
                int pointer = (data[offset] & 0x3F) * 256 + data[offset + 1];
                // a compression pointer refers to a prior occurrence, so each jump must go further back
                if (pointer < offset && pointer < limit)
                {
                    // Passing the pointer as the new limit means each further jump must land
                    // lower, so a cycle of pointers cannot recurse forever. A pointer that fails
                    // the check is skipped and adds nothing to the output.
                    ReadLabels(data, pointer, output, recurse, pointer);
                }
                // A pointer always ends the name at this position, so the caller resumes two bytes
                // on, whether or not the pointer was followed.
                return offset + 2;
            }

            else
            {
                int count = data[offset];

                if (count == 0)
                    return offset + 1;

                //前面首字母都为. 
                if (output.Length() > 0) output.AppendByte((byte)'.');
                // Copies the count label bytes that follow the length byte, after a dot separator
                // if the output already holds text.
                output.AppendRange(data, offset + 1, offset + 1 + count);

                //提高程序的递归效率，如果recurse值为false，则不用再递归了，起到剪枝的作用
                if (!recurse)
                {
                    return offset + 1 + data[offset];
                }

                // Continues with the next label, keeping the same limit, so pointers later in this
                // name are still bounded.
                return ReadLabels(data, offset + 1 + data[offset], output, recurse, limit);
            }
        }
        /// <summary>
        /// The copy shares the packet array, the parsed positions and the selected index with the
        /// original, but gets its own empty buffer. Cached field text from one instance therefore
        /// never appears in the other, and the copy parses afresh on its first request.
        /// </summary>
        public override object Clone()
        {
            DnsRecord o = (DnsRecord)this.MemberwiseClone();
            o.buffer = new GrowableByteBuffer();
            return o;
        }
    }
}
