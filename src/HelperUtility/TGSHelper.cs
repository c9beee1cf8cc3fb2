/*
 * Tracks trade-guide signals in memory for one trader. Broadcast signal records become
 * TGSSignalBase rows, kept in one list of every signal plus the caller's per-product and exit
 * lists, and live ticks then refresh them. The broadcast converter's exchange data fills in the
 * current price, futures contracts and 52-week and all-time proximity. The planner rows and stock
 * selections handed in by the caller decide targets, custom stop losses and hit flags. Two
 * dictionaries count signals per strategy, segment and sector and collect strategy letters per
 * scrip, giving the sector-trend and high-conviction texts. Call the converter constructor,
 * SetStockSelection, SetTradingPlanner and SetTraderId before adding signals; GenerateMISReport
 * then writes the signals out as comma-separated lines.
 */
using CommonTypes;
using CommonTypes.EOD;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
namespace HelperUtility
{
	public class TGSHelper : Component
	{
		/// <summary>
		/// Used for scrip-to-underlying token mapping, segment and sector lookups, 52-week data and
		/// feed subscription. Only the second constructor sets it.
		/// </summary>
		private BroadCastConverterObj bcastConverter;

		/// <summary>
		/// Taken from bcastConverter.ExchData at construction and indexed by the exchange position
		/// from GetExchPosOnCode.
		/// </summary>
		private ExchDataForIQS[] exchData;

		/// <summary>
		/// Holds the (exchange, code) pairs already sent to SendScripCodeToIQSIfSelective. Tuple
		/// compares by value, so Contains keeps each pair from being sent twice.
		/// </summary>
		private List<Tuple<char, int>> subscribedScrips;

		/// <summary>
		/// The status texts that count as open. Tick updates touch only signals whose Status is in
		/// this list, and record handling uses it to tell an opening or updating record from a
		/// closing one.
		/// </summary>
		private List<string> openStatuses;

		/// <summary>
		/// Planner rows, matched on strategy, client code, exchange and scrip code; for exchanges
		/// other than 'N' the code is the underlying token. The array reference given to
		/// SetTradingPlanner is kept as is, so flags written by IsTargetHit land in the caller's
		/// array.
		/// </summary>
		private SaveTGSClientStockSelection[] tradingPlanner;

		/// <summary>
		/// Every signal ever created, for all products, open and closed. It is created lazily on
		/// the first record, so methods that guard against null do nothing before then.
		/// </summary>
		private BindingList<TGSSignalBase> allSignals;

		/// <summary>
		/// Client code of the current user. Planner rows with this code decide targets and custom
		/// stops, and only these rows make the hit checks return true.
		/// </summary>
		private string traderId;

		/// <summary>
		/// Returned by GetActionColor for a BUY display action (sellColor for SELL); any other text
		/// gets white.
		/// </summary>
		private Color buyColor;

		private Color sellColor;

		/// <summary>
		/// Signal counts keyed by GetSectorTrendKey ("strategy-segment-sector"); GetSectorTrend
		/// reads them.
		/// </summary>
		private Dictionary<string, SectorTrendMaster> sectorTrendMasters;

		/// <summary>
		/// Strategy short-name letters per GetHighConvictionKey ("exch_code"), kept as one string
		/// for buys and one for sells.
		/// </summary>
		private Dictionary<string, HighConvictionEntry> highConvictionMasters;

		/// <summary>
		/// Selections keyed by GetStockSelectionKey. No constructor creates this dictionary, so
		/// SetStockSelection must run before any lookup; only GetTGSPick checks it for null.
		/// </summary>
		private Dictionary<string, StockSelection> stockSelections;

		/// <summary>
		/// Running counts of signals for one strategy, segment and sector. The total is stored next
		/// to the buy and sell counts rather than derived from them, and GetSectorTrend compares
		/// each side against it.
		/// </summary>
		private class SectorTrendMaster
		{
			private byte strategy;

			private string segment;

			private string sector;

			private int totalCount;

			private int buyCount;

			private int sellCount;

			public byte Strategy
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return strategy;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					strategy = value;
				}
			}

			public string Segment
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return segment;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					segment = value;
				}
			}

			public string Sector
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return sector;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					sector = value;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public int GetTotalCount()
			{
				return totalCount;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public void SetTotalCount(int value)
			{
				totalCount = value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public int GetBuyCount()
			{
				return buyCount;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public void SetBuyCount(int value)
			{
				buyCount = value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public int GetSellCount()
			{
				return sellCount;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public void SetSellCount(int value)
			{
				sellCount = value;
			}
		}

		/// <summary>
		/// The short-name letters of the strategies that have signalled one scrip, split by buy and
		/// sell. AddOrUpdateHighConvictionMaster keeps each letter at most once per side.
		/// </summary>
		private class HighConvictionEntry
		{
			private char exch;

			private int scripCode;

			private string buyConviction;

			private string sellConviction;

			public char Exch
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return exch;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					exch = value;
				}
			}

			public int ScripCode
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return scripCode;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					scripCode = value;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public string GetBuyConviction()
			{
				return buyConviction;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public void SetBuyConviction(string value)
			{
				buyConviction = value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public string GetSellConviction()
			{
				return sellConviction;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public void SetSellConviction(string value)
			{
				sellConviction = value;
			}
		}

		/// <summary>
		/// One selection row per exchange, code and strategy, supplied through SetStockSelection.
		/// This class's code reads Sector, Segment, ProfitP_Default and the BestBuy, BestSell,
		/// TGS20, TC, AMC and ATH flags; any flag above zero counts as set.
		/// </summary>
		public class StockSelection
		{
			private string clientCode;

			private string stockName;

			private string sector;

			private char exch;

			private int scripCode;

			private int strategyType;

			private string segment;

			private float riskRewardDefault;

			private float profitPercentDefault;

			private byte buyStrikeRate;

			private byte sellStrikeRate;

			private byte buyStrikeTarget;

			private byte sellStrikeTarget;

			private byte bestBuy;

			private byte bestSell;

			private byte tgs20;

			private byte tc;

			private byte amc;

			private byte ath;

			public string ClientCode
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return clientCode;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					clientCode = value;
				}
			}

			public string StockName
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return stockName;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					stockName = value;
				}
			}

			public string Sector
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return sector;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					sector = value;
				}
			}

			public char Exch
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return exch;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					exch = value;
				}
			}

			public int ScripCode
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return scripCode;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					scripCode = value;
				}
			}

			public int StrategyType
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return strategyType;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					strategyType = value;
				}
			}

			public string Segment
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return segment;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					segment = value;
				}
			}

			public float RiskReward_Default
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return riskRewardDefault;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					riskRewardDefault = value;
				}
			}

			public float ProfitP_Default
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return profitPercentDefault;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					profitPercentDefault = value;
				}
			}

			public byte BuyStrikeRate
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return buyStrikeRate;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					buyStrikeRate = value;
				}
			}

			public byte SellStrikeRate
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return sellStrikeRate;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					sellStrikeRate = value;
				}
			}

			public byte BuyStrikeTarget
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return buyStrikeTarget;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					buyStrikeTarget = value;
				}
			}

			public byte SellStrikeTarget
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return sellStrikeTarget;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					sellStrikeTarget = value;
				}
			}

			public byte BestBuy
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return bestBuy;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					bestBuy = value;
				}
			}

			public byte BestSell
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return bestSell;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					bestSell = value;
				}
			}

			public byte TGS20
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return tgs20;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					tgs20 = value;
				}
			}

			public byte TC
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return tc;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					tc = value;
				}
			}

			public byte AMC
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return amc;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					amc = value;
				}
			}

			public byte ATH
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return ath;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					ath = value;
				}
			}

			/// <summary>
			/// Copies each argument to the property of the same name, in parameter order. Nothing
			/// is checked or derived.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public StockSelection(string clientcode, string stockname, string sector, char exch, int scripcode, int strategytype, string segment, float riskreward_default, float profitp_default, byte buystrikerate, byte sellstrikerate, byte buystriketarget, byte sellstriketarget, byte bestbuy, byte bestsell, byte tgs20, byte tc, byte amc, byte ath)
			{
				ClientCode = clientcode;
				StockName = stockname;
				Sector = sector;
				Exch = exch;
				ScripCode = scripcode;
				StrategyType = strategytype;
				Segment = segment;
				RiskReward_Default = riskreward_default;
				ProfitP_Default = profitp_default;
				BuyStrikeRate = buystrikerate;
				SellStrikeRate = sellstrikerate;
				BuyStrikeTarget = buystriketarget;
				SellStrikeTarget = sellstriketarget;
				BestBuy = bestbuy;
				BestSell = bestsell;
				TGS20 = tgs20;
				TC = tc;
				AMC = amc;
				ATH = ath;
			}
		}

		/// <summary>
		/// Leaves bcastConverter, exchData, tradingPlanner and both master dictionaries null. Only
		/// methods that touch none of them can run on an instance built this way.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TGSHelper()
		{
			subscribedScrips = new List<Tuple<char, int>>();
			// The seven open statuses. Exit statuses and CLOSED fall outside the list and count as
			// closed.
			openStatuses = new List<string>
			{
				Status.OPEN,
				Status.OPEN_HIGHCMP,
				Status.OPEN_LOWCMP,
				Status.OPEN_TARGETCOMPLETE,
				Status.OPEN_TARGETCOMPLETE_HIGHCMP,
				Status.OPEN_TARGETCOMPLETE_REVERSE,
				Status.OPEN_TARGETCOMPLETE_REVERSE_HIGHCMP
			};
			buyColor = Color.Green;
			sellColor = Color.Red;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TGSHelper(BroadCastConverterObj BCastObj)
		{
			subscribedScrips = new List<Tuple<char, int>>();
			openStatuses = new List<string>
			{
				Status.OPEN,
				Status.OPEN_HIGHCMP,
				Status.OPEN_LOWCMP,
				Status.OPEN_TARGETCOMPLETE,
				Status.OPEN_TARGETCOMPLETE_HIGHCMP,
				Status.OPEN_TARGETCOMPLETE_REVERSE,
				Status.OPEN_TARGETCOMPLETE_REVERSE_HIGHCMP
			};
			buyColor = Color.Green;
			sellColor = Color.Red;
			// Kept for later token mapping, segment and sector lookups and feed subscription.
			bcastConverter = BCastObj;
			exchData = BCastObj.ExchData;
			// Starts with an empty planner, so every loop over it runs zero times until
			// SetTradingPlanner supplies rows.
			tradingPlanner = new SaveTGSClientStockSelection[0];
			// A static DevExpress switch that turns off the data controllers' cross-thread check
			// for the whole process, not only for grids bound to this helper's lists.
			DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection = true;
			sectorTrendMasters = new Dictionary<string, SectorTrendMaster>();
			highConvictionMasters = new Dictionary<string, HighConvictionEntry>();
		}

		/// <summary>
		/// Returns the signed percent move in the signal's favour: for 'B' a rise is profit, for
		/// any other action a fall. Entry 100 and price 110 give 10 for 'B' and -10 for 'S'. A zero
		/// on either side returns 0 instead of dividing by zero or reporting -100.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private float CalculateProfitPercent(float price, float entryPrice, char action)
		{
			if (price == 0f || entryPrice == 0f)
			{
				return 0f;
			}
			float result;
			if (action == 'B')
			{
				result = (price - entryPrice) / entryPrice * 100f;
			}
			else
			{
				result = (entryPrice - price) / entryPrice * 100f;
			}

			return result;
		}

		/// <summary>
		/// Expresses profit in units of the stop-loss distance: 10% profit over a 2% stop gives 5.
		/// Zero in either input gives 0, and a losing position gives a negative ratio.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private float CalculateRiskReward(float profitPercent, float stopLossPercent)
		{
			if (profitPercent == 0f || stopLossPercent == 0f)
			{
				return 0f;
			}
			return profitPercent / stopLossPercent;
		}

		/// <summary>
		/// Maps 'B' to BUY and 'S' to SELL; every other char becomes EXIT.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetDisplayAction(char action)
		{
			string result;
			if (action == 'B')
			{
				result = SignalStatus.BUY;
			}
			else if (action == 'S')
			{
				result = SignalStatus.SELL;
			}
			else
			{
				result = SignalStatus.EXIT;
			}

			return result;
		}

		/// <summary>
		/// Matches exactly, so a display text with "(CLOSE)" appended, as closed signals get, falls
		/// through to white.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Color GetActionColor(string displayAction)
		{
			if (displayAction == SignalStatus.BUY)
			{
				return buyColor;
			}
			if (displayAction == SignalStatus.SELL)
			{
				return sellColor;
			}
			return Color.White;
		}

		/// <summary>
		/// Open signals start as OPEN_HIGHCMP for a buy or OPEN_LOWCMP for a sell. Closed signals
		/// get the stop-loss exit status for their side. An EXIT action leaves the result empty in
		/// both cases.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetSignalStatus(float entryPrice, float entryStopLoss, float stopLoss, string displayAction, bool isOpen)
		{
			string result = "";
			if (isOpen)
			{
				if (displayAction == SignalStatus.BUY)
				{
					result = Status.OPEN_HIGHCMP;
				}
				if (displayAction == SignalStatus.SELL)
				{
					result = Status.OPEN_LOWCMP;
				}
				// The stop is compared exactly as a float, so any change from the entry stop moves
				// the status. Example: a buy at 100 with entry stop 95 stays OPEN_HIGHCMP at stop
				// 95, becomes OPEN_TARGETCOMPLETE at stop 98 and OPEN_TARGETCOMPLETE_REVERSE at
				// stop 101. Sells mirror this, with the stop at or below entry giving the REVERSE
				// status.
				if (stopLoss != entryStopLoss)
				{
					if (displayAction == SignalStatus.BUY)
					{
						if (stopLoss >= entryPrice)
						{
							result = Status.OPEN_TARGETCOMPLETE_REVERSE;
						}
						else
						{
							result = Status.OPEN_TARGETCOMPLETE;
						}
					}
					if (displayAction == SignalStatus.SELL)
					{
						if (stopLoss <= entryPrice)
						{
							result = Status.OPEN_TARGETCOMPLETE_REVERSE_HIGHCMP;
						}
						else
						{
							result = Status.OPEN_TARGETCOMPLETE_HIGHCMP;
						}
					}
				}
			}
			else
			{
				if (displayAction == SignalStatus.BUY)
				{
					result = Status.EXIT_STOPLOSS_HIT;
				}
				if (displayAction == SignalStatus.SELL)
				{
					result = Status.EXIT_STOPLOSS_HIT_HIGHCMP;
				}
			}

			return result;
		}

		/// <summary>
		/// Returns the distance from entry to stop as a positive percent of entry when the stop is
		/// on the losing side. A buy at 100 with stop 98 gives 2; a sell at 100 with stop 103 gives
		/// 3. A zero stop or entry gives 0, which then makes CalculateRiskReward return 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private float CalculateStopLossPercent(float stopLoss, float entryPrice, char action)
		{
			if (stopLoss == 0f || entryPrice == 0f)
			{
				return 0f;
			}
			float result;
			if (action == 'B')
			{
				result = (entryPrice - stopLoss) / entryPrice * 100f;
			}
			else
			{
				result = (stopLoss - entryPrice) / entryPrice * 100f;
			}

			return result;
		}

		/// <summary>
		/// Rewrites scripCode through ref: for exchanges other than 'N' it becomes the underlying
		/// token, and callers compare planner rows against that token afterwards. Returns true only
		/// when stockSelections holds the exch-token-strategy key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsStockSelected(char exch, ref int scripCode, int strategyType)
		{
			if (exch != 'N')
			{
				int exchPosOnCode = IntellectExtensions.GetExchPosOnCode(exch, scripCode);
				exchData[exchPosOnCode].LocateScripByCode(scripCode);
				scripCode = bcastConverter.ExchData[exchPosOnCode].GetULTokenForScCode(scripCode);
			}
			return stockSelections.ContainsKey(GetStockSelectionKey(exch, scripCode, strategyType));
		}

		/// <summary>
		/// Returns true only when a matching planner row for traderId has reached its target.
		/// hitRows receives every matching row index whose exit value was reached, for any client.
		/// An empty planner, a non-zero client type with no clients, or a scrip missing from the
		/// stock selections returns false before any row is read. Exceptions are logged and the
		/// flag found so far is returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsTargetHit(char signalExch, int scCode, int stratType, float peakRiskReward, float peakProfitPercent, int entryTime, ref List<int> hitRows)
		{
			bool isHit = false;
			float exitValue = 0f;
			isHit = false;
			bool result;
			try
			{
				if (tradingPlanner == null)
				{
					result = isHit;
				}
				else if (tradingPlanner.Length == 0)
				{
					result = isHit;
				}
				else if (bcastConverter.TWSClientType != 0 && bcastConverter.ClientList.Count <= 0)
				{
					result = isHit;
				}
				else if (!IsStockSelected(signalExch, ref scCode, stratType))
				{
					result = isHit;
				}
				else
				{
					// Only exit methods 0 and 1 can trigger a target hit here. Rows using method 2
					// are never matched. Every matching planner row is considered.
					for (int row = 0; row < tradingPlanner.Length; row++)
					{
						if (!(tradingPlanner[row].StrategyType == stratType && tradingPlanner[row].Exch == signalExch && tradingPlanner[row].ScripCode == scCode && tradingPlanner[row].ExitMethod < 2))
						{
							continue;
						}
						exitValue = (float)tradingPlanner[row].ExitMethodValue;
						string clientCode = new string(tradingPlanner[row].ClientCode, 0, tradingPlanner[row].ClientCodeLen);
						// A row whose TargetSignalTime equals this entry time was already hit for
						// this entry. It is marked 'Y' in the shared planner array and counts for
						// traderId, then still goes through the exit-method test below, so it can
						// also be added to hitRows.
						if (tradingPlanner[row].TargetSignalTime == entryTime)
						{
							if (clientCode == traderId)
							{
								isHit = true;
							}
							tradingPlanner[row].TargetHitFlag = 'Y';
						}
						switch (tradingPlanner[row].ExitMethod)
						{
						// Method 0 compares peak risk-reward with the row's value: with value 3, a
						// peak of 3.2 hits and 2.9 does not. Method 1 applies the same test to
						// peak profit percent.
						case 0:
							if (peakRiskReward >= exitValue)
							{
								if (clientCode == traderId)
								{
									isHit = true;
								}
								hitRows.Add(row);
							}
							break;
						case 1:
							if (peakProfitPercent >= exitValue)
							{
								if (clientCode == traderId)
								{
									isHit = true;
								}
								hitRows.Add(row);
							}
							break;
						}
					}
					result = isHit;
				}
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
				result = isHit;
			}
			return result;
		}

		/// <summary>
		/// Returns true when str is exactly length chars long and matches charToMatch position by
		/// position. The loop starts at sIndex and indexes both arrays with the same i, so sIndex
		/// skips leading chars of both; the callers here pass 0. A length mismatch returns false
		/// without comparing any chars.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool MatchString(char[] charToMatch, int sIndex, int length, string str)
		{
			bool result = true;
			if (length == str.Length)
			{
				for (int i = sIndex; i < length; i++)
				{
					if (charToMatch[i] != str[i])
					{
						result = false;
						break;
					}
				}
			}
			else
			{
				result = false;
			}

			return result;
		}

		/// <summary>
		/// The first planner row for this client, strategy, exchange and code takes priority over
		/// the stock selection. Exit method 0 places the target a multiple of the stop-loss
		/// distance away, and method 1 a fixed percent away. Any other method returns 0 and does
		/// not fall back to the selection. Exceptions are logged and return 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private float CalculateTargetPrice(char signalExch, int signalCode, int exchPos, int stratType, float entryPrice, float stopLossPercent, char action, string clientCode, bool convertToToken = true)
		{
			float exitValue;
			try
			{
				// Pass convertToToken as false when the code is already the underlying token.
				if (convertToToken && signalExch != 'N')
				{
					signalCode = bcastConverter.ExchData[exchPos].GetULTokenForScCode(signalCode);
				}
				exitValue = 0f;
				byte strategyType = (byte)stratType;
				bool isSelected = false;
				SaveTGSClientStockSelection selection = default(SaveTGSClientStockSelection);
				for (int i = 0; i < tradingPlanner.Length; i++)
				{
					selection = tradingPlanner[i];
					if (selection.StrategyType == strategyType && MatchString(selection.ClientCode, 0, selection.ClientCodeLen, clientCode) && selection.Exch == signalExch && selection.ScripCode == signalCode)
					{
						isSelected = true;
						break;
					}
				}
				if (isSelected)
				{
					exitValue = (float)selection.ExitMethodValue;
					if (selection.ExitMethod == 0)
					{
						if (action == 'B')
						{
							// Example: a buy at 200 with a 2% stop and value 3 gives 200 +
							// 200*6/100 = 212; the same sell gives 188.
							return entryPrice + entryPrice * (stopLossPercent * exitValue) / 100f;
						}
						return entryPrice - entryPrice * (stopLossPercent * exitValue) / 100f;
					}
					if (selection.ExitMethod == 1)
					{
						if (action == 'B')
						{
							// Example: a buy at 200 with value 5 gives 210; the same sell gives
							// 190.
							return entryPrice + entryPrice * exitValue / 100f;
						}
						return entryPrice - entryPrice * exitValue / 100f;
					}
					return 0f;
				}
				// With no planner row, the selection's default profit percent is used: a default
				// of 4 on a buy at 200 gives 208.
				StockSelection value = null;
				if (stockSelections.TryGetValue(GetStockSelectionKey(signalExch, signalCode, stratType), out value))
				{
					float profitPercent = Convert.ToSingle(value.ProfitP_Default);
					// Strategy 66 with no positive default has no target. For other strategies a
					// zero default returns the entry price itself.
					if (stratType == 66 && profitPercent <= 0f)
					{
						return 0f;
					}
					if (action == 'B')
					{
						return entryPrice + entryPrice * (profitPercent * 1f) / 100f;
					}
					return entryPrice - entryPrice * (profitPercent * 1f) / 100f;
				}
				return 0f;
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
				return 0f;
			}
		}

		/// <summary>
		/// Public target lookup that reads entry price, stop percent and side from the first open
		/// signal (ExitTime 0) in allSignals. It then applies the same planner-then-selection rules
		/// as CalculateTargetPrice. Returns 0 when no open signal exists, and on any error.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public float CalculateTarget(char SignalExch, int SignalCode, int StratType, string ClientCode, bool FlagScripCodeAsToken = true)
		{
			try
			{
				// allSignals is searched with the code as passed; only the planner and selection
				// lookups use the converted token.
				int signalScripCode = SignalCode;
				if (FlagScripCodeAsToken && SignalExch != 'N')
				{
					int exchPosOnCode = IntellectExtensions.GetExchPosOnCode(SignalExch, SignalCode);
					SignalCode = bcastConverter.ExchData[exchPosOnCode].GetULTokenForScCode(SignalCode);
				}
				TGSSignalBase openSignal = null;
				int i = 0;
				for (; i < allSignals.Count; i++)
				{
					TGSSignalBase candidate = allSignals[i];
					if (candidate.Exch == SignalExch && candidate.ScripCode == signalScripCode && candidate.ProductType == StratType && candidate.ExitTime == 0)
					{
						openSignal = candidate;
						break;
					}
				}
				if (openSignal == null)
				{
					return 0f;
				}
				float entryPrice = openSignal.EntryPrice;
				float stopLossPer = openSignal.StopLossPer;
				char bSAction = openSignal.BSAction;
				float exitValue = 0f;
				SaveTGSClientStockSelection selection = default(SaveTGSClientStockSelection);
				byte sgType = (byte)StratType;
				int j;
				for (j = 0; j < tradingPlanner.Length; j++)
				{
					SaveTGSClientStockSelection row = tradingPlanner[j];
					if (row.StrategyType == sgType && MatchString(row.ClientCode, 0, row.ClientCodeLen, ClientCode) && row.Exch == SignalExch && row.ScripCode == SignalCode)
					{
						selection = row;
						break;
					}
				}
				// ClientCode is a reference field, so a row left at default by the loop has null
				// here, meaning no planner row matched.
				if (selection.ClientCode != null)
				{
					exitValue = (float)selection.ExitMethodValue;
					if (selection.ExitMethod == 0)
					{
						if (bSAction == 'B')
						{
							return entryPrice + entryPrice * (stopLossPer * exitValue) / 100f;
						}
						return entryPrice - entryPrice * (stopLossPer * exitValue) / 100f;
					}
					if (selection.ExitMethod == 1)
					{
						if (bSAction == 'B')
						{
							return entryPrice + entryPrice * exitValue / 100f;
						}
						return entryPrice - entryPrice * exitValue / 100f;
					}
					return 0f;
				}
				StockSelection value = null;
				if (stockSelections.TryGetValue(GetStockSelectionKey(SignalExch, SignalCode, StratType), out value))
				{
					float profitPercent = Convert.ToSingle(value.ProfitP_Default);
					if (StratType == 66 && profitPercent <= 0f)
					{
						return 0f;
					}
					if (bSAction == 'B')
					{
						return entryPrice + entryPrice * (profitPercent * 1f) / 100f;
					}
					return entryPrice - entryPrice * (profitPercent * 1f) / 100f;
				}
				return 0f;
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
				return 0f;
			}
		}

		/// <summary>
		/// Returns the DisplayAction of the newest signal, by SignalEntryTimeNew, for this
		/// exchange, code and strategy, open or closed; a closed one reads like "SELL(CLOSE)". No
		/// signal returns CLOSED, and an exception returns an empty string, which includes the case
		/// where allSignals is still null. With the flag set and an exchange other than 'N', the
		/// code is matched against ULToken; otherwise against ScripCode.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ReturnTGSSignalStatus(char SignalExch, int SignalCode, int StratType, bool FlagScripCodeAsToken = true)
		{
			try
			{
				string status = Status.CLOSED;
				TGSSignalBase latestSignal = null;
				if (FlagScripCodeAsToken && SignalExch != 'N')
				{
					latestSignal = allSignals.Where((TGSSignalBase tgsItem) => tgsItem.Exch == SignalExch && tgsItem.ULToken == SignalCode && tgsItem.ProductType == StratType).OrderByDescending((TGSSignalBase tgsItem) => tgsItem.SignalEntryTimeNew).FirstOrDefault();
				}
				else
				{
					latestSignal = allSignals.Where((TGSSignalBase tgsItem) => tgsItem.Exch == SignalExch && tgsItem.ScripCode == SignalCode && tgsItem.ProductType == StratType).OrderByDescending((TGSSignalBase tgsItem) => tgsItem.SignalEntryTimeNew).FirstOrDefault();
				}
				if (latestSignal != null)
				{
					status = latestSignal.DisplayAction;
				}
				return status;
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
				return "";
			}
		}

		/// <summary>
		/// Refreshes CustomSLPer and CustomSL from the traderId planner row for this signal. A buy
		/// at 200 with 5% gives 190; a sell gives 210. With no matching row or a zero percent, both
		/// values are set to 0. Errors are logged and leave the signal as far as it got.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateCustomStopLoss(TGSSignalBase tgsSignal)
		{
			try
			{
				int scripCode = tgsSignal.ScripCode;
				bool isSelected = false;
				// Planner rows hold the underlying token for exchanges other than 'N'.
				if (tgsSignal.Exch != 'N')
				{
					scripCode = bcastConverter.ExchData[tgsSignal.ExchPos].GetULTokenForScCode(scripCode);
				}
				SaveTGSClientStockSelection selection = default(SaveTGSClientStockSelection);
				for (int i = 0; i < tradingPlanner.Length; i++)
				{
					selection = tradingPlanner[i];
					if (selection.StrategyType == tgsSignal.ProductType && MatchString(selection.ClientCode, 0, selection.ClientCodeLen, traderId) && selection.Exch == tgsSignal.Exch && selection.ScripCode == scripCode)
					{
						isSelected = true;
						break;
					}
				}
				if (isSelected)
				{
					TGSSignalBase target = tgsSignal;
					float customSLPer;
					if (!isSelected)
					{
						customSLPer = 0f;
					}
					else
					{
						customSLPer = (float)selection.CustSLPcnt;
					}
					target.CustomSLPer = customSLPer;
					if (tgsSignal.CustomSLPer != 0f)
					{
						if (tgsSignal.BSAction == 'B')
						{
							tgsSignal.CustomSL = tgsSignal.EntryPrice - tgsSignal.CustomSLPer * tgsSignal.EntryPrice / 100f;
						}
						else
						{
							tgsSignal.CustomSL = tgsSignal.EntryPrice + tgsSignal.CustomSLPer * tgsSignal.EntryPrice / 100f;
						}
					}
					else
					{
						tgsSignal.CustomSL = 0f;
					}
				}
				else
				{
					tgsSignal.CustomSLPer = 0f;
					tgsSignal.CustomSL = 0f;
				}
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
			}
		}

		/// <summary>
		/// Reads CustSLPcnt from the first planner row for this strategy, client, exchange and
		/// code. When nothing matches, FirstOrDefault over the struct array returns a default row
		/// with null ClientCode, and the result is 0. Errors are logged and return 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private float GetCustomSLPercent(char signalExch, int signalCode, int exchPos, int stratType, float entryPrice, float stopLossPercent, char action, string clientCode, bool convertToToken = true)
		{
			float result;
			try
			{
				if (convertToToken && signalExch != 'N')
				{
					signalCode = bcastConverter.ExchData[exchPos].GetULTokenForScCode(signalCode);
				}
				SaveTGSClientStockSelection selection = tradingPlanner.AsEnumerable().Where((SaveTGSClientStockSelection S) => S.StrategyType == stratType && new string(S.ClientCode, 0, S.ClientCodeLen) == clientCode && S.Exch == signalExch && S.ScripCode == signalCode).FirstOrDefault();
				if (selection.ClientCode != null)
				{
					result = (float)selection.CustSLPcnt;
				}
				else
				{
					result = 0f;
				}
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
				result = 0f;
			}
			return result;
		}

		/// <summary>
		/// Returns true only when a traderId row's custom stop has been reached. hitRows collects
		/// every matching row that the price newly reaches, for any client. The early exits match
		/// IsTargetHit's, and scripCode becomes the underlying token through IsStockSelected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsCustomSLHit(byte strategyType, TGSSignalBase tgsSignal, float price, ref List<int> hitRows)
		{
			int scripCode = tgsSignal.ScripCode;
			bool isHit = false;
			try
			{
				if (tradingPlanner == null)
				{
					return isHit;
				}
				if (tradingPlanner.Length == 0)
				{
					return isHit;
				}
				if (bcastConverter.TWSClientType != 0 && bcastConverter.ClientList.Count <= 0)
				{
					return isHit;
				}
				if (!IsStockSelected(tgsSignal.Exch, ref scripCode, strategyType))
				{
					return isHit;
				}
				for (int i = 0; i < tradingPlanner.Length; i++)
				{
					// A row is skipped when it is for another strategy, exchange or code, or has
					// no positive custom percent. It is also skipped when its exit method is not 2
					// and its target was recorded for this same entry.
					if (tradingPlanner[i].StrategyType != strategyType || tradingPlanner[i].Exch != tgsSignal.Exch || tradingPlanner[i].ScripCode != scripCode || (tradingPlanner[i].ExitMethod != 2 && tradingPlanner[i].TargetSignalTime == tgsSignal.EntryTime) || tradingPlanner[i].CustSLPcnt <= 0.0)
					{
						continue;
					}
					string clientCode = new string(tradingPlanner[i].ClientCode, 0, tradingPlanner[i].ClientCodeLen);
					// A CustSLHitTime at or after the entry time means the stop was already
					// recorded for this entry. It still counts for traderId but is not added to
					// hitRows again.
					if (tradingPlanner[i].CustSLHitTime >= tgsSignal.EntryTime)
					{
						if (clientCode == traderId)
						{
							isHit = true;
						}
						continue;
					}
					// The custom SL price is computed from CustomSLPer as the percent argument.
					// The price is always looked up for traderId, even while iterating other
					// clients' rows.
					float customSL = GetCustomSLPrice(tgsSignal.Exch, tgsSignal.ScripCode, tgsSignal.ExchPos, tgsSignal.ProductType, tgsSignal.EntryPrice, tgsSignal.CustomSLPer, tgsSignal.BSAction, traderId, true);
					// A buy is hit when the stop is at or above the tick price, a sell when it is
					// at or below. A buy at 200 with stop 190 is hit by a tick of 189.5. A stop of
					// 0, returned when traderId has no row, never counts.
					if ((tgsSignal.BSAction == 'B' && customSL >= price) || (tgsSignal.BSAction == 'S' && customSL <= price))
					{
						if (customSL > 0f)
						{
							if (clientCode == traderId)
							{
								isHit = true;
							}
							hitRows.Add(i);
						}
					}
				}
				return isHit;
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
				return isHit;
			}
		}

		/// <summary>
		/// Turns a custom stop percent into a price on the losing side of entry, but only when the
		/// planner has a row for this client and key. Entry 200 at 5% gives 190 for 'B' and 210 for
		/// any other action. With no row, or a zero percent, the result is 0. The percent comes
		/// from the caller, not from the row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private float GetCustomSLPrice(char signalExch, int signalCode, int exchPos, int stratType, float entryPrice, float customSLPercent, char action, string clientCode, bool convertToToken = true)
		{
			float result;
			try
			{
				float customSL = 0f;
				if (convertToToken && signalExch != 'N')
				{
					signalCode = bcastConverter.ExchData[exchPos].GetULTokenForScCode(signalCode);
				}
				if (tradingPlanner.AsEnumerable().Where((SaveTGSClientStockSelection S) => S.StrategyType == stratType && new string(S.ClientCode, 0, S.ClientCodeLen) == clientCode && S.Exch == signalExch && S.ScripCode == signalCode).FirstOrDefault().ClientCode != null)
				{
					if (customSLPercent == 0f)
					{
						return 0f;
					}
					if (action == 'B')
					{
						customSL = entryPrice - customSLPercent * entryPrice / 100f;
					}
					else
					{
						customSL = entryPrice + customSLPercent * entryPrice / 100f;
					}
				}
				result = customSL;
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
				result = 0f;
			}
			return result;
		}

		/// <summary>
		/// Returns the selection's sector for the underlying token and strategy, or an empty string
		/// when there is none. It has no try/catch, so a null stockSelections throws to the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetSelectionSector(char exch, int scripCode, int exchPos, int strategyType)
		{
			if (exch != 'N')
			{
				scripCode = bcastConverter.ExchData[exchPos].GetULTokenForScCode(scripCode);
			}
			StockSelection value = null;
			if (stockSelections.TryGetValue(GetStockSelectionKey(exch, scripCode, strategyType), out value))
			{
				return value.Sector;
			}
			return "";
		}

		/// <summary>
		/// Same lookup as GetSelectionSector, but it returns Segment and turns any error into a
		/// logged empty string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetSelectionSegment(char exch, int scripCode, int exchPos, int strategyType)
		{
			string result;
			try
			{
				if (exch != 'N')
				{
					scripCode = bcastConverter.ExchData[exchPos].GetULTokenForScCode(scripCode);
				}
				StockSelection value = null;
				if (stockSelections.TryGetValue(GetStockSelectionKey(exch, scripCode, strategyType), out value))
				{
					result = value.Segment;
				}
				else
				{
					result = "";
				}
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Joins the set selection flags with " | ": Best Buy only for a buy, Best Sell only for a
		/// sell, then TGS20, TC, AMC and ATH in that order. A buy with BestBuy, TC and ATH set
		/// gives "Best Buy | TC | ATH". No selection, or no flag set, gives "No".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetTGSPick(char exch, int scripCode, int exchPos, char action, int strategyType)
		{
			if (exch != 'N')
			{
				scripCode = bcastConverter.ExchData[exchPos].GetULTokenForScCode(scripCode);
			}
			StockSelection value = null;
			if (stockSelections != null && stockSelections.TryGetValue(GetStockSelectionKey(exch, scripCode, strategyType), out value))
			{
				StringBuilder stringBuilder = new StringBuilder();
				byte tC = value.TC;
				if (value.BestBuy > 0 && action == 'B')
				{
					stringBuilder.Append("Best Buy");
				}
				else if (value.BestSell > 0 && action == 'S')
				{
					stringBuilder.Append("Best Sell");
				}
				if (value.TGS20 > 0)
				{
					if (stringBuilder.Length > 0)
					{
						stringBuilder.Append(" | ");
						stringBuilder.Append("TGS20");
					}
					else
					{
						stringBuilder.Append("TGS20");
					}
				}
				if (tC > 0)
				{
					if (stringBuilder.Length > 0)
					{
						stringBuilder.Append(" | ");
						stringBuilder.Append("TC");
					}
					else
					{
						stringBuilder.Append("TC");
					}
				}
				if (value.AMC > 0)
				{
					if (stringBuilder.Length > 0)
					{
						stringBuilder.Append(" | ");
						stringBuilder.Append("AMC");
					}
					else
					{
						stringBuilder.Append("AMC");
					}
				}
				if (value.ATH > 0)
				{
					if (stringBuilder.Length > 0)
					{
						stringBuilder.Append(" | ");
						stringBuilder.Append("ATH");
					}
					else
					{
						stringBuilder.Append("ATH");
					}
				}
				if (stringBuilder.Length == 0)
				{
					stringBuilder.Append("No");
				}
				return stringBuilder.ToString();
			}
			return "No";
		}

		/// <summary>
		/// For each signal with this one's exchange, code and side, sets HighConviction to the
		/// short names of the other strategies among those signals, each letter once and in
		/// first-seen order. The queries are deferred, so Count and every nested Where re-scan
		/// allSignals.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateHighConviction(TGSSignalBase tgsSignal)
		{
			if (allSignals == null)
			{
				return;
			}
			IEnumerable<TGSSignalBase> sameSignals = allSignals.Where((TGSSignalBase tgsItem) => tgsItem.Exch == tgsSignal.Exch && tgsItem.ScripCode == tgsSignal.ScripCode && tgsItem.BSAction == tgsSignal.BSAction);
			if (sameSignals.Count() > 0)
			{
				using (IEnumerator<TGSSignalBase> enumerator = sameSignals.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						TGSSignalBase item = enumerator.Current;
						IEnumerable<TGSSignalBase> otherProducts = sameSignals.Where((TGSSignalBase tgsItem) => tgsItem.Exch == item.Exch && tgsItem.ScripCode == item.ScripCode && tgsItem.BSAction == item.BSAction && tgsItem.ProductType != item.ProductType);
						string conviction = "";
						using (IEnumerator<TGSSignalBase> enumerator2 = otherProducts.GetEnumerator())
						{
							while (enumerator2.MoveNext())
							{
								char strategyShortName = IntellectExtensions.GetStrategyShortName(enumerator2.Current.ProductType);
								if (!conviction.Contains(strategyShortName))
								{
									conviction += strategyShortName;
								}
							}
						}
						item.HighConviction = conviction;
					}
				}
			}
		}

		/// <summary>
		/// Applies one signal record for product ProdType. When the child list has no signal with
		/// this key (exchange, code, side, product), or the status is open, the record creates a
		/// signal or updates the open one; a closed status on a known key closes the open signal.
		/// tgsSignal returns the created or closed signal, and null otherwise, including for a
		/// scrip the exchange data cannot find. New signals go to both childTGSSignals and
		/// allSignals, and closed ones to exitTGSSignals.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddOrUpdateSignalToSignalTracker(byte ProdType, TradeGuideSignalRecord TGSRec, ref BindingList<TGSSignalBase> childTGSSignals, ref BindingList<TGSSignalBase> exitTGSSignals, out TGSSignalBase tgsSignal)
		{
			if (allSignals == null)
			{
				allSignals = new BindingList<TGSSignalBase>();
			}
			char exchChar = (char)TGSRec.Exch;
			int scripCode = TGSRec.Code;
			bool isOpenStatus = false;
			// Status arrives as a fixed-length char array, and the padding must be trimmed before
			// comparing with openStatuses.
			string recordStatus = new string(TGSRec.Status).Trim();
			isOpenStatus = openStatuses.Contains(recordStatus);
			// The non-short-circuit | scans the child list even when the status is already open.
			if (childTGSSignals.Where((TGSSignalBase tgsItem) => tgsItem.Exch == exchChar && tgsItem.ScripCode == scripCode && tgsItem.BSAction == TGSRec.Action && tgsItem.ProductType == ProdType).Count() == 0 | isOpenStatus)
			{
				IEnumerable<TGSSignalBase> openEntries = allSignals.Where((TGSSignalBase tgsItem) => tgsItem.Exch == exchChar && tgsItem.ScripCode == scripCode && tgsItem.BSAction == TGSRec.Action && tgsItem.ProductType == ProdType && tgsItem.ExitTime == 0);
				bool sameTimeExists = childTGSSignals.Where((TGSSignalBase tgsItem) => tgsItem.Exch == exchChar && tgsItem.ScripCode == scripCode && tgsItem.BSAction == TGSRec.Action && tgsItem.ProductType == ProdType && tgsItem.EntryTime == TGSRec.SignalTime).Any();
				// A signal is created only when no open signal with this key is tracked and the
				// child list has none with this entry time, so a replayed open record never
				// creates a duplicate.
				if (openEntries.Count() == 0 && !sameTimeExists)
				{
					int exchPosOnCode = IntellectExtensions.GetExchPosOnCode(exchChar, scripCode);
					int scripPos = exchData[exchPosOnCode].LocateScripByCode(scripCode);
					if (scripPos < 0)
					{
						tgsSignal = null;
						return;
					}
					TGSSignalBase newSignal = new TGSSignalBase(exchChar, scripCode);
					newSignal.Exch = exchChar;
					newSignal.ProductType = ProdType;
					newSignal.Strategy = IntellectExtensions.GetStrategyName(ProdType);
					newSignal.EntryPrice = TGSRec.SignalRate;
					newSignal.EntryTime = TGSRec.SignalTime;
					newSignal.ExitTime = 0;
					// A new signal is always open, so its status comes from the stop rules in
					// GetSignalStatus.
					newSignal.Status = GetSignalStatus(TGSRec.SignalRate, TGSRec.EntryStopLoss, TGSRec.StopLoss, GetDisplayAction(TGSRec.Action), true);
					newSignal.BSAction = TGSRec.Action;
					newSignal.DisplayAction = GetDisplayAction(TGSRec.Action);
					newSignal.ActionColor = GetActionColor(newSignal.DisplayAction);
					newSignal.StopLoss = TGSRec.StopLoss;
					newSignal.PeakPrice = TGSRec.PeakPrice;
					newSignal.LowPrice = TGSRec.LowPrice;
					newSignal.ExchPos = exchPosOnCode;
					newSignal.ScripPos = scripPos;
					newSignal.ScripName = new string(exchData[newSignal.ExchPos].ScripData[newSignal.ScripPos].Name, 0, exchData[newSignal.ExchPos].ScripData[newSignal.ScripPos].NameLength);
					newSignal.TGSPick = GetTGSPick(exchChar, TGSRec.Code, newSignal.ExchPos, TGSRec.Action, newSignal.ProductType);
					newSignal.ULToken = TGSRec.Code;
					// Segment and Sector are assigned further down. UpdateSectorTrendForAllSignals
					// at the end recomputes the trend for the signal's group once they are set.
					newSignal.SectorTrend = GetSectorTrend(newSignal);
					// The current price falls back from last tick to previous close to signal
					// rate, so profit starts at 0 when nothing has traded.
					float cmp = exchData[newSignal.ExchPos].ScripData[newSignal.ScripPos].LastTickRate;
					if (cmp == 0f)
					{
						cmp = exchData[newSignal.ExchPos].ScripData[newSignal.ScripPos].PrevDayClose;
					}
					if (cmp == 0f)
					{
						cmp = TGSRec.SignalRate;
					}
					newSignal.CMP = cmp;
					newSignal.ProfitPer = CalculateProfitPercent(cmp, TGSRec.SignalRate, TGSRec.Action);
					newSignal.PeakProfitPer = CalculateProfitPercent(TGSRec.PeakPrice, TGSRec.SignalRate, TGSRec.Action);
					// The stop percent uses the entry stop, not the trailing stop, so risk-reward
					// stays measured against the original risk.
					newSignal.StopLossPer = CalculateStopLossPercent(TGSRec.EntryStopLoss, TGSRec.SignalRate, TGSRec.Action);
					newSignal.RiskReward = CalculateRiskReward(newSignal.ProfitPer, newSignal.StopLossPer);
					newSignal.PeakRiskReward = CalculateRiskReward(newSignal.PeakProfitPer, newSignal.StopLossPer);
					// The target and custom-stop helpers get the raw record code and convert it to
					// the underlying token themselves.
					newSignal.Target = CalculateTargetPrice(exchChar, TGSRec.Code, newSignal.ExchPos, ProdType, TGSRec.SignalRate, newSignal.StopLossPer, TGSRec.Action, traderId);
					newSignal.CustomSLPer = GetCustomSLPercent(exchChar, TGSRec.Code, newSignal.ExchPos, ProdType, TGSRec.SignalRate, newSignal.StopLossPer, TGSRec.Action, traderId);
					newSignal.CustomSL = GetCustomSLPrice(exchChar, TGSRec.Code, newSignal.ExchPos, ProdType, TGSRec.SignalRate, newSignal.CustomSLPer, TGSRec.Action, traderId);
					if (newSignal.BSAction == 'B')
					{
						// Index 0 of the per-strategy strike arrays is read for buys and 1 for
						// sells. An EXIT action leaves both fields unset.
						newSignal.StrikeTrend = exchData[newSignal.ExchPos].ScripData[newSignal.ScripPos].TGSStrikeRate[IntellectExtensions.GetStrategyPosOnType(ProdType)][0];
						newSignal.StrikeTarget = exchData[newSignal.ExchPos].ScripData[newSignal.ScripPos].TGSStrikeTarget[IntellectExtensions.GetStrategyPosOnType(ProdType)][0];
					}
					else if (newSignal.BSAction == 'S')
					{
						newSignal.StrikeTrend = exchData[newSignal.ExchPos].ScripData[newSignal.ScripPos].TGSStrikeRate[IntellectExtensions.GetStrategyPosOnType(ProdType)][1];
						newSignal.StrikeTarget = exchData[newSignal.ExchPos].ScripData[newSignal.ScripPos].TGSStrikeTarget[IntellectExtensions.GetStrategyPosOnType(ProdType)][1];
					}
					// Subscribes each (exchange, code) pair to the feed only once, so that ticks
					// reach UpdateNewTickToSignalTracker.
					if (!subscribedScrips.Contains(new Tuple<char, int>(newSignal.Exch, newSignal.ScripCode)))
					{
						subscribedScrips.Add(new Tuple<char, int>(newSignal.Exch, newSignal.ScripCode));
						bcastConverter.SendScripCodeToIQSIfSelective(newSignal.Exch, newSignal.ScripCode, true);
					}
					try
					{
						ScripData_Record nearContract = default(ScripData_Record);
						ScripData_Record nextContract = default(ScripData_Record);
						ScripData_Record farContract = default(ScripData_Record);
						// Exchange position 0 takes its futures from position 1 under the same
						// code. Other positions look them up by underlying token in their own
						// data, which also replaces ULToken. Up to three contracts become near,
						// next and far.
						if (newSignal.ExchPos == 0)
						{
							List<ScripData_Record> futureContractsList = exchData[1].GetFutureContractsList(scripCode);
							if (futureContractsList.Count > 0)
							{
								nearContract = futureContractsList[0];
							}
							if (futureContractsList.Count > 1)
							{
								nextContract = futureContractsList[1];
							}
							if (futureContractsList.Count > 2)
							{
								farContract = futureContractsList[2];
							}
						}
						else
						{
							int uLTokenForScCode = exchData[newSignal.ExchPos].GetULTokenForScCode(scripCode);
							newSignal.ULToken = uLTokenForScCode;
							List<ScripData_Record> tokenContractsList = exchData[newSignal.ExchPos].GetFutureContractsList(uLTokenForScCode);
							if (tokenContractsList.Count > 0)
							{
								nearContract = tokenContractsList[0];
							}
							if (tokenContractsList.Count > 1)
							{
								nextContract = tokenContractsList[1];
							}
							if (tokenContractsList.Count > 2)
							{
								farContract = tokenContractsList[2];
							}
						}
						// A contract left at default has Code 0 and is skipped. Each present
						// contract is subscribed once, like the scrip itself.
						if (nearContract.Code > 0)
						{
							newSignal.NearScripCode = nearContract.Code;
							newSignal.NearCMP = nearContract.LastTickRate;
							newSignal.PremiumDiscount = nextContract.LastTickRate - nearContract.LastTickRate;
							if (!subscribedScrips.Contains(new Tuple<char, int>(nearContract.Exch, nearContract.Code)))
							{
								subscribedScrips.Add(new Tuple<char, int>(nearContract.Exch, nearContract.Code));
								bcastConverter.SendScripCodeToIQSIfSelective(nearContract.Exch, nearContract.Code, true);
							}
						}
						if (nextContract.Code > 0)
						{
							newSignal.NextScripCode = nextContract.Code;
							newSignal.NextCMP = nextContract.LastTickRate;
							if (!subscribedScrips.Contains(new Tuple<char, int>(nextContract.Exch, nextContract.Code)))
							{
								subscribedScrips.Add(new Tuple<char, int>(nextContract.Exch, nextContract.Code));
								bcastConverter.SendScripCodeToIQSIfSelective(nextContract.Exch, nextContract.Code, true);
							}
						}
						if (farContract.Code > 0)
						{
							newSignal.FarScripCode = farContract.Code;
							newSignal.FarCMP = farContract.LastTickRate;
							if (!subscribedScrips.Contains(new Tuple<char, int>(farContract.Exch, farContract.Code)))
							{
								subscribedScrips.Add(new Tuple<char, int>(farContract.Exch, farContract.Code));
								bcastConverter.SendScripCodeToIQSIfSelective(farContract.Exch, farContract.Code, true);
							}
						}
					}
					catch (Exception ex)
					{
						// A failed futures lookup is logged, and the signal is still added without
						// contract data.
						IntellectExtensions.Log(DateTime.Now.ToString() + " | AddOrUpdateSignalToSignalTracker | " + ex);
					}
					newSignal.Segment = bcastConverter.GetSegmentForScrip(exchChar, newSignal.ULToken);
					string sector = bcastConverter.GetSectorForScrip(exchChar, newSignal.ULToken);
					// The commodity and mutual-fund exchanges override whatever sector the
					// converter returned.
					if (exchChar == 'C')
					{
						sector = "COMMODITY";
					}
					else if (exchChar == 'M')
					{
						sector = "MUTUAL_FUND";
					}
					newSignal.Sector = sector;
					bcastConverter.UpdateHighlow52AllTimeForScrip(exchChar, newSignal.ULToken, newSignal);
					// The high-side values give the distance below the high as a percent of the
					// high: high 500 and price 450 give 10. A price at or above the high, or no
					// high at all, gives 0. The low-side values divide by the price instead: low
					// 400 and price 440 give 40/440*100, about 9.09.
					newSignal.PerNearATH = ((newSignal.AllTimeHigh > 0.0) ? (((!((double)cmp < newSignal.AllTimeHigh)) ? 0.0 : (((double)newSignal.AllTimeHigh - (double)cmp) / newSignal.AllTimeHigh * 100.0))) : 0.0);
					newSignal.PerNearATL = ((newSignal.AllTimeLow > 0.0) ? (((!((double)cmp > newSignal.AllTimeLow)) ? 0.0 : (((double)cmp - newSignal.AllTimeLow) / (double)cmp * 100.0))) : 0.0);
					newSignal.PerNear52WH = ((newSignal.F52WKHigh > 0.0) ? (((!((double)cmp < newSignal.F52WKHigh)) ? 0.0 : (((double)newSignal.F52WKHigh - (double)cmp) / newSignal.F52WKHigh * 100.0))) : 0.0);
					newSignal.PerNear52WL = ((newSignal.F52WKLow > 0.0) ? (((!((double)cmp > newSignal.F52WKLow)) ? 0.0 : (((double)cmp - newSignal.F52WKLow) / (double)cmp * 100.0))) : 0.0);
					newSignal.DaysFromATH = ((newSignal.AllTimeHighDate.Day > 0) ? (DateTime.Today - newSignal.AllTimeHighDate).Days : 0);
					newSignal.DaysFromATL = ((newSignal.AllTimeLowDate.Day > 0) ? (DateTime.Today - newSignal.AllTimeLowDate).Days : 0);
					newSignal.DaysFrom52WH = ((newSignal.F52WKHighDate.Day > 0) ? (DateTime.Today - newSignal.F52WKHighDate).Days : 0);
					newSignal.DaysFrom52WL = ((newSignal.F52WKLowDate.Day > 0) ? (DateTime.Today - newSignal.F52WKLowDate).Days : 0);
					bcastConverter.UpdateSecondryMasterData(exchChar, newSignal.ULToken, newSignal);
					// Newest first in the per-product list; appended at the end of allSignals.
					childTGSSignals.Insert(0, newSignal);
					allSignals.Add(newSignal);
					UpdateSectorTrendForAllSignals(newSignal);
					tgsSignal = newSignal;
					return;
				}
				// For a key that already has an open signal, Reserved1 of 2 updates that signal's
				// status and trailing stop from the record; any other value leaves it unchanged.
				if (TGSRec.Reserved1 == 2)
				{
					using (IEnumerator<TGSSignalBase> enumerator = openEntries.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							TGSSignalBase current = enumerator.Current;
							current.Status = GetSignalStatus(TGSRec.SignalRate, TGSRec.EntryStopLoss, TGSRec.StopLoss, GetDisplayAction(TGSRec.Action), true);
							current.StopLoss = TGSRec.StopLoss;
						}
					}
				}
				tgsSignal = null;
			}
			else
			{
				tgsSignal = null;
				if (!isOpenStatus)
				{
					// Only an open signal that began before this record's time is closed, so an
					// exit record never closes a signal opened by a later entry.
					TGSSignalBase closedSignal = allSignals.Where((TGSSignalBase tgsItem) => tgsItem.Exch == exchChar && tgsItem.ScripCode == scripCode && tgsItem.BSAction == TGSRec.Action && tgsItem.ProductType == ProdType && tgsItem.ExitTime == 0 && tgsItem.EntryTime < TGSRec.SignalTime).FirstOrDefault();
					if (closedSignal != null)
					{
						// The record's status text becomes the signal's status and its rate the
						// exit price held in CMP. Profit and risk-reward are fixed at that rate.
						closedSignal.Status = recordStatus;
						closedSignal.ExitTime = TGSRec.SignalTime;
						closedSignal.CMP = TGSRec.SignalRate;
						closedSignal.PeakPrice = TGSRec.PeakPrice;
						closedSignal.SectorTrend = GetSectorTrend(closedSignal);
						closedSignal.PeakProfitPer = CalculateProfitPercent(TGSRec.PeakPrice, closedSignal.EntryPrice, TGSRec.Action);
						closedSignal.PeakRiskReward = CalculateRiskReward(closedSignal.PeakProfitPer, closedSignal.StopLossPer);
						closedSignal.ProfitPer = CalculateProfitPercent(TGSRec.SignalRate, closedSignal.EntryPrice, TGSRec.Action);
						closedSignal.RiskReward = CalculateRiskReward(closedSignal.ProfitPer, closedSignal.StopLossPer);
						closedSignal.StopLoss = TGSRec.StopLoss;
						// ReturnTGSSignalStatus reports this suffixed text for a closed signal,
						// and GetActionColor maps it to white.
						closedSignal.DisplayAction = GetDisplayAction(TGSRec.Action) + "(CLOSE)";
						closedSignal.ActionColor = GetActionColor(closedSignal.DisplayAction);
						closedSignal.LowPrice = TGSRec.LowPrice;
						closedSignal.HighConviction = GetHighConvictionForSignal(closedSignal.Exch, closedSignal.ScripCode, closedSignal.ProductType, closedSignal.BSAction);
						// The closed signal stays in allSignals and in the child list, and is also
						// added to the exit list.
						exitTGSSignals.Add(closedSignal);
						bcastConverter.UpdateHighlow52AllTimeForScrip(exchChar, closedSignal.ULToken, closedSignal);
						closedSignal.PerNearATH = ((closedSignal.AllTimeHigh > 0.0) ? (((!((double)closedSignal.CMP < closedSignal.AllTimeHigh)) ? 0.0 : (((double)closedSignal.AllTimeHigh - (double)closedSignal.CMP) / closedSignal.AllTimeHigh * 100.0))) : 0.0);
						closedSignal.PerNearATL = ((closedSignal.AllTimeLow > 0.0) ? (((!((double)closedSignal.CMP > closedSignal.AllTimeLow)) ? 0.0 : (((double)closedSignal.CMP - closedSignal.AllTimeLow) / (double)closedSignal.CMP * 100.0))) : 0.0);
						closedSignal.PerNear52WH = ((closedSignal.F52WKHigh > 0.0) ? (((!((double)closedSignal.CMP < closedSignal.F52WKHigh)) ? 0.0 : (((double)closedSignal.F52WKHigh - (double)closedSignal.CMP) / closedSignal.F52WKHigh * 100.0))) : 0.0);
						closedSignal.PerNear52WL = ((closedSignal.F52WKLow > 0.0) ? (((!((double)closedSignal.CMP > closedSignal.F52WKLow)) ? 0.0 : (((double)closedSignal.CMP - closedSignal.F52WKLow) / (double)closedSignal.CMP * 100.0))) : 0.0);
						closedSignal.DaysFromATH = ((closedSignal.AllTimeHighDate.Day > 0) ? (DateTime.Today - closedSignal.AllTimeHighDate).Days : 0);
						closedSignal.DaysFromATL = ((closedSignal.AllTimeLowDate.Day > 0) ? (DateTime.Today - closedSignal.AllTimeLowDate).Days : 0);
						closedSignal.DaysFrom52WH = ((closedSignal.F52WKHighDate.Day > 0) ? (DateTime.Today - closedSignal.F52WKHighDate).Days : 0);
						closedSignal.DaysFrom52WL = ((closedSignal.F52WKLowDate.Day > 0) ? (DateTime.Today - closedSignal.F52WKLowDate).Days : 0);
						bcastConverter.UpdateSecondryMasterData(exchChar, closedSignal.ULToken, closedSignal);
						UpdateSectorTrendForAllSignals(closedSignal);
					}
					tgsSignal = closedSignal;
				}
			}
		}

		/// <summary>
		/// Recomputes Target and FlagTargetHit for every tracked signal. It iterates a snapshot
		/// copy, so allSignals may change meanwhile. hitRows is cleared for each signal and its
		/// contents are not used.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateTargetForAll(byte ProdType = 0)
		{
			if (allSignals == null)
			{
				return;
			}
			List<int> hitRows = new List<int>();
			using (List<TGSSignalBase>.Enumerator enumerator = allSignals.ToList().GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					TGSSignalBase current = enumerator.Current;
					current.Target = CalculateTargetPrice(current.Exch, current.ScripCode, current.ExchPos, current.ProductType, current.EntryPrice, current.StopLossPer, current.BSAction, traderId);
					hitRows.Clear();
					current.FlagTargetHit = IsTargetHit(current.Exch, current.ScripCode, current.ProductType, current.PeakRiskReward, current.PeakProfitPer, current.EntryTime, ref hitRows);
				}
			}
		}

		/// <summary>
		/// Applies UpdateCustomStopLoss to a snapshot copy of every tracked signal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateCustomSLForAll()
		{
			if (allSignals == null)
			{
				return;
			}
			using (List<TGSSignalBase>.Enumerator enumerator = allSignals.ToList().GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					TGSSignalBase current = enumerator.Current;
					UpdateCustomStopLoss(current);
				}
			}
		}

		/// <summary>
		/// Marks the first open signal in the given list that matches the record's key as target
		/// hit; the record's price and time are not read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateTargetHitStatus(byte ProdType, TradeGuideSignalRecord TGSRec, ref BindingList<TGSSignalBase> childTGSSignals)
		{
			char exchChar = (char)TGSRec.Exch;
			int scripCode = TGSRec.Code;
			TGSSignalBase openSignal = childTGSSignals.Where((TGSSignalBase tgsItem) => tgsItem.Exch == exchChar && tgsItem.ScripCode == scripCode && tgsItem.BSAction == TGSRec.Action && tgsItem.ProductType == ProdType && tgsItem.ExitTime == 0).FirstOrDefault();
			if (openSignal != null)
			{
				openSignal.FlagTargetHit = true;
			}
		}

		/// <summary>
		/// Marks the first open matching signal in the given list as custom-stop hit, in the same
		/// way as UpdateTargetHitStatus.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateCustomSLHitStatus(byte ProdType, TradeGuideSignalRecord TGSRec, ref BindingList<TGSSignalBase> childTGSSignals)
		{
			char exchChar = (char)TGSRec.Exch;
			int scripCode = TGSRec.Code;
			TGSSignalBase openSignal = childTGSSignals.Where((TGSSignalBase tgsItem) => tgsItem.Exch == exchChar && tgsItem.ScripCode == scripCode && tgsItem.BSAction == TGSRec.Action && tgsItem.ProductType == ProdType && tgsItem.ExitTime == 0).FirstOrDefault();
			if (openSignal != null)
			{
				openSignal.FlagCustomSLHit = true;
			}
		}

		/// <summary>
		/// Applies one tick to allSignals. Every open signal on the ticked scrip gets the new
		/// price, profit and risk-reward. The peak rises for buys and falls for sells, and LowPrice
		/// keeps the worst price seen: the lowest for buys, the highest for sells. Errors,
		/// including a null allSignals, are logged rather than thrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateNewTickToSignalTracker(IBcastCompleteRec Rec)
		{
			float lTP = Rec.LTP;
			try
			{
				using (List<TGSSignalBase>.Enumerator enumerator = allSignals.ToList().GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						TGSSignalBase current = enumerator.Current;
						if (current.Exch == Rec.ExchChar && current.ScripCode == Rec.ScripCode && openStatuses.Contains(current.Status))
						{
							current.CMP = lTP;
							current.ProfitPer = CalculateProfitPercent(lTP, current.EntryPrice, current.BSAction);
							current.RiskReward = CalculateRiskReward(current.ProfitPer, current.StopLossPer);
							// Example: a buy at 100 with peak 108 and a tick at 110 gets peak 110
							// and peak profit 10.
							if (current.CMP > current.PeakPrice && current.BSAction == 'B')
							{
								current.PeakPrice = current.CMP;
								current.PeakProfitPer = CalculateProfitPercent(lTP, current.EntryPrice, current.BSAction);
								current.PeakRiskReward = CalculateRiskReward(current.PeakProfitPer, current.StopLossPer);
							}
							if (current.CMP < current.PeakPrice && current.BSAction == 'S')
							{
								current.PeakPrice = current.CMP;
								current.PeakProfitPer = CalculateProfitPercent(lTP, current.EntryPrice, current.BSAction);
								current.PeakRiskReward = CalculateRiskReward(current.PeakProfitPer, current.StopLossPer);
							}
							if (current.CMP < current.LowPrice && current.BSAction == 'B')
							{
								current.LowPrice = current.CMP;
							}
							if (current.CMP > current.LowPrice && current.BSAction == 'S')
							{
								current.LowPrice = current.CMP;
							}
							// continue lets every open signal on the same scrip take the tick.
							continue;
						}
						else if (current.Exch == Rec.ExchChar && current.NearScripCode == Rec.ScripCode && openStatuses.Contains(current.Status))
						{
							current.NearCMP = lTP;
							// A futures-code match stops the scan, so only the first open signal
							// holding that contract is updated.
							break;
						}
						else if (current.Exch == Rec.ExchChar && current.NextScripCode == Rec.ScripCode && openStatuses.Contains(current.Status))
						{
							current.NextCMP = lTP;
							break;
						}
						else if (current.Exch == Rec.ExchChar && current.FarScripCode == Rec.ScripCode && openStatuses.Contains(current.Status))
						{
							current.FarCMP = lTP;
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
			}
		}

		/// <summary>
		/// Same tick handling on a caller's list, adding the 52-week and all-time proximity and a
		/// HighConviction refresh. Unlike the first overload, it stops after the first signal that
		/// matches the underlying scrip.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateNewTickToSignalTracker(IBcastCompleteRec Rec, ref BindingList<TGSSignalBase> SignalsList)
		{
			float lTP = Rec.LTP;
			try
			{
				using (List<TGSSignalBase>.Enumerator enumerator = SignalsList.ToList().GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						TGSSignalBase current = enumerator.Current;
						// This skip fires only when every test fails at once. Signals that pass
						// must still match one of the branches below to be touched.
						if (Rec.ExchChar != current.Exch && Rec.ScripCode != current.ScripCode && Rec.ScripCode != current.NearScripCode && Rec.ScripCode != current.NextScripCode && Rec.ScripCode != current.FarScripCode && !openStatuses.Contains(current.Status))
						{
							continue;
						}
						if (current.Exch == Rec.ExchChar && current.ScripCode == Rec.ScripCode && openStatuses.Contains(current.Status))
						{
							current.CMP = lTP;
							current.ProfitPer = CalculateProfitPercent(lTP, current.EntryPrice, current.BSAction);
							current.RiskReward = CalculateRiskReward(current.ProfitPer, current.StopLossPer);
							// These lines have no zero check, unlike the creation path: a zero
							// all-time high gives 0, while a zero all-time low gives 100 for any
							// positive price.
							current.PerNearATH = ((!((double)lTP < current.AllTimeHigh)) ? 0.0 : (((double)current.AllTimeHigh - (double)lTP) / current.AllTimeHigh * 100.0));
							current.PerNearATL = ((!((double)lTP > current.AllTimeLow)) ? 0.0 : (((double)lTP - current.AllTimeLow) / (double)lTP * 100.0));
							current.PerNear52WH = ((!((double)lTP < current.F52WKHigh)) ? 0.0 : (((double)current.F52WKHigh - (double)lTP) / current.F52WKHigh * 100.0));
							current.PerNear52WL = ((!((double)lTP > current.F52WKLow)) ? 0.0 : (((double)lTP - current.F52WKLow) / (double)lTP * 100.0));
							if (current.CMP > current.PeakPrice && current.BSAction == 'B')
							{
								current.PeakPrice = current.CMP;
								current.PeakProfitPer = CalculateProfitPercent(lTP, current.EntryPrice, current.BSAction);
								current.PeakRiskReward = CalculateRiskReward(current.PeakProfitPer, current.StopLossPer);
							}
							if (current.CMP < current.PeakPrice && current.BSAction == 'S')
							{
								current.PeakPrice = current.CMP;
								current.PeakProfitPer = CalculateProfitPercent(lTP, current.EntryPrice, current.BSAction);
								current.PeakRiskReward = CalculateRiskReward(current.PeakProfitPer, current.StopLossPer);
							}
							if (current.CMP < current.LowPrice && current.BSAction == 'B')
							{
								current.LowPrice = current.CMP;
							}
							if (current.CMP > current.LowPrice && current.BSAction == 'S')
							{
								current.LowPrice = current.CMP;
							}
							current.HighConviction = GetHighConvictionForSignal(current.Exch, current.ScripCode, current.ProductType, current.BSAction);
							break;
						}
						else if (current.Exch == Rec.ExchChar && current.NearScripCode == Rec.ScripCode && openStatuses.Contains(current.Status))
						{
							current.NearCMP = lTP;
							break;
						}
						else if (current.Exch == Rec.ExchChar && current.NextScripCode == Rec.ScripCode && openStatuses.Contains(current.Status))
						{
							current.NextCMP = lTP;
							break;
						}
						else if (current.Exch == Rec.ExchChar && current.FarScripCode == Rec.ScripCode && openStatuses.Contains(current.Status))
						{
							current.FarCMP = lTP;
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
			}
		}

		/// <summary>
		/// Three independent first-match lookups: the open signal on the scrip itself, the first
		/// open signal whose near code matches, and the first whose far code matches. One tick can
		/// therefore update several signals.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateNewTickToSignalTracker2(IBcastCompleteRec Rec, ref BindingList<TGSSignalBase> SignalsList)
		{
			float lTP = Rec.LTP;
			try
			{
				TGSSignalBase matchedSignal = SignalsList.Where((TGSSignalBase tgsItem) => tgsItem.Exch == Rec.ExchChar && tgsItem.ScripCode == Rec.ScripCode && openStatuses.Contains(tgsItem.Status)).FirstOrDefault();
				if (matchedSignal != null)
				{
					matchedSignal.CMP = lTP;
					matchedSignal.ProfitPer = CalculateProfitPercent(lTP, matchedSignal.EntryPrice, matchedSignal.BSAction);
					matchedSignal.RiskReward = CalculateRiskReward(matchedSignal.ProfitPer, matchedSignal.StopLossPer);
					matchedSignal.PerNearATH = ((!((double)lTP < matchedSignal.AllTimeHigh)) ? 0.0 : (((double)matchedSignal.AllTimeHigh - (double)lTP) / matchedSignal.AllTimeHigh * 100.0));
					matchedSignal.PerNearATL = ((!((double)lTP > matchedSignal.AllTimeLow)) ? 0.0 : (((double)lTP - matchedSignal.AllTimeLow) / (double)lTP * 100.0));
					matchedSignal.PerNear52WH = ((!((double)lTP < matchedSignal.F52WKHigh)) ? 0.0 : (((double)matchedSignal.F52WKHigh - (double)lTP) / matchedSignal.F52WKHigh * 100.0));
					matchedSignal.PerNear52WL = ((!((double)lTP > matchedSignal.F52WKLow)) ? 0.0 : (((double)lTP - matchedSignal.F52WKLow) / (double)lTP * 100.0));
					if (matchedSignal.CMP > matchedSignal.PeakPrice && matchedSignal.BSAction == 'B')
					{
						matchedSignal.PeakPrice = matchedSignal.CMP;
						matchedSignal.PeakProfitPer = CalculateProfitPercent(lTP, matchedSignal.EntryPrice, matchedSignal.BSAction);
						matchedSignal.PeakRiskReward = CalculateRiskReward(matchedSignal.PeakProfitPer, matchedSignal.StopLossPer);
					}
					if (matchedSignal.CMP < matchedSignal.PeakPrice && matchedSignal.BSAction == 'S')
					{
						matchedSignal.PeakPrice = matchedSignal.CMP;
						matchedSignal.PeakProfitPer = CalculateProfitPercent(lTP, matchedSignal.EntryPrice, matchedSignal.BSAction);
						matchedSignal.PeakRiskReward = CalculateRiskReward(matchedSignal.PeakProfitPer, matchedSignal.StopLossPer);
					}
					if (matchedSignal.CMP < matchedSignal.LowPrice && matchedSignal.BSAction == 'B')
					{
						matchedSignal.LowPrice = matchedSignal.CMP;
					}
					if (matchedSignal.CMP > matchedSignal.LowPrice && matchedSignal.BSAction == 'S')
					{
						matchedSignal.LowPrice = matchedSignal.CMP;
					}
					matchedSignal.HighConviction = GetHighConvictionForSignal(matchedSignal.Exch, matchedSignal.ScripCode, matchedSignal.ProductType, matchedSignal.BSAction);
				}
				matchedSignal = SignalsList.Where((TGSSignalBase tgsItem) => tgsItem.Exch == Rec.ExchChar && tgsItem.NearScripCode == Rec.ScripCode && openStatuses.Contains(tgsItem.Status)).FirstOrDefault();
				if (matchedSignal != null)
				{
					matchedSignal.NearCMP = lTP;
				}
				matchedSignal = SignalsList.Where((TGSSignalBase tgsItem) => tgsItem.Exch == Rec.ExchChar && tgsItem.FarScripCode == Rec.ScripCode && openStatuses.Contains(tgsItem.Status)).FirstOrDefault();
				if (matchedSignal != null)
				{
					matchedSignal.FarCMP = lTP;
				}
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
			}
		}

		/// <summary>
		/// Stores the caller's dictionary reference. Cleanup later clears this same object, which
		/// empties it for its owner too.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetStockSelection(Dictionary<string, StockSelection> value)
		{
			stockSelections = value;
		}

		/// <summary>
		/// Keeps the caller's array itself, into which IsTargetHit writes TargetHitFlag. With a
		/// null array the target and custom-stop helpers fall into their catch blocks and return 0,
		/// and the hit checks return false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetTradingPlanner(ref SaveTGSClientStockSelection[] value)
		{
			tradingPlanner = value;
		}

		/// <summary>
		/// Needed before targets or custom stops are computed, because those helpers look up
		/// planner rows by this code.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetTraderId(string value)
		{
			traderId = value;
		}

		/// <summary>
		/// Empties the signal list and the three lookup dictionaries in place. subscribedScrips and
		/// the planner are kept, so scrips already subscribed are not sent to the feed again.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Cleanup()
		{
			if (allSignals != null)
			{
				allSignals.Clear();
			}
			if (stockSelections != null)
			{
				stockSelections.Clear();
			}
			if (highConvictionMasters != null)
			{
				highConvictionMasters.Clear();
			}
			if (sectorTrendMasters != null)
			{
				sectorTrendMasters.Clear();
			}
		}

		/// <summary>
		/// Moves the first row whose trimmed ScripName equals the trimmed symbol to index 0, then
		/// resets bindings so bound views redraw. The loop stops at the first match, so at most one
		/// row moves; with no match it returns false and the list is unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SearchSignalListBySymbol(string Symbol, ref BindingList<TGSSignalBase> tgsSignalsList)
		{
			ArrayList matchedIndexes = new ArrayList();
			for (int i = 0; i < tgsSignalsList.Count; i++)
			{
				if (tgsSignalsList[i].ScripName.Trim() == Symbol.Trim())
				{
					matchedIndexes.Add(i);
					break;
				}
			}
			if (matchedIndexes.Count <= 0)
			{
				return false;
			}
			for (int j = 0; j < matchedIndexes.Count; j++)
			{
				int index = (int)matchedIndexes[j];
				TGSSignalBase item = tgsSignalsList[index];
				tgsSignalsList.RemoveAt(index);
				tgsSignalsList.Insert(j, item);
			}
			tgsSignalsList.ResetBindings();
			return true;
		}

		/// <summary>
		/// Collects into a local list the indexes of grid rows whose ScripName column equals the
		/// symbol after trimming.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SearchSignalListBySymbol(string Symbol, GridView gridView)
		{
			ArrayList matchedRows = new ArrayList();
			for (int i = 0; i < gridView.RowCount; i++)
			{
				if (gridView.GetDataRow(i)["ScripName"].ToString().Trim() == Symbol.Trim())
				{
					matchedRows.Add(i);
				}
			}
		}

		/// <summary>
		/// Finds a row by a five-part key (exchange, code, product, side, entry time), so the
		/// table's primary key must have those columns in that order. Otherwise Find throws, which
		/// is logged and returns "-". The side is 'B' for any display text containing BUY,
		/// "BUY(CLOSE)" included, and 'S' otherwise. A found row returns its text column, named
		/// through a string-resource lookup.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetHighConvictionFromTable(DataTable table, char exch, int scripCode, byte productType, string displayAction, int entryTime)
		{
			char action;
			try
			{
				if (displayAction.Contains(SignalStatus.BUY))
				{
					action = 'B';
				}
				else
				{
					action = 'S';
				}
				DataRow dataRow = table.Rows.Find(new object[5]
				{
					exch,
					scripCode,
					productType,
					action,
					entryTime
				});
				if (dataRow != null)
				{
					return dataRow.Field<string>(StringResources.Strings.Get(161122));
				}
				return "-";
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
				return "-";
			}
		}

		/// <summary>
		/// Appends one comma-separated line to FileName for each tracked signal on a selected
		/// exchange. Prices come from the signal, or from the latest tick while it is still open.
		/// The extra columns come from frmSetting lookups dated by the exit or last trade time. Any
		/// exception is logged and rethrown, leaving the lines already written in place.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GenerateMISReport(string FileName, string SelectedExch, FrmSetting frmSetting, DataTable EntryExitTimeForScripHC)
		{
			try
			{
				int quantity = 1;
				double roundTripCost = 0.0;
				byte side = 0;
				string separator = ",";
				// SelectedExch lists exchange chars separated by plain commas, as in "N,C".
				// Array.IndexOf matches exactly, so an entry with a space would not match.
				string[] selectedExchanges = SelectedExch.Split(',');
				StringBuilder stringBuilder = new StringBuilder();
				foreach (TGSSignalBase item in allSignals)
				{
					stringBuilder.Clear();
					char exch = item.Exch;
					string exchText = exch.ToString();
					if (Array.IndexOf(selectedExchanges, exchText) < 0)
					{
						continue;
					}
					int exchPos = item.ExchPos;
					if (exchPos < 0)
					{
						continue;
					}
					int scripPos = item.ScripPos;
					if (scripPos < 0)
					{
						continue;
					}
					int scripCode = item.ScripCode;
					// Commodity and mutual-fund rows are reported and looked up by their
					// underlying token.
					if (exch == 'C' || exch == 'M')
					{
						scripCode = item.ULToken;
					}
					roundTripCost = frmSetting.GetRoundTripCostForScrip(exch, item.ProductType);
					float entryPrice = item.EntryPrice;
					int lotQuantity;
					if (exch == 'N')
					{
						// 'N' rows use a quantity worth about 100000 at entry: entry 250 gives
						// 400. Their lot size comes from the first futures contract on exchange
						// position 1. Other exchanges use the scrip's multiplier for both.
						quantity = (int)Math.Floor(100000f / entryPrice);
						ScripData_Record futureContracts = bcastConverter.ExchData[1].GetFutureContracts(scripCode, 0);
						lotQuantity = futureContracts.MinimumLotQuantity * futureContracts.Multiplier;
					}
					else
					{
						quantity = bcastConverter.ExchData[exchPos].ScripData[scripPos].Multiplier;
						lotQuantity = quantity;
					}
					char action;
					if (item.DisplayAction.ToString().Contains(SignalStatus.BUY))
					{
						side = 0;
						action = 'B';
					}
					else
					{
						side = 1;
						action = 'S';
					}
					float highPrice;
					float lowPrice;
					// For sells, PeakPrice holds the lowest price and LowPrice the highest, so the
					// two are swapped to give a true high and low for the max-profit and max-loss
					// columns.
					if (side == 0)
					{
						highPrice = item.PeakPrice;
						lowPrice = item.LowPrice;
					}
					else
					{
						highPrice = item.LowPrice;
						lowPrice = item.PeakPrice;
					}
					stringBuilder.Append(item.ScripName.Replace(" - EQ", "")).Append(separator);
					stringBuilder.Append(scripCode).Append(separator);
					stringBuilder.Append(item.ProductType).Append(separator);
					stringBuilder.Append(20).Append(separator);
					if (side == 0)
					{
						stringBuilder.Append(1).Append(separator);
					}
					else
					{
						stringBuilder.Append(-1).Append(separator);
					}
					stringBuilder.Append(quantity).Append(separator);
					int entryTime = item.EntryTime;
					stringBuilder.Append(IntellectExtensions.ToDateTime(item.EntryTime).ToOADate()).Append(separator);
					stringBuilder.Append(entryPrice.ToString("0.00")).Append(separator);
					string exitTimeText = "";
					bool isStillOpen = false;
					float exitPrice;
					DateTime statusDate;
					// An open signal is valued at the live last price and last trade time; a
					// closed one at the exit rate stored in CMP.
					if (item.ExitTime == 0)
					{
						exitPrice = bcastConverter.ExchData[exchPos].ScripData[scripPos].LastTickRate;
						exitTimeText = IntellectExtensions.ToDateTime(bcastConverter.ExchData[exchPos].ScripData[scripPos].LastTradeTime).ToOADate().ToString();
						statusDate = IntellectExtensions.ToDateTime(bcastConverter.ExchData[exchPos].ScripData[scripPos].LastTradeTime);
						isStillOpen = true;
					}
					else
					{
						exitPrice = item.CMP;
						statusDate = IntellectExtensions.ToDateTime(item.ExitTime);
						exitTimeText = statusDate.ToOADate().ToString();
					}
					stringBuilder.Append(exitPrice.ToString("0.00")).Append(separator);
					if (item.ExitTime != 0)
					{
						stringBuilder.Append(IntellectExtensions.ToDateTime(item.ExitTime).ToOADate()).Append(separator);
					}
					else
					{
						stringBuilder.Append(exitTimeText).Append(separator);
					}
					string reportStatus = item.Status;
					// Still-open signals and feed-disconnect exits are both reported as OPEN.
					if (reportStatus.Contains(Status.EXIT_LIVE_FEED_DISCONNECTED) | isStillOpen)
					{
						reportStatus = Status.OPEN;
					}
					if (item.ProductType == 65 && exitTimeText.Trim() == "")
					{
						if (side == 0)
						{
							reportStatus = Status.EXIT_STOPLOSS_HIT;
						}
						else
						{
							reportStatus = Status.EXIT_STOPLOSS_HIT_HIGHCMP;
						}
					}
					stringBuilder.Append(reportStatus).Append(separator);
					// Example: a buy of 400 at 250 exiting at 260 gives profit 4000 and 4%.
					// Outside 'C' the cost is a percent of turnover: cost 0.1 gives
					// 250*400*0.1*0.01 = 100, so net profit is 3900. For 'C' the cost is a flat
					// amount subtracted once.
					float buyProfit = (exitPrice - entryPrice) * quantity;
					float sellProfit = (entryPrice - exitPrice) * quantity;
					double profit;
					double profitPercent;
					double netProfit;
					double maxProfit;
					double maxProfitPercent;
					double lotProfit;
					if (side == 0)
					{
						profit = Math.Round(buyProfit, 2);
						profitPercent = Math.Round((exitPrice - entryPrice) / entryPrice * 100f, 2);
						if (exch == 'C')
						{
							netProfit = Math.Round(buyProfit - roundTripCost, 2);
						}
						else
						{
							netProfit = Math.Round(buyProfit - entryPrice * quantity * roundTripCost * 0.01, 2);
						}
						maxProfit = Math.Round((highPrice - entryPrice) * quantity, 2);
						maxProfitPercent = Math.Round((highPrice - entryPrice) / entryPrice * 100f, 2);
						lotProfit = Math.Round(lotQuantity * (exitPrice - entryPrice), 2);
					}
					else
					{
						profit = Math.Round(sellProfit, 2);
						profitPercent = Math.Round((entryPrice - exitPrice) / entryPrice * 100f, 2);
						if (exch == 'C')
						{
							netProfit = Math.Round(sellProfit - roundTripCost, 2);
						}
						else
						{
							netProfit = Math.Round(sellProfit - entryPrice * quantity * roundTripCost * 0.01, 2);
						}
						maxProfit = Math.Round((entryPrice - lowPrice) * quantity, 2);
						maxProfitPercent = Math.Round((entryPrice - lowPrice) / entryPrice * 100f, 2);
						lotProfit = Math.Round(lotQuantity * (entryPrice - exitPrice), 2);
					}
					double maxLoss;
					double maxLossPercent;
					double worstPrice;
					double worstPercent;
					// Max loss uses the worst price, the low for buys and the high for sells; the
					// worst-price and worst-percent columns repeat that price and its percent.
					if (side == 0)
					{
						maxLoss = Math.Round((entryPrice - lowPrice) * quantity, 2);
						maxLossPercent = Math.Round((entryPrice - lowPrice) / entryPrice * 100f, 2);
						worstPrice = Math.Round(lowPrice, 2);
						worstPercent = Math.Round((entryPrice - lowPrice) / entryPrice * 100f, 2);
					}
					else
					{
						maxLoss = Math.Round((highPrice - entryPrice) * quantity, 2);
						maxLossPercent = Math.Round((highPrice - entryPrice) / entryPrice * 100f, 2);
						worstPrice = Math.Round(highPrice, 2);
						worstPercent = Math.Round((highPrice - entryPrice) / entryPrice * 100f, 2);
					}
					double cost;
					if (exch == 'C')
					{
						cost = Math.Round(roundTripCost, 2);
					}
					else
					{
						cost = Math.Round(entryPrice * quantity * roundTripCost * 0.01, 2);
					}
					stringBuilder.Append(profit).Append(separator);
					stringBuilder.Append(profitPercent).Append(separator);
					stringBuilder.Append(netProfit).Append(separator);
					stringBuilder.Append(0).Append(separator);
					stringBuilder.Append(maxProfit).Append(separator);
					stringBuilder.Append(maxProfitPercent).Append(separator);
					stringBuilder.Append(maxLoss).Append(separator);
					stringBuilder.Append(maxLossPercent).Append(separator);
					stringBuilder.Append(cost).Append(separator);
					stringBuilder.Append(lotQuantity).Append(separator);
					stringBuilder.Append(lotProfit).Append(separator);
					// The exchange position is converted to the enum the settings lookups expect,
					// and statusDate selects the settings record for the exit or last trade date.
					int moExchange = (int)IntellectExtensions.ToMOExchange((TNewExchangesIntellect)exchPos);
					string nonPerformingForScrip = frmSetting.GetNonPerformingForScrip(statusDate, moExchange, scripCode, item.ProductType);
					stringBuilder.Append(DateTime.Now.ToOADate()).Append(separator);
					stringBuilder.Append(item.Exch).Append(separator);
					stringBuilder.Append(frmSetting.GetTGS20ForScrip(statusDate, moExchange, scripCode, item.ProductType)).Append(separator);
					stringBuilder.Append(frmSetting.GetTargetPercentForScrip(statusDate, moExchange, scripCode, item.ProductType, item.StopLossPer)).Append(separator);
					stringBuilder.Append(nonPerformingForScrip).Append(separator);
					stringBuilder.Append("-").Append(separator);
					stringBuilder.Append(GetHighConvictionFromTable(EntryExitTimeForScripHC, exch, scripCode, item.ProductType, item.DisplayAction, entryTime)).Append(separator);
					stringBuilder.Append(frmSetting.GetBestBuyForScrip(statusDate, moExchange, scripCode, item.ProductType)).Append(separator);
					stringBuilder.Append(frmSetting.GetBestSellForScrip(statusDate, moExchange, scripCode, item.ProductType)).Append(separator);
					stringBuilder.Append(frmSetting.GetStrikeTargetForScrip(statusDate, moExchange, scripCode, item.ProductType, action)).Append(separator);
					stringBuilder.Append(frmSetting.GetStrikeTrendForScrip(statusDate, moExchange, scripCode, item.ProductType, action)).Append(separator);
					stringBuilder.Append(frmSetting.GetTotalStrikeRateForScrip(statusDate, moExchange, scripCode, item.ProductType, action)).Append(separator);
					stringBuilder.Append(frmSetting.GetSegmentForScrip(statusDate, moExchange, scripCode)).Append(separator);
					stringBuilder.Append(nonPerformingForScrip).Append(separator);
					string sectorForScrip = frmSetting.GetSectorForScrip(statusDate, moExchange, scripCode);
					if (exch == 'C')
					{
						sectorForScrip = "COMMODITY";
					}
					else if (exch == 'M')
					{
						sectorForScrip = "MUTUAL_FUND";
					}
					stringBuilder.Append(sectorForScrip).Append(separator);
					stringBuilder.Append(item.StopLossPer).Append(separator);
					stringBuilder.Append(worstPrice).Append(separator);
					stringBuilder.Append(worstPercent).Append(separator);
					// The writer opens in append mode for each signal, so every line is added to
					// the end of the file as soon as it is built.
					using (StreamWriter streamWriter = new StreamWriter(FileName, append: true))
					{
						streamWriter.WriteLine(stringBuilder.ToString());
					}
				}
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
				throw;
			}
		}

		/// <summary>
		/// Returns "No" for currency, commodity and mutual-fund segments and for the 'M' and 'C'
		/// exchanges. Otherwise it returns "SectorRich" when the group has at least 5 signals, at
		/// least 5 of them buys, and buys make up 70% or more. "SectorPoor" is the same test on
		/// sells. "StockRich" covers every other case: an empty segment, an unknown group, or an
		/// error.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetSectorTrend(TGSSignalBase tgsSignal)
		{
			try
			{
				if (!string.IsNullOrEmpty(tgsSignal.Segment))
				{
					string segment = tgsSignal.Segment.Trim();
					if (segment == "CURRENCY" || segment == "COMMODITY" || segment == "MUTUAL_FUND" || tgsSignal.Exch == 'M' || tgsSignal.Exch == 'C')
					{
						return "No";
					}
					SectorTrendMaster value = null;
					if (sectorTrendMasters.TryGetValue(GetSectorTrendKey(tgsSignal.ProductType, tgsSignal.Segment, tgsSignal.Sector), out value))
					{
						string result = "StockRich";
						if (value.GetTotalCount() >= 5)
						{
							// The share is rounded to a whole percent first: a total of 20 with 14
							// buys gives 70 and SectorRich, while 13 buys gives 65 and StockRich.
							// Once buys reach 5, the sell test is not made.
							if (value.GetBuyCount() >= 5)
							{
								if (Convert.ToInt32(Math.Round((double)value.GetBuyCount() * 1.0 / (double)value.GetTotalCount() * 100.0, 0)) >= 70)
								{
									result = "SectorRich";
								}
							}
							else if (value.GetSellCount() >= 5 && Convert.ToInt32(Math.Round((double)value.GetSellCount() * 1.0 / (double)value.GetTotalCount() * 100.0, 0)) >= 70)
							{
								result = "SectorPoor";
							}
							return result;
						}
						return "StockRich";
					}
				}
				return "StockRich";
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
				return "StockRich";
			}
		}

		/// <summary>
		/// Recomputes SectorTrend for every signal with the same strategy, segment and sector. Each
		/// of them receives the trend computed from the signal passed in.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateSectorTrendForAllSignals(TGSSignalBase tgsSignal)
		{
			if (allSignals == null)
			{
				return;
			}
			IEnumerable<TGSSignalBase> sameSector = allSignals.Where((TGSSignalBase tgsItem) => tgsItem.ProductType == tgsSignal.ProductType && tgsItem.Segment == tgsSignal.Segment && tgsItem.Sector == tgsSignal.Sector);
			if (sameSector.Count() > 0)
			{
				using (IEnumerator<TGSSignalBase> enumerator = sameSector.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						TGSSignalBase current = enumerator.Current;
						current.SectorTrend = GetSectorTrend(tgsSignal);
					}
				}
			}
		}

		/// <summary>
		/// Recomputes each signal's trend from its own group, over a snapshot copy.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateSectorTrendForAllSignals()
		{
			if (allSignals == null)
			{
				return;
			}
			using (List<TGSSignalBase>.Enumerator enumerator = allSignals.ToList().GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					TGSSignalBase current = enumerator.Current;
					current.SectorTrend = GetSectorTrend(current);
				}
			}
		}

		/// <summary>
		/// Counts the signal into its strategy-segment-sector group: the total and the buy or sell
		/// count each go up by one, and a new group starts at 1 and 1. Nothing is subtracted here,
		/// so calling it twice for the same signal counts it twice.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddOrUpdateSectorTrendMaster(TGSSignalBase tgsSignal)
		{
			SectorTrendMaster value = null;
			string key = GetSectorTrendKey(tgsSignal.ProductType, tgsSignal.Segment, tgsSignal.Sector);
			if (sectorTrendMasters.TryGetValue(key, out value))
			{
				int totalCount = value.GetTotalCount();
				value.SetTotalCount(totalCount + 1);
				if (tgsSignal.BSAction == 'B')
				{
					int buyCount = value.GetBuyCount();
					value.SetBuyCount(buyCount + 1);
				}
				else
				{
					int sellCount = value.GetSellCount();
					value.SetSellCount(sellCount + 1);
				}
				return;
			}
			value = new SectorTrendMaster();
			value.Strategy = tgsSignal.ProductType;
			value.Segment = tgsSignal.Segment;
			value.Sector = tgsSignal.Sector;
			value.SetTotalCount(1);
			if (tgsSignal.BSAction == 'B')
			{
				value.SetBuyCount(1);
			}
			else
			{
				value.SetSellCount(1);
			}
			sectorTrendMasters[key] = value;
		}

		/// <summary>
		/// Same counting, except that segment and sector come from the converter for this code, and
		/// the call acts only when Reserve equals the literal below. For a known group, an open
		/// status adds one and any other status removes one, never going below 0. An unknown group
		/// is created with a count of 1 whatever the status.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddOrUpdateSectorTrendMaster(char Exch, int ScripCode, byte ProductType, char BSAction, string Status, string Reserve)
		{
			string segmentForScrip = bcastConverter.GetSegmentForScrip(Exch, ScripCode);
			string sectorForScrip = bcastConverter.GetSectorForScrip(Exch, ScripCode);
			SectorTrendMaster value = null;
			string key = GetSectorTrendKey(ProductType, segmentForScrip, sectorForScrip);
			if (!(Reserve == "BksA"))
			{
				return;
			}
			if (sectorTrendMasters.TryGetValue(key, out value))
			{
				int totalCount = value.GetTotalCount();
				if (openStatuses.Contains(Status))
				{
					value.SetTotalCount(totalCount + 1);
					if (BSAction == 'B')
					{
						int buyCount = value.GetBuyCount();
						value.SetBuyCount(buyCount + 1);
					}
					else
					{
						int sellCount = value.GetSellCount();
						value.SetSellCount(sellCount + 1);
					}
				}
				else
				{
					value.SetTotalCount(Math.Max(0, totalCount - 1));
					if (BSAction == 'B')
					{
						int buyCount = value.GetBuyCount();
						value.SetBuyCount(Math.Max(0, buyCount - 1));
					}
					else
					{
						int sellCount = value.GetSellCount();
						value.SetSellCount(Math.Max(0, sellCount - 1));
					}
				}
				return;
			}
			value = new SectorTrendMaster();
			value.Strategy = ProductType;
			value.Segment = segmentForScrip;
			value.Sector = sectorForScrip;
			value.SetTotalCount(1);
			if (BSAction == 'B')
			{
				value.SetBuyCount(1);
			}
			else
			{
				value.SetSellCount(1);
			}
			sectorTrendMasters[key] = value;
		}

		/// <summary>
		/// Returns the other strategies that signalled the same scrip on the same side: this
		/// product's short name is removed once and the rest are sorted. A buy string "ZXY" with
		/// this product's letter X gives "YZ". With no entry it returns an empty string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetHighConvictionForSignal(char Exch, int ScripCode, byte ProductType, char BSAction)
		{
			string conviction = "";
			HighConvictionEntry value = null;
			if (highConvictionMasters.TryGetValue(GetHighConvictionKey(Exch, ScripCode), out value))
			{
				if (BSAction == 'B')
				{
					conviction = value.GetBuyConviction();
				}
				else
				{
					conviction = value.GetSellConviction();
				}
				int position = conviction.IndexOf(IntellectExtensions.GetStrategyShortName(ProductType));
				if (position > -1)
				{
					conviction = conviction.Remove(position, 1).Trim();
				}
				return string.Concat(from c in conviction
				orderby c
				select c);
			}
			return conviction;
		}

		/// <summary>
		/// Adds the product's short name to the scrip's buy or sell string, at most once per side.
		/// A new entry starts with this letter on its side and an empty other side. Letters are
		/// only ever added, never removed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddOrUpdateHighConvictionMaster(char Exch, int ScripCode, byte ProductType, char BSAction, string Status)
		{
			HighConvictionEntry value = null;
			char strategyShortName = IntellectExtensions.GetStrategyShortName(ProductType);
			string key = GetHighConvictionKey(Exch, ScripCode);
			if (highConvictionMasters.TryGetValue(key, out value))
			{
				if (BSAction == 'B')
				{
					string buyConviction = value.GetBuyConviction();
					if (buyConviction.Contains(strategyShortName))
					{
						return;
					}
					buyConviction += strategyShortName.ToString();
					value.SetBuyConviction(buyConviction);
				}
				else
				{
					string sellConviction = value.GetSellConviction();
					if (sellConviction.Contains(strategyShortName))
					{
						return;
					}
					sellConviction += strategyShortName.ToString();
					value.SetSellConviction(sellConviction);
				}
				return;
			}
			value = new HighConvictionEntry();
			value.Exch = Exch;
			value.ScripCode = ScripCode;
			if (BSAction == 'B')
			{
				value.SetBuyConviction(strategyShortName.ToString());
				value.SetSellConviction("");
			}
			else
			{
				value.SetBuyConviction("");
				value.SetSellConviction(strategyShortName.ToString());
			}
			highConvictionMasters[key] = value;
		}

		/// <summary>
		/// True when the tick's exchange, mapped to its char through GetDescription, together with
		/// its code was subscribed by AddOrUpdateSignalToSignalTracker. The lookup is a linear scan
		/// of the list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsBCastSubscribed(IBcastCompleteRec Rec)
		{
			if (subscribedScrips.Count <= 0)
			{
				return false;
			}
			return subscribedScrips.Contains(new Tuple<char, int>(IntellectExtensions.GetDescription(Rec.Exch), Rec.ScripCode));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetSectorTrendKey(byte strategy, string segment, string sector)
		{
			// The strategy is written as a number: strategy 66, segment S and sector T give
			// "66-S-T". Segment and sector are used untrimmed, so texts that differ only in
			// spacing form separate groups.
			return string.Format("{0}-{1}-{2}", (int)strategy, segment, sector);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetHighConvictionKey(char exch, int scripCode)
		{
			// Exchange 'N' with code 1234 gives "N_1234".
			return string.Format("{0}_{1}", exch, scripCode);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetStockSelectionKey(char exch, int scripCode, int strategyType)
		{
			// Callers pass the underlying token for exchanges other than 'N'; strategy 66 on 'N'
			// code 1234 gives "N-1234-66".
			return string.Format("{0}-{1}-{2}", exch, scripCode, strategyType);
		}

		// The action texts a signal shows; BUY and SELL are the words GetHitStatusText builds.
		internal static class SignalStatus
		{
			internal const string BUY = "BUY";
			internal const string SELL = "SELL";
			internal const string EXIT = "EXIT";
		}

		// The status texts of a signal; their values are not in the sources: each holds its own name.
		internal static class Status
		{
			internal const string OPEN = "OPEN";
			internal const string OPEN_HIGHCMP = "OPEN_HIGHCMP";
			internal const string OPEN_LOWCMP = "OPEN_LOWCMP";
			internal const string OPEN_TARGETCOMPLETE = "OPEN_TARGETCOMPLETE";
			internal const string OPEN_TARGETCOMPLETE_HIGHCMP = "OPEN_TARGETCOMPLETE_HIGHCMP";
			internal const string OPEN_TARGETCOMPLETE_REVERSE = "OPEN_TARGETCOMPLETE_REVERSE";
			internal const string OPEN_TARGETCOMPLETE_REVERSE_HIGHCMP = "OPEN_TARGETCOMPLETE_REVERSE_HIGHCMP";
			internal const string EXIT_STOPLOSS_HIT = "EXIT_STOPLOSS_HIT";
			internal const string EXIT_STOPLOSS_HIT_HIGHCMP = "EXIT_STOPLOSS_HIT_HIGHCMP";
			internal const string EXIT_LIVE_FEED_DISCONNECTED = "EXIT_LIVE_FEED_DISCONNECTED";
			internal const string CLOSED = "CLOSED";
		}
	}
}
