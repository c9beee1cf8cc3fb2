/*
 * Keeps, for one strategy type, a list of scrips keyed by exchange character and code, each
 * holding a signal history and a list of stop-loss detail batches. Create must run before any
 * other method, because it allocates the empty scrip array that every lookup walks.
 * ProcessTradeGuideSignalRecord finds or appends the scrip, then either starts, closes or trails
 * its latest signal depending on how the incoming status compares with the resource-43914 status
 * string. ProcessStrategySignalRecord finds or appends the scrip in the same way and adds one
 * stop-loss detail batch, and ClearSLArray empties those batches again.
 */
using System;
using System.Windows.Forms;


namespace HelperUtility
{      
    internal class StrategySignalsData
    {
        public UInt16 StrategyType;
        /// <summary>
        /// One entry per exchange/code pair, found by a linear scan and grown one slot at a time
        /// with Array.Resize, so entries stay in arrival order.
        /// </summary>
        internal ScripInfoRecSS[] ScripsSignal;

        private BroadCastConverterObj broadcastUtility;

        internal StrategySignalsData(BroadCastConverterObj Broadcastutility)
        {
            broadcastUtility = Broadcastutility;
        }

        /// <summary>
        /// Replaces any existing scrip array with an empty one, so calling it again discards every
        /// stored signal and stop-loss batch.
        /// </summary>
        public void Create(UInt16 StratType)
        {
            StrategyType = StratType;
            ScripsSignal = new ScripInfoRecSS[0];
        }

        /// <summary>
        /// Only the first scrip matching both exchange and code is cleared, and an unknown scrip is
        /// silently ignored. Its signal history is left untouched.
        /// </summary>
        public void ClearSLArray(char Exch, Int32 Code)
        {
            Int32 x;
            Int32 ScripIndex = -1;

            for (x = 0; x < ScripsSignal.Length; x++)
            {
                if (ScripsSignal[x].CurExch == Exch && ScripsSignal[x].CurCode == Code)
                {
                    ScripIndex = x;
                    break;
                }
            }

            if (ScripIndex >= 0)
            {
                ScripsSignal[ScripIndex].SLCompleteRec = new SLSignalDataRec[0];
            }
        }

        /// <summary>
        /// Returns the distance between entry and stop loss as a percent of entry, positive when
        /// the stop sits on the losing side. Buy at 200 with stop 190 gives (200-190)/200*100 = 5.
        /// Sell at 200 with stop 210 also gives 5.
        /// </summary>
        internal float CalculateStopLossPercent(float Stoploss, float EntryRate, Char Action)
        {
            float SlPercent;
            // Without this guard a zero entry rate would divide by zero, and a zero stop loss on a
            // buy at 200 would give 100 instead of 0.
            if (Stoploss == 0 || EntryRate ==0)
            {
                return 0;
            }
            
            // Any action other than 'B' is treated as a sell.
            if (Action == 'B')
            {
                 SlPercent = (EntryRate - Stoploss)/EntryRate *100 ;
            }
            else
            {
                SlPercent = (Stoploss - EntryRate)/EntryRate*100 ;
            }
            return SlPercent;
        }

        /// <summary>
        /// Merges one incoming signal into the scrip's history and returns true only when stored
        /// data changed, apart from StrikeRate. Because the record is passed by ref, the caller may
        /// get SignalRate and SignalTime overwritten with the stored entry values.
        /// </summary>
        public bool ProcessTradeGuideSignalRecord(ref CommonTypes.EOD.TradeGuideSignalRecord TGSRec)
        {
            Int32 ScripIndex = -1;
            string LocalStatus; 
            string NewStatus;

            Int32 x;
            Int32 n;
            bool SaveNeeded = false;
            for (x = 0; x < ScripsSignal.Length; x++)
            {
                if (ScripsSignal[x].CurExch == TGSRec.Exch && ScripsSignal[x].CurCode == TGSRec.Code)
                {
                    ScripIndex = x;
                    break;
                }
            }

            // A new scrip starts with empty signal and stop-loss arrays, so the later Length reads
            // never see null.
            if (ScripIndex < 0)
            {
                ScripIndex = ScripsSignal.Length;
                Array.Resize(ref ScripsSignal, ScripIndex + 1);
                ScripsSignal[ScripIndex] = new ScripInfoRecSS();
                ScripsSignal[ScripIndex].SignalsData = new SignalDataRec[0];
                ScripsSignal[ScripIndex].SLCompleteRec = new SLSignalDataRec[0];
                ScripsSignal[ScripIndex].CurExch = (char)TGSRec.Exch;
                ScripsSignal[ScripIndex].CurCode = TGSRec.Code;
            }
            
            n = ScripsSignal[ScripIndex].SignalsData.Length;
            // The first signal for a scrip is stored only if its trimmed status equals the
            // resource-43914 string. Any other status is dropped and false is returned.
            if (n <= 0)
            {
                if (((string)(new string(TGSRec.Status, 0, TGSRec.StatusLength)).Trim()) != StringResources.Strings.GetString(43914))
                {
                    return SaveNeeded;
                }
                Array.Resize(ref ScripsSignal[ScripIndex].SignalsData, n + 1);
                ScripsSignal[ScripIndex].SignalsData[n] = new SignalDataRec();
                ScripsSignal[ScripIndex].SignalsData[n].SignalAction = TGSRec.Action;
                ScripsSignal[ScripIndex].SignalsData[n].SignalEntryTime = TGSRec.SignalTime;
                ScripsSignal[ScripIndex].SignalsData[n].SignalRate = TGSRec.SignalRate;
                ScripsSignal[ScripIndex].SignalsData[n].EntryStopLoss = TGSRec.EntryStopLoss;     
                ScripsSignal[ScripIndex].SignalsData[n].RevisedStopLoss = TGSRec.StopLoss;
                ScripsSignal[ScripIndex].SignalsData[n].PeakPrice = TGSRec.PeakPrice;
                ScripsSignal[ScripIndex].SignalsData[n].Status = TGSRec.Status;
                ScripsSignal[ScripIndex].SignalsData[n].StatusLength = TGSRec.StatusLength;
                ScripsSignal[ScripIndex].SignalsData[n].LowPrice = TGSRec.LowPrice;
                // SystemStopLoss holds a percentage from CalculateStopLossPercent, not a price.
                ScripsSignal[ScripIndex].SignalsData[n].SystemStopLoss = CalculateStopLossPercent(TGSRec.EntryStopLoss, TGSRec.SignalRate, TGSRec. Action);
                ScripsSignal[ScripIndex].SignalsData[n].StrikeRate = TGSRec.StrikeRate;
                SaveNeeded = true;
            }
            else
            {
                // Only the most recent stored signal is compared with the incoming record.
                n = ScripsSignal[ScripIndex].SignalsData.Length - 1;

                LocalStatus = (new string(ScripsSignal[ScripIndex].SignalsData[n].Status, 0, ScripsSignal[ScripIndex].SignalsData[n].StatusLength)).Trim();
                NewStatus = (new string(TGSRec.Status, 0, TGSRec.StatusLength)).Trim();
                if (NewStatus != StringResources.Strings.GetString(43914))
                {
                    // A record with a non-43914 status and the same entry time as the last stored
                    // signal is treated as already seen.
                    if (ScripsSignal[ScripIndex].SignalsData[n].SignalEntryTime == TGSRec.SignalTime)
                    {
                        return SaveNeeded;
                    }
                }
                // While the last stored signal carries the 43914 status, a record with the
                // opposite action is ignored.
                if (ScripsSignal[ScripIndex].SignalsData[n].SignalAction != TGSRec.Action && LocalStatus == StringResources.Strings.GetString(43914))
                {
                     return SaveNeeded;
                }
                // If neither status is the 43914 string, the record is ignored.
                if ((LocalStatus != StringResources.Strings.GetString(43914)) && (NewStatus != StringResources.Strings.GetString(43914)))
                {
                    return SaveNeeded;
                }
                 
                // A change of status appends a new signal instead of editing the last one.
                if (LocalStatus != NewStatus)
                {
                    n = n + 1;
                    Array.Resize(ref ScripsSignal[ScripIndex].SignalsData, n + 1);
                    ScripsSignal[ScripIndex].SignalsData[n] = new SignalDataRec();
                    ScripsSignal[ScripIndex].SignalsData[n].SignalAction = TGSRec.Action;
                    ScripsSignal[ScripIndex].SignalsData[n].SignalEntryTime = TGSRec.SignalTime;
                    if (NewStatus != StringResources.Strings.GetString(43914))
                    {
                        // When the new status is not 43914, the entry time is carried over from
                        // the previous signal and the incoming time becomes the exit time.
                        ScripsSignal[ScripIndex].SignalsData[n].SignalEntryTime = ScripsSignal[ScripIndex].SignalsData[n - 1].SignalEntryTime;
                        ScripsSignal[ScripIndex].SignalsData[n].SignalExitTime = TGSRec.SignalTime;
                    }
                    ScripsSignal[ScripIndex].SignalsData[n].SignalRate = TGSRec.SignalRate;
                    ScripsSignal[ScripIndex].SignalsData[n].EntryStopLoss = TGSRec.EntryStopLoss;
                    ScripsSignal[ScripIndex].SignalsData[n].RevisedStopLoss = TGSRec.StopLoss;
                    ScripsSignal[ScripIndex].SignalsData[n].PeakPrice = TGSRec.PeakPrice;
                    ScripsSignal[ScripIndex].SignalsData[n].Status = TGSRec.Status;
                    ScripsSignal[ScripIndex].SignalsData[n].StatusLength = TGSRec.StatusLength;
                    ScripsSignal[ScripIndex].SignalsData[n].LowPrice = TGSRec.LowPrice;
                    // The stop-loss percent is computed only for records carrying the 43914
                    // status. Otherwise it keeps the new record's default value.
                    if (NewStatus == StringResources.Strings.GetString(43914))
                    {
                        ScripsSignal[ScripIndex].SignalsData[n].SystemStopLoss = CalculateStopLossPercent(TGSRec.EntryStopLoss, TGSRec.SignalRate, TGSRec.Action);
                    }

                    ScripsSignal[ScripIndex].SignalsData[n].StrikeRate = TGSRec.StrikeRate;
                    SaveNeeded = true;
                }
                else
                {
                     // Reaching here means both statuses are the 43914 string and the actions
                     // match. A buy's stop loss may only rise and a sell's may only fall.
                     if(((ScripsSignal[ScripIndex].SignalsData[n].SignalAction == 'B' && TGSRec.Action == 'B') && (ScripsSignal[ScripIndex].SignalsData[n].RevisedStopLoss < TGSRec.StopLoss))
                         ||((ScripsSignal[ScripIndex].SignalsData[n].SignalAction == 'S' && TGSRec.Action == 'S') && (ScripsSignal[ScripIndex].SignalsData[n].RevisedStopLoss > TGSRec.StopLoss)))
                     {
                         // Copies the stored entry rate and time back into the caller's record.
                         TGSRec.SignalRate= ScripsSignal[ScripIndex].SignalsData[n].SignalRate;
                         TGSRec.SignalTime = ScripsSignal[ScripIndex].SignalsData[n].SignalEntryTime;
                         ScripsSignal[ScripIndex].SignalsData[n].RevisedStopLoss = TGSRec.StopLoss;
                         SaveNeeded = true;
                     }
                     // The peak price moves only upward for buys and only downward for sells, with
                     // the same write-back to the caller.
                     if(((ScripsSignal[ScripIndex].SignalsData[n].SignalAction == 'B' && TGSRec.Action == 'B') && (ScripsSignal[ScripIndex].SignalsData[n].PeakPrice < TGSRec.PeakPrice))
                         ||((ScripsSignal[ScripIndex].SignalsData[n].SignalAction == 'S' && TGSRec.Action == 'S') && (ScripsSignal[ScripIndex].SignalsData[n].PeakPrice > TGSRec.PeakPrice)))
                     {
                         TGSRec.SignalRate = ScripsSignal[ScripIndex].SignalsData[n].SignalRate;
                         TGSRec.SignalTime = ScripsSignal[ScripIndex].SignalsData[n].SignalEntryTime;
                         ScripsSignal[ScripIndex].SignalsData[n].PeakPrice = TGSRec.PeakPrice;
                         SaveNeeded = true;
                     }
                     // The low price moves only downward for buys and only upward for sells.
                     if (((ScripsSignal[ScripIndex].SignalsData[n].SignalAction == 'B' && TGSRec.Action == 'B') && (ScripsSignal[ScripIndex].SignalsData[n].LowPrice > TGSRec.LowPrice))
                         || ((ScripsSignal[ScripIndex].SignalsData[n].SignalAction == 'S' && TGSRec.Action == 'S') && (ScripsSignal[ScripIndex].SignalsData[n].LowPrice < TGSRec.LowPrice)))
                     {
                         ScripsSignal[ScripIndex].SignalsData[n].LowPrice = TGSRec.LowPrice;
                         SaveNeeded = true;
                     }

                     // StrikeRate is always refreshed, but on its own it does not make SaveNeeded
                     // true.
                     ScripsSignal[ScripIndex].SignalsData[n].StrikeRate = TGSRec.StrikeRate;
                }
            }
            return SaveNeeded;
        }

        /// <summary>
        /// Finds or creates the scrip, then appends the detail array as one new stop-loss batch.
        /// Earlier batches are kept until ClearSLArray runs.
        /// </summary>
        public void ProcessStrategySignalRecord(CommonTypes.EOD.ColorfulChartsCompleteRecord TGSRec, CommonTypes.EOD.ColorFulChartsDetailRec[] StDetailRec)
        {
            Int32 ScripIndex = -1;
            Int32 x;
            Int32 n;

            for (x = 0; x < ScripsSignal.Length; x++)
            {
                if (ScripsSignal[x].CurExch == TGSRec.Exch && ScripsSignal[x].CurCode == TGSRec.Code)
                {
                    ScripIndex = x;
                    break;
                }
            }

            if (ScripIndex < 0)
            {
                ScripIndex = ScripsSignal.Length;
                Array.Resize(ref ScripsSignal, ScripIndex + 1);
                ScripsSignal[ScripIndex] = new ScripInfoRecSS();
                ScripsSignal[ScripIndex].SignalsData = new SignalDataRec[0];
                ScripsSignal[ScripIndex].SLCompleteRec = new SLSignalDataRec[0];
                // Unlike the trade-guide path, Exch is assigned without a char cast here.
                ScripsSignal[ScripIndex].CurExch = TGSRec.Exch;
                ScripsSignal[ScripIndex].CurCode = TGSRec.Code;
            }
           
            n = ScripsSignal[ScripIndex].SLCompleteRec.Length;
    
            Array.Resize(ref ScripsSignal[ScripIndex].SLCompleteRec, n + 1);
            // Stores the caller's array reference, not a copy of its elements.
            ScripsSignal[ScripIndex].SLCompleteRec[n].SlRevData = StDetailRec;
        }
    }
}
