/*
 * Builds and parses a text-framed message: a 0x02 byte, a two-digit major code, a colon, a
 * three-digit minor code and a tab, then key:value segments with three-digit keys each closed by a
 * tab, and finally a checksum and a 0x03 byte. The writing constructor emits the header, and the
 * Write methods append segments and then the checksum. The parsing constructor checks the header,
 * scans all segments once to pick out key 900 (number) and key 901 (text), then rewinds so callers
 * can walk the segments with HasNextSegment, ReadNumber and the Read*Value methods. A response
 * uses the request's major plus 50 and the same minor.
 */
namespace FileTransfer {
	internal sealed class Frame : ByteBuffer {
		private int major;
		private int minor;
		/// <summary>
		/// Cached from segment 900 when parsing or from WriteKeyedInt; -1 means none was seen.
		/// </summary>
		private int number = -1;
		/// <summary>
		/// Cached from segment 901; stays null when that key is absent.
		/// </summary>
		private string text;

		/// <summary>
		/// Writes only the header; for major 12 and minor 5 the bytes are 0x02, "12", ':', "005",
		/// tab.
		/// </summary>
		public Frame(int major, int minor) {
			this.major = 0;
			this.minor = 0;
			this.number = -1;
			this.text = null;
			this.major = major;
			this.minor = minor;
			this.WriteByte(2);
			this.WritePaddedNumber(major, 2);
			this.WriteByte(58);
			this.WritePaddedNumber(minor, 3);
			this.WriteByte(9);
		}

		public Frame(byte[] data)
			: base(data) {
			this.major = 0;
			this.minor = 0;
			this.number = -1;
			this.text = null;
			// A wrong header byte throws ProtocolException through ExpectByte, so a malformed
			// header never yields a Frame.
			this.ExpectByte(this.ReadByte(), 2);
			this.major = this.ParseNumber(this.ReadBytes(2));
			this.ExpectByte(this.ReadByte(), 58);
			this.minor = this.ParseNumber(this.ReadBytes(3));
			this.ExpectByte(this.ReadByte(), 9);
			// Saved so the scan below can be undone; without the rewind a caller's own segment
			// loop would start at the end of the frame.
			int i = this.Position;
			// Every segment must be consumed, unknown keys included, because each key is read from
			// wherever the previous value stopped.
			while (this.HasNextSegment()) {
				int num = this.ReadNumber();
				switch (num) {
					case 900:
						this.number = this.ReadIntValue();
						break;
					case 901:
						this.text = this.ReadStringValue();
						break;
					default:
						this.ReadValue();
						break;
				}
			}
			this.Position = i;
		}

		public int GetMajor() {
			int result = this.major;
			return result;
		}

		public string GetDescription() {
			string result;
			// Majors above 50 are responses made by CreateCounterpart, so the base code is
			// described and a fixed suffix added; for major 62 this gives DescribeCode(12) plus
			// the suffix.
			if (this.major > 50) {
				result = DescribeCode(this.major - 50) + StringTable.StringLookup.GetString(348202);
			} else {
				result = DescribeCode(this.major);
			}
			return result;
		}

		public int GetMinor() {
			int result = this.minor;
			return result;
		}

		public int GetNumber() {
			int result = this.number;
			return result;
		}

		public string GetText() {
			string text;
			// A null or empty text falls back to the name of the numbered tag; with no number (-1)
			// that lookup gives an empty string.
			if (this.text != null && this.text.Length > 0) {
				text = this.text;
			} else {
				text = Frame.GetTagName(this.number);
			}
			return text;
		}

		/// <summary>
		/// Maps known tag codes to string-table entries; unlisted codes, 317 among them, give an
		/// empty string. Some codes share one entry, such as 401, 500 and 600.
		/// </summary>
		public static string GetTagName(int tag) {
			string result;
			switch (tag) {
				case 0:
					result = StringTable.StringLookup.GetString(348646);
					break;
				case 1:
					result = StringTable.StringLookup.GetString(348666);
					break;
				case 2:
					result = StringTable.StringLookup.GetString(348710);
					break;
				case 3:
					result = StringTable.StringLookup.GetString(348738);
					break;
				case 4:
					result = StringTable.StringLookup.GetString(348796);
					break;
				case 5:
					result = StringTable.StringLookup.GetString(348858);
					break;
				case 6:
					result = StringTable.StringLookup.GetString(348916);
					break;
				case 7:
					result = StringTable.StringLookup.GetString(348960);
					break;
				case 8:
					result = StringTable.StringLookup.GetString(349010);
					break;
				case 9:
					result = StringTable.StringLookup.GetString(349066);
					break;
				case 10:
					result = StringTable.StringLookup.GetString(349122);
					break;
				default:
					switch (tag) {
						case 100:
							result = StringTable.StringLookup.GetString(349178);
							break;
						case 101:
							result = StringTable.StringLookup.GetString(349208);
							break;
						case 102:
							result = StringTable.StringLookup.GetString(349254);
							break;
						case 103:
							result = StringTable.StringLookup.GetString(349324);
							break;
						case 104:
							result = StringTable.StringLookup.GetString(349382);
							break;
						case 105:
							result = StringTable.StringLookup.GetString(349424);
							break;
						case 106:
							result = StringTable.StringLookup.GetString(349464);
							break;
						case 107:
							result = StringTable.StringLookup.GetString(349532);
							break;
						case 108:
							result = StringTable.StringLookup.GetString(349566);
							break;
						default:
							switch (tag) {
								case 300:
									result = StringTable.StringLookup.GetString(349626);
									break;
								case 301:
									result = StringTable.StringLookup.GetString(349688);
									break;
								case 302:
									result = StringTable.StringLookup.GetString(349774);
									break;
								case 303:
									result = StringTable.StringLookup.GetString(349848);
									break;
								case 304:
									result = StringTable.StringLookup.GetString(349966);
									break;
								case 305:
									result = StringTable.StringLookup.GetString(350028);
									break;
								case 306:
									result = StringTable.StringLookup.GetString(350116);
									break;
								case 307:
									result = StringTable.StringLookup.GetString(350188);
									break;
								case 308:
									result = StringTable.StringLookup.GetString(350250);
									break;
								case 309:
									result = StringTable.StringLookup.GetString(350334);
									break;
								case 310:
									result = StringTable.StringLookup.GetString(350390);
									break;
								case 311:
									result = StringTable.StringLookup.GetString(350488);
									break;
								case 312:
									result = StringTable.StringLookup.GetString(350572);
									break;
								case 313:
									result = StringTable.StringLookup.GetString(350644);
									break;
								case 314:
									result = StringTable.StringLookup.GetString(350724);
									break;
								case 315:
									result = StringTable.StringLookup.GetString(350818);
									break;
								case 316:
									result = StringTable.StringLookup.GetString(350902);
									break;
								case 318:
									result = StringTable.StringLookup.GetString(350982);
									break;
								case 319:
									result = StringTable.StringLookup.GetString(351044);
									break;
								case 320:
									result = StringTable.StringLookup.GetString(351130);
									break;
								case 321:
									result = StringTable.StringLookup.GetString(351208);
									break;
								case 322:
									result = StringTable.StringLookup.GetString(351292);
									break;
								default:
									switch (tag) {
										case 400:
											result = StringTable.StringLookup.GetString(351378);
											break;
										case 401:
											result = StringTable.StringLookup.GetString(351448);
											break;
										default:
											switch (tag) {
												case 500:
													result = StringTable.StringLookup.GetString(351448);
													break;
												case 501:
													result = StringTable.StringLookup.GetString(351512);
													break;
												case 502:
													result = StringTable.StringLookup.GetString(351576);
													break;
												default:
													switch (tag) {
														case 600:
															result = StringTable.StringLookup.GetString(351448);
															break;
														case 601:
															result = StringTable.StringLookup.GetString(351378);
															break;
														case 602:
															result = StringTable.StringLookup.GetString(351512);
															break;
														case 603:
															result = StringTable.StringLookup.GetString(351576);
															break;
														default:
															switch (tag) {
																case 800:
																	result = StringTable.StringLookup.GetString(351642);
																	break;
																case 801:
																	result = StringTable.StringLookup.GetString(351694);
																	break;
																default:
																	if (tag != 900) {
																		result = "";
																	} else {
																		result = StringTable.StringLookup.GetString(351756);
																	}
																	break;
															}
															break;
													}
													break;
											}
											break;
									}
									break;
							}
							break;
					}
					break;
			}
			return result;
		}

		public bool HasNumber() {
			bool result;
			// Zero counts as no number, as does the default -1.
			if (this.number > 0) {
				result = true;
			} else {
				result = false;
			}
			return result;
		}

		public bool IsCounterpartOf(Frame other) {
			bool result;
			// True only when other is the response to this frame: its major is this major plus 50
			// and its minor is the same.
			if (other != null && other.GetMajor() == this.GetMajor() + 50 && other.GetMinor() == this.GetMinor()) {
				result = true;
			} else {
				result = false;
			}
			return result;
		}

		public Frame CreateCounterpart() {
			// The counterpart holds just the header; its segments and checksum must still be
			// written.
			Frame result = new Frame(this.GetMajor() + 50, this.GetMinor());
			return result;
		}

		public bool HasNextSegment() {
			bool result;
			// Stops at the 0x03 terminator, or when exactly three bytes remain and the last is
			// 0x03, meaning only the two checksum characters are left. With the position on the
			// first checksum byte, position equals length minus 3 and position + 2 holds 0x03, so
			// no segment follows.
			if (this.GetByte(this.GetPosition()) != 3 && (this.GetPosition() != this.GetLength() - 3 || this.GetByte(this.GetPosition() + 2) != 3)) {
				result = true;
			} else {
				result = false;
			}
			return result;
		}

		public int ReadNumber() {
			// Reads a segment key, which is always three digits, leaving the position on the colon
			// that ReadValue drops.
			return this.ParseNumber(this.ReadBytes(3));
		}

		// Reads a value up to the closing tab; a leading colon is skipped.
		private byte[] ReadValue() {
			GrowableByteBuffer buffer = new GrowableByteBuffer();
			// The first byte is dropped if it is the colon; the following bytes up to the closing
			// tab form the value, and that tab is consumed but not returned.
			byte b = this.ReadByte();
			if (b != 58 && b != 9) {
				buffer.AppendByte(b);
			}
			b = this.ReadByte();
			while (b != 9) {
				buffer.AppendByte(b);
				b = this.ReadByte();
			}
			byte[] result = buffer.ToArray();
			return result;
		}

		public int ReadIntValue() {
			// An empty value parses to 0 through ParseNumber.
			int result = this.ParseNumber(this.ReadValue());
			return result;
		}

		public string ReadStringValue() {
			string result = StringUtil.DecodePlatformBytes(this.ReadValue());
			return result;
		}

		public byte[] ReadBytesValue() {
			byte[] result = StringUtil.EncryptBytes(8, this.ReadValue());
			return result;
		}

		public void SkipValue() {
			// Consumes an unwanted value so the next ReadNumber lands on a key.
			this.ReadValue();
		}

		// Writes the number right-aligned with '0' padding to the given width.
		private void WritePaddedNumber(int value, int width) {
			TextBuilder d = new TextBuilder();
			d.AppendNumber(value);
			// A positive difference means left padding with '0': value 7 at width 3 gives "007".
			// With more digits than the width, the excess count goes to RemoveStart; the width
			// matters because the parser reads exactly two or three bytes per code.
			int num = width - d.GetLength();
			if (num > 0) {
				d.Clear();
				d.AppendRepeated(num, '0');
				d.AppendNumber(value);
			} else if (num < 0) {
				d.RemoveStart(-num);
			}
			byte[] padded = d.GetBytes();
			this.WriteRange(padded, 0, padded.Length);
		}

		public void WriteBytes2(byte[] data) {
			this.WriteRange(data, 0, data.Length);
		}

		/// <summary>
		/// Segment layout is three-digit key, colon, raw value, tab; a tab inside the value would
		/// end it early, because ReadValue stops at the first tab.
		/// </summary>
		public void WriteKeyedBytes(int key, byte[] value) {
			this.WritePaddedNumber(key, 3);
			this.WriteByte(58);
			this.WriteRange(value, 0, value.Length);
			this.WriteByte(9);
		}

		public void WriteKeyedString(int key, string value) {
			// Keeps the cached text in step with what was written, so GetText also works on frames
			// being built.
			if (key == 901) {
				this.text = value;
			}
			this.WriteKeyedBytes(key, StringUtil.EncodePlatform(value));
		}

		public void WriteKeyedInt(int key, int value) {
			// Same for the number; the integer goes out as decimal text through WriteKeyedString.
			if (key == 900) {
				this.number = value;
			}
			this.WriteKeyedString(key, "" + value);
		}

		// Appends the byte sum as two hex digits, then the 0x03 terminator.
		public void WriteChecksum() {
			// The sum covers every byte written so far, header included, so the checksum must be
			// the last thing written before the terminator.
			byte[] array = this.ToArray();
			byte b = 0;
			for (int i = 0; i < array.Length; i++) {
				// Byte addition wraps modulo 256: bytes 200 and 100 sum to 44.
				b += array[i];
				b &= byte.MaxValue;
			}
			string text;
			// Sums below 16 get a prefix from the string table before the formatted value, so
			// small sums still take two characters.
			if (b < 16) {
				text = StringTable.StringLookup.GetString(2556);
			} else {
				text = "";
			}
			text += StringUtil.FormatInt(b);
			byte[] encoded = StringUtil.EncodePlatform(text);
			this.WriteRange(encoded, 0, encoded.Length);
			this.WriteByte(3);
		}

		/// <summary>
		/// Maps a base major code to a string-table entry; codes without a case, such as 0 or 7,
		/// share one default entry.
		/// </summary>
		private static string DescribeCode(int code) {
			string result;
			switch (code) {
				case 1:
					result = StringTable.StringLookup.GetString(351812);
					break;
				case 2:
					result = StringTable.StringLookup.GetString(351826);
					break;
				case 3:
					result = StringTable.StringLookup.GetString(351842);
					break;
				case 4:
					result = StringTable.StringLookup.GetString(351874);
					break;
				case 5:
					result = StringTable.StringLookup.GetString(351922);
					break;
				case 6:
					result = StringTable.StringLookup.GetString(351958);
					break;
				case 8:
					result = StringTable.StringLookup.GetString(352070);
					break;
				case 9:
					result = StringTable.StringLookup.GetString(352080);
					break;
				case 20:
					result = StringTable.StringLookup.GetString(351990);
					break;
				case 23:
					result = StringTable.StringLookup.GetString(352024);
					break;
				case 40:
					result = StringTable.StringLookup.GetString(352090);
					break;
				case 98:
					result = StringTable.StringLookup.GetString(352104);
					break;
				case 99:
					result = StringTable.StringLookup.GetString(352152);
					break;
				default:
					result = StringTable.StringLookup.GetString(352164);
					break;
			}
			return result;
		}

		private void ExpectByte(byte actual, byte expected) {
			if (actual != expected) {
				// The same code, 627, is reported whichever header byte was wrong.
				throw new ProtocolException(627, StringTable.StringLookup.GetString(352182));
			}
		}

		/// <summary>
		/// Null or empty input gives 0 rather than throwing.
		/// </summary>
		private int ParseNumber(byte[] data) {
			int result;
			if (data == null || data.Length == 0) {
				result = 0;
			} else {
				result = StringUtil.ParseTrimmedInt(StringUtil.DecodePlatformBytes(data));
			}
			return result;
		}
	}
}
