/*
 * Keeps an in-memory book of every scrip in one exchange segment and updates it from broadcast SH1
 * records. A Create overload fills ScripData from a binary master file or from a list of master
 * records. It sorts the scrip codes so that ScripData stays in ascending code order, parallel to
 * scripCodes, which lets LocateByScripCode binary-search a code to its slot. ProcessSH1Rec routes
 * each record by RecType into that slot's quotes, depth, open interest or chart history, then
 * returns a snapshot of the scrip for the caller to distribute. Market summaries, top-20 lists,
 * futures lookups and CSV reports all read the same ScripData array, so Create must run before any
 * of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace HelperUtility
{
	class ExchDataForIQS
	{
		public int IndexCodeStart;
		public int IndexCodeEnd;
		/// <summary>
		/// Ring position of the latest SH1 record. ProcessSH1Rec keeps it in the range
		/// 1..MaxSH1RecCnt by subtracting MaxSH1RecCnt once it passes that value, while SH1RecCnt
		/// keeps counting without wrapping.
		/// </summary>
		public int SH1WritePos;
		public int IndexCode;
		public int ScripCnt;
		/// <summary>
		/// Slot of IndexCode in ScripData, set by LocateByScripCode during Create, and negative if
		/// the code is absent. ComputeMarketSummary scans only the slots below it for non-'D'
		/// segments; because ScripData is sorted by code, those are the scrips whose codes are
		/// lower than the index code.
		/// </summary>
		public int IndexPos;
		public int MaxSH1RecCnt;
		/// <summary>
		/// Compared with lastSummaryRecTime in ComputeMarketSummary. This class only zeroes it in
		/// Create, so the summary rebuilds only after the owner advances it.
		/// </summary>
		public int LastDataRecTime;
		public int SH1RecCnt;
		public int MsgBaseNumber;
		public int DistributeCallCnt;
		public int CashRate;
		public int TradeCnt;
		public int PrevSH1RecCnt;
		public char Exch;
		public char ExchTypeShort;
		public byte ExchStatus;
		public bool Active;
		public bool IgnoreOptions;
		public bool CheckCashRate;
		public bool CheckTradeCnt;
		int masterRecordSize;
		/// <summary>
		/// One-entry cache for LocateByScripCode: the last code searched for and the slot that
		/// search returned, which may be negative.
		/// </summary>
		int lastSearchCode = -1;
		int lastSearchIndex = -1;
		/// <summary>
		/// Every scrip code in ascending order; position i holds ScripData[i].Code, and the binary
		/// searches depend on that.
		/// </summary>
		int[] scripCodes;
		int[] reservedCodes = new int[20];
		/// <summary>
		/// The value LastDataRecTime had when ComputeMarketSummary last built its lists.
		/// </summary>
		int lastSummaryRecTime;
		string masterFileName;
		/// <summary>
		/// Exchange text built from a 'J' record (start) and 'K' records (continuations), and
		/// handed out on an 'L' record.
		/// </summary>
		string exchangeMessage;
		internal string ExchType;
		internal string Precision;
		internal int Decmal;
		public int[] ReqDataForScrip = new int[0];
		/// <summary>
		/// Distinct non-zero expiry dates of non-option, non-spot derivatives, in ascending order;
		/// BuildExpiryDates fills it and sets ExpiryDateCnt to its length.
		/// </summary>
		public int[] ExpiryDates;
		public int ExpiryDateCnt;
		public int ReqDataForScripCnt = 0;
		/// <summary>
		/// -1 means no tick-by-tick or 15-minute history transfer is in progress. ProcessSH1Rec
		/// resets it to -1 when a transfer ends or announces zero records.
		/// </summary>
		public int ReceivingHistoryDataFor;
		public int HistoryRepeatClickCnt = 0;
		/// <summary>
		/// Same idle marker (-1) for the open-interest history transfers driven by 'P' to 'U'
		/// records.
		/// </summary>
		public int OI_ReceivingHistoryDataFor;
		public int OI_HistoryRepeatClickCnt = 0;
		/// <summary>
		/// Raised with the exchange character, the scrip code and its ScripData slot once that
		/// scrip's open-interest history is complete; the next two events do the same for tick
		/// history and 15-minute bars.
		/// </summary>
		internal event OnOiHistoryReceivedEventHandler OnOiHistoryReceived;
		internal event OnOiHistoryReceivedEventHandler OnTbtChartHistoryReceived;
		internal event OnOiHistoryReceivedEventHandler On15MinChtHistoryReceived;
		/// <summary>
		/// Cache for GetULToken: the last name looked up and the code found for it.
		/// </summary>
		string lastULTokenName = "";
		int lastULToken = -1;
		public TNewExchangeStatus ExchangeStatus;
		public TExchSummaryRecord ExchSummary;
		/// <summary>
		/// Rebuilt by ComputeMarketSummary: the top 20 by turnover, and the best 20 and worst 20 by
		/// percent change. Each is shorter when fewer scrips qualify.
		/// </summary>
		public TMArketSummaryIQSRecord[] ArrayTop20;
		public TMArketSummaryIQSRecord[] ArrayBest20;
		public TMArketSummaryIQSRecord[] ArrayWorst20;
		/// <summary>
		/// Scratch list of qualifying scrips inside ComputeMarketSummary, emptied once the three
		/// lists are built.
		/// </summary>
		public TMArketSummaryIQSRecord[] ArrayMSData;
		/// <summary>
		/// One entry per group found in the master list. Each entry holds the ScripData slots of
		/// scrips whose GroupMastersIDs bitmask has that group's bit set. Only the list-based
		/// Create fills it.
		/// </summary>
		public TMarketSummaryForGroupsRec[] GroupWiseMS;
		public ScripData_Record[] ScripData;
		internal TNewExchangesMO ThisExch;

		/// <summary>
		/// Prepares the segment from a binary master file. It zeroes the counters and the exchange
		/// summary, loads ScripData, then looks up the index scrip. The load must come first
		/// because LocateByScripCode searches scripCodes, which the load builds.
		/// </summary>
		public void Create(char Iexch, string IExchType, char IExchTypeShort, string IMasterFileName, int ICodeStart, int ICodeEnd, int ISh1Size)
		{
			Exch = Iexch;
			ExchType = IExchType;
			ExchTypeShort = IExchTypeShort;
			masterFileName = IMasterFileName;
			// -1 marks both history transfers as idle.
			ReceivingHistoryDataFor = -1;
			OI_ReceivingHistoryDataFor = -1;
			Active = false;
			ExchangeStatus = TNewExchangeStatus.nesNone;
			SH1WritePos = 0;
			SH1RecCnt = 0;
			PrevSH1RecCnt = 0;
			LastDataRecTime = 0;
			lastSummaryRecTime = 0;
			MaxSH1RecCnt = ISh1Size;
			ScripCnt = 0;
			ScripData = null;
			ExchSummary.LastRecTime = 0;
			ExchSummary.Adv = 0;
			ExchSummary.Dec = 0;
			ExchSummary.Same = 0;
			ExchSummary.NewHigh = 0;
			ExchSummary.NewLow = 0;
			ExchSummary.AdvVal = 0;
			ExchSummary.DecVal = 0;
			ExchSummary.SameVal = 0;
			ExchSummary.SameVal = 0;
			ExchSummary.CumExchQty = 0;
			ExchSummary.PrevCumExchQty = 0;
			ExchSummary.CumExchValue = 0;
			ExchSummary.PrevCumExchValue = 0;
			ExchSummary.LastRecTime = 0;
			// Replaces ScripData and scripCodes, so IndexPos has to be computed after this call.
			LoadMasterFromFile();
			IndexCode = ICodeStart;
			IndexPos = LocateByScripCode(IndexCode);
			IndexCodeStart = ICodeStart;
			IndexCodeEnd = ICodeEnd;
			DistributeCallCnt = 0;
			// Twenty default slots that ComputeMarketSummary later resizes to the number of
			// qualifying scrips.
			ArrayTop20 = new TMArketSummaryIQSRecord[20];
			ArrayBest20 = new TMArketSummaryIQSRecord[20];
			ArrayWorst20 = new TMArketSummaryIQSRecord[20];
		}

		/// <summary>
		/// "EQUITY" and "EQ" select the equity record layout; every other type string is read with
		/// the derivative layout.
		/// </summary>
		private void LoadMasterFromFile()
		{
			if (ExchType == "EQUITY" || ExchType == "EQ")
				LoadEquityMasterFile();
			else
				LoadDerivMasterFile();
		}

		private void LoadEquityMasterFile()
		{
            // FileShare.ReadWrite lets other handles keep reading and writing the file while it is
            // open here.
            System.IO.FileStream fileStream = new System.IO.FileStream(masterFileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
            // Record size is the marshalled size of the struct, so the file is read as
            // back-to-back fixed-length records.
            masterRecordSize = Marshal.SizeOf(new Equity_Master_Record());
            // Counts whole records only: a 1000-byte file with 96-byte records gives 10 scrips,
            // and the trailing 40 bytes are never read.
            ScripCnt = (int)((double)fileStream.Length / (double)masterRecordSize);
            ScripData = new ScripData_Record[ScripCnt];
            scripCodes = new int[ScripCnt];
            Equity_Master_Record[] emrArray = new Equity_Master_Record[ScripCnt];
            // Reads the records in file order and collects their codes unsorted.
            for (int index = 0; index < ScripCnt; ++index)
            {
                emrArray[index] = fileStream.ReadStruct<Equity_Master_Record>();
                scripCodes[index] = emrArray[index].ExchCode;
            }
            fileStream.Close();
            // An empty file leaves ScripCnt at 0 and both arrays empty.
            if (scripCodes.Length <= 0)
                return;
            // After sorting, each record's slot is found by searching for its code, so ScripData
            // ends up in code order whatever the file order. For example, file codes 500, 20 and
            // 310 land in slots 2, 0 and 1.
            Array.Sort(scripCodes);
            for (int index1 = 0; index1 < ScripCnt; ++index1)
            {
                int index2 = Array.BinarySearch(scripCodes, emrArray[index1].ExchCode);
                // Reset comes first because it allocates the per-scrip arrays (depth levels, TGS
                // status) that later code indexes into.
                ResetScripData(index2);
                ScripData[index2].Exch = emrArray[index1].Exch;
                ScripData[index2].Code = emrArray[index1].ExchCode;
                ScripData[index2].NameLength = emrArray[index1].Length;
                ScripData[index2].Name = emrArray[index1].Name.ToCharArray();
                // The equity record has no separate description, so Desc repeats the name with the
                // same length.
                ScripData[index2].DescLength = emrArray[index1].Length;
                ScripData[index2].Desc = emrArray[index1].Name.ToCharArray();
            }
        }

		/// <summary>
		/// Same two-pass load as the equity reader, but with the derivative layout. That layout
		/// also carries the underlying token, instrument and option type, expiry, strike,
		/// corporate-action level and lot size.
		/// </summary>
		private void LoadDerivMasterFile()
		{
            System.IO.FileStream fileStream = new System.IO.FileStream(masterFileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
            masterRecordSize = Marshal.SizeOf(new Deriv_Master_Record());
            ScripCnt = (int)((double)fileStream.Length / (double)masterRecordSize);
            ScripData = new ScripData_Record[ScripCnt];
            scripCodes = new int[ScripCnt];
            Deriv_Master_Record[] dmrArray = new Deriv_Master_Record[ScripCnt];
            for (int index = 0; index < ScripCnt; ++index)
            {
                dmrArray[index] = fileStream.ReadStruct<Deriv_Master_Record>();
                scripCodes[index] = dmrArray[index].code;
            }
            fileStream.Close();
            if (scripCodes.Length <= 0)
                return;
            Array.Sort(scripCodes);
            for (int index1 = 0; index1 < ScripCnt; ++index1)
            {
                // Search over the sorted codes gives the slot, keeping ScripData parallel to
                // scripCodes.
                int index2 = Array.BinarySearch(scripCodes, dmrArray[index1].code);
                ResetScripData(index2);
                ScripData[index2].Exch = dmrArray[index1].exch;
                ScripData[index2].Code = dmrArray[index1].code;
                ScripData[index2].NameLength = dmrArray[index1].Length;
                ScripData[index2].Name = dmrArray[index1].name.ToCharArray();
                // Unlike equities, derivative records carry their own description and description
                // length.
                ScripData[index2].DescLength = dmrArray[index1].DescLength;
                ScripData[index2].Desc = dmrArray[index1].Desc.ToCharArray();
                ScripData[index2].ULToken = dmrArray[index1].ULToken;
                ScripData[index2].OFISType = dmrArray[index1].OFISType;
                ScripData[index2].CPType = dmrArray[index1].CPType;
                ScripData[index2].ExpiryDate = dmrArray[index1].ExpiryDate;
                ScripData[index2].StrikePrice = dmrArray[index1].StrikePrice;
                ScripData[index2].CALevel = dmrArray[index1].CALevel;
                ScripData[index2].MinimumLotQuantity = dmrArray[index1].MinimumLotQuantity;
            }
        }

		/// <summary>
		/// Broadcaster Related V2.6
		/// </summary>
		public void Create(char Iexch, string IExchType, char IExchTypeShort, string IMasterFileName,
	   int ICodeStart, int ICodeEnd, int ISh1Size, List<object> Master, TNewExchangesMO thisExch)
		{
			// Takes master records that are already in memory, plus the exchange value stamped on
			// every result. Exchanges 'C' and 'E' get four decimals and all others two; Precision
			// is the matching numeric format string.
			Exch = Iexch;
			ExchType = IExchType;
			ExchTypeShort = IExchTypeShort;
			masterFileName = IMasterFileName;
			// ThisExch is copied into Exch and ExchMktMov of each record that ProcessSH1Rec
			// returns.
			ThisExch = thisExch;
			if (Exch == 'C' || Exch == 'E')
			{
				Decmal = 4;
				Precision = "0.0000";
			}
			else
			{
				Decmal = 2;
				Precision = "0.00";
			}
			ReceivingHistoryDataFor = -1;
			OI_ReceivingHistoryDataFor = -1;
			Active = false;
			ExchangeStatus = TNewExchangeStatus.nesNone;
			SH1WritePos = 0;
			SH1RecCnt = 0;
			PrevSH1RecCnt = 0;
			LastDataRecTime = 0;
			lastSummaryRecTime = 0;
			MaxSH1RecCnt = ISh1Size;
			ScripCnt = 0;
			ScripData = null;
			ExchSummary.LastRecTime = 0;
			ExchSummary.Adv = 0;
			ExchSummary.Dec = 0;
			ExchSummary.Same = 0;
			ExchSummary.NewHigh = 0;
			ExchSummary.NewLow = 0;
			ExchSummary.AdvVal = 0;
			ExchSummary.DecVal = 0;
			ExchSummary.SameVal = 0;
			ExchSummary.SameVal = 0;
			ExchSummary.CumExchQty = 0;
			ExchSummary.PrevCumExchQty = 0;
			ExchSummary.CumExchValue = 0;
			ExchSummary.PrevCumExchValue = 0;
			ExchSummary.LastRecTime = 0;
			// Same dispatch as the file loader, with each list item holding either an equity or a
			// derivative record.
			LoadMasterFromList(Master);
			IndexCode = ICodeStart;
			// Works only after the list load, since the search runs over the freshly built
			// scripCodes.
			IndexPos = LocateByScripCode(IndexCode);
			IndexCodeStart = ICodeStart;
			IndexCodeEnd = ICodeEnd;
			DistributeCallCnt = 0;
			ArrayTop20 = new TMArketSummaryIQSRecord[20];
			ArrayBest20 = new TMArketSummaryIQSRecord[20];
			ArrayWorst20 = new TMArketSummaryIQSRecord[20];
			// Groups come from scrips with a non-zero GrpId, ordered by GrpId. Each such scrip
			// acts as its group's own record and supplies the group ID, the index code and the
			// group name from its description.
			int j = 0;
			var GroupMasters = ScripData.AsEnumerable().Where(n => n.GrpId != 0).OrderBy(a => a.GrpId).Distinct().ToArray();
			this.GroupWiseMS = new TMarketSummaryForGroupsRec[GroupMasters.Count()];
			foreach (var g in GroupMasters)
			{
				this.GroupWiseMS[j].GroupID = g.GrpId;
				this.GroupWiseMS[j].GroupIndexCode = g.Code;
				this.GroupWiseMS[j].GroupName =
					new String(g.Desc, 0, g.DescLength);
				this.GroupWiseMS[j].ExPos
					= this.Exch.GetExchPosOnCode(this.GroupWiseMS[j].GroupIndexCode);
				// Per-group top, best and worst lists start empty.
				this.GroupWiseMS[j].ArrayTop20 = new TMArketSummaryIQSRecord[0];
				this.GroupWiseMS[j].ArrayBest20 = new TMArketSummaryIQSRecord[0];
				this.GroupWiseMS[j].ArrayWorst20 = new TMArketSummaryIQSRecord[0];
				j++;
			}
			// Builds each group's member list by scanning every scrip once per group.
			int cnt = 0;
			for (int y = 0; y < GroupWiseMS.Length; y++)
			{
				cnt = 0;
				for (int d = 0; d < ScripData.Length; d++)
				{
					// Bit test: OR-ing in bit GroupID leaves the mask unchanged only when that bit
					// is already set. With GroupID 3 the bit is 8; a mask of 13 (binary 1101)
					// stays 13 and the scrip joins, while 5 (0101) becomes 13 and the scrip is
					// skipped.
					long bitwisePowerOfTwo = Convert.ToInt64(Math.Pow(2, GroupWiseMS[y].GroupID));
					long bitwiseResultofLogicalAndOperationbtwGrpMastAndPwrOfTwo =
						(ScripData[d].GroupMastersIDs | bitwisePowerOfTwo);
					if (bitwiseResultofLogicalAndOperationbtwGrpMastAndPwrOfTwo == ScripData[d].GroupMastersIDs)
					{
						// ScPos grows by one slot per member and holds ScripData positions in
						// ascending code order.
						Array.Resize<int>(ref this.GroupWiseMS[y].ScPos, cnt + 1);
						this.GroupWiseMS[y].ScPos[cnt] = d;
						cnt++;
					}
				}
			}
		}

		private void LoadMasterFromList(List<object> a)
		{
			// Same type check as the file loader: "EQ" or "EQUITY" selects equities, and anything
			// else is treated as derivatives.
			if (ExchType == "EQ" || ExchType == "EQUITY")
				LoadEquityMaster(a);
			else
				LoadDerivMaster(a);
		}

		/// <summary>
		/// Each list item must be a MoMasterRecord; an item of any other type makes the cast throw
		/// InvalidCastException.
		/// </summary>
		private void LoadEquityMaster(List<object> a)
		{
            ScripCnt = a.Count;
            scripCodes = new int[ScripCnt];
            ScripData = new ScripData_Record[ScripCnt];
            object obj;
            for (int index = 0; index < ScripCnt; ++index)
            {
                obj = a[index];
                MoMasterRecord moMasterRecord = (MoMasterRecord)obj;
                scripCodes[index] = moMasterRecord.EqRec.ExchCode;
            }
            // An empty list leaves ScripCnt at 0 and both arrays empty.
            if (scripCodes.Length <= 0)
                return;
            Array.Sort(scripCodes);
            for (int index1 = 0; index1 < ScripCnt; ++index1)
            {
                obj = a[index1];
                MoMasterRecord moMasterRecord = (MoMasterRecord)obj;
                // Slot comes from a search over the sorted codes, as in the file loaders.
                int index2 = IntellectExtensions.BinarySearch(scripCodes, moMasterRecord.EqRec.ExchCode);
                ResetScripData(index2);
                ScripData[index2].Exch = moMasterRecord.EqRec.Exch;
                ScripData[index2].Code = moMasterRecord.EqRec.ExchCode;
                ScripData[index2].NameLength = moMasterRecord.EqRec.Length;
                // Name is padded to 12 characters and Desc to 50, so later reads of new
                // string(Name, 0, NameLength) stay inside the array. DescLength counts only the
                // trimmed full name.
                ScripData[index2].Name = moMasterRecord.EqRec.Name.PadRight(12).ToCharArray();
                ScripData[index2].DescLength = (byte)moMasterRecord.EqRec.FullName.Trim().Length;
                ScripData[index2].Desc = moMasterRecord.EqRec.FullName.PadRight(50).ToCharArray();
                ScripData[index2].MinimumLotQuantity = moMasterRecord.EqRec.MarketLot;
                ScripData[index2].Multiplier = moMasterRecord.EqRec.Multiplier;
                // GroupMaster is the membership bitmask read by the group builder and by
                // GetMarketSummary; a non-zero GroupId marks a group's own record.
                ScripData[index2].GroupMastersIDs = moMasterRecord.GroupMaster;
                ScripData[index2].GrpId = moMasterRecord.GroupId;
                ScripData[index2].SectorLength = moMasterRecord.EqRec.SectorLength;
                ScripData[index2].Sector = moMasterRecord.EqRec.Sector.ToCharArray();
                ScripData[index2].TickSize = moMasterRecord.EqRec.TickSize;
                ScripData[index2].ISINLength = moMasterRecord.EqRec.ISINLength;
                ScripData[index2].ISIN = moMasterRecord.EqRec.ISIN.ToCharArray();
                // For equities, all five TGS status slots are set to 1 only when the scrip has a
                // sector. This depends on ResetScripData having allocated TGSStatus just above.
                if (ScripData[index2].SectorLength > 0)
                {
                    for (int index3 = 0; index3 < ScripData[index2].TGSStatus.Length; ++index3)
                        ScripData[index2].TGSStatus[index3] = 1;
                }
            }
        }

		private void LoadDerivMaster(List<object> a)
		{
            // Derivative counterpart of LoadEquityMaster; each item's FoRec supplies the code and
            // contract fields.
            ScripCnt = a.Count;
            scripCodes = new int[ScripCnt];
            ScripData = new ScripData_Record[ScripCnt];
            object obj;
            for (int index = 0; index < ScripCnt; ++index)
            {
                obj = a[index];
                MoMasterRecord moMasterRecord = (MoMasterRecord)obj;
                scripCodes[index] = moMasterRecord.FoRec.code;
            }
            if (scripCodes.Length <= 0)
                return;
            Array.Sort(scripCodes);
            for (int index1 = 0; index1 < ScripCnt; ++index1)
            {
                obj = a[index1];
                MoMasterRecord moMasterRecord = (MoMasterRecord)obj;
                int index2 = IntellectExtensions.BinarySearch(scripCodes, moMasterRecord.FoRec.code);
                ResetScripData(index2);
                ScripData[index2].Exch = moMasterRecord.FoRec.exch;
                ScripData[index2].Code = moMasterRecord.FoRec.code;
                ScripData[index2].NameLength = moMasterRecord.FoRec.Length;
                ScripData[index2].Name = moMasterRecord.FoRec.name.PadRight(12).ToCharArray();
                ScripData[index2].DescLength = moMasterRecord.FoRec.DescLength;
                ScripData[index2].Desc = moMasterRecord.FoRec.Desc.PadRight(50).ToCharArray();
                ScripData[index2].ULToken = moMasterRecord.FoRec.ULToken;
                ScripData[index2].OFISType = moMasterRecord.FoRec.OFISType;
                ScripData[index2].CPType = moMasterRecord.FoRec.CPType;
                ScripData[index2].ExpiryDate = moMasterRecord.FoRec.ExpiryDate;
                ScripData[index2].MinimumLotQuantity = moMasterRecord.FoRec.MinimumLotQuantity;
                ScripData[index2].Multiplier = moMasterRecord.FoRec.Multiplier;
                ScripData[index2].GroupMastersIDs = moMasterRecord.GroupMaster;
                ScripData[index2].GrpId = moMasterRecord.GroupId;
                ScripData[index2].SectorLength = moMasterRecord.FoRec.SectorLength;
                ScripData[index2].Sector = moMasterRecord.FoRec.Sector.ToCharArray();
                ScripData[index2].TickSize = moMasterRecord.FoRec.TickSize;
                ScripData[index2].SPScripCode1 = moMasterRecord.FoRec.CPosSPScripCode1;
                ScripData[index2].SPScripCode2 = moMasterRecord.FoRec.CPosSPScripCode2;
                ScripData[index2].PrevDayClose = moMasterRecord.FoRec.PrevDayClose;
                ScripData[index2].StrikePrice = moMasterRecord.FoRec.StrikePrice;
                // Derivatives get all five TGS status slots set to 1 whatever their sector.
                for (int index3 = 0; index3 < ScripData[index2].TGSStatus.Length; ++index3)
                    ScripData[index2].TGSStatus[index3] = 1;
            }
            // The expiry list is built only for derivative segments, after every slot is filled.
            BuildExpiryDates();
        }

		/// <summary>
		/// Collects each distinct non-zero expiry of non-option contracts (CPType 0), skipping the
		/// listed SPOT names, then sorts the dates in ascending order.
		/// </summary>
		private void BuildExpiryDates()
		{
            ExpiryDates = (int[])null;
            ExpiryDateCnt = 0;
            // Sized to ScripCnt as an upper bound and trimmed to ExpiryDateCnt afterwards. The
            // Contains check can scan the unused zero tail because zero dates are never added.
            Array.Resize<int>(ref ExpiryDates, ScripCnt);
            for (int index = 0; index < ScripCnt; ++index)
            {
                // Names are compared only up to NameLength, so padding does not prevent a match.
                if (ScripData[index].Name != null && !(new string(ScripData[index].Name).Substring(0, (int)ScripData[index].NameLength) == "BOLT SPOT") && (!(new string(ScripData[index].Name).Substring(0, (int)ScripData[index].NameLength) == "NIFTY SPOT") && !(new string(ScripData[index].Name).Substring(0, (int)ScripData[index].NameLength) == "BANKNIFTY SPOT")) && (!(new string(ScripData[index].Name).Substring(0, (int)ScripData[index].NameLength) == "FINNIFTY SPOT") && !(new string(ScripData[index].Name).Substring(0, (int)ScripData[index].NameLength) == "MIDCPNIFTY SPOT") && ScripData[index].CPType == 0))
                {
                    int expiryDate = ScripData[index].ExpiryDate;
                    if (expiryDate != 0 && !((IEnumerable<int>)ExpiryDates).Contains<int>(expiryDate))
                    {
                        ExpiryDates[ExpiryDateCnt] = expiryDate;
                        ++ExpiryDateCnt;
                    }
                }
            }
            Array.Resize<int>(ref ExpiryDates, ExpiryDateCnt);
            // Exchange sort: each outer pass moves the smallest remaining date to position index1.
            // For example, 300, 100, 200 becomes 100, 300, 200 and then 100, 200, 300.
            for (int index1 = 0; index1 < ExpiryDateCnt; ++index1)
            {
                for (int index2 = index1 + 1; index2 < ExpiryDateCnt; ++index2)
                {
                    if (ExpiryDates[index1] >= ExpiryDates[index2])
                    {
                        int expiryDate = ExpiryDates[index1];
                        ExpiryDates[index1] = ExpiryDates[index2];
                        ExpiryDates[index2] = expiryDate;
                    }
                }
            }
        }

		/// <summary>
		/// Broadcaster Provider V2.6
		/// To process the SH1 record from the Broadcaster Server.
		/// </summary>
		public IBcastCompleteRec ProcessSH1Rec(SH1Record SH1Rec, bool Write2File, byte[] tempStructArr, bool isCalmetra = false)
		{
			// Every record is counted, including ones rejected further down.
			SH1RecCnt++;
			SH1WritePos++;
			// Wraps the write position: with MaxSH1RecCnt 1000, position 1000 becomes 1001 and is
			// cut back to 1.
			if (SH1WritePos > MaxSH1RecCnt)
				SH1WritePos -= MaxSH1RecCnt;
			// The result is filled in stages: header fields first, then, unless the method returns
			// early, a full snapshot of the scrip after the update.
			int Indexpos; IBcastCompleteRec Ibcarec = new IBcastCompleteRec();
			Ibcarec.Exch = ThisExch;
			Ibcarec.ExchChar = Exch;
			#region V2.0 New Conditions to Handle RecTypes
			Ibcarec.ScripCode = SH1Rec.ExchCode;
			Ibcarec.Time = SH1Rec.RecTime;
			Ibcarec.ZJunk3 = SH1Rec.RecType;
			Ibcarec.Error = false;
			Ibcarec.ErrorMessage = TNewErrors.None;
			Ibcarec.ExchMS = TNewExchangesMO.None;
			Ibcarec.ExchMktMov = TNewExchangesMO.None;
			// A 'Y' record only changes the exchange status and returns before any scrip lookup.
			if (SH1Rec.RecType == 'Y')
			{
				UpdateExchangeStatus(SH1Rec);
				Ibcarec.Exchstatus = this.ExchangeStatus;
				return Ibcarec;
			}
			// A 'y' record asks for a market-summary list for a group and report type, built on
			// the spot from ScripData.
			if (SH1Rec.RecType == 'y')
			{
				Ibcarec.ExchMS = this.ThisExch;
				Ibcarec.ExchTypeMS = SH1Rec.ExchTypeMS;
				Ibcarec.ReportType = (TNewMSReportType)SH1Rec.ReportType;
				Ibcarec.GroupID = SH1Rec.GroupID;
				Ibcarec.MarketSummary = this.GetMarketSummary(Ibcarec.GroupID, Ibcarec.ReportType);
				return Ibcarec;
			}
			// 'I' and 'i' records update the advance/decline counts but do not return, so they
			// still pass through the scrip lookup below.
			if (SH1Rec.RecType == 'I' || SH1Rec.RecType == 'i')
			{
				ExchSummary.Adv = SH1Rec.Adv; ExchSummary.Dec = SH1Rec.Dec; ExchSummary.Same = SH1Rec.Same;
				ExchSummary.AdvVal = SH1Rec.AdvVal; ExchSummary.DecVal = SH1Rec.DecVal; ExchSummary.SameVal = SH1Rec.SameVal;

				Ibcarec.Adv = SH1Rec.Adv; Ibcarec.Dec = SH1Rec.Dec; Ibcarec.Same = SH1Rec.Same;

				Ibcarec.AdvVal = SH1Rec.AdvVal; Ibcarec.DecVal = SH1Rec.DecVal; Ibcarec.SameVal = SH1Rec.SameVal;

			}

			// 'J' starts a new message, 'K' appends a continuation, and 'L' hands out the
			// assembled text and clears it. 'J' and 'K' then continue to the scrip lookup like
			// other records.
			if (SH1Rec.RecType == 'J' || SH1Rec.RecType == 'K' || SH1Rec.RecType == 'L')
			{
				switch ((char)SH1Rec.RecType)
				{
					case 'J':
						this.exchangeMessage = "";
						// The generic record is reinterpreted through its bytes as the message
						// layout; only NewMsgLength characters are kept.
						Sh1JRecord Sh1JRec = SH1Rec.ToByteArray().ToStructure<Sh1JRecord>();
						this.exchangeMessage = new string(Sh1JRec.NewMsg).Substring(0, Sh1JRec.NewMsgLength);
						break;
					case 'K':
						Sh1KRecord Sh1KRec = SH1Rec.ToByteArray().ToStructure<Sh1KRecord>();
						this.exchangeMessage += new string(Sh1KRec.ContMsg).Substring(0, Sh1KRec.ContMsgLength);
						break;
					case 'L':
						Ibcarec.ExchangeMessage = this.exchangeMessage;
						this.exchangeMessage = "";
						return Ibcarec;
				}
			}
			#endregion

			// Every remaining record needs a known scrip. An unknown code returns an error result
			// without changing any state.
			var index = LocateByScripCode(SH1Rec.ExchCode);
			if (index < 0)
			{
				Ibcarec.Error = true;
				Ibcarec.ErrorMessage = TNewErrors.Scrip_Code_Not_Found;
				return Ibcarec;
			}
			switch ((char)SH1Rec.RecType)
			{
				#region 'A' to 'Z'
				case 'A':
					// 'A' is a trade. A record older than the scrip's last trade is rejected as
					// Bad_Time. Unless isCalmetra is set, a cumulative quantity that does not
					// increase is rejected as Bad_Volume, so a repeated trade is dropped.
					if (SH1Rec.RecTime < ScripData[index].LastTradeTime)
					{
						Ibcarec.Error = true;
						Ibcarec.ErrorMessage = TNewErrors.Bad_Time;
						return Ibcarec;
					}
					if (SH1Rec.CumQty <= ScripData[index].Today.Qty && isCalmetra == false)
					{
						Ibcarec.Error = true;
						Ibcarec.ErrorMessage = TNewErrors.Bad_Volume;
						return Ibcarec;
					}
					// Tick direction compares the previous two trade rates, not the incoming one.
					// With trades at 100, 101 and then 99, the third trade sets PrevTickDirection
					// to 'U' (101 > 100), PrevTickRate to 101 and TickRateDiff to -2. Equal rates
					// keep the earlier direction.
					ScripData[index].Today.Trades += 1;
					switch (ScripData[index].Today.Trades)
					{
						case 1:
							ScripData[index].PrevTickDirection = ' ';
							ScripData[index].PrevTickRate = 0;
							ScripData[index].TickRateDiff = 0;
							break;
						case 2:
							ScripData[index].PrevTickDirection = ' ';
							ScripData[index].PrevTickRate = ScripData[index].LastTickRate;
							ScripData[index].TickRateDiff = SH1Rec.Rate - ScripData[index].LastTickRate;
							break;
						default:
							if (ScripData[index].LastTickRate > ScripData[index].PrevTickRate)
							{
								ScripData[index].PrevTickDirection = 'U';
							}
							else
							if (ScripData[index].LastTickRate < ScripData[index].PrevTickRate)
							{
								ScripData[index].PrevTickDirection = 'D';
							}
							ScripData[index].PrevTickRate = ScripData[index].LastTickRate;
							ScripData[index].TickRateDiff = SH1Rec.Rate - ScripData[index].LastTickRate;
							break;
					}
					ScripData[index].LastRecTime = SH1Rec.RecTime;
					ScripData[index].LastTradeTime = SH1Rec.RecTime;
					ScripData[index].LastTickQty = SH1Rec.Qty;
					ScripData[index].LastTickRate = SH1Rec.Rate;
					// PrevCumQty keeps the quantity from before this trade; the snapshot falls
					// back to it when today's quantity is zero.
					ScripData[index].PrevCumQty = ScripData[index].Today.Qty;
					ScripData[index].Today.Close = SH1Rec.Rate;
					ScripData[index].Today.Qty = SH1Rec.CumQty;
					// Value is average price times cumulative quantity; for example, an average of
					// 250.5 on 1000 units gives 250500.
					ScripData[index].Today.Value = SH1Rec.AvgTradePrize * SH1Rec.CumQty;
					ScripData[index].AvgTradedPrice = SH1Rec.AvgTradePrize;
					ScripData[index].OpenInterest = SH1Rec.OpenInt;
					// The 0.01 floor avoids dividing by a missing previous close; a close of 105
					// against 100 gives 5.
					if (ScripData[index].PrevDayClose > 0.01)
					{
						ScripData[index].PercentChange = (100 * (ScripData[index].Today.Close - ScripData[index].PrevDayClose) / ScripData[index].PrevDayClose);
					}
					if (isCalmetra == true && SH1Rec.Rate == 0)
						ScripData[index].PercentChange = 0;

					if (!isCalmetra)
					{
						// The trade array grows 50 slots at a time. TradeArrayUpto starts at -1
						// with a capacity of 0, so the first trade resizes it to 50 and lands in
						// slot 0. Once slot 49 is filled, the next trade grows it to 100 before
						// writing slot 50. The stored quantity is cumulative.
						if (ScripData[index].TradeArrayUpto == ScripData[index].TradeReceivedCount - 1)
						{
							ScripData[index].TradeReceivedCount += 50;
							Array.Resize<IBcastChartDataRec>(ref ScripData[index].TradeArray, ScripData[index].TradeReceivedCount);
						}
						ScripData[index].TradeArrayUpto++;
						if (ScripData[index].TradeArrayUpto < ScripData[index].TradeReceivedCount)
						{
							ScripData[index].TradeArray[ScripData[index].TradeArrayUpto].DtTm = SH1Rec.RecTime;
							ScripData[index].TradeArray[ScripData[index].TradeArrayUpto].Rate = SH1Rec.Rate;
							ScripData[index].TradeArray[ScripData[index].TradeArrayUpto].Qty = (uint)SH1Rec.CumQty;
						}
					}
					break;
				case 'B':
				case 'C':
				case 'D':
				case 'E':
				case 'F':
					// 'B' to 'F' are five depth levels, each stored whole in MBPArray positions 0
					// to 4 ('B' is 0 and 'F' is 4); the snapshot copies its bid and offer fields
					// from them.
					ScripData[index].MDTime = SH1Rec.RecTime;
					Indexpos = Convert.ToInt32(SH1Rec.RecType) - Convert.ToInt32('B');
					ScripData[index].MBPArray[Indexpos] = SH1Rec;
					break;
				case 'G':
					// 'G' carries open, high, low and previous close. Before they are overwritten,
					// the old high and low are kept as PrevHigh and PrevLow; on the first 'G',
					// when today's value is still 0, the incoming value is used instead.
					if (Convert.ToSingle(ScripData[index].Today.High) == 0)
					{
						ScripData[index].PrevHigh = SH1Rec.High;
					}
					else
					{
						ScripData[index].PrevHigh = ScripData[index].Today.High;
					}
					if (Convert.ToSingle(ScripData[index].Today.Low) == 0)
					{
						ScripData[index].PrevLow = SH1Rec.Low;
					}
					else
					{
						ScripData[index].PrevLow = ScripData[index].Today.Low;
					}
					ScripData[index].Today.Open = SH1Rec.Open;
					ScripData[index].Today.High = SH1Rec.High;
					ScripData[index].Today.Low = SH1Rec.Low;
					ScripData[index].PrevDayClose = SH1Rec.PrevDayClose;
					break;
				case 'H':
					// 'H' is an index update. Time must not go backwards, the close becomes
					// IndexValue, and quantity and value are exchange-wide totals.
					if (SH1Rec.RecTime < ScripData[index].LastRecTime)
					{
						Ibcarec.Error = true;
						Ibcarec.ErrorMessage = TNewErrors.Bad_Time;
						return Ibcarec;
					}
					ScripData[index].LastRecTime = SH1Rec.RecTime;
					ScripData[index].LastTradeTime = SH1Rec.RecTime;
					ScripData[index].Today.Close = SH1Rec.IndexValue;
					ScripData[index].Today.Qty = SH1Rec.CumExchQty;
					ScripData[index].Today.Value = SH1Rec.ExchValue;
					ScripData[index].Today.Trades += 1;
					ScripData[index].LastTickQty = SH1Rec.ExchQty;
					ScripData[index].LastTickRate = SH1Rec.IndexValue;
					if (ScripData[index].PrevDayClose > 0.01)
					{
						ScripData[index].PercentChange = (100 * (ScripData[index].Today.Close - ScripData[index].PrevDayClose) / ScripData[index].PrevDayClose);
					}
					// Same 50-slot growth as trades. The stored rate is SH1Rec.Rate and the
					// quantity is the cumulative exchange quantity.
					if (!isCalmetra)
					{
						if (ScripData[index].TradeArrayUpto == ScripData[index].TradeReceivedCount - 1)
						{
							ScripData[index].TradeReceivedCount += 50;
							Array.Resize<IBcastChartDataRec>(ref ScripData[index].TradeArray, ScripData[index].TradeReceivedCount);
						}

						ScripData[index].TradeArrayUpto++;
						if (ScripData[index].TradeArrayUpto < ScripData[index].TradeReceivedCount)
						{
							ScripData[index].TradeArray[ScripData[index].TradeArrayUpto].DtTm = SH1Rec.RecTime;
							ScripData[index].TradeArray[ScripData[index].TradeArrayUpto].Rate = SH1Rec.Rate;
							ScripData[index].TradeArray[ScripData[index].TradeArrayUpto].Qty = (uint)SH1Rec.CumExchQty;
						}
					}

					break;
				// 'M' and 'N' change nothing but still produce a full snapshot.
				case 'M':
				case 'N':
					break;
				case 'P':
					// 'P', 'Q' and 'R' carry open-interest history bars. 'P' sizes the array to
					// the announced count and resets the fill counter, and a zero count also ends
					// the transfer. Each 'Q' fills the next bar while there is room, and 'R' ends
					// the transfer and raises OnOiHistoryReceived.
					if (SH1Rec.HistoryRecCntOi <= 0)
						this.OI_ReceivingHistoryDataFor = -1;

					ScripData[index].OpenIntrestCnt = 0;
					ScripData[index].OpenInterestVsat = new IBcastMktMovmntRec[SH1Rec.HistoryRecCntOi];
					break;
				case 'Q':
					// A 'Q' record past the announced count, or one with no preceding 'P', is
					// ignored.
					if (ScripData[index].OpenInterestVsat == null || ScripData[index].OpenIntrestCnt < 0
						|| ScripData[index].OpenIntrestCnt >= ScripData[index].OpenInterestVsat.Length)
						break;
					ScripData[index].OpenInterestVsat[ScripData[index].OpenIntrestCnt].Time = SH1Rec.RecTime;
					ScripData[index].OpenInterestVsat[ScripData[index].OpenIntrestCnt].Open = SH1Rec.OpenOi;
					ScripData[index].OpenInterestVsat[ScripData[index].OpenIntrestCnt].High = SH1Rec.HighOi;
					ScripData[index].OpenInterestVsat[ScripData[index].OpenIntrestCnt].Low = SH1Rec.LowOi;
					ScripData[index].OpenInterestVsat[ScripData[index].OpenIntrestCnt].Close = SH1Rec.CloseOi;
					ScripData[index].OpenIntrestCnt++;
					break;
				case 'R':
					try
					{
						this.OI_ReceivingHistoryDataFor = -1;
						// Exceptions from handlers are caught and discarded here, so processing
						// continues with the snapshot.
						if (this.OnOiHistoryReceived != null)
						{
							this.OnOiHistoryReceived(Exch, ScripData[index].Code, index);
						}
					}
					catch
					{
					}
					break;
				case 'S':
					// 'S', 'T' and 'U' carry a second open-interest history. 'S' stores the
					// announced count in OIRecCnt and starts the fill index at -1, so the first
					// point goes to slot 0. A zero count completes at once and raises the event.
					ScripData[index].OIRcvdUptoCnt = -1;
					ScripData[index].OIRecCnt = SH1Rec.OI_HistoryRecCntC;
					if (ScripData[index].OIRecCnt == 0)
					{
						this.OI_ReceivingHistoryDataFor = -1;
						try
						{
							if (this.OnOiHistoryReceived != null)
							{
								this.OnOiHistoryReceived(Exch, ScripData[index].Code, index);
							}
						}
						catch
						{
						}
					}

					// HistoryOpenIntrests is resized to the announced count; Array.Resize keeps
					// any points already held.
					Array.Resize<IBcastChartDataRec>(ref (ScripData[index].HistoryOpenIntrests), (int)SH1Rec.OI_HistoryRecCntC);
					break;
				case 'T':
					// Each 'T' packs up to three points: A always, and B and C only when their
					// quantity is positive. When the index reaches OIRecCnt, the transfer is
					// marked done and the method returns before the snapshot. With OIRecCnt 4, the
					// first 'T' fills slots 0 to 2, and the second fills slot 3 and stops when B
					// would need slot 4.
					ScripData[index].OIRcvdUptoCnt++;
					if (ScripData[index].OIRcvdUptoCnt >= ScripData[index].OIRecCnt)
					{
						this.OI_ReceivingHistoryDataFor = -1;
						return Ibcarec;
					}

					ScripData[index].HistoryOpenIntrests[ScripData[index].OIRcvdUptoCnt].DtTm = SH1Rec.RecTime;
					ScripData[index].HistoryOpenIntrests[ScripData[index].OIRcvdUptoCnt].Qty = (uint)SH1Rec.OI_QtyA;

					if (SH1Rec.OI_QtyB > 0)
					{
						ScripData[index].OIRcvdUptoCnt++;
						if (ScripData[index].OIRcvdUptoCnt >= ScripData[index].OIRecCnt)
						{
							this.OI_ReceivingHistoryDataFor = -1;
							return Ibcarec;
						}

						ScripData[index].HistoryOpenIntrests[ScripData[index].OIRcvdUptoCnt].DtTm = SH1Rec.OI_TimeB;
						ScripData[index].HistoryOpenIntrests[ScripData[index].OIRcvdUptoCnt].Qty = (uint)SH1Rec.OI_QtyB;
					}

					if (SH1Rec.OI_QtyC > 0)
					{
						ScripData[index].OIRcvdUptoCnt++;
						if (ScripData[index].OIRcvdUptoCnt >= ScripData[index].OIRecCnt)
						{
							this.OI_ReceivingHistoryDataFor = -1;
							return Ibcarec;
						}

						ScripData[index].HistoryOpenIntrests[ScripData[index].OIRcvdUptoCnt].DtTm = SH1Rec.OI_TimeC;
						ScripData[index].HistoryOpenIntrests[ScripData[index].OIRcvdUptoCnt].Qty = (uint)SH1Rec.OI_QtyC;
					}

					break;
				case 'U':
					// 'U' ends the transfer and trims OIRecCnt to what actually arrived; an
					// announced 10 with slot 6 as the last filled becomes 7.
					this.OI_ReceivingHistoryDataFor = -1;
					if (ScripData[index].OIRecCnt > (ScripData[index].OIRcvdUptoCnt + 1))
					{
						ScripData[index].OIRecCnt = ScripData[index].OIRcvdUptoCnt + 1;
					}
					try
					{
						if (this.OnOiHistoryReceived != null)
						{
							this.OnOiHistoryReceived(Exch, ScripData[index].Code, index);
						}
					}
					catch
					{
					}
					break;
				case 'V':
					// Do Nothing
					break;
				case 'W':
					// 'W' stores the circuit limits and freeze quantity, which every later
					// snapshot carries.
					ScripData[index].LowerCktLimit = SH1Rec.LowerCktLimit;
					ScripData[index].UpperCktLimit = SH1Rec.UpperCktLimit;
					ScripData[index].FreezeQty = SH1Rec.FreezQty;
					break;
				case 'X':
					// 'X' stores total buy and sell quantities, plus open interest and its range
					// unless isCalmetra is set.
					ScripData[index].MDTime = SH1Rec.RecTime;
					ScripData[index].TotalBuyQty = SH1Rec.TotalBuyQty;
					ScripData[index].TotalSellQty = SH1Rec.TotalSellQty;
					if (isCalmetra == false)
					{
						ScripData[index].OpenInterest = SH1Rec.OpenInterestX;
						ScripData[index].OpenInterestHigh = SH1Rec.OpenInterestHighX;
						ScripData[index].OpenInterestLow = SH1Rec.OpenInterestLowX;
					}
					break;
				case 'Y':
					// Do Nothing
					break;
				case 'Z':
					// 'Z' loads the previous session's last trade into the current last-trade
					// fields. A scrip with no trade today then still shows a price, a change and,
					// through PrevCumQty, a volume.
					ScripData[index].LastTickQty = SH1Rec.PrevDayQty;
					ScripData[index].LastTickRate = SH1Rec.PrevDayPrice;
					ScripData[index].LastTradeTime = SH1Rec.PrevDayTime;
					ScripData[index].PrevCumQty = SH1Rec.PrevDayTotalQty;
					if (ScripData[index].PrevDayClose > 0.01)
					{
						ScripData[index].PercentChange = 100 * (ScripData[index].LastTickRate - ScripData[index].PrevDayClose) / ScripData[index].PrevDayClose;
					}
					break;
				#endregion
				#region 'g' to 'z'
				case 'g':
					// 'g' sets the yearly range; the common tail below can still widen it from
					// today's high and low.
					ScripData[index].YearlyHigh = SH1Rec.YearlyHigh;
					ScripData[index].YearlyLow = SH1Rec.YearlyLow;
					break;
				case 'z':
					// 'z' stores the previous day's OHLC and flags a gap when today's open, set by
					// an earlier 'G', is above yesterday's high or below yesterday's low; this
					// record's time is kept as OpenTime.
					ScripData[index].PrevdayOpen = SH1Rec.PrevDayOpen;
					ScripData[index].PrevdayHigh = SH1Rec.PrevDayHigh;
					ScripData[index].PrevdayLow = SH1Rec.PrevDayLow;
					ScripData[index].PrevdayCumVol = SH1Rec.PrevDayCumVol;
					ScripData[index].PrevdayCumWtAvg = SH1Rec.PrevDayCumWtAvg;
					if (ScripData[index].Today.Open > ScripData[index].PrevdayHigh)
					{
						ScripData[index].isGapUp = true;
						ScripData[index].OpenTime = SH1Rec.RecTime;
					}
					else if (ScripData[index].Today.Open < ScripData[index].PrevdayLow)
					{
						ScripData[index].isGapDown = true;
						ScripData[index].OpenTime = SH1Rec.RecTime;
					}
					break;
				case 'm':
					// 'm' is a live open-interest update. The previous value is kept, and each new
					// value is appended to CurrentOpenIntrests with the same 50-slot growth as
					// trades, starting from CurrOIUpto -1.
					ScripData[index].OpenInterestTime = SH1Rec.RecTime;
					ScripData[index].PrevOpenInterest = ScripData[index].OpenInterest;
					ScripData[index].OpenInterest = SH1Rec.OpenInterest;
					ScripData[index].OpenInterestHigh = SH1Rec.OpenInterestHigh;
					ScripData[index].OpenInterestLow = SH1Rec.OpenInterestLow;

					if (ScripData[index].CurrOIUpto == ScripData[index].CurrOIRecvdCnt - 1)
					{
						ScripData[index].CurrOIRecvdCnt += 50;
						Array.Resize<IBcastChartDataRec>(ref ScripData[index].CurrentOpenIntrests, ScripData[index].CurrOIRecvdCnt);
					}

					ScripData[index].CurrOIUpto++;
					if (ScripData[index].CurrOIUpto < ScripData[index].CurrOIRecvdCnt)
					{
						ScripData[index].CurrentOpenIntrests[ScripData[index].CurrOIUpto].DtTm = ScripData[index].OpenInterestTime;
						ScripData[index].CurrentOpenIntrests[ScripData[index].CurrOIUpto].Qty = (uint)ScripData[index].OpenInterest;
					}
					break;
				case 's':
					// 's' starts a tick history. Type 'D' is difference data: TradeArray is
					// enlarged by the announced count so that 't' points append after today's live
					// trades, and DifferenceData switches 't' and 'u' into that mode; a zero count
					// only resets StartCumQty. Any other type allocates a separate HistoryTrades
					// array of the announced size, and a zero count finishes at once.
					if (SH1Rec.HistoryType == 'D')
					{
						if (SH1Rec.HistoryRecCntB > 0)
						{
							ScripData[index].DifferenceData = 1;
							ScripData[index].TradeReceivedCount += SH1Rec.HistoryRecCntB;
							Array.Resize<IBcastChartDataRec>(ref ScripData[index].TradeArray, ScripData[index].TradeReceivedCount);
						}
						else
						{
							ScripData[index].StartCumQty = 0;
						}
					}
					else
					{
						ScripData[index].HistoryRcvdUptoCnt = -1;
						ScripData[index].HistoryRecCnt = SH1Rec.HistoryRecCntB;
						if (ScripData[index].HistoryRecCnt == 0)
						{
							this.ReceivingHistoryDataFor = -1;
							if (OnTbtChartHistoryReceived != null)
							{
								OnTbtChartHistoryReceived(Exch, ScripData[index].Code, index);
							}
						}

						Array.Resize<IBcastChartDataRec>(ref (ScripData[index].HistoryTrades), SH1Rec.HistoryRecCntB);
					}
					break;
				case 't':
					// Difference mode rebuilds cumulative quantity from deltas. With StartCumQty
					// 1000, QtyA 50 stores 1050 and QtyB 20 then stores 1070, and StartCumQty
					// follows the last stored value. Writing stops without notice once the
					// enlarged array is full.
					if (ScripData[index].DifferenceData == 1)
					{
						ScripData[index].TradeArrayUpto += 1;

						if (ScripData[index].TradeArrayUpto >= ScripData[index].TradeReceivedCount)
							break;
						ScripData[index].TradeArray[ScripData[index].TradeArrayUpto].DtTm = SH1Rec.RecTime;
						ScripData[index].TradeArray[ScripData[index].TradeArrayUpto].Rate = SH1Rec.RateA;
						ScripData[index].TradeArray[ScripData[index].TradeArrayUpto].Qty = (uint)(ScripData[index].StartCumQty + SH1Rec.QtyA);
						ScripData[index].StartCumQty = (int)ScripData[index].TradeArray[ScripData[index].TradeArrayUpto].Qty;

						if (SH1Rec.QtyB > 0)
						{
							ScripData[index].TradeArrayUpto += 1;
							if (ScripData[index].TradeArrayUpto >= ScripData[index].TradeReceivedCount)
								break;
							ScripData[index].TradeArray[ScripData[index].TradeArrayUpto].DtTm = SH1Rec.TimeB;

							ScripData[index].TradeArray[ScripData[index].TradeArrayUpto].Rate = SH1Rec.RateB;
							ScripData[index].TradeArray[ScripData[index].TradeArrayUpto].Qty = (uint)(ScripData[index].StartCumQty + SH1Rec.QtyB);
							ScripData[index].StartCumQty = (int)ScripData[index].TradeArray[ScripData[index].TradeArrayUpto].Qty;
						}
					}
					else
					{

						// Plain mode stores absolute points. Reaching HistoryRecCnt ends the
						// transfer and returns before the snapshot.
						ScripData[index].HistoryRcvdUptoCnt += 1;
						if (ScripData[index].HistoryRcvdUptoCnt >= ScripData[index].HistoryRecCnt)
						{
							ReceivingHistoryDataFor = -1;
							return Ibcarec;
						}
						ScripData[index].HistoryTrades[ScripData[index].HistoryRcvdUptoCnt].DtTm = SH1Rec.RecTime;
						ScripData[index].HistoryTrades[ScripData[index].HistoryRcvdUptoCnt].Rate = SH1Rec.RateA;
						ScripData[index].HistoryTrades[ScripData[index].HistoryRcvdUptoCnt].Qty = (uint)SH1Rec.QtyA;
						if (SH1Rec.QtyB > 0)
						{
							ScripData[index].HistoryRcvdUptoCnt += 1;
							if (ScripData[index].HistoryRcvdUptoCnt >= ScripData[index].HistoryRecCnt)
							{
								this.ReceivingHistoryDataFor = -1;
								return Ibcarec;
							}
							ScripData[index].HistoryTrades[ScripData[index].HistoryRcvdUptoCnt].DtTm = SH1Rec.TimeB;
							ScripData[index].HistoryTrades[ScripData[index].HistoryRcvdUptoCnt].Rate = SH1Rec.RateB;
							ScripData[index].HistoryTrades[ScripData[index].HistoryRcvdUptoCnt].Qty = (uint)SH1Rec.QtyB;
						}
					}

					break;
				case 'u':
					// 'u' ends a tick history. In difference mode, the merged trades are sorted
					// ascending by time up to TradeArrayUpto. One pass then swaps neighbours that
					// share a time when the earlier one has the larger quantity, putting the
					// smaller cumulative quantity first.
					if (ScripData[index].DifferenceData == 1)
					{
                        QuickSortTradeArray(ScripData[index].TradeArray, 0, ScripData[index].TradeArrayUpto);
                        ScripData[index].StartCumQty = 0;
                        for (int i = 1; i < ScripData[index].TradeArray.Length; i++)
                        {
                            if ((ScripData[index].TradeArray[i - 1].DtTm == ScripData[index].TradeArray[i].DtTm) && (ScripData[index].TradeArray[i - 1].Qty > ScripData[index].TradeArray[i].Qty))
                            {
                                IBcastChartDataRec temp = ScripData[index].TradeArray[i];
                                ScripData[index].TradeArray[i] = ScripData[index].TradeArray[i - 1];
                                ScripData[index].TradeArray[i - 1] = temp;
                            }
                        }
                    }
					else
					{
						// Plain mode trims HistoryRecCnt to the count actually received, as 'U'
						// does for open interest.
						ReceivingHistoryDataFor = -1;
						if (ScripData[index].HistoryRecCnt > (ScripData[index].HistoryRcvdUptoCnt + 1))
						{
							ScripData[index].HistoryRecCnt = ScripData[index].HistoryRcvdUptoCnt + 1;
						}
					}

					// Both modes then raise OnTbtChartHistoryReceived, and any exception from a
					// handler is discarded.
					try
					{
						if (OnTbtChartHistoryReceived != null)
						{
							this.OnTbtChartHistoryReceived(Exch, ScripData[index].Code, index);
						}
					}
					catch
					{
					}
					break;
				// 'p', 'q' and 'r' carry 15-minute bars. 'p' sizes MarketMovement to the announced
				// count, each 'q' decodes one bar, and 'r' ends the transfer and raises
				// On15MinChtHistoryReceived.
				case 'p':
					ScripData[index].MktMovmentCnt = 0;
					ScripData[index].MarketMovement = new IBcastMktMovmntRec[SH1Rec.HistoryRecCnt];
					if (SH1Rec.HistoryRecCnt <= 0)
						this.ReceivingHistoryDataFor = -1;
					break;
				case 'q':
					if (ScripData[index].MarketMovement == null || ScripData[index].MktMovmentCnt < 0
						|| ScripData[index].MktMovmentCnt >= ScripData[index].MarketMovement.Length)
						break;
					int mul;
					// Bars arrive as an integer base plus offsets, scaled by 100 (10000 for
					// exchange 'C'). For example, OpenBase 150000 and HighOffset 250 with a
					// divisor of 100 give an open of 1500.00 and a high of 1502.50. Value is
					// AvgValue multiplied by 100000.
					if (SH1Rec.Exch == 'C')
					{
						mul = 10000;
					}
					else
					{
						mul = 100;
					}
					ScripData[index].MarketMovement[ScripData[index].MktMovmentCnt].Time = SH1Rec.RecTime;
					ScripData[index].MarketMovement[ScripData[index].MktMovmentCnt].Open = (float)SH1Rec.OpenBase / mul;
					ScripData[index].MarketMovement[ScripData[index].MktMovmentCnt].High = (float)(SH1Rec.HighOffset + SH1Rec.OpenBase) / mul;
					ScripData[index].MarketMovement[ScripData[index].MktMovmentCnt].Low = (float)(SH1Rec.LowOffset + SH1Rec.OpenBase) / mul;
					ScripData[index].MarketMovement[ScripData[index].MktMovmentCnt].Close = (float)(SH1Rec.CloseOffset + SH1Rec.OpenBase) / mul;
					ScripData[index].MarketMovement[ScripData[index].MktMovmentCnt].Qty = SH1Rec.AvgQty;
					ScripData[index].MarketMovement[ScripData[index].MktMovmentCnt].ATP = (float)(SH1Rec.ATPOffset + SH1Rec.OpenBase) / mul;
					ScripData[index].MarketMovement[ScripData[index].MktMovmentCnt].Value = SH1Rec.AvgValue * 100000;
					ScripData[index].MktMovmentCnt++;
					break;
				case 'r':
					this.ReceivingHistoryDataFor = -1;
					try
					{
						if (this.On15MinChtHistoryReceived != null)
						{
							this.On15MinChtHistoryReceived(Exch, ScripData[index].Code, index);
						}
					}
					catch
					{
					}
					break;
				#endregion
			}

			// After any record that reaches this point, the yearly high and low are widened by
			// today's range; a YearlyLow of 0 or less counts as unset.
			if (ScripData[index].Today.High > ScripData[index].YearlyHigh)
			{
				ScripData[index].YearlyHigh = ScripData[index].Today.High;
			}
			if (ScripData[index].Today.Low > 0)
			{
				if (ScripData[index].YearlyLow <= 0 || ScripData[index].Today.Low < ScripData[index].YearlyLow)
					ScripData[index].YearlyLow = ScripData[index].Today.Low;
			}
			// The snapshot is read from the updated slot, so it reflects all earlier records for
			// the scrip, not just this one.
			Ibcarec.LTT = ScripData[index].LastTradeTime;
			Ibcarec.LTP = ScripData[index].LastTickRate;
			Ibcarec.LTQ = ScripData[index].LastTickQty;
			Ibcarec.CumQty = ScripData[index].Today.Qty;
			Ibcarec.ATP = ScripData[index].AvgTradedPrice;
			// With no volume today (for instance, when only a 'Z' has arrived), the previous
			// cumulative quantity is reported.
			if (Ibcarec.CumQty <= 0)
				Ibcarec.CumQty = ScripData[index].PrevCumQty;

			Ibcarec.PercentChange = ScripData[index].PercentChange;
			Ibcarec.PointsChange = (ScripData[index].Today.Close - ScripData[index].PrevDayClose);
			// Points change is reported only when both today's close and the previous close are
			// positive; otherwise it is 0.
			if (ScripData[index].Today.Close > 0 && ScripData[index].PrevDayClose > 0)
			{
			}
			else
				Ibcarec.PointsChange = 0;

			// BidOffer always has five levels, copied one for one from MBPArray.
			Array.Resize(ref Ibcarec.BidOffer, 5);
			for (int i = 0; i < Ibcarec.BidOffer.Length; i++)
			{
				Ibcarec.BidOffer[i].BidOrder = ScripData[index].MBPArray[i].BidOrder;
				Ibcarec.BidOffer[i].BidQty = ScripData[index].MBPArray[i].BidQty;
				Ibcarec.BidOffer[i].BidRate = ScripData[index].MBPArray[i].BidRate;
				Ibcarec.BidOffer[i].OfferOrder = ScripData[index].MBPArray[i].OfferOrder;
				Ibcarec.BidOffer[i].OfferQty = ScripData[index].MBPArray[i].OfferQty;
				Ibcarec.BidOffer[i].OfferRate = ScripData[index].MBPArray[i].OfferRate;
			}

			Ibcarec.Open = ScripData[index].Today.Open;
			Ibcarec.High = ScripData[index].Today.High;
			Ibcarec.Low = ScripData[index].Today.Low;
			Ibcarec.PrevDayClose = ScripData[index].PrevDayClose;
			Ibcarec.YearlyHigh = ScripData[index].YearlyHigh;
			Ibcarec.YearlyLow = ScripData[index].YearlyLow;
			Ibcarec.IndexValue = ScripData[index].LastTickRate;
			Ibcarec.ExchQty = ScripData[index].Today.Qty;
			Ibcarec.ExchValue = ScripData[index].Today.Value;
			Ibcarec.Adv = ExchSummary.Adv;
			Ibcarec.Dec = ExchSummary.Dec;
			Ibcarec.Same = ExchSummary.Same;
			Ibcarec.AdvVal = (int)ExchSummary.AdvVal;
			Ibcarec.DecVal = (int)ExchSummary.DecVal;
			Ibcarec.SameVal = (ushort)ExchSummary.SameVal;
			Ibcarec.ExchangeMessage = exchangeMessage;
			// Open interest is reported as zero for segment type 'C'.
			if (ExchTypeShort != 'C')
			{
				Ibcarec.OpenInterest = ScripData[index].OpenInterest;
				Ibcarec.OpenInterestHigh = ScripData[index].OpenInterestHigh;
				Ibcarec.OpenInterestLow = ScripData[index].OpenInterestLow;
			}
			else
			{
				Ibcarec.OpenInterest = 0;
				Ibcarec.OpenInterestHigh = 0;
				Ibcarec.OpenInterestLow = 0;
			}
			Ibcarec.UpperCktLimit = ScripData[index].UpperCktLimit;
			Ibcarec.LowerCktLimit = ScripData[index].LowerCktLimit;
			Ibcarec.FreezQty = ScripData[index].FreezeQty;
			Ibcarec.TotalBuyQty = ScripData[index].TotalBuyQty;
			Ibcarec.TotalSellQty = ScripData[index].TotalSellQty;
			Ibcarec.Exchstatus = this.ExchangeStatus;
			// The PrevDay fields repeat the current last-trade values, which after a 'Z' are the
			// previous session's.
			Ibcarec.PrevDayTime = ScripData[index].LastTradeTime;
			Ibcarec.PrevDayPrice = ScripData[index].LastTickRate;
			Ibcarec.PrevDayQty = ScripData[index].LastTickQty;

			// The description is cut to DescLength, which drops the padding.
			if (ScripData[index].Desc != null)
				Ibcarec.ScripName = new string(ScripData[index].Desc, 0, ScripData[index].DescLength);

			Ibcarec.Expiry = ScripData[index].ExpiryDate;
			Ibcarec.StrikePrice = ScripData[index].StrikePrice;
			Ibcarec.CPType = ScripData[index].CPType;
			Ibcarec.ULToken = ScripData[index].ULToken;
			Ibcarec.OFISType = ScripData[index].OFISType;
			Ibcarec.MinimumLotQty = ScripData[index].MinimumLotQuantity;
			Ibcarec.CALevel = (byte)ScripData[index].CALevel;
			// These assign the scrip's own arrays, so receivers see later writes into them. A
			// later Array.Resize creates a new array that an earlier snapshot does not see.
			Ibcarec.IntraDayData = ScripData[index].HistoryTrades;
			Ibcarec.TradeArray = ScripData[index].TradeArray;
			Ibcarec.ExchMktMov = ThisExch;
			Ibcarec.MarketMovement = ScripData[index].MarketMovement;
			Ibcarec.PrevDayHigh = ScripData[index].PrevdayHigh;
			Ibcarec.PrevDayLow = ScripData[index].PrevdayLow;
			Ibcarec.PrevDayOpen = ScripData[index].PrevdayOpen;
			return Ibcarec;
		} 

		/// <summary>
		/// Broadcaster Provider V2.6
		/// Finding The Scrip Position in the Array By Scrip Code
		/// </summary>
		public int LocateByScripCode(int SearchValue)
		{
			// A repeat of the last code is answered from the cache without searching, and misses
			// are cached too. Callers treat a negative result as not found.
			int index = -1;
			if (SearchValue == lastSearchCode)
			{
				return lastSearchIndex;
			}
			index = IntellectExtensions.BinarySearch(scripCodes, SearchValue);
			lastSearchCode = SearchValue;
			lastSearchIndex = index;
			return index;
		}
		/// <summary>
		/// Broadcaster Provider V2.6
		/// Gets the Scrip 
		/// </summary>
		public int LocateScripByCode(int SearchValue)
		{
			// Uncached search that leaves the LocateByScripCode cache untouched.
			int index = IntellectExtensions.BinarySearch(scripCodes, SearchValue);
			
			return index;
		}

		/// <summary>
		/// Finding the scrip position by name
		/// </summary>
		public int LocateByScripName(string Scrip)
		{
			int index = -1;
			try
			{
				var IGScrip = (from x in ScripData.AsEnumerable()
							   where Convert.ToString(x.Name) == Scrip.Trim().ToString()
							   select x).Select(x => x.Code);
			}
			catch (Exception)
			{

			}
			return index;
		}

		/// <summary>
		/// Resets the scrip data at the given position.
		/// </summary>
		private void ResetScripData(int scripPos)
		{
			// Returns one slot to its empty state; the loaders call it before filling in master
			// fields. The -1 markers (HistoryRecCnt, OIRecCnt, TradeArrayUpto, CurrOIUpto)
			// together with zero capacities are what the growth and end-of-transfer checks in
			// ProcessSH1Rec rely on.
			ScripData[scripPos].Today.Open = 0;
			ScripData[scripPos].Today.High = 0;
			ScripData[scripPos].Today.Low = 0;
			ScripData[scripPos].Today.Close = 0;
			ScripData[scripPos].Today.Trades = 0;
			ScripData[scripPos].Today.Value = 0;
			ScripData[scripPos].Today.Qty = 0;
			ScripData[scripPos].PrevDayClose = 0;
			ScripData[scripPos].LastRecTime = 0;
			ScripData[scripPos].LastTradeTime = 0;
			ScripData[scripPos].LastTickQty = 0;
			ScripData[scripPos].LastTickRate = 0;
			ScripData[scripPos].MDTime = 0;
			ScripData[scripPos].TickRateDiff = 0;
			ScripData[scripPos].AvgTradedPrice = 0;
			ScripData[scripPos].PrevTickDirection = ' ';
			ScripData[scripPos].PrevTickRate = 0;
			ScripData[scripPos].CumQty = 0;
			ScripData[scripPos].PercentChange = 0;
			ScripData[scripPos].HistoryRcvdUptoCnt = 0;
			ScripData[scripPos].HistoryTrades = null;
			ScripData[scripPos].HistoryRecCnt = -1;
			ScripData[scripPos].TradeArrayUpto = -1;
			ScripData[scripPos].TradeArray = null;
			ScripData[scripPos].TradeReceivedCount = 0;
			ScripData[scripPos].DifferenceData = 0;
			ScripData[scripPos].StartCumQty = 0;
			ScripData[scripPos].HistoryOpenIntrests = null;
			ScripData[scripPos].OIRcvdUptoCnt = 0;
			ScripData[scripPos].OIRecCnt = -1;
			ScripData[scripPos].CurrentOpenIntrests = null;
			ScripData[scripPos].CurrOIUpto = -1;
			ScripData[scripPos].CurrOIRecvdCnt = 0;
			// A fresh five-level depth array backs records 'B' to 'F' and the snapshot's BidOffer.
			ScripData[scripPos].MBPArray = new SH1Record[5];
			for (int i = 1; i < 5; i++)
			{
				ScripData[scripPos].MBPArray[i].BidQty = 0;
				ScripData[scripPos].MBPArray[i].BidRate = 0;
				ScripData[scripPos].MBPArray[i].BidOrder = 0;
				ScripData[scripPos].MBPArray[i].OfferQty = 0;
				ScripData[scripPos].MBPArray[i].OfferRate = 0;
				ScripData[scripPos].MBPArray[i].OfferOrder = 0;
			}
			ScripData[scripPos].TotalBuyQty = 0;
			ScripData[scripPos].TotalSellQty = 0;
			ScripData[scripPos].PrevBidRate = 0;
			ScripData[scripPos].PrevOfferRate = 0;
			ScripData[scripPos].ULToken = 0;
			ScripData[scripPos].OFISType = 0;
			ScripData[scripPos].CPType = 0;
			ScripData[scripPos].ExpiryDate = 0;
			ScripData[scripPos].StrikePrice = 0;
			ScripData[scripPos].CALevel = 0;
			ScripData[scripPos].MinimumLotQuantity = 0;
			ScripData[scripPos].OpenInterest = 0;
			ScripData[scripPos].OpenInterestHigh = 0;
			ScripData[scripPos].OpenInterestLow = 0;
			ScripData[scripPos].OpenInterestTime = 0;
			ScripData[scripPos].TradeToTrade = false;
			ScripData[scripPos].UpperCktLimit = 0;
			ScripData[scripPos].LowerCktLimit = 0;
			ScripData[scripPos].FreezeQty = 0;
			// Five TGS status slots; the list loaders overwrite them with 1 afterwards, so this
			// allocation must come first.
			ScripData[scripPos].TGSStatus = new Byte[5];
			for (int i = 0; i < ScripData[scripPos].TGSStatus.Length; i++)
				ScripData[scripPos].TGSStatus[i] = 0;
			// Five strike-rate and five strike-target entries, each a pair of bytes.
			ScripData[scripPos].TGSStrikeRate = new Byte[5][];
			for (int i = 0; i < ScripData[scripPos].TGSStrikeRate.Length; i++)
			{
				ScripData[scripPos].TGSStrikeRate[i] = new Byte[2];
				ScripData[scripPos].TGSStrikeRate[i][0] = 0;
				ScripData[scripPos].TGSStrikeRate[i][1] = 0;
			}
			ScripData[scripPos].TGSStrikeTarget = new Byte[5][];
			for (int i = 0; i < ScripData[scripPos].TGSStrikeTarget.Length; i++)
			{
				ScripData[scripPos].TGSStrikeTarget[i] = new Byte[2];
				ScripData[scripPos].TGSStrikeTarget[i][0] = 0;
				ScripData[scripPos].TGSStrikeTarget[i][1] = 0;
			}
		}

		private void UpdateExchangeStatus(SH1Record a)
		{
			// Ignores anything but 'Y' and keeps the status both as the enum and as the raw byte.
			if (a.RecType != 'Y')
				return;
			this.ExchangeStatus = (TNewExchangeStatus)a.Exchstatus;
			this.ExchStatus = a.Exchstatus;
		}

		/// <summary>
		/// To Computer Market Summary Based Scrips
		/// </summary>
		public void ComputeMarketSummary()
		{
			// Skips the work when no newer data has arrived since the last build.
			if (lastSummaryRecTime >= LastDataRecTime)
				return;
			// Non-derivative segments scan only slots below IndexPos, which in code order are the
			// scrips with codes under the index code; a negative IndexPos scans nothing.
			// Derivative segments ('D') scan every scrip.
			int count = IndexPos;
			if (ExchTypeShort == 'D')
				count = ScripCnt;

			int cnt = 0;
			for (int index = 0; index < count; index++)
			{
				// A scrip qualifies when it has volume today and passes the optional filters: more
				// than TradeCnt trades, a close above CashRate for cash segments ('C'), and, for
				// derivatives with IgnoreOptions set, no option type.
				if (ScripData[index].Today.Qty > 0 && (!CheckTradeCnt || ScripData[index].Today.Trades > TradeCnt) && (ExchTypeShort != 'C' || !CheckCashRate || ScripData[index].Today.Close > (double)CashRate) && (ExchTypeShort != 'D' || !IgnoreOptions || ScripData[index].CPType <= 0))
					++cnt;
			}
			// Counting first lets ArrayMSData be sized exactly. When nothing qualifies, the
			// previous lists are left as they were.
			if (cnt == 0)
				return;

			Array.Resize<TMArketSummaryIQSRecord>(ref ArrayMSData, cnt);
			cnt = 0;
			for (int index = 0; index < count; ++index)
			{
				if (ScripData[index].Today.Qty > 0 && (!CheckTradeCnt || ScripData[index].Today.Trades > TradeCnt) && (ExchTypeShort != 'C' || !CheckCashRate || ScripData[index].Today.Close > (double)CashRate) && (ExchTypeShort != 'D' || !IgnoreOptions || ScripData[index].CPType <= 0))
				{
					ArrayMSData[cnt].ScCode = ScripData[index].Code;
					// Turnover is expressed in units of 100000, so a value of 2,500,000 gives 25.
					ArrayMSData[cnt].Turnover = ScripData[index].Today.Value / 100000f;
					if (ScripData[index].PrevDayClose > 0.01)
						ArrayMSData[cnt].PChg = 100f * ((ScripData[index].Today.Close - ScripData[index].PrevDayClose) / ScripData[index].PrevDayClose);
					else
						ArrayMSData[cnt].PChg = 0.0f;
					++cnt;
				}
			}
			int maximumValues = 20;
			// Both sorts are descending: the first 20 by turnover are the most active and the
			// first 20 by percent change are the best. The worst are read backwards from the end;
			// with 30 qualifying scrips they come from slots 29 down to 10, worst first.
			SortByTurnover(ArrayMSData, 0, cnt - 1);
			Array.Resize<TMArketSummaryIQSRecord>(ref ArrayTop20, Math.Min(maximumValues, cnt));
			for (int index = 0; index < Math.Min(maximumValues, cnt); ++index)
				this.ArrayTop20[index] = this.ArrayMSData[index];

			SortByPercentChange(ArrayMSData, 0, cnt - 1);
			Array.Resize<TMArketSummaryIQSRecord>(ref ArrayBest20, Math.Min(maximumValues, cnt));
			Array.Resize<TMArketSummaryIQSRecord>(ref ArrayWorst20, Math.Min(maximumValues, cnt));
			for (int index = 0; index < Math.Min(maximumValues, cnt); ++index)
				this.ArrayBest20[index] = this.ArrayMSData[index];

			count = 0;
			for (int index = cnt - 1; index >= Math.Max(0, cnt - maximumValues); --index)
			{
				this.ArrayWorst20[count] = this.ArrayMSData[index];
				++count;
				if (count >= maximumValues)
					break;
			}
			// Records the data time so that an unchanged feed does not trigger a rebuild, then
			// empties the scratch array.
			lastSummaryRecTime = this.LastDataRecTime;
			Array.Resize<TMArketSummaryIQSRecord>(ref ArrayMSData, 0);
		}

		private void SortByPercentChange(TMArketSummaryIQSRecord[] records, int start, int stop)
		{
			// In-place Hoare quicksort, descending by PChg, over records[start..stop] inclusive;
			// callers must pass at least one record. The index guards keep the scans inside the
			// range when the pivot is an extreme value.
			int low = start;
			int high = stop;
			float PChg = records[(start + stop) / 2].PChg;
			while (low <= high)
			{
				while (records[low].PChg > PChg && low < stop)
					++low;
				while (PChg > records[high].PChg && high > start)
					--high;
				if (low <= high)
				{
					TMArketSummaryIQSRecord temp = records[low];
					records[low] = records[high];
					records[high] = temp;
					++low;
					--high;
				}
			}
			// Recurses into the left part, then into the right part while it still holds more than
			// one record.
			if (start < high)
				this.SortByPercentChange(records, start, high);
			if (low >= stop)
				return;
			this.SortByPercentChange(records, low, stop);
		}

		private void SortByTurnover(TMArketSummaryIQSRecord[] records, int start, int stop)
		{
			// Same partition scheme as SortByPercentChange, keyed on Turnover and descending.
			int low = start;
			int high = stop;
			float Turnover = records[(start + stop) / 2].Turnover;
			while (low <= high)
			{
				while (records[low].Turnover > Turnover && low < stop)
					++low;
				while (Turnover > records[high].Turnover && high > start)
					--high;
				if (low <= high)
				{
					TMArketSummaryIQSRecord temp = records[low];
					records[low] = records[high];
					records[high] = temp;
					++low;
					--high;
				}
			}
			if (start < high)
				this.SortByTurnover(records, start, high);
			if (low >= stop)
				return;
			this.SortByTurnover(records, low, stop);
		}

		/// <summary>
		/// Sorting the HistoryData by DtTm, latest first
		/// </summary>
		public void QuickSortHistory(IBcastChartDataRec[] ArrayHistoryData, int Start, int Stop)
		{
			// Same quicksort, descending by DtTm, so the newest point comes first.
			int Index1 = Start;
			int Index2 = Stop;
			int PivatDateTime = ArrayHistoryData[(Start + Stop) / 2].DtTm;
			while (Index1 <= Index2)
			{
				while (ArrayHistoryData[Index1].DtTm > PivatDateTime && Index1 < Stop)
				{
					Index1 = Index1 + 1;
				}
				while (PivatDateTime > ArrayHistoryData[Index2].DtTm && Index2 > Start)
				{
					Index2 = Index2 - 1;
				}
				if (Index1 <= Index2)
				{
					IBcastChartDataRec Temp = ArrayHistoryData[Index1];
					ArrayHistoryData[Index1] = ArrayHistoryData[Index2];
					ArrayHistoryData[Index2] = Temp;
					Index1 = Index1 + 1;
					Index2 = Index2 - 1;
				}
			}
			if (Start < Index2)
			{
				QuickSortHistory(ArrayHistoryData, Start, Index2);
			}
			if (Index1 < Stop)
			{
				QuickSortHistory(ArrayHistoryData, Index1, Stop);
			}
		}
		/// <summary>
		/// Sorting the Trades
		/// </summary>
		public static void QuickSortTradeArray(IBcastChartDataRec[] ArrayTradeData, int Start, int Stop)
		{
			// Ascending by DtTm, so trades run oldest first. It is static because it reads no
			// instance state. Points with equal times keep no particular order, which the 'u'
			// record handling deals with afterwards.
			int Index1 = Start;
			int Index2 = Stop;
			int PivatDateTime = ArrayTradeData[(Start + Stop) / 2].DtTm;
			while (Index1 <= Index2)
			{
				while (ArrayTradeData[Index1].DtTm < PivatDateTime && Index1 < Stop)
				{
					Index1 = Index1 + 1;
				}
				while (PivatDateTime < ArrayTradeData[Index2].DtTm && Index2 > Start)
				{
					Index2 = Index2 - 1;
				}
				if (Index1 <= Index2)
				{
					IBcastChartDataRec Temp = ArrayTradeData[Index1];
					ArrayTradeData[Index1] = ArrayTradeData[Index2];
					ArrayTradeData[Index2] = Temp;
					Index1 = Index1 + 1;
					Index2 = Index2 - 1;
				}
			}
			if (Start < Index2)
			{
				QuickSortTradeArray(ArrayTradeData, Start, Index2);
			}
			if (Index1 < Stop)
			{
				QuickSortTradeArray(ArrayTradeData, Index1, Stop);
			}
		}

		/// <summary>
		/// Saving all ScripsReport for each Scrip
		/// </summary>
		public void SaveAllScripReport(bool flAll)
		{
			// Writes one CSV line per scrip next to the master file (its name plus "_.csv"),
			// replacing any earlier report. flAll also includes scrips that never received data
			// (LastRecTime 0).
			List<String> flData = new List<String>();
			flData.Add(String.Concat("Scrip Code,Scrip Desc,Open,High,Low,Close,AvgTradeRate,Volume,Trade Count,Last Rec Time,LowerCktLimit,UpperCktLimit,PrevDayClose,FreezeQty,HistoryRcvdUptoCnt,HistoryRecCnt"));
			string strScripVerbose;
			for (int i = 0; i < ScripData.Length; i++)
			{
				if (flAll || ScripData[i].LastRecTime != 0)
				{
					strScripVerbose = "";
					// Desc is written in full, padding included.
					strScripVerbose = ScripData[i].Code.ToString() + "," + new String(ScripData[i].Desc) + ","
										+ ScripData[i].Today.Open.ToString("0.00")
										+ "," + ScripData[i].Today.High.ToString("0.00") + ","
										+ ScripData[i].Today.Low.ToString("0.00") + ","
										+ ScripData[i].Today.Close.ToString("0.00") + ","
										+ ScripData[i].AvgTradedPrice.ToString("0.00") + ","
										+ ScripData[i].Today.Qty.ToString() + ",";
					strScripVerbose += ScripData[i].Today.Trades.ToString() + ",";
					strScripVerbose += ScripData[i].LastRecTime.ToDateTime().ToString("dd/MMM/yyy HH:mm:ss") + ",";
					strScripVerbose += ScripData[i].LowerCktLimit + "," + ScripData[i].UpperCktLimit + ","
										+ ScripData[i].PrevDayClose + ","
										+ ScripData[i].FreezeQty;
					strScripVerbose += "," + ScripData[i].HistoryRcvdUptoCnt + "," + ScripData[i].HistoryRecCnt;
					flData.Add(strScripVerbose);
				}
			}
			System.IO.File.WriteAllLines(masterFileName + String.Concat("_.csv"), flData);
		}
		public void SaveAllScripReport()
		{
			// Covers only scrips that have received data, one line each with code, description,
			// last rate and its change from the previous close. The file name adds the time of
			// day, so 14:05:09 gives "_14_05_09_.csv" and each call writes a new file unless
			// repeated within the same second.
			List<String> flData = new List<String>();
			flData.Add("Scrip Code,Scrip Desc,LTP,PrevClose");
			string strScripVerbose;
			for (int i = 0; i < ScripData.Length; i++)
			{
				if (ScripData[i].LastRecTime != 0)
				{
					strScripVerbose = "";
					strScripVerbose = ScripData[i].Code.ToString() + "," + new String(ScripData[i].Desc)
										+ "," + ScripData[i].LastTickRate
										+ "," + (ScripData[i].LastTickRate - ScripData[i].PrevDayClose).ToString("0.00");
					flData.Add(strScripVerbose);
				}
			}
			System.IO.File.WriteAllLines(masterFileName + @"$_SaveAllScripsX_" 
				+ DateTime.Now.TimeOfDay.ToString(@"hh\_mm\_ss") + String.Concat("_.csv"), flData);
		}

		private TMArketSummaryIQSRecord[] GetMarketSummary(int GroupID, TNewMSReportType ReportType)
		{
			// Builds a group report on demand from scrips with an OFISType of 13 or less, outside
			// the IndexCodeStart..IndexCodeEnd range, with trades and a positive close today.
			// Unless GroupID is 0, the scrip also needs the group's bit set in GroupMastersIDs;
			// the bit test is the same OR check used in Create.
			TMArketSummaryIQSRecord[] summary = new TMArketSummaryIQSRecord[ScripCnt];
			int cnt = 0;
			for (int i = 0; i < ScripCnt; i++)
			{
				if (ScripData[i].OFISType <= 13)//equity or FO
				{
					if (ScripData[i].Code < IndexCodeStart || ScripData[i].Code > IndexCodeEnd)//not Index
					{
						if (ScripData[i].Today.Trades > 0 && ScripData[i].Today.Close > 0)//trades more than 0 and Clos 0
						{
							long bitwisePowerOfTwo = Convert.ToInt64(Math.Pow(2, GroupID));
							long bitwiseResultofLogicalAndOperationbtwGrpMastAndPwrOfTwo =
								(ScripData[i].GroupMastersIDs | bitwisePowerOfTwo);
							if (GroupID == 0 || bitwiseResultofLogicalAndOperationbtwGrpMastAndPwrOfTwo == ScripData[i].GroupMastersIDs)
							{
								summary[cnt].ScCode = ScripData[i].Code;
								summary[cnt].PChg = ScripData[i].PercentChange;
								summary[cnt].Turnover = Convert.ToSingle(ScripData[i].Today.Value / 100000);
								summary[cnt].LTP = ScripData[i].Today.Close;
								cnt++;
							}
						}
					}
				}
			}
			// Trimmed to the matches; when there are none, the method returns null rather than an
			// empty array.
			Array.Resize(ref summary, cnt);
			if (summary.Length == 0)
				return null;
			// Top sorts by turnover, descending. Best sorts by percent change, descending, and
			// Worst reverses that order so the biggest falls come first. At most 20 records are
			// returned.
			if (ReportType == TNewMSReportType.Top)//Active Report
			{
				SortByTurnover(summary, 0, summary.Length - 1);
			}
			else
			{
				SortByPercentChange(summary, 0, summary.Length - 1);
				if (ReportType == TNewMSReportType.Worst)
				{
					Array.Reverse(summary);
				}
			}
			Array.Resize(ref summary, Math.Min(20, summary.Length));
			return summary;
		}

		internal object GetScripNameByCode(int Code)
		{
			// Linear scan rather than a binary search. It returns the name cut to NameLength, or
			// an empty string when no scrip has the code.
			for (int i = 0; i < ScripCnt; i++)
			{
				if (ScripData[i].Code == Code)
				{
					return new string(ScripData[i].Name, 0, ScripData[i].NameLength);
				}
			}
			return "";
		}

		public int TradesForScrip(int Code, int ScripPos)
		{
			// Returns the last filled TradeArray index, so -1 means no trades and the trade count
			// is the result plus one.
			return ScripData[ScripPos].TradeArrayUpto;
		}

		internal ScripData_Record GetFutureContracts(int ULToken, int Index)
		{
			// Futures of one underlying: OFISType 1, 3, 6 or 8, no option type, and a matching
			// ULToken. After sorting by expiry, Index 0 is the nearest contract; an Index beyond
			// the list returns a default record.
			List<ScripData_Record> SReq = new List<ScripData_Record>();
			for (int i = 0; i < ScripCnt; i++)
			{
				 if ((ScripData[i].OFISType == 1 || ScripData[i].OFISType == 3 || ScripData[i].OFISType == 6
				|| ScripData[i].OFISType == 8) && ScripData[i].CPType <= 0 && ULToken == ScripData[i].ULToken)
				{
					SReq.Add(ScripData[i]);
				}
			}
			if (SReq.Count > Index)
			{
				SReq = SReq.OrderBy(item => item.ExpiryDate).ToList();
				return SReq[Index];
			}
			return new ScripData_Record();
		}

		internal List<ScripData_Record> GetFutureContractsList(int ULToken)
		{
			// Same futures filter as GetFutureContracts, returning every match with the nearest
			// expiry first.
			List<ScripData_Record> SReq = new List<ScripData_Record>();
			for (int i = 0; i < ScripCnt; i++)
			{
				if ((ScripData[i].OFISType == 1 || ScripData[i].OFISType == 3 || ScripData[i].OFISType == 6
				|| ScripData[i].OFISType == 8) && ScripData[i].CPType <= 0 && ULToken == ScripData[i].ULToken)
				{
					SReq.Add(ScripData[i]);
				}
			}
			return SReq.OrderBy(item => item.ExpiryDate).ToList();
		}
		internal ScripData_Record GetFutureContractsByExpiryDate(int ULToken, int ExpiryDate)
		{
			List<ScripData_Record> SReq = new List<ScripData_Record>();
			for (int i = 0; i < ScripCnt; i++)
			{
				if ((ScripData[i].OFISType == 1 || ScripData[i].OFISType == 3 || ScripData[i].OFISType == 6
				|| ScripData[i].OFISType == 8) && ScripData[i].CPType <= 0 && ULToken == ScripData[i].ULToken)
				{
					SReq.Add(ScripData[i]);
				}
			}
			// An exact expiry is used only when exactly one contract matches; zero or several
			// matches fall back to the nearest expiry.
			SReq = SReq.AsEnumerable().Where(ed => ed.ExpiryDate == ExpiryDate).ToList();
			if (SReq.Count == 1)
				return SReq[0];
			return GetFutureContracts(ULToken, 0);
		}

		internal int GetULToken(String Name)
		{
			// Remembers the last name looked up; the cache compares the untrimmed name, while the
			// scan compares it trimmed. The result is the Code of the scrip whose name matches, or
			// -1.
			if (Name == lastULTokenName)
				return lastULToken;
			for (int i = 0; i < ScripCnt; i++)
			{
				if (new String(ScripData[i].Name, 0, ScripData[i].NameLength) == Name.Trim())
				{
					lastULTokenName = Name;
					lastULToken = ScripData[i].Code;
					return lastULToken;
				}
			}
			return -1;
		}

		internal int GetULTokenForScCode(int ScripCode)
		{
			// Linear scan returning the scrip's underlying token, or -1 when the code is absent.
			for (int i = 0; i < ScripCnt; i++)
			{
				if (ScripData[i].Code == ScripCode)
				{
					return ScripData[i].ULToken;
				}
			}

			return -1;
		}

		internal bool GetIndexCodeOrFutureCodeBySymbolAndInstType(string ShortName, string InstName, out int Code)
		{
			// Picks the earliest-expiry scrip whose OFISType equals the position of InstName in
			// ArrayOFISType, whose trimmed name matches, and whose CPType is the position of "XX"
			// in ArrayCPType or 0. An InstName missing from ArrayOFISType gives position -1, which
			// matches only scrips with OFISType -1.
			Code = default(int);
			var IG_Scrip = ScripData.AsEnumerable().Select(ed => ed).ToList();

			IG_Scrip = IG_Scrip.AsEnumerable().Where(ed => ed.OFISType == Array.IndexOf(Constants.ArrayOFISType, InstName)).ToList();
			IG_Scrip = IG_Scrip.AsEnumerable().Where(ed => new String(ed.Name, 0, ed.NameLength).Trim() == ShortName.Trim()).ToList();
			IG_Scrip = IG_Scrip.AsEnumerable().Where(ed => ed.CPType == Array.IndexOf(Constants.ArrayCPType, "XX") || ed.CPType == 0).ToList();
			IG_Scrip = IG_Scrip.OrderBy(item => item.ExpiryDate).ToList();
			if (IG_Scrip.Count > 0)
			{
				Code = IG_Scrip[0].Code;
				return true;
			}
			return false;
		}

		internal int LocateScripByTokenAndCode(int AULToken, int AScripCode)
		{
			// Scans every scrip; if several match both fields, the last one wins.
			int FResult = -1;
			for (int FIndex = 0; FIndex < ScripCnt; FIndex++)
			{
				if ((ScripData[FIndex].Code == AScripCode) && (ScripData[FIndex].ULToken == AULToken))
				{
					FResult = FIndex;
				}
			}
			return FResult;
		}

		internal bool GetScripDataByCode(int ACode, out ScripData_Record AScripData)
		{
			// When the code is absent, the out value stays a default record and the method returns
			// false.
			AScripData = new ScripData_Record();
			for (int FIndex = 0; FIndex < ScripCnt; FIndex++)
			{
				if (ScripData[FIndex].Code == ACode)
				{
					AScripData = ScripData[FIndex];
					return true;
				}
			}
			return false;
		}
	}

}
