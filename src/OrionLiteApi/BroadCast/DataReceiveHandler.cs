/*
 * Runs a polling worker that drains batches of broadcast records from a shared concurrent queue
 * and sends each error-free record on to the rest of the application. For every record it advances
 * the shared current time and hands exchange messages for a fixed set of scrip codes to the
 * confirmation list. It rebuilds the market summary list when the record carries one, and then
 * raises the broadcast event with the converted record. The loop runs until the cancellation token
 * is signalled.
 */
using ApplicationModel;
using CoreFrameworkLibrary;
using CoreFrameworkLibrary.Interfaces;
using System;
using System.Collections.Concurrent;
using System.Threading;
using HelperUtility;
using StructLayoutAttribute = System.Runtime.InteropServices.StructLayoutAttribute;
using APILibrary;
using System.Linq;

namespace OrionLiteApi.BroadCast
{
    class DataReceiveHandler : AbstractCoreProcessor
    {
        #region Declarations
        private int _LastSeqNo = 0;
        /// <summary>
        /// Static, so every instance reads the queue handed to whichever handler was constructed
        /// last. The constructor stores a reference to the caller's queue, so items enqueued
        /// elsewhere appear here.
        /// </summary>
        private static ConcurrentQueue<IBcastCompleteRec[]> _DataToReceived;
        #endregion

        #region Constructor
        public DataReceiveHandler(ref ConcurrentQueue<IBcastCompleteRec[]> pDataToReceive)
        {
            _DataToReceived = pDataToReceive;
        }
        #endregion

        protected override void DoProcess(System.Threading.CancellationToken piclCancellationToken)
        {
            while (!piclCancellationToken.IsCancellationRequested)
            {
                // Drains the queue completely before sleeping. Count is only a hint between
                // threads, which is why TryDequeue is still checked below.
                while (_DataToReceived.Count > 0)
                {
                    // The try covers a whole dequeued array. An exception on one record, such as
                    // an exchange name Enum.Parse cannot match, drops the records after it in that
                    // array but not later arrays.
                    try
                    {
                        IBcastCompleteRec[] recArray;
                        if (_DataToReceived.TryDequeue(out recArray))
                        {
                            for (int i = 0; recArray != null && i < recArray.Length; i++)
                            {
                                IBcastCompleteRec rec = recArray[i];
                                // Records flagged with Error are skipped entirely, including the
                                // time update and the event.
                                if (rec.Error == false)
                                {
                                    tyeExchange Exch = (tyeExchange)Enum.Parse(typeof(tyeExchange), rec.Exch.ToString(), true);
                                    int ScripCode = rec.ScripCode;

                                    // CurrentTime only moves forward: a record stamped earlier
                                    // than the latest one seen leaves it unchanged.
                                    if (CommonUtils.CurrentTime < rec.Time) CommonUtils.CurrentTime = rec.Time;

                                    //Exchange messages
                                    BroadCastExchangeMessage(rec, Exch, ScripCode);

                                    //Market Summary (Top Display Information as like Index)
                                    BroadCastMarketSummaryRecord(rec, Exch);

                                    // Raised for each error-free record after both helpers run.
                                    // RequestCollection raises the same event code with -1 instead
                                    // of 0 for connection status changes.
                                    ApiBaseClass.Instance.CallBroadcastEventHandler(116, 0, PublicStructures.ToBroadcast(rec));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLog(ex.ToString() + " Exception in DoProcess() " + ex.Message, LogType.Exception);
                    }
                }
                System.Threading.Thread.Sleep(1);
            }
            // The outer loop ends only once cancellation is requested, so this always throws
            // OperationCanceledException to end the worker.
            piclCancellationToken.ThrowIfCancellationRequested();
        }

        private static void BroadCastExchangeMessage(IBcastCompleteRec rec, tyeExchange Exch, int ScripCode)
        {
            if (rec.Exch != TNewExchangesMO.None)
            {
                // Only the twelve listed scrip codes carry exchange messages; any other code falls
                // through with no effect.
                switch (ScripCode)
                {
                    case 888802:
                    case 888822:
                    case 888842:
                    case 888862:
                    case 888882:
                    case 888902:
                    case 888922:
                    case 888942:
                    case 888962:
                    case 888982:
                    case 889002:
                    case 889022:
                        CommonUtils.AddExchMessageToConfirmationList(rec.Exch.ToString(), rec.Time, rec.ExchangeMessage);
                        break;
                }
            }
        }

        //Top information display
        private static void BroadCastMarketSummaryRecord(IBcastCompleteRec rec, tyeExchange Exch)
        {
            // Records without a market summary, or with ExchMS set to None, leave the existing
            // list untouched.
            if (rec.ExchMS != TNewExchangesMO.None && rec.MarketSummary != null)
            {
                // The list is cleared and refilled so it holds only the latest record's rows.
                // Every row is tagged with the parsed Exch rather than ExchMS.
                InteractiveController.Instance.MarketSummaryList.Clear();
                for (int i = 0; i < rec.MarketSummary.Count(); i++)
                {
                    InteractiveController.Instance.MarketSummaryList.Add(new MarketSummary(Exch,
                        rec.MarketSummary[i].ScCode,
                        (decimal)rec.MarketSummary[i].Turnover,
                        (decimal)rec.MarketSummary[i].PChg,
                        (decimal)rec.MarketSummary[i].LTP));
                }
                // Signals the rebuilt contents once, after all rows have been added.
                InteractiveController.Instance.MarketSummaryList.ResetBindings();
            }
        }
    
    }
}
