/*
 * Decodes binary market-data records read with a little-endian BinaryReader into Packet
 * subclasses, builds the binary subscribe and unsubscribe requests sent back, and parses
 * comma-separated tick and open-interest cache text. Each binary record starts with a three-byte
 * header: a leading byte, an exchange number and a transcode. The transcode picks one private
 * builder, which reads the rest of that record in a fixed field order. BuildForTCP decodes one
 * record from a stream. BuildForMCast first unpacks a compressed buffer and then decodes a counted
 * run of records packed back to back through the same dispatch. Static flags and the captured
 * Today date are shared by every caller in the process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Fensatix.QuickClient.Data;
using Fensatix.QuickClient.Common;

namespace Fensatix.QuickClient.Services
{
	/// <summary>
	/// Every member is static, so FlushOldMarketDepthFlag, Auth_Enabled and Today are shared by all
	/// callers in the process rather than held per instance.
	/// </summary>
	public class PacketBuilder
	{
		/// <summary>
		/// Process-wide switch for CheckForThrottling: while true, packets whose exchange timestamp
		/// falls on a date other than Today have their book fields zeroed there.
		/// </summary>
		public static void SetFlushOldMarketDepthFlag(bool mdflag)
		{
			PacketBuilder.FlushOldMarketDepthFlag = mdflag;
		}

		/// <summary>
		/// Stores the value in the static Auth_Enabled field, so one call changes it for every user
		/// of the class.
		/// </summary>
		public static void SetAuthenticationflag(bool authEnabled)
		{
			PacketBuilder.Auth_Enabled = authEnabled;
		}

		/// <summary>
		/// Reads one record from the stream and returns the decoded packet, or null. Any exception
		/// thrown by a builder, such as EndOfStreamException from a short record, is caught and
		/// logged with the header values, and then null is returned. Callers must therefore check
		/// for null. A failed record may also leave the stream partway through that record.
		/// </summary>
		public static Packet BuildForTCP(BinaryReader br)
		{
			Packet result;
			// These are set before the try so the catch can log whatever part of the header was
			// read. If the stream ends after the first byte, the log shows that byte with exchange
			// 0 and transcode 0.
			int num = 0;
			int exchange = 0;
			int num2 = 0;
			try
			{
				// This first header byte is kept only for the error log. No builder receives it.
				num = (int)br.ReadByte();
				exchange = (int)br.ReadByte();
				num2 = (int)br.ReadByte();
				// Several transcodes share one builder and differ only in a flag. 33 and 37 go to
				// BuildQuote37, 34 and 38 to BuildQuote38, and 35 and 39 to BuildQuote35, with
				// true selecting the layout that carries circuit limits. Transcodes 71 to 73 share
				// BuildReport, which keeps the transcode as ReportType.
				switch (num2)
				{
				case 1:
					result = PacketBuilder.BuildQuote(br, exchange);
					break;
				case 2:
					result = PacketBuilder.BuildQuote2(br);
					break;
				case 3:
					result = PacketBuilder.BuildIndex(br);
					break;
				case 4:
					result = PacketBuilder.BuildMarketDepth(br, exchange);
					break;
				case 5:
					result = PacketBuilder.BuildDerivative(br, exchange);
					break;
				case 6:
					result = PacketBuilder.BuildCommodity(br, exchange);
					break;
				case 12:
					result = PacketBuilder.BuildOpenInterest(br);
					break;
				case 13:
					result = PacketBuilder.BuildQuote13(br);
					break;
				case 21:
					result = PacketBuilder.BuildDPR(br);
					break;
				case 22:
					result = PacketBuilder.BuildQuote22(br, exchange);
					break;
				case 23:
					result = PacketBuilder.BuildQuote23(br);
					break;
				case 27:
					result = PacketBuilder.BuildQuote27(br);
					break;
				case 28:
					result = PacketBuilder.BuildCommodity28(br);
					break;
				case 29:
					result = PacketBuilder.BuildCommodity29(br);
					break;
				case 32:
					result = PacketBuilder.BuildQuote32(br);
					break;
				case 33:
					result = PacketBuilder.BuildQuote37(br, true, exchange);
					break;
				case 34:
					result = PacketBuilder.BuildQuote38(br, true, exchange);
					break;
				case 35:
					result = PacketBuilder.BuildQuote35(br, true, exchange);
					break;
				case 37:
					result = PacketBuilder.BuildQuote37(br, false, exchange);
					break;
				case 38:
					result = PacketBuilder.BuildQuote38(br, false, exchange);
					break;
				case 39:
					result = PacketBuilder.BuildQuote35(br, false, exchange);
					break;
				case 40:
					result = PacketBuilder.BuildQuote39(br, exchange);
					break;
				case 41:
					result = PacketBuilder.BuildQuote41(br, exchange);
					break;
				case 42:
					result = PacketBuilder.BuildQuote42(br);
					break;
				case 49:
					result = PacketBuilder.BuildQuote49(br, exchange);
					break;
				case 55:
					result = PacketBuilder.BuildSpreadUpdate(br, exchange);
					break;
				case 63:
					result = PacketBuilder.BuildIndex2(br);
					break;
				case 71:
				case 72:
				case 73:
					result = PacketBuilder.BuildReport(br, num2);
					break;
				case 81:
					result = PacketBuilder.BuildSecurityStatus(br, num2);
					break;
				case 91:
					result = PacketBuilder.BuildAuctionInquery(br);
					break;
				case 92:
					result = PacketBuilder.BuildAuctionStatus(br);
					break;
				case 101:
					result = PacketBuilder.BuildSessionNumber(br);
					break;
				case 102:
					result = PacketBuilder.BuildSessionList(br);
					break;
				case 105:
					result = PacketBuilder.BuildBroadcastMessage(br);
					break;
				// For any transcode not listed, the method returns null.
				default:
					result = null;
					break;
				}
				// No builder sets Exchange itself. The header value is stamped on the packet here,
				// which lets later code such as CheckForThrottling know which exchange's timestamp
				// rules to apply.
				result.Exchange = exchange;
			}
			catch (Exception ex)
			{
				// Logs the header first, so the failing record can be identified by type, exchange
				// and transcode, and then logs the exception text on a second line.
				Util.AddtoLogFile("Error in building Packet.", "Type: " + num + ", Exchange:" + exchange + ", Transcode:" + num2);
				Util.AddtoLogFile("Error in building Packet.", ex.Message);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Unwraps the multicast envelope. The layout is one byte of record count (returned through
		/// noOfRecords), an Int16 that is passed to Compression.decompress as its count argument,
		/// and an Int16 giving the length of the compressed bytes that follow. Because the record
		/// count is a single byte, one envelope holds at most 255 records. Both Int16 fields are
		/// signed little-endian values.
		/// </summary>
		private static byte[] decompress(byte[] buffer, ref int noOfRecords)
		{
			MemoryStream memoryStream = new MemoryStream(buffer, 0, buffer.Length);
			BinaryReader binaryReader = new BinaryReader(memoryStream);
			// The record count is written to the caller's variable before decompression runs. The
			// caller therefore has it even when the decompressed result is null.
			noOfRecords = (int)binaryReader.ReadByte();
			int count = (int)binaryReader.ReadInt16();
			int length = (int)binaryReader.ReadInt16();
			// ReadBytes returns fewer bytes than length if the buffer is shorter than the header
			// claims. The shorter array is passed on as is.
			byte[] array = binaryReader.ReadBytes(length);
			return Compression.decompress(array, 1, count);
		}

		/// <summary>
		/// Decodes every record in one compressed multicast buffer. It returns null when
		/// decompression yields null. Otherwise it returns an array whose length equals the record
		/// count from the envelope. There is no catch here, unlike BuildForTCP, so a builder
		/// exception propagates to the caller and the partly filled array is lost.
		/// </summary>
		public static Packet[] BuildForMCast(byte[] buffer)
		{
			int count = 0;
			byte[] array = PacketBuilder.decompress(buffer, ref count);
			// A null result from Compression.decompress turns into a null result for the whole
			// buffer, not an empty array.
			if (array == null)
			{
				return null;
			}
			MemoryStream input = new MemoryStream(array, 0, array.Length);
			BinaryReader binaryReader = new BinaryReader(input);
			Packet[] array2 = new Packet[count];
			// Records sit back to back in the decompressed bytes with no per-record length. Each
			// builder must consume exactly the bytes of its own record, or every later record in
			// the buffer is read from the wrong offset.
			for (int i = 0; i < count; i++)
			{
				int num = (int)binaryReader.ReadByte();
				int exchange = (int)binaryReader.ReadByte();
				int num2 = (int)binaryReader.ReadByte();
				Packet packet;
				// This mirrors the TCP switch.
				switch (num2)
				{
				case 1:
					packet = PacketBuilder.BuildQuote(binaryReader, exchange);
					break;
				case 2:
					packet = PacketBuilder.BuildQuote2(binaryReader);
					break;
				case 3:
					packet = PacketBuilder.BuildIndex(binaryReader);
					break;
				case 4:
					packet = PacketBuilder.BuildMarketDepth(binaryReader, exchange);
					break;
				case 5:
					packet = PacketBuilder.BuildDerivative(binaryReader, exchange);
					break;
				case 6:
					packet = PacketBuilder.BuildCommodity(binaryReader, exchange);
					break;
				case 12:
					packet = PacketBuilder.BuildOpenInterest(binaryReader);
					break;
				case 13:
					packet = PacketBuilder.BuildQuote13(binaryReader);
					break;
				case 21:
					packet = PacketBuilder.BuildDPR(binaryReader);
					break;
				case 22:
					packet = PacketBuilder.BuildQuote22(binaryReader, exchange);
					break;
				case 23:
					packet = PacketBuilder.BuildQuote23(binaryReader);
					break;
				case 27:
					packet = PacketBuilder.BuildQuote27(binaryReader);
					break;
				case 28:
					packet = PacketBuilder.BuildCommodity28(binaryReader);
					break;
				case 29:
					packet = PacketBuilder.BuildCommodity29(binaryReader);
					break;
				case 32:
					packet = PacketBuilder.BuildQuote32(binaryReader);
					break;
				case 33:
					packet = PacketBuilder.BuildQuote37(binaryReader, true, exchange);
					break;
				case 34:
					packet = PacketBuilder.BuildQuote38(binaryReader, true, exchange);
					break;
				case 35:
					packet = PacketBuilder.BuildQuote35(binaryReader, true, exchange);
					break;
				case 37:
					packet = PacketBuilder.BuildQuote37(binaryReader, false, exchange);
					break;
				case 38:
					packet = PacketBuilder.BuildQuote38(binaryReader, false, exchange);
					break;
				case 39:
					packet = PacketBuilder.BuildQuote35(binaryReader, false, exchange);
					break;
				case 40:
					packet = PacketBuilder.BuildQuote39(binaryReader, exchange);
					break;
				case 41:
					packet = PacketBuilder.BuildQuote41(binaryReader, exchange);
					break;
				case 42:
					packet = PacketBuilder.BuildQuote42(binaryReader);
					break;
				case 49:
					packet = PacketBuilder.BuildQuote49(binaryReader, exchange);
					break;
				case 55:
					packet = PacketBuilder.BuildSpreadUpdate(binaryReader, exchange);
					break;
				case 63:
					packet = PacketBuilder.BuildIndex2(binaryReader);
					break;
				case 71:
				case 72:
				case 73:
					packet = PacketBuilder.BuildReport(binaryReader, num2);
					break;
				case 81:
					packet = PacketBuilder.BuildSecurityStatus(binaryReader, num2);
					break;
				case 91:
					packet = PacketBuilder.BuildAuctionInquery(binaryReader);
					break;
				case 92:
					packet = PacketBuilder.BuildAuctionStatus(binaryReader);
					break;
				case 101:
					packet = PacketBuilder.BuildSessionNumber(binaryReader);
					break;
				case 102:
					packet = PacketBuilder.BuildSessionList(binaryReader);
					break;
				case 105:
					packet = PacketBuilder.BuildBroadcastMessage(binaryReader);
					break;
				default:
					packet = null;
					break;
				}
				// Slots whose transcode is not listed stay null. Callers iterating the result must
				// skip null elements as well as handle a null array.
				if (packet != null)
				{
					packet.Exchange = exchange;
					array2[i] = packet;
				}
			}
			return array2;
		}

		/// <summary>
		/// Decodes a message addressed to a client. The layout is one leading byte that is consumed
		/// but not kept, a one-byte length and that many UTF-8 bytes of client code, then an Int16
		/// length and the message bytes. The message length is read as a signed Int16, so it spans
		/// 0 to 32767 bytes.
		/// </summary>
		public static Packet BuildForUnsolicited(BinaryReader br)
		{
			UnsolicitedPacket unsolicitedPacket = new UnsolicitedPacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			unsolicitedPacket.ClientCode = Encoding.UTF8.GetString(bytes);
			int count2 = (int)br.ReadInt16();
			byte[] bytes2 = br.ReadBytes(count2);
			unsolicitedPacket.Message = Encoding.UTF8.GetString(bytes2);
			return unsolicitedPacket;
		}

		/// <summary>
		/// The message length is a single byte, so a broadcast text carries at most 255 UTF-8
		/// bytes.
		/// </summary>
		private static Packet BuildBroadcastMessage(BinaryReader br)
		{
			BroadcastPacket broadcastPacket = new BroadcastPacket();
			// This leading byte is consumed so that the next byte read is the length prefix. Most
			// builders below start the same way, reading the discarded byte, then a length byte,
			// then that many bytes of UTF-8 scrip code.
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			broadcastPacket.Message = Encoding.UTF8.GetString(bytes);
			return broadcastPacket;
		}

		/// <summary>
		/// Reads five Int32 prices and an Int64 timestamp after the scrip code, followed by a flag
		/// byte. CurrentClosePrice follows only when the flag is exactly 1. Any other flag value
		/// means the record ends there and CurrentClosePrice keeps its default.
		/// </summary>
		private static Packet BuildIndex(BinaryReader br)
		{
			IndexPacket indexPacket = new IndexPacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			indexPacket.ScripCode = Encoding.UTF8.GetString(bytes);
			indexPacket.LastTradedPrice = br.ReadInt32();
			indexPacket.ClosePrice = br.ReadInt32();
			indexPacket.HighPrice = br.ReadInt32();
			indexPacket.LowPrice = br.ReadInt32();
			indexPacket.OpenPrice = br.ReadInt32();
			indexPacket.Timestamp = br.ReadInt64();
			// The flag decides whether four more bytes belong to this record. With flag 0 the
			// record is 4 bytes shorter than with flag 1.
			int num2 = (int)br.ReadByte();
			if (num2 == 1)
			{
				indexPacket.CurrentClosePrice = br.ReadInt32();
			}
			return indexPacket;
		}

		/// <summary>
		/// Uses the same layout as BuildIndex plus two Int32 previous-day prices at the end. Those
		/// two prices are read after the optional close price, so their offset depends on the flag.
		/// With flag 0 they start right after the flag byte, and with flag 1 they start 4 bytes
		/// later.
		/// </summary>
		private static Packet BuildIndex2(BinaryReader br)
		{
			IndexPacket indexPacket = new IndexPacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			indexPacket.ScripCode = Encoding.UTF8.GetString(bytes);
			indexPacket.LastTradedPrice = br.ReadInt32();
			indexPacket.ClosePrice = br.ReadInt32();
			indexPacket.HighPrice = br.ReadInt32();
			indexPacket.LowPrice = br.ReadInt32();
			indexPacket.OpenPrice = br.ReadInt32();
			indexPacket.Timestamp = br.ReadInt64();
			int num2 = (int)br.ReadByte();
			if (num2 == 1)
			{
				indexPacket.CurrentClosePrice = br.ReadInt32();
			}
			indexPacket.PrevDayHighPrice = br.ReadInt32();
			indexPacket.PrevDayLowPrice = br.ReadInt32();
			return indexPacket;
		}

		/// <summary>
		/// Decodes the full quote for transcode 1. After the scrip code come 16 Int32 fields and
		/// one Int64 timestamp, 16 × 4 + 8 = 72 bytes, in exactly this order. Total buy and sell
		/// are Int32 here for every exchange.
		/// </summary>
		private static Packet BuildQuote(BinaryReader br, int exchange)
		{
			QuotePacket quotePacket = new QuotePacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			quotePacket.ScripCode = Encoding.UTF8.GetString(bytes);
			quotePacket.LastTradedPrice = br.ReadInt32();
			quotePacket.ClosePrice = br.ReadInt32();
			quotePacket.BestBuyPrice = br.ReadInt32();
			quotePacket.BestBuyQty = br.ReadInt32();
			quotePacket.BestSellPrice = br.ReadInt32();
			quotePacket.BestSellQty = br.ReadInt32();
			quotePacket.TotalTradedQty = br.ReadInt32();
			quotePacket.HighPrice = br.ReadInt32();
			quotePacket.LowPrice = br.ReadInt32();
			quotePacket.OpenPrice = br.ReadInt32();
			quotePacket.LastTradedQty = br.ReadInt32();
			quotePacket.WeightedAveragePrice = br.ReadInt32();
			quotePacket.TotalBuy = br.ReadInt32();
			quotePacket.TotalSell = br.ReadInt32();
			quotePacket.LowerCircuit = br.ReadInt32();
			quotePacket.UpperCircuit = br.ReadInt32();
			quotePacket.Timestamp = br.ReadInt64();
			return quotePacket;
		}

		/// <summary>
		/// Transcode 13 carries no best buy or sell fields. Its order also differs from transcode
		/// 1: TotalTradedQty comes right after LastTradedPrice and ClosePrice comes after
		/// OpenPrice. That gives 12 Int32 fields and the timestamp, 56 bytes after the code.
		/// </summary>
		private static Packet BuildQuote13(BinaryReader br)
		{
			QuotePacket quotePacket = new QuotePacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			quotePacket.ScripCode = Encoding.UTF8.GetString(bytes);
			quotePacket.LastTradedPrice = br.ReadInt32();
			quotePacket.TotalTradedQty = br.ReadInt32();
			quotePacket.HighPrice = br.ReadInt32();
			quotePacket.LowPrice = br.ReadInt32();
			quotePacket.OpenPrice = br.ReadInt32();
			quotePacket.ClosePrice = br.ReadInt32();
			quotePacket.LastTradedQty = br.ReadInt32();
			quotePacket.WeightedAveragePrice = br.ReadInt32();
			quotePacket.TotalBuy = br.ReadInt32();
			quotePacket.TotalSell = br.ReadInt32();
			quotePacket.LowerCircuit = br.ReadInt32();
			quotePacket.UpperCircuit = br.ReadInt32();
			quotePacket.Timestamp = br.ReadInt64();
			// The filled QuotePacket is passed to a QuotePacket13, so the returned object's type
			// reflects transcode 13.
			return new QuotePacket13(quotePacket);
		}

		/// <summary>
		/// In transcode 23, LastTradedQty follows the timestamp instead of preceding the circuit
		/// limits, and an optional current close price closes the record. There are no best buy or
		/// sell fields and no totals.
		/// </summary>
		private static Packet BuildQuote23(BinaryReader br)
		{
			QuotePacket quotePacket = new QuotePacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			quotePacket.ScripCode = Encoding.UTF8.GetString(bytes);
			quotePacket.LastTradedPrice = br.ReadInt32();
			quotePacket.ClosePrice = br.ReadInt32();
			quotePacket.TotalTradedQty = br.ReadInt32();
			quotePacket.HighPrice = br.ReadInt32();
			quotePacket.LowPrice = br.ReadInt32();
			quotePacket.OpenPrice = br.ReadInt32();
			quotePacket.WeightedAveragePrice = br.ReadInt32();
			quotePacket.LowerCircuit = br.ReadInt32();
			quotePacket.UpperCircuit = br.ReadInt32();
			quotePacket.Timestamp = br.ReadInt64();
			// LastTradedQty is read after the Int64 timestamp here. Swapping these two reads would
			// misread both values and shift the flag byte.
			quotePacket.LastTradedQty = br.ReadInt32();
			int num2 = (int)br.ReadByte();
			if (num2 == 1)
			{
				quotePacket.CurrentClosePrice = br.ReadInt32();
			}
			return new QuotePacket23(quotePacket);
		}

		/// <summary>
		/// Uses the layout of transcode 23 without the two circuit-limit fields. The timestamp
		/// therefore directly follows WeightedAveragePrice.
		/// </summary>
		private static Packet BuildQuote27(BinaryReader br)
		{
			QuotePacket quotePacket = new QuotePacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			quotePacket.ScripCode = Encoding.UTF8.GetString(bytes);
			quotePacket.LastTradedPrice = br.ReadInt32();
			quotePacket.ClosePrice = br.ReadInt32();
			quotePacket.TotalTradedQty = br.ReadInt32();
			quotePacket.HighPrice = br.ReadInt32();
			quotePacket.LowPrice = br.ReadInt32();
			quotePacket.OpenPrice = br.ReadInt32();
			quotePacket.WeightedAveragePrice = br.ReadInt32();
			quotePacket.Timestamp = br.ReadInt64();
			quotePacket.LastTradedQty = br.ReadInt32();
			int num2 = (int)br.ReadByte();
			if (num2 == 1)
			{
				quotePacket.CurrentClosePrice = br.ReadInt32();
			}
			return new QuotePacket27(quotePacket);
		}

		/// <summary>
		/// Serves transcodes 35 (hasCircuitLimits true) and 39 (false). Two things change the
		/// record length. For exchange 6 the totals are two 8-byte doubles and for every other
		/// exchange they are two 4-byte ints, and the circuit limits add 8 bytes when present. For
		/// example, exchange 6 with limits carries 16 + 8 bytes in those parts, while exchange 2
		/// without limits carries 8.
		/// </summary>
		private static Packet BuildQuote35(BinaryReader br, bool hasCircuitLimits, int exchange)
		{
			QuotePacket quotePacket = new QuotePacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			quotePacket.ScripCode = Encoding.UTF8.GetString(bytes);
			quotePacket.LastTradedPrice = br.ReadInt32();
			quotePacket.ClosePrice = br.ReadInt32();
			quotePacket.TotalTradedQty = br.ReadInt32();
			quotePacket.HighPrice = br.ReadInt32();
			quotePacket.LowPrice = br.ReadInt32();
			quotePacket.OpenPrice = br.ReadInt32();
			quotePacket.WeightedAveragePrice = br.ReadInt32();
			quotePacket.BestBuyPrice = br.ReadInt32();
			quotePacket.BestBuyQty = br.ReadInt32();
			quotePacket.BestSellPrice = br.ReadInt32();
			quotePacket.BestSellQty = br.ReadInt32();
			// For exchange 6 only the D-suffixed totals are filled and TotalBuy and TotalSell keep
			// their defaults. For other exchanges the reverse holds.
			if (exchange == 6)
			{
				quotePacket.TotalBuyD = br.ReadDouble();
				quotePacket.TotalSellD = br.ReadDouble();
			}
			else
			{
				quotePacket.TotalBuy = br.ReadInt32();
				quotePacket.TotalSell = br.ReadInt32();
			}
			if (hasCircuitLimits)
			{
				quotePacket.LowerCircuit = br.ReadInt32();
				quotePacket.UpperCircuit = br.ReadInt32();
			}
			quotePacket.Timestamp = br.ReadInt64();
			quotePacket.LastTradedQty = br.ReadInt32();
			int num2 = (int)br.ReadByte();
			if (num2 == 1)
			{
				quotePacket.CurrentClosePrice = br.ReadInt32();
			}
			// True yields QuotePacket35. False yields QuotePacket39, the same type BuildQuote39
			// and BuildQuote49 return, so transcodes 39, 40 and 49 cannot be told apart by type
			// alone.
			if (hasCircuitLimits)
			{
				return new QuotePacket35(quotePacket);
			}
			return new QuotePacket39(quotePacket);
		}

		/// <summary>
		/// Decodes transcode 40. The bytes read match BuildQuote35 with hasCircuitLimits false,
		/// including the exchange 6 switch between double and Int32 totals.
		/// </summary>
		private static Packet BuildQuote39(BinaryReader br, int exchange)
		{
			QuotePacket quotePacket = new QuotePacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			quotePacket.ScripCode = Encoding.UTF8.GetString(bytes);
			quotePacket.LastTradedPrice = br.ReadInt32();
			quotePacket.ClosePrice = br.ReadInt32();
			quotePacket.TotalTradedQty = br.ReadInt32();
			quotePacket.HighPrice = br.ReadInt32();
			quotePacket.LowPrice = br.ReadInt32();
			quotePacket.OpenPrice = br.ReadInt32();
			quotePacket.WeightedAveragePrice = br.ReadInt32();
			quotePacket.BestBuyPrice = br.ReadInt32();
			quotePacket.BestBuyQty = br.ReadInt32();
			quotePacket.BestSellPrice = br.ReadInt32();
			quotePacket.BestSellQty = br.ReadInt32();
			if (exchange == 6)
			{
				quotePacket.TotalBuyD = br.ReadDouble();
				quotePacket.TotalSellD = br.ReadDouble();
			}
			else
			{
				quotePacket.TotalBuy = br.ReadInt32();
				quotePacket.TotalSell = br.ReadInt32();
			}
			quotePacket.Timestamp = br.ReadInt64();
			quotePacket.LastTradedQty = br.ReadInt32();
			int num2 = (int)br.ReadByte();
			if (num2 == 1)
			{
				quotePacket.CurrentClosePrice = br.ReadInt32();
			}
			return new QuotePacket39(quotePacket);
		}

		/// <summary>
		/// Uses the transcode 40 layout followed by four Int32 previous-day fields: high, low,
		/// traded quantity and open. They come after the optional current close price, so their
		/// position shifts by 4 bytes when the flag is 1.
		/// </summary>
		private static Packet BuildQuote49(BinaryReader br, int exchange)
		{
			QuotePacket quotePacket = new QuotePacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			quotePacket.ScripCode = Encoding.UTF8.GetString(bytes);
			quotePacket.LastTradedPrice = br.ReadInt32();
			quotePacket.ClosePrice = br.ReadInt32();
			quotePacket.TotalTradedQty = br.ReadInt32();
			quotePacket.HighPrice = br.ReadInt32();
			quotePacket.LowPrice = br.ReadInt32();
			quotePacket.OpenPrice = br.ReadInt32();
			quotePacket.WeightedAveragePrice = br.ReadInt32();
			quotePacket.BestBuyPrice = br.ReadInt32();
			quotePacket.BestBuyQty = br.ReadInt32();
			quotePacket.BestSellPrice = br.ReadInt32();
			quotePacket.BestSellQty = br.ReadInt32();
			if (exchange == 6)
			{
				quotePacket.TotalBuyD = br.ReadDouble();
				quotePacket.TotalSellD = br.ReadDouble();
			}
			else
			{
				quotePacket.TotalBuy = br.ReadInt32();
				quotePacket.TotalSell = br.ReadInt32();
			}
			quotePacket.Timestamp = br.ReadInt64();
			quotePacket.LastTradedQty = br.ReadInt32();
			int num2 = (int)br.ReadByte();
			if (num2 == 1)
			{
				quotePacket.CurrentClosePrice = br.ReadInt32();
			}
			quotePacket.PrevDayHighPrice = br.ReadInt32();
			quotePacket.PrevDayLowPrice = br.ReadInt32();
			quotePacket.PrevTotalTradedQty = br.ReadInt32();
			quotePacket.PrevDayOpenPrice = br.ReadInt32();
			return new QuotePacket39(quotePacket);
		}

		/// <summary>
		/// Serves transcodes 34 (hasCircuitLimits true) and 38 (false). The layout is like
		/// BuildQuote35 but without the total buy and sell fields, so the exchange number does not
		/// change the record size. True yields QuotePacket34 and false yields QuotePacket38.
		/// </summary>
		private static Packet BuildQuote38(BinaryReader br, bool hasCircuitLimits, int exchange)
		{
			QuotePacket quotePacket = new QuotePacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			quotePacket.ScripCode = Encoding.UTF8.GetString(bytes);
			quotePacket.LastTradedPrice = br.ReadInt32();
			quotePacket.ClosePrice = br.ReadInt32();
			quotePacket.TotalTradedQty = br.ReadInt32();
			quotePacket.HighPrice = br.ReadInt32();
			quotePacket.LowPrice = br.ReadInt32();
			quotePacket.OpenPrice = br.ReadInt32();
			quotePacket.WeightedAveragePrice = br.ReadInt32();
			quotePacket.BestBuyPrice = br.ReadInt32();
			quotePacket.BestBuyQty = br.ReadInt32();
			quotePacket.BestSellPrice = br.ReadInt32();
			quotePacket.BestSellQty = br.ReadInt32();
			if (hasCircuitLimits)
			{
				quotePacket.LowerCircuit = br.ReadInt32();
				quotePacket.UpperCircuit = br.ReadInt32();
			}
			quotePacket.Timestamp = br.ReadInt64();
			quotePacket.LastTradedQty = br.ReadInt32();
			int num2 = (int)br.ReadByte();
			if (num2 == 1)
			{
				quotePacket.CurrentClosePrice = br.ReadInt32();
			}
			if (hasCircuitLimits)
			{
				return new QuotePacket34(quotePacket);
			}
			return new QuotePacket38(quotePacket);
		}

		/// <summary>
		/// Serves transcodes 33 (hasCircuitLimits true) and 37 (false). The totals follow
		/// WeightedAveragePrice with no best buy or sell fields, and they are read as Int32 even
		/// for exchange 6. True yields QuotePacket33 and false yields QuotePacket37.
		/// </summary>
		private static Packet BuildQuote37(BinaryReader br, bool hasCircuitLimits, int exchange)
		{
			QuotePacket quotePacket = new QuotePacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			quotePacket.ScripCode = Encoding.UTF8.GetString(bytes);
			quotePacket.LastTradedPrice = br.ReadInt32();
			quotePacket.ClosePrice = br.ReadInt32();
			quotePacket.TotalTradedQty = br.ReadInt32();
			quotePacket.HighPrice = br.ReadInt32();
			quotePacket.LowPrice = br.ReadInt32();
			quotePacket.OpenPrice = br.ReadInt32();
			quotePacket.WeightedAveragePrice = br.ReadInt32();
			quotePacket.TotalBuy = br.ReadInt32();
			quotePacket.TotalSell = br.ReadInt32();
			if (hasCircuitLimits)
			{
				quotePacket.LowerCircuit = br.ReadInt32();
				quotePacket.UpperCircuit = br.ReadInt32();
			}
			quotePacket.Timestamp = br.ReadInt64();
			quotePacket.LastTradedQty = br.ReadInt32();
			int num2 = (int)br.ReadByte();
			if (num2 == 1)
			{
				quotePacket.CurrentClosePrice = br.ReadInt32();
			}
			if (hasCircuitLimits)
			{
				return new QuotePacket33(quotePacket);
			}
			return new QuotePacket37(quotePacket);
		}

		/// <summary>
		/// Transcode 28 reads seven Int32 price and volume fields, then OpenInterest as Int32, then
		/// the Int64 timestamp, 40 bytes after the code.
		/// </summary>
		private static Packet BuildCommodity28(BinaryReader br)
		{
			CommodityPacket commodityPacket = new CommodityPacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			commodityPacket.ScripCode = Encoding.UTF8.GetString(bytes);
			commodityPacket.LastTradedPrice = br.ReadInt32();
			commodityPacket.ClosePrice = br.ReadInt32();
			commodityPacket.TotalTradedQty = br.ReadInt32();
			commodityPacket.HighPrice = br.ReadInt32();
			commodityPacket.LowPrice = br.ReadInt32();
			commodityPacket.OpenPrice = br.ReadInt32();
			commodityPacket.WeightedAveragePrice = br.ReadInt32();
			commodityPacket.OpenInterest = br.ReadInt32();
			commodityPacket.Timestamp = br.ReadInt64();
			return new CommodityPacket28(commodityPacket);
		}

		/// <summary>
		/// Transcode 22 carries only the best bid and offer and the totals. That is 16 bytes of
		/// Int32 prices and quantities, then 16 bytes of doubles for exchange 6 or 8 bytes of ints
		/// otherwise.
		/// </summary>
		private static Packet BuildQuote22(BinaryReader br, int exchange)
		{
			QuotePacket quotePacket = new QuotePacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			quotePacket.ScripCode = Encoding.UTF8.GetString(bytes);
			quotePacket.BestBuyPrice = br.ReadInt32();
			quotePacket.BestBuyQty = br.ReadInt32();
			quotePacket.BestSellPrice = br.ReadInt32();
			quotePacket.BestSellQty = br.ReadInt32();
			if (exchange == 6)
			{
				quotePacket.TotalBuyD = br.ReadDouble();
				quotePacket.TotalSellD = br.ReadDouble();
			}
			else
			{
				quotePacket.TotalBuy = br.ReadInt32();
				quotePacket.TotalSell = br.ReadInt32();
			}
			return new QuotePacket22(quotePacket);
		}

		/// <summary>
		/// Transcode 32 carries only the four best bid and offer Int32 values, 16 bytes after the
		/// code, with no timestamp.
		/// </summary>
		private static Packet BuildQuote32(BinaryReader br)
		{
			QuotePacket quotePacket = new QuotePacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			quotePacket.ScripCode = Encoding.UTF8.GetString(bytes);
			quotePacket.BestBuyPrice = br.ReadInt32();
			quotePacket.BestBuyQty = br.ReadInt32();
			quotePacket.BestSellPrice = br.ReadInt32();
			quotePacket.BestSellQty = br.ReadInt32();
			return new QuotePacket32(quotePacket);
		}

		/// <summary>
		/// Transcode 41 carries only the totals. They are two doubles for exchange 6 and two Int32
		/// values for any other exchange.
		/// </summary>
		private static Packet BuildQuote41(BinaryReader br, int exchange)
		{
			QuotePacket quotePacket = new QuotePacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			quotePacket.ScripCode = Encoding.UTF8.GetString(bytes);
			if (exchange == 6)
			{
				quotePacket.TotalBuyD = br.ReadDouble();
				quotePacket.TotalSellD = br.ReadDouble();
			}
			else
			{
				quotePacket.TotalBuy = br.ReadInt32();
				quotePacket.TotalSell = br.ReadInt32();
			}
			return new QuotePacket41(quotePacket);
		}

		/// <summary>
		/// Transcode 42 carries four Int32 values, the circuit limits and then the 52-week high and
		/// low, with no timestamp.
		/// </summary>
		private static Packet BuildQuote42(BinaryReader br)
		{
			QuotePacket quotePacket = new QuotePacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			quotePacket.ScripCode = Encoding.UTF8.GetString(bytes);
			quotePacket.LowerCircuit = br.ReadInt32();
			quotePacket.UpperCircuit = br.ReadInt32();
			quotePacket.WeekHigh52 = br.ReadInt32();
			quotePacket.WeekLow52 = br.ReadInt32();
			return new QuotePacket42(quotePacket);
		}

		/// <summary>
		/// Decodes a spread update. The scrip code is the two leg tokens joined end to end, and it
		/// is split into equal halves. TotalBuy and TotalSell are Int16 values widened to int here,
		/// while TotalBuyVolume and TotalSellVolume are doubles.
		/// </summary>
		private static Packet BuildSpreadUpdate(BinaryReader br, int exchange)
		{
			string text = "";
			SpreadPacket spreadPacket = new SpreadPacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			text = Encoding.UTF8.GetString(bytes);
			spreadPacket.ScripCode = text;
			// For an 8-character code such as "AAAABBBB", num2 is 4, so Token1 is "AAAA" and
			// Token2 is "BBBB". An empty code gives num2 0 and two empty tokens.
			int num2 = text.Length / 2;
			spreadPacket.Token1 = text.Substring(0, num2);
			spreadPacket.Token2 = text.Substring(num2, num2);
			spreadPacket.TotalBuy = (int)br.ReadInt16();
			spreadPacket.TotalSell = (int)br.ReadInt16();
			spreadPacket.TradedVolume = br.ReadInt32();
			// Only the traded value is rounded, to two decimal places, so a wire value of
			// 1234.5678 is stored as 1234.57. The buy and sell volumes below are kept unrounded.
			spreadPacket.TotalTradedValue = Math.Round(br.ReadDouble(), 2);
			spreadPacket.TotalBuyVolume = br.ReadDouble();
			spreadPacket.TotalSellVolume = br.ReadDouble();
			spreadPacket.OpenPriceDifference = br.ReadInt32();
			spreadPacket.HighPriceDifference = br.ReadInt32();
			spreadPacket.LowPriceDifference = br.ReadInt32();
			spreadPacket.LastTradedPriceDifference = br.ReadInt32();
			spreadPacket.BestBuyPrice = br.ReadInt32();
			spreadPacket.BestBuyQty = br.ReadInt32();
			spreadPacket.BestSellPrice = br.ReadInt32();
			spreadPacket.BestSellQty = br.ReadInt32();
			spreadPacket.Timestamp = br.ReadInt64();
			return spreadPacket;
		}

		/// <summary>
		/// Transcode 29 reads the best bid and offer as Int32, followed by TotalBuy and TotalSell
		/// as doubles for every exchange.
		/// </summary>
		private static Packet BuildCommodity29(BinaryReader br)
		{
			CommodityPacket commodityPacket = new CommodityPacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			commodityPacket.ScripCode = Encoding.UTF8.GetString(bytes);
			commodityPacket.BestBuyPrice = br.ReadInt32();
			commodityPacket.BestBuyQty = br.ReadInt32();
			commodityPacket.BestSellPrice = br.ReadInt32();
			commodityPacket.BestSellQty = br.ReadInt32();
			commodityPacket.TotalBuy = br.ReadDouble();
			commodityPacket.TotalSell = br.ReadDouble();
			return new CommodityPacket29(commodityPacket);
		}

		/// <summary>
		/// Transcode 21 carries only the scrip code and the lower and upper circuit prices as two
		/// Int32 values.
		/// </summary>
		private static Packet BuildDPR(BinaryReader br)
		{
			DPRPacket dprPacket = new DPRPacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			dprPacket.ScripCode = Encoding.UTF8.GetString(bytes);
			dprPacket.LowerCircuit = br.ReadInt32();
			dprPacket.UpperCircuit = br.ReadInt32();
			return dprPacket;
		}

		/// <summary>
		/// Transcode 12 reads three Int32 values after the code, in the order open interest, last
		/// traded price and traded quantity.
		/// </summary>
		private static Packet BuildOpenInterest(BinaryReader br)
		{
			OpenInterestPacket openInterestPacket = new OpenInterestPacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			openInterestPacket.ScripCode = Encoding.UTF8.GetString(bytes);
			openInterestPacket.OpenInterest = br.ReadInt32();
			openInterestPacket.LastTradedPrice = br.ReadInt32();
			openInterestPacket.TotalTradedQty = br.ReadInt32();
			return openInterestPacket;
		}

		/// <summary>
		/// Transcode 2 interleaves fields: HighPrice, then TotalBuy, then LowPrice, then TotalSell.
		/// The read order must follow the wire exactly, even though it does not group related
		/// fields.
		/// </summary>
		private static Packet BuildQuote2(BinaryReader br)
		{
			QuotePacket quotePacket = new QuotePacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			quotePacket.ScripCode = Encoding.UTF8.GetString(bytes);
			quotePacket.LastTradedPrice = br.ReadInt32();
			quotePacket.HighPrice = br.ReadInt32();
			quotePacket.TotalBuy = br.ReadInt32();
			quotePacket.LowPrice = br.ReadInt32();
			quotePacket.TotalSell = br.ReadInt32();
			quotePacket.TotalTradedQty = br.ReadInt32();
			quotePacket.Timestamp = br.ReadInt64();
			return new QuotePacket2(quotePacket);
		}

		/// <summary>
		/// Transcode 6 reads 12 Int32 fields, then TotalBuy and TotalSell as doubles whatever the
		/// exchange, then LifeLow before LifeHigh, open interest, a double traded value and the
		/// timestamp.
		/// </summary>
		private static Packet BuildCommodity(BinaryReader br, int exchange)
		{
			CommodityPacket commodityPacket = new CommodityPacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			commodityPacket.ScripCode = Encoding.UTF8.GetString(bytes);
			commodityPacket.LastTradedPrice = br.ReadInt32();
			commodityPacket.ClosePrice = br.ReadInt32();
			commodityPacket.BestBuyPrice = br.ReadInt32();
			commodityPacket.BestBuyQty = br.ReadInt32();
			commodityPacket.BestSellPrice = br.ReadInt32();
			commodityPacket.BestSellQty = br.ReadInt32();
			commodityPacket.TotalTradedQty = br.ReadInt32();
			commodityPacket.HighPrice = br.ReadInt32();
			commodityPacket.LowPrice = br.ReadInt32();
			commodityPacket.OpenPrice = br.ReadInt32();
			commodityPacket.LastTradedQty = br.ReadInt32();
			commodityPacket.WeightedAveragePrice = br.ReadInt32();
			commodityPacket.TotalBuy = br.ReadDouble();
			commodityPacket.TotalSell = br.ReadDouble();
			commodityPacket.LifeLow = br.ReadInt32();
			commodityPacket.LifeHigh = br.ReadInt32();
			commodityPacket.OpenInterest = br.ReadInt32();
			commodityPacket.TotalTradedValue = br.ReadDouble();
			commodityPacket.Timestamp = br.ReadInt64();
			return commodityPacket;
		}

		/// <summary>
		/// Decodes a derivative record that carries two length-prefixed strings, its own code and
		/// then the underlying code. These are followed by a type byte stored as an int in
		/// IsFuture, 16 Int32 fields, the timestamp and a final byte for IsIndex.
		/// </summary>
		private static Packet BuildDerivative(BinaryReader br, int exchange)
		{
			DerivativePacket derivativePacket = new DerivativePacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			derivativePacket.ScripCode = Encoding.UTF8.GetString(bytes);
			// The first byte variable is reused as the length of the underlying code. Its earlier
			// value has no further use at this point.
			num = (int)br.ReadByte();
			bytes = br.ReadBytes(num);
			derivativePacket.UnderlyingScripCode = Encoding.UTF8.GetString(bytes);
			derivativePacket.IsFuture = (int)br.ReadByte();
			derivativePacket.LastTradedPrice = br.ReadInt32();
			derivativePacket.ClosePrice = br.ReadInt32();
			derivativePacket.BestBuyPrice = br.ReadInt32();
			derivativePacket.BestBuyQty = br.ReadInt32();
			derivativePacket.BestSellPrice = br.ReadInt32();
			derivativePacket.BestSellQty = br.ReadInt32();
			derivativePacket.TotalTradedQty = br.ReadInt32();
			derivativePacket.HighPrice = br.ReadInt32();
			derivativePacket.LowPrice = br.ReadInt32();
			derivativePacket.OpenPrice = br.ReadInt32();
			derivativePacket.LastTradedQty = br.ReadInt32();
			derivativePacket.LowerCircuit = br.ReadInt32();
			derivativePacket.UpperCircuit = br.ReadInt32();
			derivativePacket.WeightedAveragePrice = br.ReadInt32();
			derivativePacket.TotalBuy = br.ReadInt32();
			derivativePacket.TotalSell = br.ReadInt32();
			derivativePacket.Timestamp = br.ReadInt64();
			num = (int)br.ReadByte();
			// Only a final byte of exactly 1 sets IsIndex. A value of 0 or 2, for instance, leaves
			// it false.
			derivativePacket.IsIndex = (num == 1);
			return derivativePacket;
		}

		/// <summary>
		/// Decodes transcode 4 market depth. A scrip code of 8 or more characters is treated as a
		/// two-leg spread, and shorter codes as a single instrument. Both paths read a one-byte
		/// level count and then, for each level, buy price, buy quantity, sell price and sell
		/// quantity as Int32, followed by buy and sell order counts. For exchange 1, five levels
		/// take 5 × 24 = 120 bytes, while for exchange 2 they take 5 × 20 = 100.
		/// </summary>
		public static Packet BuildMarketDepth(BinaryReader br, int exchange)
		{
			// The leading byte is read only to advance the stream to the length prefix.
			br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			string @string = Encoding.UTF8.GetString(bytes);
			// The spread test is by length alone. A 10-character code gives two 5-character
			// tokens, while a 7-character code takes the single-instrument path below.
			if (@string.Length >= 8)
			{
				SpreadMarketDepthPacket spreadMarketDepthPacket = new SpreadMarketDepthPacket();
				spreadMarketDepthPacket.ScripCode = @string;
				int num = @string.Length / 2;
				spreadMarketDepthPacket.Token1 = @string.Substring(0, num);
				spreadMarketDepthPacket.Token2 = @string.Substring(num, num);
				// The level count is one byte, so 0 to 255 levels. A count of 0 yields empty
				// arrays and goes straight on to the timestamp.
				spreadMarketDepthPacket.NoOfRecords = (int)br.ReadByte();
				int[] array = new int[spreadMarketDepthPacket.NoOfRecords];
				int[] array2 = new int[spreadMarketDepthPacket.NoOfRecords];
				int[] array3 = new int[spreadMarketDepthPacket.NoOfRecords];
				int[] array4 = new int[spreadMarketDepthPacket.NoOfRecords];
				int[] array5 = new int[spreadMarketDepthPacket.NoOfRecords];
				int[] array6 = new int[spreadMarketDepthPacket.NoOfRecords];
				for (int i = 0; i < spreadMarketDepthPacket.NoOfRecords; i++)
				{
					array[i] = br.ReadInt32();
					array2[i] = br.ReadInt32();
					array3[i] = br.ReadInt32();
					array4[i] = br.ReadInt32();
					// Exchanges 1, 8, 9 and 10 send order counts as Int32. Every other exchange
					// sends them as Int16, which is widened here. This choice changes each level's
					// size by 4 bytes.
					if (exchange == 1 || exchange == 9 || exchange == 10 || exchange == 8)
					{
						array6[i] = br.ReadInt32();
						array5[i] = br.ReadInt32();
					}
					else
					{
						array6[i] = (int)br.ReadInt16();
						array5[i] = (int)br.ReadInt16();
					}
				}
				// The buy order count is read before the sell order count on each level, so array6
				// holds buy orders and array5 holds sell orders.
				spreadMarketDepthPacket.BuyOrders = array6;
				spreadMarketDepthPacket.BuyPrice = array;
				spreadMarketDepthPacket.BuyQty = array2;
				spreadMarketDepthPacket.SellOrders = array5;
				spreadMarketDepthPacket.SellPrice = array3;
				spreadMarketDepthPacket.SellQty = array4;
				spreadMarketDepthPacket.Timestamp = br.ReadInt64();
				// As in the quote builders, exchange 6 sends totals as doubles into the D-suffixed
				// fields and other exchanges send Int32 values.
				if (exchange == 6)
				{
					spreadMarketDepthPacket.TotalBuyD = br.ReadDouble();
					spreadMarketDepthPacket.TotalSellD = br.ReadDouble();
				}
				else
				{
					spreadMarketDepthPacket.TotalBuy = br.ReadInt32();
					spreadMarketDepthPacket.TotalSell = br.ReadInt32();
				}
				return spreadMarketDepthPacket;
			}
			// The single-instrument path has the same level layout and order-count width rule as
			// the spread path above.
			MarketDepthPacket marketDepthPacket = new MarketDepthPacket();
			marketDepthPacket.ScripCode = @string;
			marketDepthPacket.NoOfRecords = (int)br.ReadByte();
			int[] array7 = new int[marketDepthPacket.NoOfRecords];
			int[] array8 = new int[marketDepthPacket.NoOfRecords];
			int[] array9 = new int[marketDepthPacket.NoOfRecords];
			int[] array10 = new int[marketDepthPacket.NoOfRecords];
			int[] array11 = new int[marketDepthPacket.NoOfRecords];
			int[] array12 = new int[marketDepthPacket.NoOfRecords];
			for (int j = 0; j < marketDepthPacket.NoOfRecords; j++)
			{
				array7[j] = br.ReadInt32();
				array8[j] = br.ReadInt32();
				array9[j] = br.ReadInt32();
				array10[j] = br.ReadInt32();
				if (exchange == 1 || exchange == 9 || exchange == 10 || exchange == 8)
				{
					array12[j] = br.ReadInt32();
					array11[j] = br.ReadInt32();
				}
				else
				{
					array12[j] = (int)br.ReadInt16();
					array11[j] = (int)br.ReadInt16();
				}
			}
			marketDepthPacket.BuyOrders = array12;
			marketDepthPacket.BuyPrice = array7;
			marketDepthPacket.BuyQty = array8;
			marketDepthPacket.SellOrders = array11;
			marketDepthPacket.SellPrice = array9;
			marketDepthPacket.SellQty = array10;
			marketDepthPacket.Timestamp = br.ReadInt64();
			if (exchange == 6)
			{
				marketDepthPacket.TotalBuyD = br.ReadDouble();
				marketDepthPacket.TotalSellD = br.ReadDouble();
			}
			else
			{
				// On this path the two Int32 totals are optional. If reading them fails, for
				// example because the record ends at the timestamp, the exception is dropped and
				// the packet is returned with TotalBuy and TotalSell at their defaults.
				try
				{
					marketDepthPacket.TotalBuy = br.ReadInt32();
					marketDepthPacket.TotalSell = br.ReadInt32();
				}
				catch (Exception)
				{
				}
			}
			return marketDepthPacket;
		}

		/// <summary>
		/// Decodes report transcodes 71 to 73. The layout is an Int16 that is read past, a
		/// length-prefixed name whose part after the first '.' becomes GroupCode, and a one-byte
		/// record count. Each record is a length-prefixed code and four Int32 values, 16 bytes
		/// after the code.
		/// </summary>
		private static Packet BuildReport(BinaryReader br, int reportType)
		{
			string text = "";
			ReportsPacket reportsPacket = new ReportsPacket();
			reportsPacket.ReportType = reportType;
			int count = (int)br.ReadInt16();
			int count2 = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count2);
			text = Encoding.UTF8.GetString(bytes);
			// A name of "X.Y" gives GroupCode "Y", and with "X.Y.Z" only "Y" is kept. A name with
			// no '.' makes array[1] throw IndexOutOfRangeException, which BuildForTCP turns into a
			// null result.
			string[] array = text.Split(new char[] { '.' });
			reportsPacket.GroupCode = array[1];
			// The record count is a single byte, so a report holds at most 255 records. A count of
			// 0 gives an empty list, not null.
			int num = (int)br.ReadByte();
			List<Records> list = new List<Records>();
			for (int i = 0; i < num; i++)
			{
				string text2 = "";
				Records records = new Records();
				int count3 = (int)br.ReadByte();
				byte[] bytes2 = br.ReadBytes(count3);
				text2 = Encoding.UTF8.GetString(bytes2);
				records.ScripCode = text2;
				records.LastTradedPrice = br.ReadInt32();
				records.ClosePrice = br.ReadInt32();
				records.WeightedAveragePrice = br.ReadInt32();
				records.TotalTradedQty = br.ReadInt32();
				list.Add(records);
			}
			reportsPacket.Records = list;
			return reportsPacket;
		}

		/// <summary>
		/// The leading byte is skipped. MarketType and Session are each one byte, so both range
		/// from 0 to 255.
		/// </summary>
		private static Packet BuildSessionNumber(BinaryReader br)
		{
			SessionNumber sessionNumber = new SessionNumber();
			int num = (int)br.ReadByte();
			sessionNumber.MarketType = (int)br.ReadByte();
			sessionNumber.Session = (int)br.ReadByte();
			return sessionNumber;
		}

		/// <summary>
		/// Reads a one-byte count followed by that many two-byte pairs of exchange code and active
		/// session. A count of 3 therefore consumes 6 more bytes.
		/// </summary>
		private static Packet BuildSessionList(BinaryReader br)
		{
			SessionChangeList sessionChangeList = new SessionChangeList();
			int num = (int)br.ReadByte();
			int num2 = (int)br.ReadByte();
			List<SessionChange> list = new List<SessionChange>();
			for (int i = 0; i < num2; i++)
			{
				SessionChange sessionChange = new SessionChange();
				sessionChange.ExchangeCode = (int)br.ReadByte();
				sessionChange.ActiveSession = (int)br.ReadByte();
				list.Add(sessionChange);
			}
			sessionChangeList.SessionChanges = list;
			return sessionChangeList;
		}

		/// <summary>
		/// In this record ScripCode is an Int32 and the text identifier goes to ScripId. The Int16
		/// fields are signed, so a wire value of 0xFFFF becomes -1 once widened to int.
		/// </summary>
		private static Packet BuildAuctionInquery(BinaryReader br)
		{
			AuctionInquiry auctionInquiry = new AuctionInquiry();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			auctionInquiry.ScripId = Encoding.UTF8.GetString(bytes);
			auctionInquiry.AuctionNumber = (int)br.ReadInt16();
			auctionInquiry.AuctionStatus = (int)br.ReadInt16();
			auctionInquiry.InitiatorType = (int)br.ReadInt16();
			auctionInquiry.ScripCode = br.ReadInt32();
			auctionInquiry.TotalBidQty = br.ReadInt32();
			auctionInquiry.BestBuyPrice = br.ReadInt32();
			auctionInquiry.TotalSellQty = br.ReadInt32();
			auctionInquiry.BestSellPrice = br.ReadInt32();
			auctionInquiry.LastTradedPrice = br.ReadInt32();
			auctionInquiry.SessionNumber = (int)br.ReadInt16();
			return auctionInquiry;
		}

		private static Packet BuildAuctionStatus(BinaryReader br)
		{
			AuctionStatus auctionStatus = new AuctionStatus();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			auctionStatus.ScripCode = Encoding.UTF8.GetString(bytes);
			auctionStatus.AuctionNumber = (int)br.ReadInt16();
			auctionStatus.Auction_Status = (int)br.ReadInt16();
			auctionStatus.AuctionCode = (int)br.ReadByte();
			int count2 = (int)br.ReadByte();
			byte[] bytes2 = br.ReadBytes(count2);
			auctionStatus.ScripId = Encoding.UTF8.GetString(bytes2);
			// Series is a fixed two-byte field with no length prefix. It is always read, even when
			// its bytes are not meaningful text.
			byte[] bytes3 = br.ReadBytes(2);
			auctionStatus.Series = Encoding.UTF8.GetString(bytes3);
			// The message is optional. When the length byte is 0 nothing more is read and Message
			// keeps its default.
			int num2 = (int)br.ReadByte();
			if (num2 > 0)
			{
				byte[] bytes4 = br.ReadBytes(num2);
				auctionStatus.Message = Encoding.UTF8.GetString(bytes4);
			}
			return auctionStatus;
		}

		/// <summary>
		/// Builds a subscribe request for one scrip. The frame is 0xFF, a length byte, the Int16
		/// request code 81, a count of 1, the exchange byte, the code length and the ASCII code
		/// bytes. For the code "ABC" the length byte is 8 and the frame is 10 bytes long.
		/// </summary>
		public static byte[] BuildForAddScrip(int exchange, string scripCode)
		{
			MemoryStream memoryStream = new MemoryStream();
			BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
			// ASCII encoding turns any character outside 0 to 127 into '?', so non-ASCII codes are
			// sent altered.
			byte[] bytes = Encoding.ASCII.GetBytes(scripCode);
			// The 5 counts the Int16 request code (2 bytes) plus the count, exchange and
			// code-length bytes. The length therefore covers everything after itself. The cast
			// wraps modulo 256, so a code longer than 250 bytes gives a wrong length.
			byte value = (byte)(5 + bytes.Length);
			binaryWriter.Write(byte.MaxValue);
			binaryWriter.Write(value);
			// BinaryWriter writes the short little-endian, so 81 goes out as the bytes 0x51 0x00.
			binaryWriter.Write((short)81);
			binaryWriter.Write((byte)1);
			binaryWriter.Write((byte)exchange);
			binaryWriter.Write((byte)bytes.Length);
			binaryWriter.Write(bytes);
			return memoryStream.ToArray();
		}

		/// <summary>
		/// Subscribes several scrips in one frame. Each entry is an exchange byte, a length byte
		/// and the ASCII code, and all entries are prefixed by 0xFF, a length byte, request code 81
		/// and a one-byte entry count. For "AB" and "CDE" the payload is 4 + 5 = 9 bytes, the
		/// length byte is 12 and the frame is 14 bytes.
		/// </summary>
		public static byte[] BuildForAddScrip(int exchange, string[] scripCode)
		{
			MemoryStream memoryStream = new MemoryStream();
			BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
			foreach (string s in scripCode)
			{
				// Every entry repeats the same exchange byte. Sending scrips of two exchanges
				// needs two calls.
				binaryWriter.Write((byte)exchange);
				byte[] bytes = Encoding.ASCII.GetBytes(s);
				binaryWriter.Write((byte)bytes.Length);
				binaryWriter.Write(bytes);
			}
			byte[] array = memoryStream.ToArray();
			// The 3 counts the Int16 request code and the entry-count byte, so the length again
			// covers everything after itself. Payloads over 252 bytes wrap the byte, and more than
			// 255 codes wrap the count written below.
			byte value = (byte)(array.Length + 3);
			MemoryStream memoryStream2 = new MemoryStream();
			BinaryWriter binaryWriter2 = new BinaryWriter(memoryStream2);
			binaryWriter2.Write(byte.MaxValue);
			binaryWriter2.Write(value);
			binaryWriter2.Write((short)81);
			binaryWriter2.Write((byte)scripCode.Length);
			binaryWriter2.Write(array);
			return memoryStream2.ToArray();
		}

		/// <summary>
		/// Uses the same single-code frame as BuildForAddScrip, with request code 91 in place of
		/// 81. BuildForDeleteDerivativeChain sends the matching code 92.
		/// </summary>
		public static byte[] BuildForAddDerivativeChain(int exchange, string scripCode)
		{
			MemoryStream memoryStream = new MemoryStream();
			BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
			byte[] bytes = Encoding.ASCII.GetBytes(scripCode);
			byte value = (byte)(5 + bytes.Length);
			binaryWriter.Write(byte.MaxValue);
			binaryWriter.Write(value);
			binaryWriter.Write((short)91);
			binaryWriter.Write((byte)1);
			binaryWriter.Write((byte)exchange);
			binaryWriter.Write((byte)bytes.Length);
			binaryWriter.Write(bytes);
			return memoryStream.ToArray();
		}

		/// <summary>
		/// Uses the single-code frame with request code 94. BuildForDeleteOptionChain sends 96 for
		/// the same scrip.
		/// </summary>
		public static byte[] BuildForAddOptionChain(int exchange, string scripCode)
		{
			MemoryStream memoryStream = new MemoryStream();
			BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
			byte[] bytes = Encoding.ASCII.GetBytes(scripCode);
			byte value = (byte)(5 + bytes.Length);
			binaryWriter.Write(byte.MaxValue);
			binaryWriter.Write(value);
			binaryWriter.Write((short)94);
			binaryWriter.Write((byte)1);
			binaryWriter.Write((byte)exchange);
			binaryWriter.Write((byte)bytes.Length);
			binaryWriter.Write(bytes);
			return memoryStream.ToArray();
		}

		/// <summary>
		/// Uses the single-code frame with request code 93. BuildForDeleteFutureChain sends 95.
		/// </summary>
		public static byte[] BuildForAddFutureChain(int exchange, string scripCode)
		{
			MemoryStream memoryStream = new MemoryStream();
			BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
			byte[] bytes = Encoding.ASCII.GetBytes(scripCode);
			byte value = (byte)(5 + bytes.Length);
			binaryWriter.Write(byte.MaxValue);
			binaryWriter.Write(value);
			binaryWriter.Write((short)93);
			binaryWriter.Write((byte)1);
			binaryWriter.Write((byte)exchange);
			binaryWriter.Write((byte)bytes.Length);
			binaryWriter.Write(bytes);
			return memoryStream.ToArray();
		}

		/// <summary>
		/// Uses the single-code frame with request code 86. BuildForDeleteMarketDepth sends 87, and
		/// transcode 4 replies are decoded by BuildMarketDepth.
		/// </summary>
		public static byte[] BuildForAddMarketDepth(int exchange, string scripCode)
		{
			MemoryStream memoryStream = new MemoryStream();
			BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
			byte[] bytes = Encoding.ASCII.GetBytes(scripCode);
			byte value = (byte)(5 + bytes.Length);
			binaryWriter.Write(byte.MaxValue);
			binaryWriter.Write(value);
			binaryWriter.Write((short)86);
			binaryWriter.Write((byte)1);
			binaryWriter.Write((byte)exchange);
			binaryWriter.Write((byte)bytes.Length);
			binaryWriter.Write(bytes);
			return memoryStream.ToArray();
		}

		/// <summary>
		/// Uses the single-code frame with request code 83, the removal counterpart of code 81 used
		/// by both BuildForAddScrip overloads.
		/// </summary>
		public static byte[] BuildForDeleteScrip(int exchange, string scripCode)
		{
			MemoryStream memoryStream = new MemoryStream();
			BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
			byte[] bytes = Encoding.ASCII.GetBytes(scripCode);
			byte value = (byte)(5 + bytes.Length);
			binaryWriter.Write(byte.MaxValue);
			binaryWriter.Write(value);
			binaryWriter.Write((short)83);
			binaryWriter.Write((byte)1);
			binaryWriter.Write((byte)exchange);
			binaryWriter.Write((byte)bytes.Length);
			binaryWriter.Write(bytes);
			return memoryStream.ToArray();
		}

		/// <summary>
		/// Uses the single-code frame with request code 92, pairing with 91 from
		/// BuildForAddDerivativeChain.
		/// </summary>
		public static byte[] BuildForDeleteDerivativeChain(int exchange, string scripCode)
		{
			MemoryStream memoryStream = new MemoryStream();
			BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
			byte[] bytes = Encoding.ASCII.GetBytes(scripCode);
			byte value = (byte)(5 + bytes.Length);
			binaryWriter.Write(byte.MaxValue);
			binaryWriter.Write(value);
			binaryWriter.Write((short)92);
			binaryWriter.Write((byte)1);
			binaryWriter.Write((byte)exchange);
			binaryWriter.Write((byte)bytes.Length);
			binaryWriter.Write(bytes);
			return memoryStream.ToArray();
		}

		/// <summary>
		/// Uses the single-code frame with request code 95, pairing with 93 from
		/// BuildForAddFutureChain.
		/// </summary>
		public static byte[] BuildForDeleteFutureChain(int exchange, string scripCode)
		{
			MemoryStream memoryStream = new MemoryStream();
			BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
			byte[] bytes = Encoding.ASCII.GetBytes(scripCode);
			byte value = (byte)(5 + bytes.Length);
			binaryWriter.Write(byte.MaxValue);
			binaryWriter.Write(value);
			binaryWriter.Write((short)95);
			binaryWriter.Write((byte)1);
			binaryWriter.Write((byte)exchange);
			binaryWriter.Write((byte)bytes.Length);
			binaryWriter.Write(bytes);
			return memoryStream.ToArray();
		}

		/// <summary>
		/// Uses the single-code frame with request code 96, pairing with 94 from
		/// BuildForAddOptionChain.
		/// </summary>
		public static byte[] BuildForDeleteOptionChain(int exchange, string scripCode)
		{
			MemoryStream memoryStream = new MemoryStream();
			BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
			byte[] bytes = Encoding.ASCII.GetBytes(scripCode);
			byte value = (byte)(5 + bytes.Length);
			binaryWriter.Write(byte.MaxValue);
			binaryWriter.Write(value);
			binaryWriter.Write((short)96);
			binaryWriter.Write((byte)1);
			binaryWriter.Write((byte)exchange);
			binaryWriter.Write((byte)bytes.Length);
			binaryWriter.Write(bytes);
			return memoryStream.ToArray();
		}

		/// <summary>
		/// Uses the single-code frame with request code 87, pairing with 86 from
		/// BuildForAddMarketDepth.
		/// </summary>
		public static byte[] BuildForDeleteMarketDepth(int exchange, string scripCode)
		{
			MemoryStream memoryStream = new MemoryStream();
			BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
			byte[] bytes = Encoding.ASCII.GetBytes(scripCode);
			byte value = (byte)(5 + bytes.Length);
			binaryWriter.Write(byte.MaxValue);
			binaryWriter.Write(value);
			binaryWriter.Write((short)87);
			binaryWriter.Write((byte)1);
			binaryWriter.Write((byte)exchange);
			binaryWriter.Write((byte)bytes.Length);
			binaryWriter.Write(bytes);
			return memoryStream.ToArray();
		}

		/// <summary>
		/// Parses text lines of the form "timestamp,price,quantity" into tick records. A line that
		/// fails to parse is logged and skipped, so the list holds only good lines and may be
		/// empty.
		/// </summary>
		public static Packet BuildForTickCache(string responseString)
		{
			// Lines are split on the platform's Environment.NewLine. The response must use that
			// same separator, or the whole text is treated as one line.
			string[] array = responseString.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
			List<TickCacheQuoteRecords> list = new List<TickCacheQuoteRecords>();
			// The final segment is never parsed. For "100,2500,10" followed by a newline, the
			// split gives the line and an empty string, and only the line is read. If the text has
			// no trailing newline, its last real line is skipped.
			for (int i = 0; i < array.Length - 1; i++)
			{
				try
				{
					// Fields beyond the third are ignored. A line with fewer than three fields
					// throws IndexOutOfRangeException, and the catch below skips it.
					string[] array2 = array[i].Split(new char[] { ',' });
					TickCacheQuoteRecords tickCacheQuoteRecords = new TickCacheQuoteRecords();
					tickCacheQuoteRecords.TimeStamp = Convert.ToInt64(array2[0]);
					tickCacheQuoteRecords.LastTradedPrice = Convert.ToInt32(array2[1]);
					tickCacheQuoteRecords.TotalTradedQty = Convert.ToInt32(array2[2]);
					list.Add(tickCacheQuoteRecords);
				}
				catch (Exception ex)
				{
					Util.AddtoLogFile(ex.Message, "BuildForTickCache - isblank calue, Skipping.");
				}
			}
			return new TickCacheQuotePacket
			{
				TickCacheQuoteRecords = list
			};
		}

		/// <summary>
		/// Parses "timestamp,openInterest" lines in the same way as BuildForTickCache, with the
		/// same newline splitting, last-segment skip and per-line skip on parse failure.
		/// </summary>
		public static Packet BuildForOICache(string responseString)
		{
			string[] array = responseString.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
			List<OICacheRecords> list = new List<OICacheRecords>();
			for (int i = 0; i < array.Length - 1; i++)
			{
				try
				{
					string[] array2 = array[i].Split(new char[] { ',' });
					OICacheRecords oicacheRecords = new OICacheRecords();
					oicacheRecords.TimeStamp = Convert.ToInt64(array2[0]);
					oicacheRecords.OpenInterest = Convert.ToInt32(array2[1]);
					list.Add(oicacheRecords);
				}
				catch (Exception ex)
				{
					Util.AddtoLogFile(ex.Message, "BuildForOICache - isblank value.");
				}
			}
			return new OICachePacket
			{
				OICacheRecords = list
			};
		}

		/// <summary>
		/// Decodes which quote fields the receiver should treat as reset. After the scrip code come
		/// a one-byte pair count and that many (field id, flag) byte pairs. Ids 1 to 17 map to the
		/// Is* properties in quote field order.
		/// </summary>
		private static Packet BuildSecurityStatus(BinaryReader br, int transcode)
		{
			ResetQuotePacket resetQuotePacket = new ResetQuotePacket();
			int num = (int)br.ReadByte();
			int count = (int)br.ReadByte();
			byte[] bytes = br.ReadBytes(count);
			resetQuotePacket.ScripCode = Encoding.UTF8.GetString(bytes);
			int num2 = (int)br.ReadByte();
			int num3 = 0;
			for (int i = 0; i < num2; i++)
			{
				// For example, the pairs (1,1) and (9,0) set IsLastTradedPrice to true and leave
				// IsLowPrice at its default, because a zero flag skips the switch.
				num3 = (int)br.ReadByte();
				int num5 = (int)br.ReadByte();
				bool flag = false;
				// A flag is only ever set to true here, never cleared. Duplicate ids are harmless,
				// and ids outside 1 to 17 are read and ignored.
				if (num5 != 0)
				{
					flag = true;
					switch (num3)
					{
					case 1:
						resetQuotePacket.IsLastTradedPrice = flag;
						break;
					case 2:
						resetQuotePacket.IsClosePrice = flag;
						break;
					case 3:
						resetQuotePacket.IsBestBuyPrice = flag;
						break;
					case 4:
						resetQuotePacket.IsBestBuyQty = flag;
						break;
					case 5:
						resetQuotePacket.IsBestSellPrice = flag;
						break;
					case 6:
						resetQuotePacket.IsBestSellQty = flag;
						break;
					case 7:
						resetQuotePacket.IsTotalTradedQty = flag;
						break;
					case 8:
						resetQuotePacket.IsHighPrice = flag;
						break;
					case 9:
						resetQuotePacket.IsLowPrice = flag;
						break;
					case 10:
						resetQuotePacket.IsOpenPrice = flag;
						break;
					case 11:
						resetQuotePacket.IsLastTradedQty = flag;
						break;
					case 12:
						resetQuotePacket.IsWeightedAveragePrice = flag;
						break;
					case 13:
						resetQuotePacket.IsTotalBuy = flag;
						break;
					case 14:
						resetQuotePacket.IsTotalSell = flag;
						break;
					case 15:
						resetQuotePacket.IsLowerCircuit = flag;
						break;
					case 16:
						resetQuotePacket.IsUpperCircuit = flag;
						break;
					case 17:
						resetQuotePacket.IsTimestamp = flag;
						break;
					}
				}
			}
			return resetQuotePacket;
		}

		/// <summary>
		/// Zeroes the order-book fields of packets from a previous trading day that still report
		/// activity. If FlushOldMarketDepthFlag is false, the packet is returned untouched.
		/// Otherwise the packet's timestamp is converted with the exchange's rules and compared
		/// with Today. The packet is changed in place and the same object is returned.
		/// </summary>
		private static Packet CheckForThrottling(Packet packet, int exchange)
		{
			Packet result;
			if (!PacketBuilder.FlushOldMarketDepthFlag)
			{
				result = packet;
			}
			else
			{
				DateTime dateTime = Util.FromExchangeTime(packet.Timestamp, exchange);
				// Only a date mismatch leads to zeroing. A packet dated Today passes through
				// unchanged whatever its contents.
				if (dateTime.Date != PacketBuilder.Today)
				{
					if (packet is QuotePacket)
					{
						QuotePacket quotePacket = packet as QuotePacket;
						// Zeroing needs traded quantity above 0. With a stale date and
						// TotalTradedQty 500, the best bid and offer and all four totals become 0,
						// while prices such as LastTradedPrice are kept. With TotalTradedQty 0,
						// nothing changes.
						if (quotePacket.TotalTradedQty > 0)
						{
							quotePacket.BestBuyPrice = 0;
							quotePacket.BestBuyQty = 0;
							quotePacket.BestSellPrice = 0;
							quotePacket.BestSellQty = 0;
							quotePacket.TotalBuy = 0;
							quotePacket.TotalSell = 0;
							quotePacket.TotalBuyD = 0.0;
							quotePacket.TotalSellD = 0.0;
							result = quotePacket;
							return result;
						}
					}
					else if (packet is DerivativePacket)
					{
						DerivativePacket derivativePacket = packet as DerivativePacket;
						if (derivativePacket.TotalTradedQty > 0)
						{
							derivativePacket.BestBuyPrice = 0;
							derivativePacket.BestBuyQty = 0;
							derivativePacket.BestSellPrice = 0;
							derivativePacket.BestSellQty = 0;
							derivativePacket.TotalBuy = 0;
							derivativePacket.TotalSell = 0;
							derivativePacket.TotalBuyD = 0.0;
							derivativePacket.TotalSellD = 0.0;
							result = derivativePacket;
							return result;
						}
					}
					else if (packet is SpreadPacket)
					{
						SpreadPacket spreadPacket = packet as SpreadPacket;
						// Spread packets are tested on TradedVolume instead of TotalTradedQty.
						// Only their Int32 book fields and totals are cleared.
						if (spreadPacket.TradedVolume > 0)
						{
							spreadPacket.BestBuyPrice = 0;
							spreadPacket.BestBuyQty = 0;
							spreadPacket.BestSellPrice = 0;
							spreadPacket.BestSellQty = 0;
							spreadPacket.TotalBuy = 0;
							spreadPacket.TotalSell = 0;
							result = spreadPacket;
							return result;
						}
					}
					else if (packet is CommodityPacket)
					{
						CommodityPacket commodityPacket = packet as CommodityPacket;
						// Commodity packets are tested on the double TotalTradedValue. Both their
						// double totals and the D-suffixed totals are cleared.
						if (commodityPacket.TotalTradedValue > 0.0)
						{
							commodityPacket.BestBuyPrice = 0;
							commodityPacket.BestBuyQty = 0;
							commodityPacket.BestSellPrice = 0;
							commodityPacket.BestSellQty = 0;
							commodityPacket.TotalBuy = 0.0;
							commodityPacket.TotalSell = 0.0;
							commodityPacket.TotalBuyD = 0.0;
							commodityPacket.TotalSellD = 0.0;
							result = commodityPacket;
							return result;
						}
					}
				}
				result = packet;
			}
			return result;
		}

		/// <summary>
		/// Captured once when the class is first used. The comparison in CheckForThrottling stays
		/// tied to that date for the rest of the process.
		/// </summary>
		private static DateTime Today = DateTime.Today;

		/// <summary>
		/// Read by CheckForThrottling and defaults to false, so no zeroing happens until
		/// SetFlushOldMarketDepthFlag(true) is called or the field is assigned directly.
		/// </summary>
		public static bool FlushOldMarketDepthFlag = false;

		/// <summary>
		/// Defaults to false and is changed through SetAuthenticationflag or by assigning the
		/// public field directly.
		/// </summary>
		public static bool Auth_Enabled = false;
	}
}
