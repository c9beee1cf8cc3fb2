/*
 * Handles the chart, strategy-server and broadcast sides of the converter. Chart requests go to
 * the EOD server, and the replies are written to per-scrip files or to CorpAct.dat. Bytes from the
 * two strategy-server ports go into separate buffers and are parsed. Strike rates, strike targets
 * and trade-guide signal statuses are written onto ExchData scrip records, either onto the scrip
 * itself or onto every derivative that shares its underlying token. OnTimerTick drives keep-alive
 * and reconnection: the port handlers set isHandshakePending and isChartDataPending,
 * SendEodHandshake clears them, and the timer reconnects when a flag is still clear and more than
 * 45 seconds have passed.
 */
using System;
using CoreFrameworkLibrary;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using CommonTypes;
using CommonTypes.EOD;
using System.ComponentModel;
using Fensatix.QuickClient.Services;


namespace HelperUtility
{
	public partial class BroadCastConverterObj : INotifyPropertyChanged, QuickEvent
	{
		#region Method Declarations

		#region Charts

        /// <summary>
        /// Builds the file name from the exchange and scrip code, then writes ReplyCnt fixed-size
        /// records, each Marshal.SizeOf(TEODDataReplyRecord) bytes long. For example, three replies
        /// add three record-sized blocks. The data array must hold at least ReplyCnt entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteEodFile(TEODReplyHeaderRecord dataHdr, AllReplyNewRecord[] data)
        {
            string filename = dataHdr.EODRplyHdr.Exch.MakeEODFileName(dataHdr.EODRplyHdr.ScripCode);
            FileStream oFStream;

            // While AwaitingChartsConnection is set, any existing file is removed, so this reply
            // starts a fresh file instead of being appended to old history.
            if (AwaitingChartsConnection)
            {
                if (File.Exists(filename))
                    File.Delete(filename);
            }

            // An existing file is opened and positioned at its end, so successive replies for the
            // same scrip add to it.
            if (File.Exists(filename))
            {
                oFStream = new FileStream(filename, FileMode.Open, FileAccess.ReadWrite);
                oFStream.Seek(0, SeekOrigin.End);
            }
            else
            {
                oFStream = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite);
            }

            for (int i = 0; i < dataHdr.ReplyCnt; i++)
            {
                // Records are written back to back with no header, so the file length divided by
                // the record size gives the record count.
                oFStream.Write(data[i].EODDataReplyRec.ToByteArray(), 0, Marshal.SizeOf(typeof(TEODDataReplyRecord)));
            }
            oFStream.Flush();
            oFStream.Close();
        }

        /// <summary>
        /// Branches on PendingChart.FChartPeriod. '7' sends an intraday request (type 5) and sets
        /// intraRequestSent. Any other value except 'I' sends an EOD data request (type 1) and sets
        /// eodRequestPending. 'I' sends nothing and only toggles AwaitingChartsConnection. Both
        /// request branches first store the pending chart's exchange, code and name in the last*
        /// fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RequestChartData()
        {
            if (PendingChart.FChartPeriod == '7')
            {
                lastExchange = PendingChart.FExch;
                lastScripCode = PendingChart.FCode;
                lastScripName = PendingChart.FName;

                TEODIntraRequestRecord req;

                req.Exch = PendingChart.FExch;
                req.ScripCode = PendingChart.FCode;
                req.FromDate = 0;
                // FromDate is always 0. ToDate is 0 when CallLimitedIntraProperty is set and -1
                // otherwise.
                if (CallLimitedIntraProperty == true)
                {
                    req.ToDate = 0;
                }
                else
                {
                    req.ToDate = -1;
                }
                SendRequestToEODServer(5, req.ToByteArray(), IntellectDef.INTRA_ALL_FIELDS, 0);
                intraRequestSent = true;
                return;
            }
            if (PendingChart.FChartPeriod != 'I')
            {
                lastExchange = PendingChart.FExch;
                lastScripCode = PendingChart.FCode;
                lastScripName = PendingChart.FName;

                // EODRequestFromDate is reset to 0, even though the request itself asks from date
                // 1 up to EODLastDataDate.
                EODRequestFromDate = 0;
                TEODDataRequestRecord req;

			req.Exch = PendingChart.FExch;
			req.ScripCode = PendingChart.FCode;
			req.FromDate = Convert.ToUInt16(1);
			req.ToDate = EODLastDataDate; 
                SendRequestToEODServer(1, req.ToByteArray(), IntellectDef.INTRA_ALL_FIELDS, 0);
                eodRequestPending = true;
                return;
            }

            // Reached only when FChartPeriod is 'I'. The value is flipped, not set, so two such
            // calls in a row restore the original state.
            AwaitingChartsConnection = !AwaitingChartsConnection;

            if (CallLimitedIntraProperty)
            {
                // PendingChart is passed as the owner window of the dialog.
                MessageBox.Show(PendingChart, "No data yet", "Notice", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return;
        }
		#endregion		

		#region TCP Client 

       
      	/// <summary>
      	/// Receive callback for the first strategy port. Setting isHandshakePending marks the link
      	/// as alive, which stops OnTimerTick from reconnecting port 1 until SendEodHandshake clears
      	/// the flag again. The bytes are appended to quoteBuffer before parsing, so earlier
      	/// unparsed bytes are processed ahead of the new ones.
      	/// </summary>
      	[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleStratPort1Data(byte [] bytes)
		{
            isHandshakePending = true;
			quoteBuffer.WriteAndExtend(bytes, bytes.Length);
            SSPort1ByteCnt += bytes.Length;
			ProcessReplyBuffer(quoteBuffer);
		}
		/// <summary>
		/// Counterpart for the second port. It feeds chartsBuffer and sets isChartDataPending,
		/// which guards the chart-port reconnect in OnTimerTick.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleStratPort2Data(byte [] bytes)
		{
           
            isChartDataPending = true;
			chartsBuffer.WriteAndExtend(bytes, bytes.Length);
            SSPort2ByteCnt += bytes.Length;
            ProcessReplyBuffer(chartsBuffer);
		}
		#endregion
    
		#region   Save Selection 
		/// <summary>
		/// Returns silently if the scrip code is not found at its exchange position. For NSECD and
		/// MCX, the buy and sell strike rates go to every scrip whose ULToken equals the code.
		/// Otherwise they go only to the scrip itself, in its TGSStrikeRate row for this strategy.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyStrikeRates(TGSClientStockSelection TrdGdSp)
		{
			int wExchPosOnCode  = (int)TrdGdSp.Exch.GetExchPosOnCode(TrdGdSp.ScripCode);

			if(ExchData[wExchPosOnCode].LocateScripByCode(TrdGdSp.ScripCode ) < 0)
				return;


            // The ExchData position is cast directly to the exchange enum, so this test depends on
            // the enum numbering matching the ExchData indexing.
            TNewExchangesIntellect exch = (TNewExchangesIntellect)wExchPosOnCode;

			if(exch == TNewExchangesIntellect.NSECD || exch == TNewExchangesIntellect.MCX)
			{
				ApplyStrikeRateToUnderlying(TrdGdSp.StrategyType.GetStrategyPosOnType(),wExchPosOnCode,TrdGdSp.ScripCode, TrdGdSp);
			}
			else
			{
				// The scrip is looked up again for each write. The row is indexed first by
				// strategy position and then by CT_BUY or CT_SELL.
				ExchData[wExchPosOnCode].ScripData[ExchData[wExchPosOnCode].LocateScripByCode(TrdGdSp.ScripCode)].
					TGSStrikeRate[TrdGdSp.StrategyType.GetStrategyPosOnType()][(int)TGS_CT_Types.CT_BUY] = TrdGdSp.BuyStrikeRate;

				ExchData[wExchPosOnCode].ScripData[ExchData[wExchPosOnCode].LocateScripByCode(TrdGdSp.ScripCode)].
					TGSStrikeRate[TrdGdSp.StrategyType.GetStrategyPosOnType()][(int)TGS_CT_Types.CT_SELL] = TrdGdSp.SellStrikeRate;
			}
		}

        /// <summary>
        /// Scans all ScripCnt scrips at the position. Each one whose ULToken equals scripcode and
        /// whose CPType is call, futures or put gets both rates; scrips of any other CPType are
        /// left unchanged. strat must lie within each TGSStrikeRate array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyStrikeRateToUnderlying(int strat, int Excnpos, int scripcode, TGSClientStockSelection TrdGdSp)
        {
            for (int scr = 0; scr < ExchData[Excnpos].ScripCnt; scr++)
            {
                if (scripcode == ExchData[Excnpos].ScripData[scr].ULToken)
                {
                    if (ExchData[Excnpos].ScripData[scr].CPType == (byte)Intellect.Classes.TOptionTypes.CallType)
                    {
                        ExchData[Excnpos].ScripData[scr].TGSStrikeRate[strat][(int)TGS_CT_Types.CT_BUY] = TrdGdSp.BuyStrikeRate;
                        ExchData[Excnpos].ScripData[scr].TGSStrikeRate[strat][(int)TGS_CT_Types.CT_SELL] = TrdGdSp.SellStrikeRate;

                    }
                    else if (ExchData[Excnpos].ScripData[scr].CPType == (byte)Intellect.Classes.TOptionTypes.FuturesType)
                    {
                        ExchData[Excnpos].ScripData[scr].TGSStrikeRate[strat][(int)TGS_CT_Types.CT_BUY] = TrdGdSp.BuyStrikeRate;
                        ExchData[Excnpos].ScripData[scr].TGSStrikeRate[strat][(int)TGS_CT_Types.CT_SELL] = TrdGdSp.SellStrikeRate;
                    }
                    else if (ExchData[Excnpos].ScripData[scr].CPType == (byte)Intellect.Classes.TOptionTypes.PutType)
                    {
                        ExchData[Excnpos].ScripData[scr].TGSStrikeRate[strat][(int)TGS_CT_Types.CT_BUY] = TrdGdSp.BuyStrikeRate;
                        ExchData[Excnpos].ScripData[scr].TGSStrikeRate[strat][(int)TGS_CT_Types.CT_SELL] = TrdGdSp.SellStrikeRate;
                    }
                }

            }
        }

      	/// <summary>
      	/// Follows the same lookup and exchange rule as ApplyStrikeRates, but writes
      	/// BuyStrikeTarget and SellStrikeTarget into TGSStrikeTarget.
      	/// </summary>
      	[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyStrikeTargets (TGSClientStockSelection TrdGdSp)
		{
			int wExchPosOnCode  = (int)TrdGdSp.Exch.GetExchPosOnCode (TrdGdSp.ScripCode );

			if(ExchData[wExchPosOnCode].LocateScripByCode (TrdGdSp.ScripCode) < 0)
				return;

            TNewExchangesIntellect exch = (TNewExchangesIntellect)wExchPosOnCode;

            if (exch == TNewExchangesIntellect.NSECD || exch == TNewExchangesIntellect.MCX)
			{
				ApplyStrikeTargetToUnderlying(TrdGdSp.StrategyType.GetStrategyPosOnType(),wExchPosOnCode,TrdGdSp.ScripCode, TrdGdSp);
			}
			else
			{
				ExchData[wExchPosOnCode].ScripData[ExchData[wExchPosOnCode].LocateScripByCode(TrdGdSp.ScripCode)].
					TGSStrikeTarget[TrdGdSp.StrategyType.GetStrategyPosOnType()][(int)TGS_CT_Types.CT_BUY] = TrdGdSp.BuyStrikeTarget;

				ExchData[wExchPosOnCode].ScripData[ExchData[wExchPosOnCode].LocateScripByCode(TrdGdSp.ScripCode)].
					TGSStrikeTarget[TrdGdSp.StrategyType.GetStrategyPosOnType()][(int)TGS_CT_Types.CT_SELL] = TrdGdSp.SellStrikeTarget;
			}
		}

        /// <summary>
        /// Same scan as ApplyStrikeRateToUnderlying, writing targets instead of rates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyStrikeTargetToUnderlying(int strat, int Excnpos, int scripcode, TGSClientStockSelection TrdGdSp)
        {
            for (int scr = 0; scr < ExchData[Excnpos].ScripCnt; scr++)
            {
                if (scripcode == ExchData[Excnpos].ScripData[scr].ULToken)
                {
                    if (ExchData[Excnpos].ScripData[scr].CPType == (byte)Intellect.Classes.TOptionTypes.CallType)
                    {
                        ExchData[Excnpos].ScripData[scr].TGSStrikeTarget[strat][(int)TGS_CT_Types.CT_BUY] = TrdGdSp.BuyStrikeTarget;
                        ExchData[Excnpos].ScripData[scr].TGSStrikeTarget[strat][(int)TGS_CT_Types.CT_SELL] = TrdGdSp.SellStrikeTarget;

                    }
                    else if (ExchData[Excnpos].ScripData[scr].CPType == (byte)Intellect.Classes.TOptionTypes.FuturesType)
                    {
                        ExchData[Excnpos].ScripData[scr].TGSStrikeTarget[strat][(int)TGS_CT_Types.CT_BUY] = TrdGdSp.BuyStrikeTarget;
                        ExchData[Excnpos].ScripData[scr].TGSStrikeTarget[strat][(int)TGS_CT_Types.CT_SELL] = TrdGdSp.SellStrikeTarget;
                    }
                    else if (ExchData[Excnpos].ScripData[scr].CPType == (byte)Intellect.Classes.TOptionTypes.PutType)
                    {
                        ExchData[Excnpos].ScripData[scr].TGSStrikeTarget[strat][(int)TGS_CT_Types.CT_BUY] = TrdGdSp.BuyStrikeTarget;
                        ExchData[Excnpos].ScripData[scr].TGSStrikeTarget[strat][(int)TGS_CT_Types.CT_SELL] = TrdGdSp.SellStrikeTarget;
                    }
                }
            }
        }

      	/// <summary>
      	/// First builds the status text. Action 'B' gives the SS_VBUY text and any other action
      	/// gives SS_VSELL. TGS_ADNL_INDEX_IND is appended when the trimmed signal status differs
      	/// from SearchKey. For example, 'S' with a status equal to SearchKey yields the plain
      	/// SS_VSELL text. The text is then applied by exchange position. Positions other than 0, 3
      	/// and 5 update nothing and return "" with PairComp 0.
      	/// </summary>
      	[MethodImpl(MethodImplOptions.NoInlining)]
		private string ProcessTradeGuideSignal(byte strategy, TradeGuideSignalRecord pTGS_Sig, out int PairComp, out string Type)
		{
		    string scripName = "";

		    int strat = strategy.GetStrategyPosOnType();
		    int exchPos = ((char)pTGS_Sig.Exch).GetExchPosOnCode(pTGS_Sig.Code);

		    int PairScripCode = 0;
		    int PairCompCode = 0;

		    if (pTGS_Sig.Action == 'B')
			Type = Constants.TGSStatusType[(int) TGS_SignalStatuses.SS_VBUY];	
		     else
			Type = Constants.TGSStatusType[(int) TGS_SignalStatuses.SS_VSELL];


		    // Only StatusLength characters of the Status array are used, and they are trimmed
		    // before the comparison.
		    if (new string(pTGS_Sig.Status, 0, pTGS_Sig.StatusLength).Trim() != Constants.SearchKey)
			Type = Type + Constants.TGS_ADNL_INDEX_IND;

            // At position 0, the scrip's own status is set and the scrip name is taken from it. If
            // it has a CompCode, the status is also set for that code at position 2. Finally,
            // every derivative at position 1 with this code as its underlying token is updated.
            if (exchPos == 0)
            {
                PairScripCode = pTGS_Sig.Code;
                scripName = SetScripStatus(strat, exchPos, PairScripCode, Type, out PairCompCode);
                if (PairCompCode > 0)
                {
                    exchPos = 2;
                    // This call's out value lands in PairScripCode, but the next line overwrites
                    // it, so only the status write takes effect here.
                    SetScripStatus(strat, exchPos, PairCompCode, Type, out PairScripCode);
                }

                // Restored because the call above replaced PairScripCode through its out
                // parameter.
                PairScripCode = pTGS_Sig.Code;
                exchPos = 1;
                SetStatusForUnderlying(strat, exchPos, PairScripCode, Type);
            }
            else if (exchPos == 3 || exchPos == 5)
		    {
                // Positions 3 and 5 map the signal code to its underlying token first. The
                // returned name then comes from the first derivative found with that token.
                int ulToken = ExchData[exchPos].GetULTokenForScCode(pTGS_Sig.Code);
                scripName = SetStatusForUnderlying(strat, exchPos, ulToken, Type);
		    }

		    // PairComp carries the CompCode found at position 0, and 0 in every other case.
		    PairComp = PairCompCode;
		    return scripName;
		}


		/// <summary>
		/// If the scrip is found, stores the index of Status within TGSStatusType for this strategy
		/// and returns the scrip's CompCode and trimmed name. If not, it returns "" and CompCode 0.
		/// A Status missing from TGSStatusType gives IndexOf -1, which becomes 255 under the
		/// default unchecked cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string SetScripStatus(int Strat, int ExchPos, int ScripCode, string Status, out int CompCode)
		{
			string name = "";
			CompCode = 0;

			int scripPos = ExchData[ExchPos].LocateScripByCode(ScripCode);
			if (scripPos >= 0)
			{
				ExchData[ExchPos].ScripData[scripPos].TGSStatus[Strat] = (byte) Array.IndexOf(Constants.TGSStatusType, Status);
				CompCode = ExchData[ExchPos].ScripData[scripPos].CompCode;
				name = new string(ExchData[ExchPos].ScripData[scripPos].Name, 0, (int) ExchData[ExchPos].ScripData[scripPos].NameLength).Trim();
			}
		    return name;
		}

		/// <summary>
		/// Calls and futures whose ULToken matches receive Status. Puts receive the opposite
		/// status, typ: VBUY and VSELL swap, and the SIG1S005 SBUY and SSELL indicators swap. Any
		/// other Status is used unchanged for puts as well. For example, the SS_VBUY text stores
		/// the VBUY index on calls and the VSELL index on puts.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string SetStatusForUnderlying(int Strat, int ExchPos, int ULToken, string Status)
		{
			string name = "";
            string typ = "";

            if (Status == Constants.TGSStatusType[(int) TGS_SignalStatuses.SS_VBUY])
            {
                typ = Constants.TGSStatusType[(int) TGS_SignalStatuses.SS_VSELL];
            }
            else if (Status == Constants.TGSStatusType[(int) TGS_SignalStatuses.SS_VSELL])
            {
                typ = Constants.TGSStatusType[(int) TGS_SignalStatuses.SS_VBUY];
            }
            else if (Status == (Constants.VPARAM_SIG1S005_SBUY_IND))
            {
                typ = Constants.VPARAM_SIG1S005_SSELL_IND;
            }
            else if (Status == (Constants.VPARAM_SIG1S005_SSELL_IND))
            {
                typ = Constants.VPARAM_SIG1S005_SBUY_IND;
            }
            else
            {
                typ = Status;
            }
            
			for (int ft = 0; ft < ExchData[ExchPos].ScripCnt; ft++)
			{
				if (ULToken == ExchData[ExchPos].ScripData[ft].ULToken)
				{
                    // The name is taken only from the first matching scrip. Later matches are
                    // still updated but do not change the returned name.
                    if (name == "")
                    {
                        name = new string(ExchData[ExchPos].ScripData[ft].Name, 0, (int) ExchData[ExchPos].ScripData[ft].NameLength).Trim();
                    }

                    if (ExchData[ExchPos].ScripData[ft].CPType == (byte)Intellect.Classes.TOptionTypes.CallType)
					{
						ExchData[ExchPos].ScripData[ft].TGSStatus[Strat] = (byte) Array.IndexOf(Constants.TGSStatusType, Status);
					}
                    else if (ExchData[ExchPos].ScripData[ft].CPType == (byte)Intellect.Classes.TOptionTypes.FuturesType)
					{
						ExchData[ExchPos].ScripData[ft].TGSStatus[Strat] = (byte) Array.IndexOf(Constants.TGSStatusType, Status);
					}
                    else if (ExchData[ExchPos].ScripData[ft].CPType == (byte)Intellect.Classes.TOptionTypes.PutType)
					{
						// Puts get typ rather than Status, which gives them the inverted
						// direction.
						ExchData[ExchPos].ScripData[ft].TGSStatus[Strat] = (byte) Array.IndexOf(Constants.TGSStatusType, typ);
					}
		
				}
			}
		    return name;
		}		
		#endregion
		#region Client Connection Setup
		/// <summary>
		/// Maps the SIG1S005 indicator forms to their base forms, comparing in upper case so letter
		/// case does not matter: SSELL_IND becomes SSELL and SBUY_IND becomes SBUY. Returns an
		/// object array in the fixed order: strategy position, type, status, code, vix.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private object BuildOrderParams(byte strategy, char exch, int code, string type, int vix, string status)
        {
            if (type.ToUpper() == Constants.VPARAM_SIG1S005_SSELL_IND.ToUpper())
                type = Constants.VPARAM_SIG1S005_SSELL;

            if (type.ToUpper() == Constants.VPARAM_SIG1S005_SBUY_IND.ToUpper())
                type = Constants.VPARAM_SIG1S005_SBUY;

            return (new object[] { 
				strategy.GetStrategyPosOnType(), type, status, code, vix});
		}
		#endregion

        #region Get Masters
        /// <summary>
        /// When the reply carries records, the old CorpAct.dat is deleted and the file is then
        /// written from the start. With ReplyCnt 0 the existing file is opened and closed
        /// untouched. MastersPath is joined to the file name by plain concatenation, so it must end
        /// with a separator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void processEodCorpActReplyRecord(TEODReplyHeaderRecord dataHdr, AllReplyNewRecord[] data)
        {
            if (dataHdr.ReplyCnt > 0)
            {
                if (File.Exists(BroadCastConverterObj.MastersPath + "CorpAct.dat"))
                    File.Delete(BroadCastConverterObj.MastersPath + "CorpAct.dat");
            }

            FileStream oFStream = new FileStream(BroadCastConverterObj.MastersPath + "CorpAct.dat", FileMode.OpenOrCreate, FileAccess.ReadWrite);

            for (int i = 0; i < dataHdr.ReplyCnt; i++)
            {
                oFStream.Write(data[i].EODCorpActRecords.ToByteArray(), 0, Marshal.SizeOf(typeof(TEODCorpActReplyRecord)));
            }
            oFStream.Close();
        }

        /// <summary>
        /// If masters are not loaded yet, returns null with Masters_Not_Updated without buffering,
        /// so those bytes are dropped. Otherwise it appends bytecount bytes to buf and parses every
        /// complete record buffered so far.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IBcastCompleteRec[] GetMasterCompleteRecs(byte[] casts, int bytecount, IBuffer buf, out TNewErrors err)
        {
            err = TNewErrors.None;

            if (isDataLoaded == false)
            {
                err = TNewErrors.Masters_Not_Updated;
                return null;
            }

            buf.WriteAndExtend(casts, bytecount);

            return ParseSH1Records(out err, buf);
        }

        /// <summary>
        /// Keeps only scrips with OFISType 1 or 3, CPType of zero or less, and a name exactly equal
        /// to Name. The name is built from NameLength characters without trimming, so padding must
        /// match too. Matches are sorted by ascending ExpiryDate and the earliest is returned;
        /// OrderBy is stable, so ties keep scan order. For example, expiries 20, 10 and 30 return
        /// the record with 10. With no match, a default-constructed record is returned, not null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ScripData_Record GetNearMonthFOSingle(string Name, TNewExchangesIntellect Exch)
        {
            string sname;

            List<ScripData_Record> sZ = new List<ScripData_Record>();

            for (int scp1 = 0; scp1 < ExchData[(int)Exch].ScripCnt; scp1++)
            {
                if (ExchData[(int)Exch].ScripData[scp1].OFISType == 1 || ExchData[(int)Exch].ScripData[scp1].OFISType == 3)
                {
                    if (ExchData[(int)Exch].ScripData[scp1].CPType <= 0)
                    {
                        sname = new string(ExchData[(int)Exch].ScripData[scp1].Name, 0, ExchData[(int)Exch].ScripData[scp1].NameLength);
                        if (Name == sname)
                        {
                            sZ.Add(ExchData[(int)Exch].ScripData[scp1]);
                        }
                    }
                }
            }

            if (sZ.Count > 0)
            {
                sZ = sZ.OrderBy(t => t.ExpiryDate).ToList();

                return sZ.ElementAt(0);
            }

            ScripData_Record ret = new ScripData_Record();
            return ret;
        }

        /// <summary>
        /// Like GetNearMonthFOSingle, but with no OFISType or CPType filter, and it returns all
        /// exact-name matches sorted by ascending ExpiryDate. The result is an empty list, never
        /// null, when nothing matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<ScripData_Record> GetNearMonthFO(string Name, TNewExchangesIntellect Exch)
        {
            string sname;

            List<ScripData_Record> sZ = new List<ScripData_Record>();

            for (int scp1 = 0; scp1 < ExchData[(int)Exch].ScripCnt; scp1++)
            {

                sname = new string(ExchData[(int)Exch].ScripData[scp1].Name, 0, ExchData[(int)Exch].ScripData[scp1].NameLength);
                if (Name == sname)
                {
                    sZ.Add(ExchData[(int)Exch].ScripData[scp1]);
                }
            }

            if (sZ.Count > 0)
            {
                sZ = sZ.OrderBy(t => t.ExpiryDate).ToList();

                return sZ;
            }
            return sZ;
        }

        /// <summary>
        /// Reads one SH1Record at a time while a whole record is buffered and
        /// flWaitForChartProcessing is false. Leftover bytes stay in the buffer for the next call.
        /// For example, 2.5 records' worth of bytes yields two records and leaves half a record.
        /// While chart processing is flagged, complete records also stay buffered.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IBcastCompleteRec[] ParseSH1Records(out TNewErrors err, IBuffer StBuf)
        {
            int sz;
            SH1Record sh1;

            // A single scratch array is reused for every record read in this call.
            byte[] CC = new byte[Marshal.SizeOf(typeof(SH1Record))];
            sz = Marshal.SizeOf(typeof(SH1Record));

            List<IBcastCompleteRec> Recs = new List<IBcastCompleteRec>();

            err = TNewErrors.None;

            while (StBuf.BufUsed >= sz && flWaitForChartProcessing == false )
            {
                StBuf.Read(CC, sz);

                sh1 = CC.ToStructure<SH1Record>();
                // An unknown record type clears the whole buffer and returns null. Records already
                // parsed in this call are discarded with it.
                if (!((char)sh1.RecType).IsValidRecType())
                {
                    err = TNewErrors.Bad_Data;
                    StBuf.Clear();
                    return null;
                }
                else if (sh1.RecType == '1')
                {
                    // Type '1' records are answered with a header carrying MsgType '1' and length
                    // 0 over the IQS connection. They produce no result record.
                    THeaderRecord rec;
                    rec.MsgType = '1';
                    rec.MsgLen = 0;

                    Connection.SendToIqs(rec.ToByteArray());

                    continue;
                }

                int wExchPos = ((char)sh1.Exch).GetExchPosOnCode(sh1.ExchCode);
                // LastDataRecTime only moves forward, so records arriving out of order cannot pull
                // it back.
                if (sh1.RecTime > ExchData[wExchPos].LastDataRecTime)
                {
                    ExchData[wExchPos].LastDataRecTime = sh1.RecTime;
                }
				// These record types are processed only for their effect on the exchange data.
				// Their returned records are not added to the result.
				if(sh1.RecType == 'p' ||
					sh1.RecType == 'q' ||
					sh1.RecType == 's' ||
					sh1.RecType == 't' ||
                    sh1.RecType == 'J' ||
                    sh1.RecType == 'K' ||
                    sh1.RecType == 'S' ||
                    sh1.RecType == 'T' ||
                    sh1.RecType == 'P' ||
                    sh1.RecType == 'Q'
                    )
				{
                    ExchData[wExchPos].ProcessSH1Rec(sh1, false, CC,false);
				}
				else
				{
                    Recs.Add(ExchData[wExchPos].ProcessSH1Rec(sh1, false, CC,false));
				}
    	    }
            return Recs.ToArray();
        }
        #endregion

        #region Client
        /// <summary>
        /// Each tick increments pendingRequestCount, and the three blocks run on multiples of it.
        /// When RECONNECTION_COUNT_FREQ is positive and connectionFlagOk is set, every FREQ ticks
        /// sends a handshake. Every 30 ticks, each strategy port is reconnected if its pending flag
        /// is still clear and more than 45 seconds have passed since its last handshake time. For
        /// example, with FREQ 10, tick 30 sends the handshake first, which clears both flags, so at
        /// that tick the reconnect depends only on the 45-second test.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTimerTick(object sender, EventArgs e)
        {
            pendingRequestCount = pendingRequestCount + 1;
            DateTime now = DateTime.Now;

            if (Constants.RECONNECTION_COUNT_FREQ > 0 && connectionFlagOk == true)
            {
                if (pendingRequestCount % Constants.RECONNECTION_COUNT_FREQ == 0)
                {
                    SendEodHandshake();
                }
                if (pendingRequestCount % 30 == 0)
                {
                    if (isHandshakePending == false)
                    {
                        TimeSpan sspan = now - LastHandshakeRecTime;
                        if (sspan.TotalSeconds > 45)
                        {
                            SaveSelectionReqInProcess = false;
                            ConnectToStrategyServer(StratServerIP, StratServerPort1, HandleStratPort1Data);
                        }
                    }

                    if (isChartDataPending == false)
                    {
                        TimeSpan sspan = now - LastHandshakeRecTime_Charts;
                        if (sspan.TotalSeconds > 45)
                        {
                            eodRequestPending = false;
                            intraRequestSent = false;
                            ConnectToStrategyServerForCharts(StratServerIP, StratServerPort2, HandleStratPort2Data);
                        }
                    }
                }
            }
            if (pendingRequestCount % 15 == 0)
            {
                #region ReconnectionStillNotConnectedGeneral
                // Packets arrived since the last 15-tick check, so the counter is reset and the
                // reconnect limit is applied instead of reconnecting.
                if (PacketCount > 0)
                {
                    PacketCount = 0;
                    ApplyReconnectLimit();
                }
                else
                {
                    PacketCount = 0;
                    // Only the first 12 exchanges are checked. Finding an open exchange decrements
                    // lastReconnectAttempt once per check, not once per open exchange.
                    bool exchOpened = false;

                    for (int ft = 0; ft < 12; ft++)
                    {
                        if (ExchData[ft].ExchangeStatus == TNewExchangeStatus.nesOpen)
                        {
                            exchOpened = true;
                            lastReconnectAttempt--;
                            break;
                        }
                    }

                    // Trace with lastReconnectAttempt 1 and an exchange open. The first check
                    // drops it to 0 and reconnects. The next check drops it to -1, sets -2 and
                    // logs. Later checks go below -2 and call TryNextIqsEndpoint. With no exchange
                    // open, a value of exactly 0 also moves to -2 and logs.
                    if (exchOpened == true && lastReconnectAttempt >= 0)
                    {
                        IntellectExtensions.Log("Connect Called Timer :: " + IQSIP + "," + m_HeartbeatPort.ToString());

                        connectPending = true;

                        // The login message type is set to 'q' here, while TryNextIqsEndpoint uses
                        // 'Q'.
                        LoginRequest.Header.MsgType = 'q';
                        loginBuffer.Clear();

                        if (IsBcastFensatix)
                        {
                            handler = MarketData.GetInstance();
                            handler.setEventHandler(this);
                            handler.SetAddress(IQSIP.Trim());
                            handler.SetPort(m_HeartbeatPort);
                            handler.SetFlushOldMarketDepthFlag(true);
                            handler.SetUserCredentials(LoginRequest.FEUserName.SanitizeString(),
                            "intellect");
		           handler.SetEnableLogging(CoreFrameworkLibrary.FrameworkUtils.ApplicationLogPath);
                            // The shared MarketData instance is configured first, then any
                            // existing broadcast session is disconnected, then Connect is called.
                            Disconnect_FensatixBcast();

                            handler.Connect();
                        }
                        else
                        {
                            Connection.ConnectToIQS(IQSIP, m_HeartbeatPort, LoginRequest, ProcessBroadcastBytes, OnConnectionStateChanged, RaiseError);
                        }
                    }
                    else if (lastReconnectAttempt <= 0 && lastReconnectAttempt > -2)
                    {
                        lastReconnectAttempt = -2;
                        IntellectExtensions.Log("Exch gone to Closed " + IQSIP + "," + m_HeartbeatPort.ToString());
                    }
                    else if (exchOpened == true)
                    {
                        TryNextIqsEndpoint();
                    }
                }
                #endregion
            }
            // Runs every 30 ticks, separately from the 15-tick block. It reconnects through
            // Connection.ConnectToIQS whatever IsBcastFensatix is, as long as auto-reconnect is
            // on, IQS is not connected and lastReconnectAttempt is zero or more.
            if (pendingRequestCount % 30 == 0)
            {
                if (autoReconnectEnabled == true && Connection.isIQSConnected == false && lastReconnectAttempt >= 0)
                {
                    connectPending = true;

                    LoginRequest.Header.MsgType = 'q';
                    loginBuffer.Clear();
                    Connection.ConnectToIQS(IQSIP, m_HeartbeatPort, LoginRequest, ProcessBroadcastBytes, OnConnectionStateChanged, RaiseError);
                }
            }
        }

        /// <summary>
        /// Acts only when autoReconnectEnabled is false. It increments the attempt counter on the
        /// shared IpAndPort instance. While the counter is no more than the list size, it takes the
        /// next endpoint, stores it in IQSIP and m_HeartbeatPort, and connects. At list size plus
        /// one it logs once; after that it only counts. For example, with 3 endpoints, attempts 1
        /// to 3 connect, attempt 4 logs, and attempts 5 onward do nothing. Later timer reconnects
        /// reuse the stored endpoint.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TryNextIqsEndpoint()
        {
            if (autoReconnectEnabled == false)
            {
                IpAndPort.Instance.InteractiveconnectionAttempNo++;

                if (IsBcastFensatix)
                {
                    if (IpAndPort.Instance.InteractiveconnectionAttempNo <= IpAndPort.Instance.BCFensatixIpPortList.Count)
                    {
                        InteractiveIpAndPort info = IpAndPort.Instance.GetNextIpPortForBCFensatix(-1);
                        IQSIP = info.Ip;
                        m_HeartbeatPort = info.PortNo;
                        IntellectExtensions.Log("InteractivityAttempConnection trying - " + IQSIP + "," + m_HeartbeatPort.ToString());
                        LoginRequest.Header.MsgType = 'Q';
                        loginBuffer.Clear();

                        connectPending = true;

                        handler = MarketData.GetInstance();
                        handler.setEventHandler(this);
                        handler.SetAddress(IQSIP.Trim());
                        handler.SetPort(m_HeartbeatPort);
                        handler.SetFlushOldMarketDepthFlag(true);
                        handler.SetUserCredentials(LoginRequest.FEUserName.SanitizeString(),
                        "intellect");
          		handler.SetEnableLogging(CoreFrameworkLibrary.FrameworkUtils.ApplicationLogPath);
                        Disconnect_FensatixBcast();

                        handler.Connect();
                    }
                    else if (IpAndPort.Instance.InteractiveconnectionAttempNo == IpAndPort.Instance.BCFensatixIpPortList.Count + 1)
                    {
                        IntellectExtensions.Log("BC IQS - Can't connect to any of the IP's and Ports, continues to try randomly..");
                    }
                }
                else
                {
                    if (IpAndPort.Instance.InteractiveconnectionAttempNo <= IpAndPort.Instance.BCIpPortList.Count)
                    {
                        InteractiveIpAndPort info = IpAndPort.Instance.GetNextIpPortForBC(-1);
                        IQSIP = info.Ip;
                        m_HeartbeatPort = info.PortNo;
                        IntellectExtensions.Log("InteractivityAttempConnection trying - " + IQSIP + "," + m_HeartbeatPort.ToString());
                        LoginRequest.Header.MsgType = 'Q';
                        loginBuffer.Clear();

                        connectPending = true;

                        Connection.ConnectToIQS(IQSIP, m_HeartbeatPort, LoginRequest, ProcessBroadcastBytes, OnConnectionStateChanged, RaiseError);
                    }
                    else if (IpAndPort.Instance.InteractiveconnectionAttempNo == IpAndPort.Instance.BCIpPortList.Count + 1)
                    {
                        IntellectExtensions.Log("BC IQS - Can't connect to any of the IP's and Ports, continues to try randomly..");
                    }
                }
            }
        }

        /// <summary>
        /// Both pending flags are cleared before the type-20 message is sent. Only data arriving
        /// after this handshake sets them again, and OnTimerTick relies on that to detect silent
        /// ports.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendEodHandshake()
        {
            TEODHandshakeRecord handshk;
            handshk.HandShakeRply = ("|q}").PadRight(2).ToCharArray();

            isHandshakePending = false;
            isChartDataPending = false;

            SendRequestToEODServer(20, handshk.ToByteArray(), IntellectDef.INTRA_ALL_FIELDS, 0);
        }

        /// <summary>
        /// Upserts by Exch, ScripCode, CADate and CAType. A matching entry is replaced in place;
        /// otherwise the array grows by one and the record is appended. Both the search and
        /// Array.Resize take time proportional to the array length. Any exception, such as a null
        /// CorpActRecords failing at Length, is logged and the record is not stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StoreCorpActReply(TEODCorpActReplyRecord rec)
        {
            try
            {
                int pos = -1;
                int count = CorpActRecords.Length;

                for (int i = 0; i < count; i++)
                {
                    if (CorpActRecords[i].Exch == rec.Exch &&
                        CorpActRecords[i].ScripCode == rec.ScripCode &&
                        CorpActRecords[i].CADate == rec.CADate &&
                        CorpActRecords[i].CAType == rec.CAType)
                    {
                        pos = i;
                        break;
                    }
                }

                if (pos == -1)
                {
                    Array.Resize(ref CorpActRecords, count + 1);
                    pos = count;
                }

                CorpActRecords[pos] = rec;
            }
            catch (Exception oEx)
            {
                IntellectExtensions.Log(oEx);
            }
        }
		#endregion
        #endregion

    }
}
