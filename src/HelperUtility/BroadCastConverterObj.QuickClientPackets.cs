/*
 * Turns each market-data packet received from the feed client into internal SH1 records and, where
 * a display row is wanted, into IBcastCompleteRec results. ConvertPacket picks a branch from the
 * packet's type name and works out an index into the shared ExchData array. Where the branch needs
 * it, it scales raw integer prices by a per-exchange divisor and passes one or more SH1Record
 * values to that exchange's ProcessSH1Rec. Branches read and update shared state: ExchData entries
 * (LastDataRecTime, ExchangeStatus, scrip rows), lastSyncTime, historyScripCodes and
 * GainerLooserRequestedExch. Only the results a branch adds to its list reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;




using Newtonsoft.Json.Linq;
using System.ComponentModel;
using System.Windows.Forms.DataVisualization.Charting;

using System.Windows.Forms.DataVisualization;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;

using System.Runtime.Serialization.Json;
using System.IO;
using Newtonsoft.Json;
using DevExpress.XtraEditors.Controls;



using System.Security.Cryptography;
using System.Messaging;



using System.Timers;

namespace HelperUtility
{
    public partial class BroadCastConverterObj : INotifyPropertyChanged, Fensatix.QuickClient.Services.QuickEvent
    {
        #region QuickClientEvent Handler
         /// <summary>
         /// Converts one packet into zero or more completed rows. Each branch builds SH1Record
         /// values in a fixed order and sends them to one ExchData entry's ProcessSH1Rec, and the
         /// row that call returns is collected only where the branch adds it. Several branches also
         /// change shared per-exchange state, such as LastDataRecTime and ExchangeStatus. Calling
         /// this method twice with the same packet therefore repeats those updates and sends the
         /// same records through ProcessSH1Rec again. Any exception outside the IndexPacket branch
         /// propagates to the caller, and rows gathered before it are lost with the list.
         /// </summary>
         IBcastCompleteRec[] ConvertPacket(out TNewErrors newError, Fensatix.QuickClient.Data.Packet packet)
        {

            // exchPos is recomputed by each branch that uses it and indexes ExchData; dtPosition
            // is the row of one scrip inside that entry's ScripData as returned by
            // LocateByScripCode. The IndexPacket and QuotePacket39 branches treat a dtPosition of
            // -1 as "not found" and stop.
            int 
                exchPos,  //Exchange Position
                dtPosition; //Datatable position

            // Holds the ExchData entry chosen by the current branch, so the repeated ProcessSH1Rec
            // calls and the LastDataRecTime comparisons inside one branch all address the same
            // exchange.
            ExchDataForIQS edataX;
            ScripData_Record scripData;


            // A one-byte buffer handed unchanged as the third argument of every ProcessSH1Rec call
            // in this method; no branch here writes to it or resizes it.
            byte[] data = new byte[1];

            // Collects, in call order, the rows returned by the ProcessSH1Rec calls a branch
            // keeps, plus report and status rows built directly. It becomes the returned array,
            // which is empty when the key is unmatched, a branch breaks early or the branch keeps
            // no results.
            List<IBcastCompleteRec> returnObject = new List<IBcastCompleteRec>();

            // The out value is assigned here and nowhere else, so the caller always receives
            // TNewErrors.None, including when a branch breaks early or the IndexPacket branch logs
            // and swallows an exception.
            newError = TNewErrors.None;

            // The dispatch key is the fourth dot-separated part of the packet's type name, so
            // "Fensatix.QuickClient.Data.QuotePacket13" selects "QuotePacket13". A type name with
            // fewer than four parts throws here. An unmatched key falls through the switch and
            // returns an empty array.
            string packetType = packet.ToString().Split('.')[3];

            // Each case key must equal the type-name segment exactly. Several cases cast to a
            // class with a different name, for example "QuotePacket1" to MarketDepthPacket and
            // "QuotePacket2" to OpenInterestPacket, so a key and its cast must change together. If
            // the runtime type does not match the cast, `as` yields null and the first member
            // access throws NullReferenceException.
            switch (packetType)
            {
                #region TickCacheQuote
                case "TickCacheQuotePacket":
                    {
                        Fensatix.QuickClient.Data.TickCacheQuotePacket sticCacheQuote = packet as Fensatix.QuickClient.Data.TickCacheQuotePacket;

                        // Tick-cache packets yield no rows from this method. A non-empty record
                        // list is handed whole to SendTickCacheHistory, and an empty list is
                        // dropped without any call.
                        if (sticCacheQuote.TickCacheQuoteRecords.Count > 0)
                        {
                            SendTickCacheHistory(sticCacheQuote);
                        }
                        break;
                    }
                #endregion

                #region OICache
                // Replays cached open-interest history into the scrip's SH1 stream as a fixed
                // sequence. One 'S' record carries the count of usable entries, then 'T' records
                // pack up to three entries each, then a closing 'U' record. None of these
                // ProcessSH1Rec results are added to returnObject, so this case always returns an
                // empty array.
                case "OICachePacket":
                    {
                        Fensatix.QuickClient.Data.OICachePacket oicache = packet as Fensatix.QuickClient.Data.OICachePacket;

                        #region
                        // An empty cache sends nothing at all, not even the 'S' or 'U' record.
                        if (oicache.OICacheRecords.Count > 0)
                        {
                            SH1Record sH1Record = new SH1Record();
                            sH1Record.Exch = (byte)packet.Exchange;
                            // ExchCode is the packet's scrip code converted to int. A non-numeric
                            // code throws FormatException here before any record is sent.
                            sH1Record.ExchCode = Convert.ToInt32(packet.ScripCode);


                            // The packet's exchange number is parsed as TNewExchangesMO, its
                            // description character is taken, and that character together with the
                            // scrip code selects the ExchData index. Most branches below repeat
                            // this same lookup expression.
                            exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(packet.ScripCode));


                            // Row of this scrip in the selected exchange's ScripData. It is used
                            // below only to read the scrip's current open-interest list.
                            dtPosition = ExchData[exchPos].LocateByScripCode(sH1Record.ExchCode);

                            sH1Record.RecType = (byte)'S';
                            // The 'S' record starts with a count of zero, which the counting pass
                            // below raises once per accepted cache entry.
                            sH1Record.OI_HistoryRecCntC = 0;

                            // oildash is the latest timestamp accepted so far. lastDayDate is the
                            // cut-off: the first entry at or after it ends the scan. By default
                            // the cut-off is the exchange's LastDataRecTime.
                            long oildash = 0;
                            int lastDayDate = ExchData[exchPos].LastDataRecTime;

                            // When the scrip already holds current open interest (CurrOIUpto is
                            // not -1), the cut-off becomes the timestamp of its first stored entry
                            // instead. Only cache entries older than that are replayed, so history
                            // does not overlap values already held.
                            if (ExchData[exchPos].ScripData[dtPosition].CurrOIUpto!= -1)
                                lastDayDate = ExchData[exchPos].ScripData[dtPosition].CurrentOpenIntrests[0].DtTm;
                         

                            // Counting pass. It stops at the first entry at or past the cut-off,
                            // so later entries are not examined even if they are older. Before
                            // that point an entry is counted only when its timestamp is not older
                            // than the last counted one. Example: timestamps 10, 20, 15, 30 with
                            // cut-off 40 count 10, 20 and 30, giving 3. With cut-off 25 the scan
                            // stops at 30 and the count is 2.
                            for (int count = 0; count < oicache.OICacheRecords.Count; count++)
                            {
                                if (oicache.OICacheRecords[count].TimeStamp >= lastDayDate)
                                    break;

                                if (oicache.OICacheRecords[count].TimeStamp >= oildash)
                                {
                                    oildash = oicache.OICacheRecords[count].TimeStamp;
                                    sH1Record.OI_HistoryRecCntC++;
                                }
                            }

                            // The 'S' record's RecTime is the number of seconds elapsed since
                            // lastSyncTime, not a packet timestamp. Convert.ToInt32 rounds the
                            // fractional seconds to the nearest whole number.
                            TimeSpan dDiff = (DateTime.Now - lastSyncTime);
                            sH1Record.RecTime = Convert.ToInt32(dDiff.TotalSeconds);

                            edataX = ExchData[exchPos];
                            // Sends the 'S' record that announces how many history entries follow;
                            // the returned row is discarded.
                            edataX.ProcessSH1Rec(sH1Record, false, data, false);
                          

                            // With nothing to replay the case ends here, which also skips the
                            // closing 'U' record. This break leaves the switch, because the
                            // counting loop has already finished.
                            if ((sH1Record.OI_HistoryRecCntC) == 0)
                                break;


                                // The same record is reused for the 'T' records, so Exch, ExchCode
                                // and OI_HistoryRecCntC carry over from the 'S' record. The B and
                                // C slots are cleared first so a packed record never shows values
                                // from an earlier group.
                                sH1Record.RecType = (byte)'T'; 

                                int i = 0;
                                sH1Record.OI_TimeB = 0;
                                sH1Record.OI_QtyB = 0;
                                sH1Record.OI_TimeC = 0;
                                sH1Record.OI_QtyC = 0;


                                oildash = 0;

                                // Second pass with the same cut-off and the same ordering rule as
                                // the counting pass, so it accepts exactly the entries that were
                                // counted. Accepted entries fill slot A, then B, then C. The
                                // switch on i - 1 maps the first, second and third entry of the
                                // current group to those slots.
                                for (int index = 0; index < oicache.OICacheRecords.Count; index++)
                                {
                       

                                    if (oicache.OICacheRecords[index].TimeStamp >= lastDayDate)
                                        break;

                                    if (oicache.OICacheRecords[index].TimeStamp >= oildash)
                                    {
                                        oildash = oicache.OICacheRecords[index].TimeStamp;
                                        i++;

                                        switch (i - 1)
                                        {

                                            case 0:
                                                {
                                                    // Slot A stores its timestamp in RecTime,
                                                    // overwriting the elapsed-seconds value carried by
                                                    // the 'S' record; the long timestamp is cast to int.
                                                    sH1Record.RecTime = (int)oicache.OICacheRecords[index].TimeStamp;
                                                    sH1Record.OI_QtyA = oicache.OICacheRecords[index].OpenInterest;
                                                    break;
                                                }
                                            case 1:
                                                {
                                                    sH1Record.OI_TimeB = (int)oicache.OICacheRecords[index].TimeStamp;
                                                    sH1Record.OI_QtyB = oicache.OICacheRecords[index].OpenInterest;
                                                    break;
                                                }
                                            case 2:
                                                {
                                                    sH1Record.OI_TimeC = (int)oicache.OICacheRecords[index].TimeStamp;
                                                    sH1Record.OI_QtyC = oicache.OICacheRecords[index].OpenInterest;
                                                    break;
                                                }
                                        }



                                        // After the third entry the group is sent, and i and the B
                                        // and C slots are reset. Slot A is not cleared because the
                                        // next accepted entry always overwrites it first. Example:
                                        // seven accepted entries send two full records (entries 1
                                        // to 3 and 4 to 6) and leave i at 1 after entry 7.
                                        if (i == 3)
                                        {
                                            edataX.ProcessSH1Rec(sH1Record, false, data, false);
                                       

                                            i = 0;
                                            sH1Record.OI_TimeB = 0;
                                            sH1Record.OI_QtyB = 0;
                                            sH1Record.OI_TimeC = 0;
                                            sH1Record.OI_QtyC = 0;

                                        }
                                    }


                                }
                            // Sends the last partly filled group. An i of 1 or 2 means one or two
                            // slots hold new values while the cleared slots stay 0. An i of 0
                            // means the entries split evenly into threes. i cannot be 3 here
                            // because it is reset as soon as it reaches 3, so only the default
                            // path sends. With seven entries, i is 1 and a record with only slot A
                            // filled goes out.
                            switch (i)
                            {
                                case 0:
                                    break;
                                case 3:
                                    break;
                                default:
                                    edataX.ProcessSH1Rec(sH1Record, false, data, false);
                    

                                    break;
                            }

                            // Closing 'U' record. Slot values from the last 'T' record are still
                            // present in the reused record. RecTime is reset to seconds since
                            // lastSyncTime, and OI_HistoryOverC is set to 1.
                            sH1Record.RecType = (byte)'U'; // FILL AND SEND;

                            TimeSpan ddff = (DateTime.Now - lastSyncTime);
                            sH1Record.RecTime = Convert.ToInt32(ddff.TotalSeconds);
                            sH1Record.OI_HistoryOverC = 1;


                            edataX.ProcessSH1Rec(sH1Record, false, data, false);
                     

                        }

                        break;
                        #endregion
                    }
                #endregion

                #region ReportsPacket
                // Builds one market-summary row for report type 'G', 'H' or 'I'. This happens only
                // when the packet's exchange equals GainerLooserRequestedExch. Any other exchange
                // or report type returns an empty array. The three branches differ only in the
                // ReportType value they set: Top, Worst or Best.
                case "ReportsPacket":
                    {
                        var reportsPacket = packet as Fensatix.QuickClient.Data.ReportsPacket;
                        if (GainerLooserRequestedExch == packet.Exchange)
                        {
                            if (reportsPacket.ReportType == 'G')
                            {
                                IBcastCompleteRec gainerRec = new IBcastCompleteRec();

                                // Here exchPos comes from the report's GroupCode instead of a
                                // scrip code. It feeds both GetGroupId and GetPriceDivisor below,
                                // and the group code also becomes the row's ScripCode.
                                exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(reportsPacket.GroupCode));

                                gainerRec.Exch = (TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString()); ;
                                gainerRec.ExchChar = ((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription();

                                gainerRec.ScripCode = Convert.ToInt32(reportsPacket.GroupCode);
                                // The row is stamped from DateTime.Now at conversion time; the
                                // packet carries no timestamp that is used here.
                                gainerRec.Time = Convert.ToInt32(DateTime.Now.ToTotalSeconds());
                                gainerRec.ZJunk3 = Convert.ToByte('y');
                                gainerRec.Error = false;
                                gainerRec.ErrorMessage = TNewErrors.None;
                                // ExchMS is derived from the description character via
                                // GetValuefromDesc, while ExchMktMov is left at None for report
                                // rows.
                                gainerRec.ExchMS = IntellectExtensions.GetValuefromDesc((byte)gainerRec.ExchChar);

                                gainerRec.ExchMktMov = TNewExchangesMO.None;

                                gainerRec.ReportType = TNewMSReportType.Top;
                                gainerRec.GroupID = (byte)GetGroupId(exchPos, Convert.ToInt32(reportsPacket.GroupCode));

                                // The summary array has one slot per report record even though
                                // entries with an empty scrip code are skipped. Skipped entries
                                // are left unset between filled ones, so consumers see the full
                                // record count.
                                TMArketSummaryIQSRecord[] marketsummary = new TMArketSummaryIQSRecord[reportsPacket.Records.Count];

                                for (int i = 0; i < Convert.ToInt32(reportsPacket.Records.Count); i++)
                                {
                                    if (reportsPacket.Records[i].ScripCode != "")
                                    {
                                        // LTP is divided by the exchange's price divisor only when
                                        // it is nonzero, so a zero price stays 0. PChg is the
                                        // percentage change against ClosePrice: LTP 11000 and
                                        // close 10000 give 100 × 1000 / 10000 = 10. When
                                        // ClosePrice is 0 the raw difference is multiplied by 100
                                        // without dividing, so LTP 500 gives 50000.
                                        marketsummary[i].LTP = reportsPacket.Records[i].LastTradedPrice != 0 ? reportsPacket.Records[i].LastTradedPrice / GetPriceDivisor(exchPos) : reportsPacket.Records[i].LastTradedPrice;
                                        marketsummary[i].ScCode = Convert.ToInt32(reportsPacket.Records[i].ScripCode);
                                        marketsummary[i].PChg = reportsPacket.Records[i].ClosePrice != 0 ? 100 * ((float)(reportsPacket.Records[i].LastTradedPrice - reportsPacket.Records[i].ClosePrice) / reportsPacket.Records[i].ClosePrice) : 100 * ((float)(reportsPacket.Records[i].LastTradedPrice - reportsPacket.Records[i].ClosePrice));
                                        // Turnover multiplies traded quantity by the scaled
                                        // average price and divides by 100000. Example with
                                        // divisor 100: quantity 200000 and WeightedAveragePrice
                                        // 5000 give 200000 × 50 / 100000 = 100.
                                        marketsummary[i].Turnover = (reportsPacket.Records[i].TotalTradedQty * (reportsPacket.Records[i].WeightedAveragePrice / GetPriceDivisor(exchPos))) / 100000;


                                    }
                                }
                                gainerRec.MarketSummary = marketsummary;
                                // Exactly one row is added per matching report packet, however
                                // many records it holds.
                                returnObject.Add(gainerRec);
                            }
                            else if (reportsPacket.ReportType == 'H')
                            {
                                IBcastCompleteRec looserrec = new IBcastCompleteRec();

                                exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(reportsPacket.GroupCode));

                                looserrec.Exch = (TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString()); ;
                                looserrec.ExchChar = ((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription();

                                looserrec.ScripCode = Convert.ToInt32(reportsPacket.GroupCode);
                                looserrec.Time = Convert.ToInt32(DateTime.Now.ToTotalSeconds());
                                looserrec.ZJunk3 = Convert.ToByte('y');
                                looserrec.Error = false;
                                looserrec.ErrorMessage = TNewErrors.None;
                                looserrec.ExchMS = IntellectExtensions.GetValuefromDesc((byte)looserrec.ExchChar);

                                looserrec.ExchMktMov = TNewExchangesMO.None;

                                // Built the same way as the 'G' row above; only the report type
                                // differs, set to Worst.
                                looserrec.ReportType = TNewMSReportType.Worst;
                                looserrec.GroupID = (byte)GetGroupId(exchPos, Convert.ToInt32(reportsPacket.GroupCode));


                                TMArketSummaryIQSRecord[] marketsummary = new TMArketSummaryIQSRecord[reportsPacket.Records.Count];

                                for (int i = 0; i < Convert.ToInt32(reportsPacket.Records.Count); i++)
                                {
                                    if (reportsPacket.Records[i].ScripCode != "")
                                    {
                                        marketsummary[i].LTP = reportsPacket.Records[i].LastTradedPrice != 0 ? reportsPacket.Records[i].LastTradedPrice / GetPriceDivisor(exchPos) : reportsPacket.Records[i].LastTradedPrice;
                                        marketsummary[i].ScCode = Convert.ToInt32(reportsPacket.Records[i].ScripCode);
                                        marketsummary[i].PChg = reportsPacket.Records[i].ClosePrice != 0 ? 100 * ((float)(reportsPacket.Records[i].LastTradedPrice - reportsPacket.Records[i].ClosePrice) / reportsPacket.Records[i].ClosePrice) : 100 * ((float)(reportsPacket.Records[i].LastTradedPrice - reportsPacket.Records[i].ClosePrice));
                                        marketsummary[i].Turnover = (reportsPacket.Records[i].TotalTradedQty * (reportsPacket.Records[i].WeightedAveragePrice / GetPriceDivisor(exchPos))) / 100000;

                                    }
                                }
                                looserrec.MarketSummary = marketsummary;

                                returnObject.Add(looserrec);
                            }
                            else if (reportsPacket.ReportType == 'I')
                            {
                                IBcastCompleteRec bestbuyrec = new IBcastCompleteRec();

                                exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(reportsPacket.GroupCode));

                                bestbuyrec.Exch = (TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString()); ;
                                bestbuyrec.ExchChar = ((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription();

                                bestbuyrec.ScripCode = Convert.ToInt32(reportsPacket.GroupCode);
                                bestbuyrec.Time = Convert.ToInt32(DateTime.Now.ToTotalSeconds());
                                bestbuyrec.ZJunk3 = Convert.ToByte('y');
                                bestbuyrec.Error = false;
                                bestbuyrec.ErrorMessage = TNewErrors.None;
                                bestbuyrec.ExchMS = IntellectExtensions.GetValuefromDesc((byte)bestbuyrec.ExchChar);

                                bestbuyrec.ExchMktMov = TNewExchangesMO.None;

                                // Built the same way as the 'G' row; the report type is Best.
                                bestbuyrec.ReportType = TNewMSReportType.Best;
                                bestbuyrec.GroupID = (byte)GetGroupId(exchPos, Convert.ToInt32(reportsPacket.GroupCode));

                                TMArketSummaryIQSRecord[] marketsummary = new TMArketSummaryIQSRecord[reportsPacket.Records.Count];
                                for (int i = 0; i < Convert.ToInt32(reportsPacket.Records.Count); i++)
                                {
                                    if (reportsPacket.Records[i].ScripCode != "")
                                    {
                                        marketsummary[i].LTP = reportsPacket.Records[i].LastTradedPrice != 0 ? reportsPacket.Records[i].LastTradedPrice / GetPriceDivisor(exchPos) : reportsPacket.Records[i].LastTradedPrice;
                                        marketsummary[i].ScCode = Convert.ToInt32(reportsPacket.Records[i].ScripCode);
                                        marketsummary[i].PChg = reportsPacket.Records[i].ClosePrice != 0 ? 100 * ((float)(reportsPacket.Records[i].LastTradedPrice - reportsPacket.Records[i].ClosePrice) / reportsPacket.Records[i].ClosePrice) : 100 * ((float)(reportsPacket.Records[i].LastTradedPrice - reportsPacket.Records[i].ClosePrice));
                                        marketsummary[i].Turnover = (reportsPacket.Records[i].TotalTradedQty * (reportsPacket.Records[i].WeightedAveragePrice / GetPriceDivisor(exchPos)))/ 100000;

                                    }
                                }
                                bestbuyrec.MarketSummary = marketsummary;

                                returnObject.Add(bestbuyrec);
                            }

                        }
                        break;
                    }
                #endregion

                #region SessionNumbers
                // Produces one status row for the packet's exchange and writes the mapped session
                // status into that exchange's ExchData entry. The row uses a fixed scrip code for
                // each known exchange. An exchange missing from the inner switch keeps ScripCode
                // at its default.
                case "SessionNumber":
                    {

                        var exchange = packet as Fensatix.QuickClient.Data.SessionNumber;

                        IBcastCompleteRec latestExchRow = new IBcastCompleteRec();

                        // The packet's exchange number (the feed's) as the ExchData index.
                        exchPos = (int)((TNewExchangesMO)exchange.Exchange).ToIntellectExchange();

                        // Exch and ExchChar are both parsed from the packet's exchange number, so
                        // the row's identity follows the packet even though exchPos came from
                        // ToIntellectExchange.
                        latestExchRow.Exch = (TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString());
                        latestExchRow.ExchChar = ((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription();

                        switch ((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString()))
                        {
                            case TNewExchangesMO.NSE: latestExchRow.ScripCode = 888801; break;
                            case TNewExchangesMO.BSE: latestExchRow.ScripCode = 888841; break;
                            case TNewExchangesMO.NSEFO: latestExchRow.ScripCode = 888821; break;
                            case TNewExchangesMO.NSECD: latestExchRow.ScripCode = 888861; break;
                            case TNewExchangesMO.NCDEX: latestExchRow.ScripCode = 888881; break;

                            case TNewExchangesMO.MCX: latestExchRow.ScripCode = 888901; break;

                            case TNewExchangesMO.BSECD: latestExchRow.ScripCode = 889021; break;
                            case TNewExchangesMO.NSESLB: latestExchRow.ScripCode = 888921; break;
                        }


                        // A blank description character means there is no usable exchange. The
                        // case ends before stamping the row, before updating ExchangeStatus and
                        // before adding anything, so the result is empty.
                        if (latestExchRow.ExchChar == ' ')
                        {
                            break;
                        }

                        latestExchRow.Time = Convert.ToInt32(DateTime.Now.ToTotalSeconds());
                        // Status rows use upper-case 'Y' in ZJunk3, while the report rows above
                        // use lower-case 'y'.
                        latestExchRow.ZJunk3 = Convert.ToByte('Y');
                        latestExchRow.Error = false;
                        latestExchRow.ErrorMessage = TNewErrors.None;
                        latestExchRow.ExchMS = TNewExchangesMO.None;
                        latestExchRow.ExchMktMov = TNewExchangesMO.None;

                        latestExchRow.Exchstatus = MapExchangeStatus(exchange.Session);

                        // The same mapped session value goes into the returned row and into
                        // ExchData[exchPos].ExchangeStatus. The IndexPacket branch reads that
                        // stored status to choose between its 'H' and 'Z' records, so a session
                        // packet changes how later index packets are converted.
                        ExchData[exchPos].ExchangeStatus = MapExchangeStatus(exchange.Session);
                  


                        returnObject.Add(latestExchRow);


                        break;
                    }
                #endregion

                #region SessionChangeList
                case "SessionChangeList":
                    {
                        var exchange = packet as Fensatix.QuickClient.Data.SessionChangeList;
                        
                        
                            // One status row is produced per session change, for the exchange
                            // its code names (the feed's number).
                            for (int i = 0; i < exchange.SessionChanges.Count; i++)
                            {
                                IBcastCompleteRec latestexchchange = new IBcastCompleteRec();

                                // exchPos is recomputed for every change, so one list can update
                                // several ExchData entries in a single call.
                                exchPos = (int)((TNewExchangesMO)exchange.SessionChanges[i].ExchangeCode).ToIntellectExchange();

                                latestexchchange.Exch =(TNewExchangesMO) Enum.Parse(typeof(TNewExchangesMO), exchange.SessionChanges[i].ExchangeCode.ToString());
                                latestexchchange.ExchChar = ((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), exchange.SessionChanges[i].ExchangeCode.ToString())).GetDescription();

                                // A change whose description character is blank is skipped
                                // completely: no row is added and ExchData is left untouched,
                                // while the remaining changes are still processed.
                                if (latestexchchange.ExchChar != ' ')
                                {
                                    // The scrip codes match the SessionNumber branch, so both
                                    // packet kinds produce rows with the same key for the same
                                    // exchange.
                                    switch (latestexchchange.Exch)
                                    {
                                        case TNewExchangesMO.NSE: latestexchchange.ScripCode = 888801; break;
                                        case TNewExchangesMO.BSE: latestexchchange.ScripCode = 888841; break;
                                        case TNewExchangesMO.NSEFO: latestexchchange.ScripCode = 888821; break;
                                        case TNewExchangesMO.NSECD: latestexchchange.ScripCode = 888861; break;
                                        case TNewExchangesMO.NCDEX: latestexchchange.ScripCode = 888881; break;

                                        case TNewExchangesMO.MCX: latestexchchange.ScripCode = 888901; break;

                                        case TNewExchangesMO.BSECD: latestexchchange.ScripCode = 889021; break;
                                        case TNewExchangesMO.NSESLB: latestexchchange.ScripCode = 888921; break;
                                    }

                                    latestexchchange.Time = Convert.ToInt32(DateTime.Now.ToTotalSeconds());
                                    latestexchchange.ZJunk3 = Convert.ToByte('Y');
                                    latestexchchange.Error = false;
                                    latestexchchange.ErrorMessage = TNewErrors.None;
                                    latestexchchange.ExchMS = TNewExchangesMO.None;
                                    latestexchchange.ExchMktMov = TNewExchangesMO.None;
                                    latestexchchange.Exchstatus = MapExchangeStatus(exchange.SessionChanges[i].ActiveSession);

                                    // As in the SessionNumber branch, the stored ExchangeStatus is
                                    // overwritten with the mapped active session. With several
                                    // changes for the same exchange in one list, the last one
                                    // wins.
                                    ExchData[exchPos].ExchangeStatus = MapExchangeStatus(exchange.SessionChanges[i].ActiveSession);
                                   


                                    returnObject.Add(latestexchchange);
                                }
                            }

                  

                        break;
                    }
                #endregion

                #region Spot
                // Sends a 'G' record with the previous close and, when the price moved, a
                // synthetic one-lot 'A' trade. A scrip code of 0 or less skips both, giving an
                // empty result.
                case "SpotPacket":
                    {
                        var spotPacket = packet as Fensatix.QuickClient.Data.SpotPacket;
                        SH1Record sH1Record;


                        int lastDataRecTime = 0;

                        exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(packet.ScripCode));
                        // The ExchData entry is fetched before the scrip-code check, so the
                        // exchange lookup runs and may throw even for packets that end up sending
                        // nothing.
                        edataX = ExchData[exchPos];

                        // When the packet has no timestamp, seconds since the last sync are used
                        // instead. A positive timestamp is converted from the exchange's clock.
                        if (spotPacket.Timestamp <= 0)
                        {
                            TimeSpan ddff = (DateTime.Now - lastSyncTime);
                            lastDataRecTime = (int)ddff.TotalSeconds;
                        }
                        else
                            lastDataRecTime = Convert.ToInt32(Fensatix.QuickClient.Common.Util.FromExchangeTime(spotPacket.Timestamp, spotPacket.Exchange).ToTotalSeconds());

                        if (Convert.ToInt32(spotPacket.ScripCode) > 0)
                        {
                            dtPosition = edataX.LocateByScripCode(Convert.ToInt32(spotPacket.ScripCode));
                            scripData = ExchData[exchPos].ScripData[dtPosition];

                            // Raw integer prices are scaled by a divisor chosen from exchPos:
                            // 10000000 for index 3, 10000 for index 11 and 100 for every other
                            // index. The float casts make the whole expression a float. Example: a
                            // raw price of 123450 at index 0 becomes 1234.5. Most quote branches
                            // below repeat this rule.
                            var divsor = exchPos == 3 ? 10000000 : exchPos == 11 ? (float)10000 : (float)100;


                            sH1Record = new SH1Record();
                            sH1Record.Exch = (byte)spotPacket.Exchange;//ExchType;
                            sH1Record.RecTime = lastDataRecTime;
                            sH1Record.ExchCode = Convert.ToInt32(spotPacket.ScripCode);
                            sH1Record.RecType = (byte)'G';

                            // The scaled close is rounded to 4 decimals; a zero close stays 0
                            // instead of being divided.
                            sH1Record.PrevDayClose = spotPacket.ClosePrice != 0 ? (float)Math.Round(spotPacket.ClosePrice / divsor, 4) : spotPacket.ClosePrice;

                            // Only PrevDayClose is set among the price fields, so Open, High and
                            // Low go out at their default values in this 'G' record.
                            returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));

                            var lastTickRate = spotPacket.LastTradedPrice != 0 ? (float)Math.Round(spotPacket.LastTradedPrice / divsor, 4) : spotPacket.LastTradedPrice;

                            // A trade record is sent only when the rounded last price differs from
                            // the stored LastTickRate, so a repeated spot price produces just the
                            // 'G' row. The test is exact float equality.
                            if (scripData.LastTickRate != lastTickRate)
                            {
                                // The same record is reused, so the 'A' record still carries
                                // RecTime and PrevDayClose from the 'G' record. Qty is fixed at 1,
                                // and CumQty is today's trade count plus that one lot.
                                sH1Record.RecType = (byte)'A';
                                sH1Record.Rate = lastTickRate;
                                sH1Record.Qty = 1;
                                sH1Record.CumQty = (scripData.Today.Trades + sH1Record.Qty);
                                // AvgTradePrize folds the new rate into the stored running
                                // average. Example: a stored average of 100 over 4 trades and a
                                // new rate of 105 give (100 × 4 + 105) / 5 = 101.
                                sH1Record.AvgTradePrize = (scripData.AvgTradedPrice * scripData.Today.Trades + sH1Record.Rate) / sH1Record.CumQty;

                                sH1Record.OpenInt = scripData.OpenInterest;

                                returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));


                            }
                        }

                        break;
                    }
                #endregion

                #region IndexPacket
                // Handles index values whose scrip code is a name mapped through
                // historyScripCodes. Any exception inside, including a name missing from that map,
                // is logged and swallowed. Rows added before the failure are still returned.
                case "IndexPacket":
                    {
                        Fensatix.QuickClient.Data.IndexPacket indexTreandingIndex = packet as Fensatix.QuickClient.Data.IndexPacket;
                        SH1Record sH1Record;
                        try
                        {
                            // The exchange index comes from the upper-cased, trimmed enum name
                            // instead of from the code-based lookup used by the quote branches.
                            exchPos = IntellectExtensions.GetExchPosByExchName(Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString()).ToString().ToUpper().Trim());

                            var divsor = exchPos == 3 ? 10000000 : exchPos == 11 ? (float)10000 : (float)100;

                            edataX = ExchData[exchPos];//.ExchType;

                            // The trimmed name is looked up twice in historyScripCodes. The first
                            // result becomes ExchCode on every record below; the second locates
                            // the scrip row.
                            int baseToken = historyScripCodes[packet.ScripCode.Trim()];
                            dtPosition = edataX.LocateByScripCode(historyScripCodes[packet.ScripCode.Trim()]);

                            // An index missing from the exchange's scrip table ends the case with
                            // no rows and no LastDataRecTime update.
                            if (dtPosition == -1) break;

                            scripData = ExchData[exchPos].ScripData[dtPosition];

                            DateTime timestamp = Fensatix.QuickClient.Common.Util.FromExchangeTime(indexTreandingIndex.Timestamp, indexTreandingIndex.Exchange);

                            // LastDataRecTime only moves forward: a packet stamped at 1000 seconds
                            // arriving after one at 1200 leaves it at 1200. The 'H' and 'Z'
                            // records below use this stored value, not the packet's own time.
                            if (Convert.ToInt32(timestamp.ToTotalSeconds()) > edataX.LastDataRecTime)
                            {
                                edataX.LastDataRecTime = Convert.ToInt32(timestamp.ToTotalSeconds());

                            }

                            // While the exchange is not closed, the last value goes out as an 'H'
                            // tick. Once ExchangeStatus is nesClosed it goes out as a 'Z' record
                            // carrying previous-day fields instead. In both cases a zero
                            // LastTradedPrice falls back to the stored LastTickRate.
                            if (edataX.ExchangeStatus != TNewExchangeStatus.nesClosed)
                            {
                                sH1Record = new SH1Record();
                                sH1Record.Exch = (byte)indexTreandingIndex.Exchange;//ExchType;
                                sH1Record.ExchCode = baseToken;
                                sH1Record.RecTime = edataX.LastDataRecTime;
                                sH1Record.RecType = Convert.ToByte('H');
                                sH1Record.Rate = indexTreandingIndex.LastTradedPrice != 0 ? indexTreandingIndex.LastTradedPrice / divsor : scripData.LastTickRate;

                                // ExchValue is the rise in cumulative exchange value over its
                                // previous figure, divided by 100000. CumExchQty is today's
                                // quantity plus one, so each index update counts as one more unit.
                                sH1Record.ExchValue = Convert.ToSingle((edataX.ExchSummary.CumExchValue - edataX.ExchSummary.PrevCumExchValue) / 100000);

                                sH1Record.CumExchQty = scripData.Today.Qty + 1;

                                // The last ProcessSH1Rec argument is true for the 'H' and 'Z'
                                // records and false for the 'G' and 'z' records that follow. In
                                // most quote branches below 'A', 'Z' and 'X' records pass true
                                // while 'G', 'B', 'W', 'z' and 'm' pass false. The Spot branch
                                // passes false throughout.
                                returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                            }
                            else
                            {
                                sH1Record = new SH1Record();
                                sH1Record.Exch = (byte)indexTreandingIndex.Exchange; //ExchType;
                                sH1Record.ExchCode = baseToken;
                                sH1Record.RecTime = edataX.LastDataRecTime;
                                sH1Record.RecType = Convert.ToByte('Z');

                                // For a closed exchange the 'Z' record sets quantity and total
                                // quantity to 1 and copies the record time into PrevDayTime.
                                sH1Record.PrevDayQty = 1;
                                sH1Record.PrevDayPrice = indexTreandingIndex.LastTradedPrice != 0 ? indexTreandingIndex.LastTradedPrice / divsor : scripData.LastTickRate;
                                sH1Record.PrevDayTime = sH1Record.RecTime;
                                sH1Record.PrevDayTotalQty = 1;


                                returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                            }

                            // The 'G' and previous-day 'z' records are sent whatever the status
                            // and are stamped with the packet's own converted time. Each field
                            // falls back to the stored scrip value when the packet value is 0, so
                            // missing fields do not wipe earlier figures.
                            sH1Record = new SH1Record();
                            sH1Record.Exch = (byte)indexTreandingIndex.Exchange; //ExchType;
                            sH1Record.ExchCode = baseToken;
                            sH1Record.RecTime = Convert.ToInt32(timestamp.ToTotalSeconds());
                            sH1Record.RecType = Convert.ToByte('G');
                            sH1Record.Open = indexTreandingIndex.OpenPrice != 0 ? indexTreandingIndex.OpenPrice / divsor : (float)scripData.Today.Open;
                            sH1Record.Low = indexTreandingIndex.LowPrice != 0 ? indexTreandingIndex.LowPrice / divsor : (float)scripData.Today.Low;
                            sH1Record.High = indexTreandingIndex.HighPrice != 0 ? indexTreandingIndex.HighPrice / divsor : (float)scripData.Today.High;
                            sH1Record.PrevDayClose = indexTreandingIndex.ClosePrice != 0 ? indexTreandingIndex.ClosePrice / divsor : (float)scripData.PrevDayClose;

                            returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));
                            sH1Record = new SH1Record();
                            sH1Record.Exch = (byte)indexTreandingIndex.Exchange; //ExchType;
                            sH1Record.ExchCode = baseToken;
                            sH1Record.RecTime = Convert.ToInt32(timestamp.ToTotalSeconds());
                            sH1Record.RecType = Convert.ToByte('z');

                            sH1Record.PrevDayLow = indexTreandingIndex.PrevDayLowPrice != 0 ? indexTreandingIndex.PrevDayLowPrice / divsor : (float)scripData.PrevdayLow;
                            sH1Record.PrevDayHigh = indexTreandingIndex.PrevDayHighPrice != 0 ? indexTreandingIndex.PrevDayHighPrice / divsor : (float)scripData.PrevdayHigh;

                            returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));

                          

                        }
                        catch (Exception ex)
                        {
                            // Logging is the only handling here. The case ends and the method
                            // returns whatever rows were added before the failure.
                            ex.Log();
                        }
                        break;
                    }
                #endregion

                #region QuotePacket1
                // Converts market-depth levels. Level 0 is sent as 'B', 1 as 'C', 2 as 'D', 3 as
                // 'E', and level 4 and any higher level as 'F'. No scrip row is looked up, so the
                // record carries only the packet's own values.
                case "QuotePacket1":
                    {
                        var QuotePacket1 = packet as Fensatix.QuickClient.Data.MarketDepthPacket;

                        exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(packet.ScripCode));
                        var divsor = exchPos == 3 ? 10000000 : exchPos == 11 ? (float)10000 : (float)100;

                        DateTime timestamp = Fensatix.QuickClient.Common.Util.FromExchangeTime(QuotePacket1.Timestamp, QuotePacket1.Exchange);

                        SH1Record sH1Record = new SH1Record();

                        sH1Record.Exch = (byte)QuotePacket1.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket1.ScripCode);
                        // Exch, ExchCode and RecTime are set once before the loop and shared by
                        // every level record, because the same record is refilled for each level.
                        sH1Record.RecTime = Convert.ToInt32(timestamp.ToTotalSeconds());

                        edataX = ExchData[exchPos];

                        // NoOfRecords is taken as the number of valid entries in each price,
                        // quantity and order array. The order counts are converted to UInt16, so a
                        // count above 65535 throws OverflowException.
                        for (int i = 0; i < QuotePacket1.NoOfRecords; i++)
                        {
                            sH1Record.RecType = i == 0 ? Convert.ToByte('B') : i == 1 ? Convert.ToByte('C') : i == 2 ? Convert.ToByte('D') : i == 3 ? Convert.ToByte('E') : Convert.ToByte('F');
                            // Bid and offer prices are divided only when nonzero, so an empty
                            // level keeps a 0 rate.
                            sH1Record.BidRate = QuotePacket1.BuyPrice[i] != 0 ? QuotePacket1.BuyPrice[i] / divsor : QuotePacket1.BuyPrice[i];
                            sH1Record.BidQty = QuotePacket1.BuyQty[i];
                            sH1Record.BidOrder = Convert.ToUInt16(QuotePacket1.BuyOrders[i]);
                            sH1Record.OfferRate = QuotePacket1.SellPrice[i] != 0 ? QuotePacket1.SellPrice[i] / divsor : QuotePacket1.SellPrice[i];
                            sH1Record.OfferQty = QuotePacket1.SellQty[i];
                            sH1Record.OfferOrder = Convert.ToUInt16(QuotePacket1.SellOrders[i]);
                            edataX.ProcessSH1Rec(sH1Record, false, data, false);
                        }

                        // After the loop the last level's record is processed a second time, and
                        // only that result is added, so one row comes back per packet. With
                        // NoOfRecords of 0, the record sent has no depth fields and RecType keeps
                        // its default value.
                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));

                        break;
                    }
                #endregion

                #region SpreadMarketDepthPacket
                case "SpreadMarketDepthPacket":
                    {
                        var QuotePacket1 = packet as Fensatix.QuickClient.Data.SpreadMarketDepthPacket;
                        int spreadCode;

                        // For exchange numbers 2 and 3 the spread code is built as text from the
                        // exchange number and the last four characters of each leg's token.
                        // Example: exchange 2 with tokens "35012" and "41678" gives "2" + "5012" +
                        // "1678" = 250121678. A token shorter than four characters throws
                        // ArgumentOutOfRangeException, and a non-digit throws FormatException.
                        // Other exchanges use the packet's scrip code.
                        if (QuotePacket1.Exchange == 2 || QuotePacket1.Exchange == 3)
                            spreadCode = Convert.ToInt32(QuotePacket1.Exchange + "" + QuotePacket1.Token1.Substring(QuotePacket1.Token1.Length - 4, 4) + "" + QuotePacket1.Token2.Substring(QuotePacket1.Token2.Length - 4, 4));
                        else
                            spreadCode = Convert.ToInt32(QuotePacket1.ScripCode);

                        // The spread code, not the packet's scrip code, selects the ExchData entry
                        // and becomes ExchCode on every level record.
                        exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(spreadCode));
                        var divsor = exchPos == 3 ? 10000000 : exchPos == 11 ? (float)10000 : (float)100;

                        DateTime timestamp = Fensatix.QuickClient.Common.Util.FromExchangeTime(QuotePacket1.Timestamp, QuotePacket1.Exchange);

                        SH1Record sH1Record = new SH1Record();

                        sH1Record.Exch = (byte)QuotePacket1.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(spreadCode);
                        sH1Record.RecTime = Convert.ToInt32(timestamp.ToTotalSeconds());

                        edataX = ExchData[exchPos];

                        for (int i = 0; i < QuotePacket1.NoOfRecords; i++)
                        {
                            sH1Record.RecType = i == 0 ? Convert.ToByte('B') : i == 1 ? Convert.ToByte('C') : i == 2 ? Convert.ToByte('D') : i == 3 ? Convert.ToByte('E') : Convert.ToByte('F');
                            sH1Record.BidRate = QuotePacket1.BuyPrice[i] != 0 ? QuotePacket1.BuyPrice[i] / divsor : QuotePacket1.BuyPrice[i];
                            sH1Record.BidQty = QuotePacket1.BuyQty[i];
                            sH1Record.BidOrder = Convert.ToUInt16(QuotePacket1.BuyOrders[i]);
                            sH1Record.OfferRate = QuotePacket1.SellPrice[i] != 0 ? QuotePacket1.SellPrice[i] / divsor : QuotePacket1.SellPrice[i];
                            sH1Record.OfferQty = QuotePacket1.SellQty[i];
                            sH1Record.OfferOrder = Convert.ToUInt16(QuotePacket1.SellOrders[i]);
                            edataX.ProcessSH1Rec(sH1Record, false, data, false);
                        }

                        // As in the depth branch above, the last level is processed again and only
                        // that result is kept.
                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));

                        break;
                    }
                #endregion

                #region QuotePacket2
                // Open-interest update. It carries a single 'm' record with the packet's
                // OpenInterest.
                case "QuotePacket2":
                    {
                        var QuotePacket2 = packet as Fensatix.QuickClient.Data.OpenInterestPacket;

                        exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(packet.ScripCode));

                        dtPosition = ExchData[exchPos].LocateByScripCode(Convert.ToInt32(QuotePacket2.ScripCode));

                        var divsor = exchPos == 3 ? 10000000 : exchPos == 11 ? (float)10000 : (float)100;
                        edataX = ExchData[exchPos];

                        // RecTime comes from the scrip's stored LastTradeTime passed through
                        // FromExchangeTime, not from a packet timestamp, so the record is stamped
                        // with the scrip's last trade.
                        DateTime timestamp = Fensatix.QuickClient.Common.Util.FromExchangeTime(edataX.ScripData[dtPosition].LastTradeTime, QuotePacket2.Exchange);

                        SH1Record sH1Record = new SH1Record();

                        sH1Record.Exch = (byte)QuotePacket2.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket2.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(timestamp.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('m');


                        sH1Record.OpenInterest = QuotePacket2.OpenInterest;
                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));

                        break;
                    }
                #endregion

                #region BroadCast
                // Splits a text message into 19-character pieces. A 'J' record carries the first
                // piece, 'K' records carry each later piece, and an 'L' record closes with "##".
                // All three kinds share one header, so they carry the same exchange, time and
                // code.
                case "BroadcastPacket":
                    {
                        var QuotePacket2 = packet as Fensatix.QuickClient.Data.BroadcastPacket;

                        char[] charSeparators = new char[] { ' ', '\0' };

                        // The packet's exchange number is used directly as the ExchData index, not
                        // the description-and-code lookup the quote branches use.
                        exchPos = QuotePacket2.Exchange;
                        SH1Record sH1Record = new SH1Record();

                        // An empty message produces nothing, not even the closing 'L' record.
                        if (QuotePacket2.Message.Length == 0)
                            break;

                        var sH1JRecord = new Sh1JRecord();
                        sH1JRecord.sh1Header.Exch = ((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription();
                        // RecTime is the raw packet timestamp cast to int, without the
                        // FromExchangeTime conversion other branches apply.
                        sH1JRecord.sh1Header.RecTime = Convert.ToInt32(QuotePacket2.Timestamp);
                        // ExchCode is whatever GetBaseValueByExchange returns for 0; it does not
                        // depend on the packet's exchange.
                        sH1JRecord.sh1Header.ExchCode = IntellectExtensions.GetBaseValueByExchange((int)0);
                        sH1JRecord.sh1Header.RecType = (char)'J';
                        // A message longer than 19 characters fills the 'J' piece and reports
                        // length 19. A shorter one is padded to 19, and its length is what remains
                        // after trimming trailing spaces and NULs, so "Hi  " reports 2.
                        if (QuotePacket2.Message.Length > 19)
                        {
                            sH1JRecord.NewMsg = QuotePacket2.Message.Substring(0, 19).ToCharArray();
                            sH1JRecord.NewMsgLength = (byte)19;
                        }
                        else
                        {
                            sH1JRecord.NewMsg = QuotePacket2.Message.PadRight(19).Substring(0, 19).ToCharArray();
                            sH1JRecord.NewMsgLength = (byte)(new string(sH1JRecord.NewMsg).TrimEnd(charSeparators).Length);
                        }
                        // ToGeneralStructure converts the typed 'J' layout into the SH1Record that
                        // ProcessSH1Rec accepts. The 'K' and 'L' records go through the same
                        // conversion.
                        sH1Record = sH1JRecord.ToGeneralStructure<Sh1JRecord>();
                        edataX = ExchData[exchPos];

                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));

                        // msgcount is the start of the next piece. Example, a 45-character
                        // message: 'J' covers 0 to 18. The first 'K' covers 19 to 37 with length
                        // 19. The next starts at 38 with 7 characters left, is padded to 19 and
                        // reports length 7. msgcount becomes 57 and the loop ends. A message of
                        // exactly 19 characters sends no 'K' record.
                        int msgcount = 19;
                        if (QuotePacket2.Message.Length > 19)
                        {
                            Sh1KRecord sH1KRecord = new Sh1KRecord();
                            sH1KRecord.ContMsg = new char[19];

                            do
                            {
                                sH1KRecord.sh1Header = sH1JRecord.sh1Header;
                                // The header is copied from the 'J' record on each pass and only
                                // RecType changes; the payload array is replaced each time.
                                sH1KRecord.sh1Header.RecType = 'K';
                                if (QuotePacket2.Message.Length - msgcount > 19)
                                {
                                    sH1KRecord.ContMsgLength = 19;
                                    sH1KRecord.ContMsg = QuotePacket2.Message.Substring(msgcount, 19).ToCharArray();
                                }
                                else
                                {
                                    sH1KRecord.ContMsgLength = (byte)(QuotePacket2.Message.Length - msgcount);
                                    sH1KRecord.ContMsg = QuotePacket2.Message.Substring(msgcount, QuotePacket2.Message.Length - msgcount).PadRight(19).ToCharArray();
                                }
                                sH1Record = sH1KRecord.ToGeneralStructure<Sh1KRecord>();
                                returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));
                                // The loop runs while the next start is inside the message. Entry
                                // is guarded by the length check above, so do-while never sends an
                                // empty 'K'.
                                msgcount = msgcount + 19;
                            } while (msgcount < QuotePacket2.Message.Length);
                        }
                        var sH1LRecord = new Sh1LRecord();
                        sH1LRecord.sh1Header = sH1JRecord.sh1Header;
                        sH1LRecord.sh1Header.RecType = 'L';
                        // The 'L' record always carries the two-character marker "##", padded to
                        // 19, with length 2.
                        sH1LRecord.EOMsgLength = (byte)"##".Length;
                        sH1LRecord.EOMsg = "##".PadRight(19).ToCharArray();
                        sH1Record = sH1LRecord.ToGeneralStructure<Sh1LRecord>();
                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));

                        break;
                    }
                #endregion

                #region QuotePacket13
                // Only ExchData index 2 is converted; for other indexes LastDataRecTime is updated
                // and the case ends without rows. Prices use a fixed divisor of 100 instead of the
                // per-exchange rule. Records go out in the order 'G' (open, low, high, close), 'A'
                // or 'Z', 'X' (total buy and sell) and 'W' (circuit limits).
                case "QuotePacket13":
                    {
                        var QuotePacket13 = packet as Fensatix.QuickClient.Data.QuotePacket13;

                        SH1Record sH1Record = new SH1Record();

                        exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(packet.ScripCode));
                        DateTime packetDate = Fensatix.QuickClient.Common.Util.FromExchangeTime(QuotePacket13.Timestamp, QuotePacket13.Exchange);
                        edataX = ExchData[exchPos];

                        dtPosition = edataX.LocateByScripCode(Convert.ToInt32(QuotePacket13.ScripCode));


                        // This forward-only update runs before the index check, so packets for
                        // every exchange advance LastDataRecTime even when no record is sent.
                        if (Convert.ToInt32(packetDate.ToTotalSeconds()) > edataX.LastDataRecTime)
                        {
                            edataX.LastDataRecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        }


                        if (exchPos != 2)
                            break;



                        sH1Record.Exch = (byte)QuotePacket13.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket13.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('G');
                        // Example of the fixed divisor: a raw OpenPrice of 152575 becomes 1525.75,
                        // and a zero price stays 0.
                        sH1Record.Open = QuotePacket13.OpenPrice != 0 ? QuotePacket13.OpenPrice / 100f : QuotePacket13.OpenPrice;
                        sH1Record.Low = QuotePacket13.LowPrice != 0 ? QuotePacket13.LowPrice / 100f : QuotePacket13.LowPrice;
                        sH1Record.High = QuotePacket13.HighPrice != 0 ? QuotePacket13.HighPrice / 100f : QuotePacket13.HighPrice;
                        sH1Record.PrevDayClose = QuotePacket13.ClosePrice != 0 ? QuotePacket13.ClosePrice / 100f : QuotePacket13.ClosePrice;
                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));

                        // A trade is reported only when both the last and the total traded
                        // quantity are positive. Otherwise the same figures go out as previous-day
                        // values in a 'Z' record. For example, LastTradedQty 0 and TotalTradedQty
                        // 500 give PrevDayQty 0 and PrevDayTotalQty 500.
                        if (QuotePacket13.LastTradedQty > 0 && QuotePacket13.TotalTradedQty > 0)
                        {
                            sH1Record = new SH1Record();
                            sH1Record.Exch = (byte)QuotePacket13.Exchange;
                            sH1Record.ExchCode = Convert.ToInt32(QuotePacket13.ScripCode);
                            sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                            sH1Record.RecType = Convert.ToByte('A');
                            // A zero last price falls back to the stored LastTickRate, so a
                            // missing price repeats the last known one. OpenInt is copied from the
                            // scrip's stored open interest, not from the packet.
                            sH1Record.Rate = QuotePacket13.LastTradedPrice != 0 ? QuotePacket13.LastTradedPrice / 100f : edataX.ScripData[dtPosition].LastTickRate;
                            sH1Record.Qty = QuotePacket13.LastTradedQty;
                            sH1Record.CumQty = QuotePacket13.TotalTradedQty;
                            // The average price is scaled like the other prices and is passed on
                            // as given; this branch computes no running average.
                            sH1Record.AvgTradePrize = QuotePacket13.WeightedAveragePrice != 0 ? QuotePacket13.WeightedAveragePrice / 100f : QuotePacket13.WeightedAveragePrice;
                            sH1Record.OpenInt = edataX.ScripData[dtPosition].OpenInterest;

                            returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                        }
                        else
                        {
                            sH1Record = new SH1Record();
                            // The 'Z' record sets Exch from the ExchData index, while the other
                            // records in this branch use the packet's exchange number.
                            sH1Record.Exch = (byte)exchPos;
                            sH1Record.ExchCode = Convert.ToInt32(QuotePacket13.ScripCode);
                            sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                            sH1Record.RecType = Convert.ToByte('Z');

                            sH1Record.PrevDayQty = QuotePacket13.LastTradedQty;
                            sH1Record.PrevDayPrice = QuotePacket13.LastTradedPrice != 0 ? QuotePacket13.LastTradedPrice / 100f : edataX.ScripData[dtPosition].LastTickRate;
                            // PrevDayTime repeats the record's own time, so the 'Z' record states
                            // when the previous-day figures were taken.
                            sH1Record.PrevDayTime = sH1Record.RecTime;
                            sH1Record.PrevDayTotalQty = QuotePacket13.TotalTradedQty;
                            returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                        }


                        sH1Record = new SH1Record();
                        sH1Record.Exch = (byte)QuotePacket13.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket13.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('X');
                        sH1Record.TotalBuyQty = (uint)QuotePacket13.TotalBuy;
                        sH1Record.TotalSellQty = (uint)QuotePacket13.TotalSell;
                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));

                        sH1Record = new SH1Record();
                        sH1Record.Exch = (byte)QuotePacket13.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket13.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('W');
                        // Circuit limits are scaled by the same fixed 100; a zero limit is passed
                        // as 0.
                        sH1Record.LowerCktLimit = QuotePacket13.LowerCircuit != 0 ? QuotePacket13.LowerCircuit / 100f : QuotePacket13.LowerCircuit;
                        sH1Record.UpperCktLimit = QuotePacket13.UpperCircuit != 0 ? QuotePacket13.UpperCircuit / 100f : QuotePacket13.UpperCircuit;

                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));

                        break;
                    }
                #endregion

                #region QuotePacket22
                // Sends best bid and offer as a 'B' record, then total buy and sell as 'X'. Both
                // records are stamped with the stored LastDataRecTime after the forward-only
                // update, so an out-of-order packet takes the later stored time.
                case "QuotePacket22":
                    {
                        var QuotePacket22 = packet as Fensatix.QuickClient.Data.QuotePacket22;

                        exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(packet.ScripCode));
                        DateTime packetDate = Fensatix.QuickClient.Common.Util.FromExchangeTime(QuotePacket22.Timestamp, QuotePacket22.Exchange);
                        edataX = ExchData[exchPos];

                        if (Convert.ToInt32(packetDate.ToTotalSeconds()) > edataX.LastDataRecTime)
                        {
                            edataX.LastDataRecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        }

                        SH1Record sH1Record = new SH1Record();

                        var divsor = exchPos == 3 ? 10000000 : exchPos == 11 ? (float)10000 : (float)100;

                        sH1Record.Exch = (byte)QuotePacket22.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket22.ScripCode);
                        sH1Record.RecTime = edataX.LastDataRecTime;
                        sH1Record.RecType = Convert.ToByte('B');
                        sH1Record.BidRate = QuotePacket22.BestBuyPrice != 0 ? QuotePacket22.BestBuyPrice / divsor : QuotePacket22.BestBuyPrice;
                        sH1Record.BidQty = QuotePacket22.BestBuyQty;
                        sH1Record.OfferRate = QuotePacket22.BestSellPrice != 0 ? QuotePacket22.BestSellPrice / divsor : QuotePacket22.BestSellPrice;
                        sH1Record.OfferQty = QuotePacket22.BestSellQty;

                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));

                        sH1Record = new SH1Record();


                        sH1Record.Exch = (byte)QuotePacket22.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket22.ScripCode);
                        sH1Record.RecTime = edataX.LastDataRecTime;
                        sH1Record.RecType = Convert.ToByte('X');


                        // ExchData index 5 takes its totals from TotalBuyD and TotalSellD, and
                        // every other index uses TotalBuy and TotalSell. The same split appears in
                        // the QuotePacket35, 39 and 41 branches.
                        if (exchPos == (int)5)
                        {
                            sH1Record.TotalBuyQty = (uint)QuotePacket22.TotalBuyD;
                            sH1Record.TotalSellQty = (uint)QuotePacket22.TotalSellD;
                        }
                        else
                        {
                            sH1Record.TotalBuyQty = (uint)QuotePacket22.TotalBuy;
                            sH1Record.TotalSellQty = (uint)QuotePacket22.TotalSell;
                        }


                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));

                        break;
                    }
                #endregion

                #region QuotePacket23
                // Follows the QuotePacket13 sequence of 'G', then 'A' or 'Z', then 'W'. It differs
                // in three ways: the per-exchange divisor applies, any exchange is accepted, and
                // no 'X' record is sent.
                case "QuotePacket23":
                    {
                        var QuotePacket23 = packet as Fensatix.QuickClient.Data.QuotePacket23;

                        SH1Record sH1Record = new SH1Record();

                        exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(packet.ScripCode));

                        edataX = ExchData[exchPos];

                        dtPosition = ExchData[exchPos].LocateByScripCode(Convert.ToInt32(QuotePacket23.ScripCode));

                        var divsor = exchPos == 3 ? 10000000 : exchPos == 11 ? (float)10000 : (float)100;

                        DateTime packetDate = Fensatix.QuickClient.Common.Util.FromExchangeTime(QuotePacket23.Timestamp, QuotePacket23.Exchange);

                        if (Convert.ToInt32(packetDate.ToTotalSeconds()) > edataX.LastDataRecTime)
                        {
                            edataX.LastDataRecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        }

                        sH1Record.Exch = (byte)QuotePacket23.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket23.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('G');
                        sH1Record.Open = QuotePacket23.OpenPrice != 0 ? QuotePacket23.OpenPrice / divsor : QuotePacket23.OpenPrice;
                        sH1Record.Low = QuotePacket23.LowPrice != 0 ? QuotePacket23.LowPrice / divsor : QuotePacket23.LowPrice;
                        sH1Record.High = QuotePacket23.HighPrice != 0 ? QuotePacket23.HighPrice / divsor : QuotePacket23.HighPrice;

                        // CurrentClosePrice is used as the close whenever it is nonzero;
                        // ClosePrice is used only when it is 0.
                        if (QuotePacket23.CurrentClosePrice == 0)
                            sH1Record.PrevDayClose = QuotePacket23.ClosePrice != 0 ? QuotePacket23.ClosePrice / divsor : QuotePacket23.ClosePrice;
                        else
                            sH1Record.PrevDayClose = QuotePacket23.CurrentClosePrice != 0 ? QuotePacket23.CurrentClosePrice / divsor : QuotePacket23.CurrentClosePrice;


                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));


                        if (QuotePacket23.LastTradedQty > 0 && QuotePacket23.TotalTradedQty > 0)
                        {
                            sH1Record = new SH1Record();
                            sH1Record.Exch = (byte)QuotePacket23.Exchange;
                            sH1Record.ExchCode = Convert.ToInt32(QuotePacket23.ScripCode);
                            sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                            sH1Record.RecType = Convert.ToByte('A');
                            sH1Record.Rate = QuotePacket23.LastTradedPrice != 0 ? QuotePacket23.LastTradedPrice / divsor : edataX.ScripData[dtPosition].LastTickRate;
                            sH1Record.Qty = QuotePacket23.LastTradedQty;
                            sH1Record.CumQty = QuotePacket23.TotalTradedQty;
                            sH1Record.AvgTradePrize = QuotePacket23.WeightedAveragePrice != 0 ? QuotePacket23.WeightedAveragePrice / divsor : QuotePacket23.WeightedAveragePrice;
                            // For ExchData index 3, whose divisor is 10000000, the average price
                            // is rounded to 4 decimals. Example: 123456789 / 10000000 =
                            // 12.3456789, which rounds to 12.3457.
                            if (exchPos == 3)
                                sH1Record.AvgTradePrize = (float)Math.Round(sH1Record.AvgTradePrize, 4);

                            sH1Record.OpenInt = edataX.ScripData[dtPosition].OpenInterest;

                            returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                        }
                        else
                        {
                            sH1Record = new SH1Record();
                            sH1Record.Exch = (byte)exchPos;
                            sH1Record.ExchCode = Convert.ToInt32(QuotePacket23.ScripCode);
                            sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                            sH1Record.RecType = Convert.ToByte('Z');
                            sH1Record.PrevDayQty = QuotePacket23.LastTradedQty;

                            sH1Record.PrevDayPrice = QuotePacket23.LastTradedPrice != 0 ? QuotePacket23.LastTradedPrice / divsor : edataX.ScripData[dtPosition].LastTickRate;
                            sH1Record.PrevDayTime = sH1Record.RecTime;
                            sH1Record.PrevDayTotalQty = QuotePacket23.TotalTradedQty;
                            returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                        }
                        sH1Record = new SH1Record();
                        sH1Record.Exch = (byte)QuotePacket23.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket23.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('W');
                        sH1Record.LowerCktLimit = QuotePacket23.LowerCircuit != 0 ? QuotePacket23.LowerCircuit / divsor : QuotePacket23.LowerCircuit;
                        sH1Record.UpperCktLimit = QuotePacket23.UpperCircuit != 0 ? QuotePacket23.UpperCircuit / divsor : QuotePacket23.UpperCircuit;

                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));
                        break;
                    }
                #endregion

                #region QuotePacket27
                // Sends 'G', then either an 'A' trade record or a 'Z' record. No 'W', 'X' or 'B'
                // records are produced for this type.
                case "QuotePacket27":
                    {
                        var QuotePacket27 = packet as Fensatix.QuickClient.Data.QuotePacket27;

                        SH1Record sH1Record = new SH1Record();

                        exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(packet.ScripCode));
                        edataX = ExchData[exchPos];

                        dtPosition = ExchData[exchPos].LocateByScripCode(Convert.ToInt32(QuotePacket27.ScripCode));

                        var divsor = exchPos == 3 ? 10000000 : exchPos == 11 ? (float)10000 : (float)100;

                        DateTime packetDate = Fensatix.QuickClient.Common.Util.FromExchangeTime(QuotePacket27.Timestamp, QuotePacket27.Exchange);

                        if (Convert.ToInt32(packetDate.ToTotalSeconds()) > edataX.LastDataRecTime)
                        {
                            edataX.LastDataRecTime = Convert.ToInt32(packetDate.ToTotalSeconds());

                        }

                        sH1Record.Exch = (byte)QuotePacket27.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket27.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('G');
                        sH1Record.Open = QuotePacket27.OpenPrice != 0 ? QuotePacket27.OpenPrice / divsor : QuotePacket27.OpenPrice;
                        sH1Record.Low = QuotePacket27.LowPrice != 0 ? QuotePacket27.LowPrice / divsor : QuotePacket27.LowPrice;
                        sH1Record.High = QuotePacket27.HighPrice != 0 ? QuotePacket27.HighPrice / divsor : QuotePacket27.HighPrice;
                        sH1Record.PrevDayClose = QuotePacket27.ClosePrice != 0 ? QuotePacket27.ClosePrice / divsor : QuotePacket27.ClosePrice;
                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));

                        if (QuotePacket27.LastTradedQty > 0 && QuotePacket27.TotalTradedQty > 0)
                        {
                            sH1Record = new SH1Record();
                            sH1Record.Exch = (byte)QuotePacket27.Exchange;
                            sH1Record.ExchCode = Convert.ToInt32(QuotePacket27.ScripCode);
                            sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                            sH1Record.RecType = Convert.ToByte('A');
                            sH1Record.Rate = QuotePacket27.LastTradedPrice != 0 ? QuotePacket27.LastTradedPrice / divsor : edataX.ScripData[dtPosition].LastTickRate;
                            sH1Record.Qty = QuotePacket27.LastTradedQty;
                            sH1Record.CumQty = QuotePacket27.TotalTradedQty;
                            sH1Record.AvgTradePrize = QuotePacket27.WeightedAveragePrice != 0 ? QuotePacket27.WeightedAveragePrice / divsor : QuotePacket27.WeightedAveragePrice;
                            if (exchPos == 3)
                                sH1Record.AvgTradePrize = (float)Math.Round(sH1Record.AvgTradePrize, 4);

                            sH1Record.OpenInt = edataX.ScripData[dtPosition].OpenInterest;
                            returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                            // After a trade record the case ends at once, so the 'Z' code below
                            // runs only when the trade condition fails.
                            break;
                        }

                        sH1Record = new SH1Record();
                        sH1Record.Exch = (byte)exchPos;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket27.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('Z');
                        sH1Record.PrevDayQty = QuotePacket27.LastTradedQty;

                        sH1Record.PrevDayPrice = QuotePacket27.LastTradedPrice != 0 ? QuotePacket27.LastTradedPrice / divsor : edataX.ScripData[dtPosition].LastTickRate;
                        sH1Record.PrevDayTime = sH1Record.RecTime;
                        sH1Record.PrevDayTotalQty = QuotePacket27.TotalTradedQty;
                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                        break;
                    }
                #endregion

                #region QuotePacket32
                // Only best bid and offer: one 'B' record stamped with the packet time, sent after
                // the shared LastDataRecTime update.
                case "QuotePacket32":
                    {
                        var QuotePacket32 = packet as Fensatix.QuickClient.Data.QuotePacket32;

                        SH1Record sH1Record = new SH1Record();

                        exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(packet.ScripCode));
                        DateTime packetDate = Fensatix.QuickClient.Common.Util.FromExchangeTime(QuotePacket32.Timestamp, QuotePacket32.Exchange);
                        edataX = ExchData[exchPos];

                        if (Convert.ToInt32(packetDate.ToTotalSeconds()) > edataX.LastDataRecTime)
                        {
                            edataX.LastDataRecTime = Convert.ToInt32(packetDate.ToTotalSeconds());

                        }



                        var divsor = exchPos == 3 ? 10000000 : exchPos == 11 ? (float)10000 : (float)100;

                        sH1Record.Exch = (byte)QuotePacket32.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket32.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('B');
                        sH1Record.BidRate = QuotePacket32.BestBuyPrice != 0 ? QuotePacket32.BestBuyPrice / divsor : QuotePacket32.BestBuyPrice;
                        sH1Record.BidQty = QuotePacket32.BestBuyQty;
                        sH1Record.OfferRate = QuotePacket32.BestSellPrice != 0 ? QuotePacket32.BestSellPrice / divsor : QuotePacket32.BestSellPrice;
                        sH1Record.OfferQty = QuotePacket32.BestSellQty;
                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));
                        break;
                    }
                #endregion

                #region QuotePacket33
                // Sends 'G', 'A' or 'Z', 'W' and then 'X'. Exch is the packet's exchange number in
                // all of them except the 'Z' record.
                case "QuotePacket33":
                    {
                        var QuotePacket33 = packet as Fensatix.QuickClient.Data.QuotePacket33;

                        SH1Record sH1Record = new SH1Record();

                        exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(packet.ScripCode));
                        edataX = ExchData[exchPos];

                        dtPosition = ExchData[exchPos].LocateByScripCode(Convert.ToInt32(QuotePacket33.ScripCode));

                        DateTime packetDate = Fensatix.QuickClient.Common.Util.FromExchangeTime(QuotePacket33.Timestamp, QuotePacket33.Exchange);

                        if (Convert.ToInt32(packetDate.ToTotalSeconds()) > edataX.LastDataRecTime)
                        {
                            edataX.LastDataRecTime = Convert.ToInt32(packetDate.ToTotalSeconds());

                        }

                        var divsor = exchPos == 3 ? 10000000 : exchPos == 11 ? (float)10000 : (float)100;

                        sH1Record.Exch = (byte)QuotePacket33.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket33.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('G');
                        sH1Record.Open = QuotePacket33.OpenPrice != 0 ? QuotePacket33.OpenPrice / divsor : QuotePacket33.OpenPrice;
                        sH1Record.Low = QuotePacket33.LowPrice != 0 ? QuotePacket33.LowPrice / divsor : QuotePacket33.LowPrice;
                        sH1Record.High = QuotePacket33.HighPrice != 0 ? QuotePacket33.HighPrice / divsor : QuotePacket33.HighPrice;
                        sH1Record.PrevDayClose = QuotePacket33.ClosePrice != 0 ? QuotePacket33.ClosePrice / divsor : QuotePacket33.ClosePrice;
                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));

                        if (QuotePacket33.LastTradedQty > 0 && QuotePacket33.TotalTradedQty > 0)
                        {
                            sH1Record = new SH1Record();
                            sH1Record.Exch = (byte)QuotePacket33.Exchange;
                            sH1Record.ExchCode = Convert.ToInt32(QuotePacket33.ScripCode);
                            sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                            sH1Record.RecType = Convert.ToByte('A');
                            sH1Record.Rate = QuotePacket33.LastTradedPrice != 0 ? QuotePacket33.LastTradedPrice / divsor : edataX.ScripData[dtPosition].LastTickRate;
                            sH1Record.Qty = QuotePacket33.LastTradedQty;
                            sH1Record.CumQty = QuotePacket33.TotalTradedQty;
                            sH1Record.AvgTradePrize = QuotePacket33.WeightedAveragePrice != 0 ? QuotePacket33.WeightedAveragePrice / divsor : QuotePacket33.WeightedAveragePrice;
                            if (exchPos == 3)
                                sH1Record.AvgTradePrize = (float)Math.Round(sH1Record.AvgTradePrize, 4);

                            sH1Record.OpenInt = edataX.ScripData[dtPosition].OpenInterest;
                            returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                        }
                        else
                        {
                            sH1Record = new SH1Record();
                            sH1Record.Exch = (byte)exchPos;
                            sH1Record.ExchCode = Convert.ToInt32(QuotePacket33.ScripCode);
                            sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                            sH1Record.RecType = Convert.ToByte('Z');
                            sH1Record.PrevDayQty = QuotePacket33.LastTradedQty;

                            sH1Record.PrevDayPrice = QuotePacket33.LastTradedPrice != 0 ? QuotePacket33.LastTradedPrice / divsor : edataX.ScripData[dtPosition].LastTickRate;
                            sH1Record.PrevDayTime = sH1Record.RecTime;
                            sH1Record.PrevDayTotalQty = QuotePacket33.TotalTradedQty;
                            returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                        }
                        sH1Record = new SH1Record();
                        sH1Record.Exch = (byte)QuotePacket33.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket33.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('W');
                        sH1Record.LowerCktLimit = QuotePacket33.LowerCircuit != 0 ? QuotePacket33.LowerCircuit / divsor : QuotePacket33.LowerCircuit;
                        sH1Record.UpperCktLimit = QuotePacket33.UpperCircuit != 0 ? QuotePacket33.UpperCircuit / divsor : QuotePacket33.UpperCircuit;

                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));

                        sH1Record = new SH1Record();
                        sH1Record.Exch = (byte)QuotePacket33.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket33.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('X');
                        sH1Record.TotalBuyQty = (uint)QuotePacket33.TotalBuy;
                        sH1Record.TotalSellQty = (uint)QuotePacket33.TotalSell;
                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                        break;
                    }
                #endregion

                #region QuotePacket34
                // Same as QuotePacket33 up to the 'W' record, then ends with a 'B' best bid and
                // offer record instead of 'X'.
                case "QuotePacket34":
                    {
                        var QuotePacket34 = packet as Fensatix.QuickClient.Data.QuotePacket34;

                        SH1Record sH1Record = new SH1Record();

                        exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(packet.ScripCode));
                        edataX = ExchData[exchPos];

                        dtPosition = ExchData[exchPos].LocateByScripCode(Convert.ToInt32(QuotePacket34.ScripCode));

                        DateTime packetDate = Fensatix.QuickClient.Common.Util.FromExchangeTime(QuotePacket34.Timestamp, QuotePacket34.Exchange);

                        if (Convert.ToInt32(packetDate.ToTotalSeconds()) > edataX.LastDataRecTime)
                        {
                            edataX.LastDataRecTime = Convert.ToInt32(packetDate.ToTotalSeconds());

                        }



                        var divsor = exchPos == 3 ? 10000000 : exchPos == 11 ? (float)10000 : (float)100;

                        sH1Record.Exch = (byte)QuotePacket34.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket34.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('G');
                        sH1Record.Open = QuotePacket34.OpenPrice != 0 ? QuotePacket34.OpenPrice / divsor : QuotePacket34.OpenPrice;
                        sH1Record.Low = QuotePacket34.LowPrice != 0 ? QuotePacket34.LowPrice / divsor : QuotePacket34.LowPrice;
                        sH1Record.High = QuotePacket34.HighPrice != 0 ? QuotePacket34.HighPrice / divsor : QuotePacket34.HighPrice;
                        sH1Record.PrevDayClose = QuotePacket34.ClosePrice != 0 ? QuotePacket34.ClosePrice / divsor : QuotePacket34.ClosePrice;
                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));

                        if (QuotePacket34.LastTradedQty > 0 && QuotePacket34.TotalTradedQty > 0)
                        {
                            sH1Record = new SH1Record();
                            sH1Record.Exch = (byte)QuotePacket34.Exchange;
                            sH1Record.ExchCode = Convert.ToInt32(QuotePacket34.ScripCode);
                            sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                            sH1Record.RecType = Convert.ToByte('A');
                            sH1Record.Rate = QuotePacket34.LastTradedPrice != 0 ? QuotePacket34.LastTradedPrice / divsor : edataX.ScripData[dtPosition].LastTickRate;
                            sH1Record.Qty = QuotePacket34.LastTradedQty;
                            sH1Record.CumQty = QuotePacket34.TotalTradedQty;
                            sH1Record.AvgTradePrize = QuotePacket34.WeightedAveragePrice != 0 ? QuotePacket34.WeightedAveragePrice / divsor : QuotePacket34.WeightedAveragePrice;
                            if (exchPos == 3)
                                sH1Record.AvgTradePrize = (float)Math.Round(sH1Record.AvgTradePrize, 4);

                            sH1Record.OpenInt = edataX.ScripData[dtPosition].OpenInterest;
                            returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                        }
                        else
                        {
                            sH1Record = new SH1Record();
                            sH1Record.Exch = (byte)exchPos;
                            sH1Record.ExchCode = Convert.ToInt32(QuotePacket34.ScripCode);
                            sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                            sH1Record.RecType = Convert.ToByte('Z');
                            sH1Record.PrevDayQty = QuotePacket34.LastTradedQty;
                            sH1Record.PrevDayPrice = QuotePacket34.LastTradedPrice != 0 ? QuotePacket34.LastTradedPrice / divsor : edataX.ScripData[dtPosition].LastTickRate;
                            sH1Record.PrevDayTime = sH1Record.RecTime;
                            sH1Record.PrevDayTotalQty = QuotePacket34.TotalTradedQty;
                            returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                        }
                        sH1Record = new SH1Record();
                        sH1Record.Exch = (byte)QuotePacket34.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket34.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('W');
                        sH1Record.LowerCktLimit = QuotePacket34.LowerCircuit != 0 ? QuotePacket34.LowerCircuit / divsor : QuotePacket34.LowerCircuit;
                        sH1Record.UpperCktLimit = QuotePacket34.UpperCircuit != 0 ? QuotePacket34.UpperCircuit / divsor : QuotePacket34.UpperCircuit;

                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));
                        sH1Record = new SH1Record();
                        sH1Record.Exch = (byte)QuotePacket34.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket34.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('B');
                        sH1Record.BidRate = QuotePacket34.BestBuyPrice != 0 ? QuotePacket34.BestBuyPrice / divsor : QuotePacket34.BestBuyPrice;
                        sH1Record.BidQty = QuotePacket34.BestBuyQty;

                        sH1Record.OfferRate = QuotePacket34.BestSellPrice != 0 ? QuotePacket34.BestSellPrice / divsor : QuotePacket34.BestSellPrice;
                        sH1Record.OfferQty = QuotePacket34.BestSellQty;
                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));
                        break;
                    }
                #endregion

                #region QuotePacket35
                // Combines all five kinds: 'G', 'A' or 'Z', 'W', 'B' and 'X'. Every record here
                // sets Exch from the ExchData index rather than from the packet's exchange number.
                case "QuotePacket35":
                    {
                        var QuotePacket35 = packet as Fensatix.QuickClient.Data.QuotePacket35;

                        SH1Record sH1Record = new SH1Record();

                        exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(packet.ScripCode));
                        edataX = ExchData[exchPos];

                        dtPosition = ExchData[exchPos].LocateByScripCode(Convert.ToInt32(QuotePacket35.ScripCode));

                        DateTime packetDate = Fensatix.QuickClient.Common.Util.FromExchangeTime(QuotePacket35.Timestamp, QuotePacket35.Exchange);

                        if (Convert.ToInt32(packetDate.ToTotalSeconds()) > edataX.LastDataRecTime)
                        {
                            edataX.LastDataRecTime = Convert.ToInt32(packetDate.ToTotalSeconds());

                        }



                        var divsor = exchPos == 3 ? 10000000 : exchPos == 11 ? (float)10000 : (float)100;


                        sH1Record.Exch = (byte)exchPos;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket35.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('G');
                        sH1Record.Open = QuotePacket35.OpenPrice != 0 ? QuotePacket35.OpenPrice / divsor : QuotePacket35.OpenPrice;
                        sH1Record.Low = QuotePacket35.LowPrice != 0 ? QuotePacket35.LowPrice / divsor : QuotePacket35.LowPrice;
                        sH1Record.High = QuotePacket35.HighPrice != 0 ? QuotePacket35.HighPrice / divsor : QuotePacket35.HighPrice;
                        sH1Record.PrevDayClose = QuotePacket35.ClosePrice != 0 ? QuotePacket35.ClosePrice / divsor : QuotePacket35.ClosePrice;

                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));



                        if (QuotePacket35.LastTradedQty > 0 && QuotePacket35.TotalTradedQty > 0)
                        {
                            sH1Record = new SH1Record();
                            sH1Record.Exch = (byte)exchPos;
                            sH1Record.ExchCode = Convert.ToInt32(QuotePacket35.ScripCode);
                            sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                            sH1Record.RecType = Convert.ToByte('A');
                            sH1Record.Rate = QuotePacket35.LastTradedPrice != 0 ? QuotePacket35.LastTradedPrice / divsor : edataX.ScripData[dtPosition].LastTickRate;
                            sH1Record.Qty = QuotePacket35.LastTradedQty;
                            sH1Record.CumQty = QuotePacket35.TotalTradedQty;
                            sH1Record.AvgTradePrize = QuotePacket35.WeightedAveragePrice != 0 ? QuotePacket35.WeightedAveragePrice / divsor : QuotePacket35.WeightedAveragePrice;
                            if (exchPos == 3)
                                sH1Record.AvgTradePrize = (float)Math.Round(sH1Record.AvgTradePrize, 4);

                            sH1Record.OpenInt = edataX.ScripData[dtPosition].OpenInterest;
                            returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                        }
                        else
                        {
                            sH1Record = new SH1Record();
                            sH1Record.Exch = (byte)exchPos;
                            sH1Record.ExchCode = Convert.ToInt32(QuotePacket35.ScripCode);
                            sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                            sH1Record.RecType = Convert.ToByte('Z');
                            sH1Record.PrevDayQty = QuotePacket35.LastTradedQty;
                            sH1Record.PrevDayPrice = QuotePacket35.LastTradedPrice != 0 ? QuotePacket35.LastTradedPrice / divsor : edataX.ScripData[dtPosition].LastTickRate;
                            sH1Record.PrevDayTime = sH1Record.RecTime;
                            sH1Record.PrevDayTotalQty = QuotePacket35.TotalTradedQty;
                            returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                        }
                        sH1Record = new SH1Record();
                        sH1Record.Exch = (byte)exchPos;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket35.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('W');
                        sH1Record.LowerCktLimit = QuotePacket35.LowerCircuit != 0 ? QuotePacket35.LowerCircuit / divsor : QuotePacket35.LowerCircuit;
                        sH1Record.UpperCktLimit = QuotePacket35.UpperCircuit != 0 ? QuotePacket35.UpperCircuit / divsor : QuotePacket35.UpperCircuit;

                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));
                        sH1Record = new SH1Record();
                        sH1Record.Exch = (byte)exchPos;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket35.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('B');
                        sH1Record.BidRate = QuotePacket35.BestBuyPrice != 0 ? QuotePacket35.BestBuyPrice / divsor : QuotePacket35.BestBuyPrice;
                        sH1Record.BidQty = QuotePacket35.BestBuyQty;

                        sH1Record.OfferRate = QuotePacket35.BestSellPrice != 0 ? QuotePacket35.BestSellPrice / divsor : QuotePacket35.BestSellPrice;
                        sH1Record.OfferQty = QuotePacket35.BestSellQty;
                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));
                        sH1Record = new SH1Record();
                        sH1Record.Exch = (byte)exchPos;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket35.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('X');


                        if (exchPos == (int)5)
                        {
                            sH1Record.TotalBuyQty = (uint)QuotePacket35.TotalBuyD;
                            sH1Record.TotalSellQty = (uint)QuotePacket35.TotalSellD;
                        }
                        else
                        {
                            sH1Record.TotalBuyQty = (uint)QuotePacket35.TotalBuy;
                            sH1Record.TotalSellQty = (uint)QuotePacket35.TotalSell;
                        }


                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                        break;
                    }
                #endregion

                #region QuotePacket37
                // Sends 'G', 'A' or 'Z', then 'X'. It has no circuit-limit or best-price record,
                // and Exch is the ExchData index throughout.
                case "QuotePacket37":
                    {
                        var QuotePacket37 = packet as Fensatix.QuickClient.Data.QuotePacket37;

                        SH1Record sH1Record = new SH1Record();

                        exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(packet.ScripCode));
                        edataX = ExchData[exchPos];

                        dtPosition = ExchData[exchPos].LocateByScripCode(Convert.ToInt32(QuotePacket37.ScripCode));

                        DateTime packetDate = Fensatix.QuickClient.Common.Util.FromExchangeTime(QuotePacket37.Timestamp, QuotePacket37.Exchange);

                        if (Convert.ToInt32(packetDate.ToTotalSeconds()) > edataX.LastDataRecTime)
                        {
                            edataX.LastDataRecTime = Convert.ToInt32(packetDate.ToTotalSeconds());

                        }



                        var divsor = exchPos == 3 ? 10000000 : exchPos == 11 ? (float)10000 : (float)100;

                        sH1Record.Exch = (byte)exchPos;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket37.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('G');
                        sH1Record.Open = QuotePacket37.OpenPrice != 0 ? QuotePacket37.OpenPrice / divsor : QuotePacket37.OpenPrice;
                        sH1Record.Low = QuotePacket37.LowPrice != 0 ? QuotePacket37.LowPrice / divsor : QuotePacket37.LowPrice;
                        sH1Record.High = QuotePacket37.HighPrice != 0 ? QuotePacket37.HighPrice / divsor : QuotePacket37.HighPrice;
                        sH1Record.PrevDayClose = QuotePacket37.ClosePrice != 0 ? QuotePacket37.ClosePrice / divsor : QuotePacket37.ClosePrice;

                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));
 



                        if (QuotePacket37.LastTradedQty > 0 && QuotePacket37.TotalTradedQty > 0)
                        {
                            sH1Record = new SH1Record();
                            sH1Record.Exch = (byte)exchPos;
                            sH1Record.ExchCode = Convert.ToInt32(QuotePacket37.ScripCode);
                            sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                            sH1Record.RecType = Convert.ToByte('A');
                            sH1Record.Rate = QuotePacket37.LastTradedPrice != 0 ? QuotePacket37.LastTradedPrice / divsor : edataX.ScripData[dtPosition].LastTickRate;
                            sH1Record.Qty = QuotePacket37.LastTradedQty;
                            sH1Record.CumQty = QuotePacket37.TotalTradedQty;
                            sH1Record.AvgTradePrize = QuotePacket37.WeightedAveragePrice != 0 ? QuotePacket37.WeightedAveragePrice / divsor : QuotePacket37.WeightedAveragePrice;
                            if (exchPos == 3)
                                sH1Record.AvgTradePrize = (float)Math.Round(sH1Record.AvgTradePrize, 4);

                            sH1Record.OpenInt = edataX.ScripData[dtPosition].OpenInterest;
                            returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                        }
                        else
                        {
                            sH1Record = new SH1Record();
                            sH1Record.Exch = (byte)exchPos;
                            sH1Record.ExchCode = Convert.ToInt32(QuotePacket37.ScripCode);
                            sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                            sH1Record.RecType = Convert.ToByte('Z');
                            sH1Record.PrevDayQty = QuotePacket37.LastTradedQty;
                            sH1Record.PrevDayPrice = QuotePacket37.LastTradedPrice != 0 ? QuotePacket37.LastTradedPrice / divsor : edataX.ScripData[dtPosition].LastTickRate;
                            sH1Record.PrevDayTime = sH1Record.RecTime;
                            sH1Record.PrevDayTotalQty = QuotePacket37.TotalTradedQty;
                            returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                        }
                        sH1Record = new SH1Record();
 

                        sH1Record.Exch = (byte)exchPos;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket37.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('X');
                        sH1Record.TotalBuyQty = (uint)QuotePacket37.TotalBuy;
                        sH1Record.TotalSellQty = (uint)QuotePacket37.TotalSell;
                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                        break;
                    }
                #endregion

                #region QuotePacket38
                // Sends 'G', 'A' or 'Z', then a 'B' best-price record; no 'W' or 'X' records are
                // produced.
                case "QuotePacket38":
                    {
                        var QuotePacket38 = packet as Fensatix.QuickClient.Data.QuotePacket38;

                        SH1Record sH1Record = new SH1Record();

                        exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(packet.ScripCode));
                        edataX = ExchData[exchPos];

                        dtPosition = ExchData[exchPos].LocateByScripCode(Convert.ToInt32(QuotePacket38.ScripCode));

                        DateTime packetDate = Fensatix.QuickClient.Common.Util.FromExchangeTime(QuotePacket38.Timestamp, QuotePacket38.Exchange);

                        if (Convert.ToInt32(packetDate.ToTotalSeconds()) > edataX.LastDataRecTime)
                        {
                            edataX.LastDataRecTime = Convert.ToInt32(packetDate.ToTotalSeconds());

                        }



                        var divsor = exchPos == 3 ? 10000000 : exchPos == 11 ? (float)10000 : (float)100;

                        sH1Record.Exch = (byte)QuotePacket38.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket38.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('G');
                        sH1Record.Open = QuotePacket38.OpenPrice != 0 ? QuotePacket38.OpenPrice / divsor : QuotePacket38.OpenPrice;
                        sH1Record.Low = QuotePacket38.LowPrice != 0 ? QuotePacket38.LowPrice / divsor : QuotePacket38.LowPrice;
                        sH1Record.High = QuotePacket38.HighPrice != 0 ? QuotePacket38.HighPrice / divsor : QuotePacket38.HighPrice;
                        sH1Record.PrevDayClose = QuotePacket38.ClosePrice != 0 ? QuotePacket38.ClosePrice / divsor : QuotePacket38.ClosePrice;

                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));



                        if (QuotePacket38.LastTradedQty > 0 && QuotePacket38.TotalTradedQty > 0)
                        {
                            sH1Record = new SH1Record();
                            sH1Record.Exch = (byte)QuotePacket38.Exchange;
                            sH1Record.ExchCode = Convert.ToInt32(QuotePacket38.ScripCode);
                            sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                            sH1Record.RecType = Convert.ToByte('A');
                            sH1Record.Rate = QuotePacket38.LastTradedPrice != 0 ? QuotePacket38.LastTradedPrice / divsor : edataX.ScripData[dtPosition].LastTickRate;
                            sH1Record.Qty = QuotePacket38.LastTradedQty;
                            sH1Record.CumQty = QuotePacket38.TotalTradedQty;
                            sH1Record.AvgTradePrize = QuotePacket38.WeightedAveragePrice != 0 ? QuotePacket38.WeightedAveragePrice / divsor : QuotePacket38.WeightedAveragePrice;
                            if (exchPos == 3)
                                sH1Record.AvgTradePrize = (float)Math.Round(sH1Record.AvgTradePrize, 4);

                            sH1Record.OpenInt = edataX.ScripData[dtPosition].OpenInterest;
                            returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                        }
                        else
                        {
                            sH1Record = new SH1Record();
                            sH1Record.Exch = (byte)exchPos;
                            sH1Record.ExchCode = Convert.ToInt32(QuotePacket38.ScripCode);
                            sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                            sH1Record.RecType = Convert.ToByte('Z');
                            sH1Record.PrevDayQty = QuotePacket38.LastTradedQty;
                            sH1Record.PrevDayPrice = QuotePacket38.LastTradedPrice != 0 ? QuotePacket38.LastTradedPrice / divsor : edataX.ScripData[dtPosition].LastTickRate;
                            sH1Record.PrevDayTime = sH1Record.RecTime;
                            sH1Record.PrevDayTotalQty = QuotePacket38.TotalTradedQty;
                            returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                        }

                        sH1Record = new SH1Record();
                        sH1Record.Exch = (byte)QuotePacket38.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket38.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('B');
                        sH1Record.BidRate = QuotePacket38.BestBuyPrice != 0 ? QuotePacket38.BestBuyPrice / divsor : QuotePacket38.BestBuyPrice;
                        sH1Record.BidQty = QuotePacket38.BestBuyQty;

                        sH1Record.OfferRate = QuotePacket38.BestSellPrice != 0 ? QuotePacket38.BestSellPrice / divsor : QuotePacket38.BestSellPrice;
                        sH1Record.OfferQty = QuotePacket38.BestSellQty;
                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));
                        break;
                    }
                #endregion

                #region QuotePacket39
                // The fullest quote conversion: 'G', 'A' or 'Z', 'B', 'X' and a previous-day 'z'
                // record. Unlike the other quote branches it checks for an unknown scrip and
                // leaves before LastDataRecTime is touched.
                case "QuotePacket39":
                    {
                        var QuotePacket39 = packet as Fensatix.QuickClient.Data.QuotePacket39;

                        exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(packet.ScripCode));
                        DateTime packetDate = Fensatix.QuickClient.Common.Util.FromExchangeTime(QuotePacket39.Timestamp, QuotePacket39.Exchange);
                        edataX = ExchData[exchPos];

                        dtPosition = edataX.LocateByScripCode(Convert.ToInt32(QuotePacket39.ScripCode));
                        // Data Stream dtPosition will be -1 when we are in subscribing Backpage 
                        // ExchData also will be blank, there by Null referance exception
                        if (dtPosition == -1) break;

                        if (Convert.ToInt32(packetDate.ToTotalSeconds()) > edataX.LastDataRecTime)
                        {
                            edataX.LastDataRecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        }

                        SH1Record sH1Record = new SH1Record();

                        var divsor = exchPos == 3 ? 10000000 : exchPos == 11 ? (float)10000 : (float)100;

                        sH1Record.Exch = (byte)exchPos;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket39.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('G');
                        sH1Record.Open = QuotePacket39.OpenPrice != 0 ? QuotePacket39.OpenPrice / divsor : QuotePacket39.OpenPrice;
                        sH1Record.Low = QuotePacket39.LowPrice != 0 ? QuotePacket39.LowPrice / divsor : QuotePacket39.LowPrice;
                        sH1Record.High = QuotePacket39.HighPrice != 0 ? QuotePacket39.HighPrice / divsor : QuotePacket39.HighPrice;
                        sH1Record.PrevDayClose = QuotePacket39.ClosePrice != 0 ? QuotePacket39.ClosePrice / divsor : QuotePacket39.ClosePrice;

                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));


                        if (QuotePacket39.LastTradedQty > 0 && QuotePacket39.TotalTradedQty > 0)
                        {
                            sH1Record = new SH1Record();
                            sH1Record.Exch = (byte)exchPos;
                            sH1Record.ExchCode = Convert.ToInt32(QuotePacket39.ScripCode);
                            sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                            sH1Record.RecType = Convert.ToByte('A');
                            sH1Record.Rate = QuotePacket39.LastTradedPrice != 0 ? QuotePacket39.LastTradedPrice / divsor : edataX.ScripData[dtPosition].LastTickRate;
                            sH1Record.Qty = QuotePacket39.LastTradedQty;
                            sH1Record.CumQty = QuotePacket39.TotalTradedQty;
                            sH1Record.AvgTradePrize = QuotePacket39.WeightedAveragePrice != 0 ? QuotePacket39.WeightedAveragePrice / divsor : QuotePacket39.WeightedAveragePrice;
                            if (exchPos == 3)
                                sH1Record.AvgTradePrize = (float)Math.Round(sH1Record.AvgTradePrize, 4);

                            sH1Record.OpenInt = edataX.ScripData[dtPosition].OpenInterest;

                            returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                        }
                        else
                        {
                            sH1Record = new SH1Record();
                            sH1Record.Exch = (byte)exchPos;
                            sH1Record.ExchCode = Convert.ToInt32(QuotePacket39.ScripCode);
                            sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                            sH1Record.RecType = Convert.ToByte('Z');
                            sH1Record.PrevDayQty = QuotePacket39.LastTradedQty;
                            sH1Record.PrevDayPrice = QuotePacket39.LastTradedPrice != 0 ? QuotePacket39.LastTradedPrice / divsor : edataX.ScripData[dtPosition].LastTickRate;
                            sH1Record.PrevDayTime = sH1Record.RecTime;
                            sH1Record.PrevDayTotalQty = QuotePacket39.TotalTradedQty;
                            returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                        }

                        sH1Record = new SH1Record();
                        sH1Record.Exch = (byte)exchPos;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket39.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('B');
                        sH1Record.BidRate = QuotePacket39.BestBuyPrice != 0 ? QuotePacket39.BestBuyPrice / divsor : QuotePacket39.BestBuyPrice;
                        sH1Record.BidQty = QuotePacket39.BestBuyQty;
                        // The packet carries no order counts. BidOrder and OfferOrder are
                        // therefore copied from the first level of the scrip's stored MBPArray, so
                        // this best-price update keeps the counts already held.
                        sH1Record.BidOrder = edataX.ScripData[dtPosition].MBPArray[0].BidOrder;

                        sH1Record.OfferRate = QuotePacket39.BestSellPrice != 0 ? QuotePacket39.BestSellPrice / divsor : QuotePacket39.BestSellPrice;
                        sH1Record.OfferQty = QuotePacket39.BestSellQty;
                        sH1Record.OfferOrder = edataX.ScripData[dtPosition].MBPArray[0].OfferOrder;
                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));
                        sH1Record = new SH1Record();
                        sH1Record.Exch = (byte)exchPos;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket39.ScripCode);
                        // The 'X' record is stamped with the stored LastDataRecTime while the
                        // other records here use the packet time. The two differ only when this
                        // packet is older than one already seen.
                        sH1Record.RecTime = edataX.LastDataRecTime;
                        sH1Record.RecType = Convert.ToByte('X');

                        if (exchPos == (int)5)
                        {
                            sH1Record.TotalBuyQty = (uint)QuotePacket39.TotalBuyD;
                            sH1Record.TotalSellQty = (uint)QuotePacket39.TotalSellD;
                        }
                        else
                        {
                            sH1Record.TotalBuyQty = (uint)QuotePacket39.TotalBuy;
                            sH1Record.TotalSellQty = (uint)QuotePacket39.TotalSell;
                        }

                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));

                        // For Prev Day Low and High
                        sH1Record = new SH1Record();
                        sH1Record.Exch = (byte)exchPos;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket39.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds()); 
                        sH1Record.RecType = Convert.ToByte('z');

                        sH1Record.PrevDayLow = QuotePacket39.PrevDayLowPrice != 0 ? QuotePacket39.PrevDayLowPrice / divsor : edataX.ScripData[dtPosition].PrevdayLow;
                        sH1Record.PrevDayHigh = QuotePacket39.PrevDayHighPrice != 0 ? QuotePacket39.PrevDayHighPrice / divsor : edataX.ScripData[dtPosition].PrevdayHigh;
                        // Each previous-day field falls back to the stored scrip value when the
                        // packet sends 0, so a packet without previous-day data resends what is
                        // already stored. The cumulative volume is not scaled by the divisor.
                        sH1Record.PrevDayCumVol = QuotePacket39.PrevTotalTradedQty != 0 ? QuotePacket39.PrevTotalTradedQty : (int)edataX.ScripData[dtPosition].PrevdayCumVol;
                        sH1Record.PrevDayOpen = QuotePacket39.PrevDayOpenPrice != 0 ? QuotePacket39.PrevDayOpenPrice / divsor : edataX.ScripData[dtPosition].PrevdayOpen;
                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));
                        
                        break;
                    }
                #endregion

                #region QuotePacket41
                // Totals only: one 'X' record stamped with the stored LastDataRecTime.
                case "QuotePacket41":
                    {
                        var QuotePacket41 = packet as Fensatix.QuickClient.Data.QuotePacket41;

                        exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(packet.ScripCode));


                        DateTime packetDate = Fensatix.QuickClient.Common.Util.FromExchangeTime(QuotePacket41.Timestamp, QuotePacket41.Exchange);
                        edataX = ExchData[exchPos];

                        if (Convert.ToInt32(packetDate.ToTotalSeconds()) > edataX.LastDataRecTime)
                        {
                            edataX.LastDataRecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        }

                        SH1Record sH1Record = new SH1Record();

                        sH1Record.Exch = (byte)QuotePacket41.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket41.ScripCode);
                        sH1Record.RecTime = edataX.LastDataRecTime;
                        sH1Record.RecType = Convert.ToByte('X');

                        if (exchPos == (int)5)
                        {
                            sH1Record.TotalBuyQty = (uint)QuotePacket41.TotalBuyD;
                            sH1Record.TotalSellQty = (uint)QuotePacket41.TotalSellD;
                        }
                        else
                        {
                            sH1Record.TotalBuyQty = (uint)QuotePacket41.TotalBuy;
                            sH1Record.TotalSellQty = (uint)QuotePacket41.TotalSell;
                        }

                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));

                        break;
                    }
                #endregion

                #region QuotePacket42
                case "QuotePacket42":
                    {
                        var QuotePacket42 = packet as Fensatix.QuickClient.Data.QuotePacket42;
                        int ScripCode = 0;
                        // The scrip code may be numeric or a name. A numeric code uses the
                        // code-based exchange lookup and is kept as ExchCode. A name uses the
                        // exchange-name lookup and is mapped to a number through
                        // historyScripCodes. An unknown name throws KeyNotFoundException, which
                        // this branch does not catch.
                        if (Int32.TryParse(QuotePacket42.ScripCode, out ScripCode))
                        {
                            exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(packet.ScripCode));
                        }
                        else
                        {
                            exchPos = IntellectExtensions.GetExchPosByExchName(Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString()).ToString().ToUpper().Trim());
                            ScripCode = historyScripCodes[packet.ScripCode.Trim()];

                        }


                        DateTime packetDate = Fensatix.QuickClient.Common.Util.FromExchangeTime(QuotePacket42.Timestamp, QuotePacket42.Exchange);
                        edataX = ExchData[exchPos];


                        if (Convert.ToInt32(packetDate.ToTotalSeconds()) > edataX.LastDataRecTime)
                        {
                            edataX.LastDataRecTime = Convert.ToInt32(packetDate.ToTotalSeconds());

                        }

                        var divsor = exchPos == 3 ? 10000000 : exchPos == 11 ? (float)10000 : (float)100;

                        SH1Record sH1Record = new SH1Record();

                        // Both records use the ExchData index as Exch and the stored
                        // LastDataRecTime as time. 'g' carries the 52-week high and low, and 'W'
                        // carries the circuit limits.
                        sH1Record.Exch = (byte)exchPos;
                        sH1Record.ExchCode = ScripCode;
                        sH1Record.RecTime = edataX.LastDataRecTime;
                        sH1Record.RecType = Convert.ToByte('g');
                        sH1Record.YearlyHigh = QuotePacket42.WeekHigh52 != 0 ? QuotePacket42.WeekHigh52 / divsor : QuotePacket42.WeekHigh52;
                        sH1Record.YearlyLow = QuotePacket42.WeekLow52 != 0 ? QuotePacket42.WeekLow52 / divsor : QuotePacket42.WeekLow52;

                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));

                        sH1Record = new SH1Record();

                        sH1Record.Exch = (byte)exchPos;
                        sH1Record.ExchCode = ScripCode;
                        sH1Record.RecTime = edataX.LastDataRecTime;
                        sH1Record.RecType = Convert.ToByte('W');
                        sH1Record.LowerCktLimit = QuotePacket42.LowerCircuit != 0 ? QuotePacket42.LowerCircuit / divsor : QuotePacket42.LowerCircuit;
                        sH1Record.UpperCktLimit = QuotePacket42.UpperCircuit != 0 ? QuotePacket42.UpperCircuit / divsor : QuotePacket42.UpperCircuit;


                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));

                        break;
                    }
                #endregion

                #region CommodityPacket28
                // Sends 'G', then an 'A' record without any trade-quantity condition, then an 'm'
                // open-interest record. Qty is not set on the 'A' record, so it keeps its default
                // while CumQty takes TotalTradedQty.
                case "CommodityPacket28":
                    {
                        var QuotePacket38 = packet as Fensatix.QuickClient.Data.CommodityPacket28;
                        exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(packet.ScripCode));
                        edataX = ExchData[exchPos];

                        dtPosition = ExchData[exchPos].LocateByScripCode(Convert.ToInt32(QuotePacket38.ScripCode));

                        DateTime packetDate = Fensatix.QuickClient.Common.Util.FromExchangeTime(QuotePacket38.Timestamp, QuotePacket38.Exchange);

                        if (Convert.ToInt32(packetDate.ToTotalSeconds()) > edataX.LastDataRecTime)
                        {
                            edataX.LastDataRecTime = Convert.ToInt32(packetDate.ToTotalSeconds());

                        }



                        SH1Record sH1Record = new SH1Record();



                        var divsor = exchPos == 3 ? 10000000 : exchPos == 11 ? (float)10000 : (float)100;

                        sH1Record.Exch = (byte)QuotePacket38.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket38.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('G');
                        sH1Record.Open = QuotePacket38.OpenPrice != 0 ? QuotePacket38.OpenPrice / divsor : QuotePacket38.OpenPrice;
                        sH1Record.Low = QuotePacket38.LowPrice != 0 ? QuotePacket38.LowPrice / divsor : QuotePacket38.LowPrice;
                        sH1Record.High = QuotePacket38.HighPrice != 0 ? QuotePacket38.HighPrice / divsor : QuotePacket38.HighPrice;
                        sH1Record.PrevDayClose = QuotePacket38.ClosePrice != 0 ? QuotePacket38.ClosePrice / divsor : QuotePacket38.ClosePrice;
                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));


                        sH1Record = new SH1Record();
                        sH1Record.Exch = (byte)exchPos;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket38.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('A');

                        sH1Record.Rate = QuotePacket38.LastTradedPrice != 0 ? QuotePacket38.LastTradedPrice / divsor : edataX.ScripData[dtPosition].LastTickRate;

                        sH1Record.CumQty = QuotePacket38.TotalTradedQty;
                        sH1Record.AvgTradePrize = QuotePacket38.WeightedAveragePrice != 0 ? QuotePacket38.WeightedAveragePrice / divsor : QuotePacket38.WeightedAveragePrice;
                        if (exchPos == 3)
                            sH1Record.AvgTradePrize = (float)Math.Round(sH1Record.AvgTradePrize, 4);

                        // OpenInt on the 'A' record comes from the stored scrip, while the 'm'
                        // record below carries the packet's own OpenInterest.
                        sH1Record.OpenInt = edataX.ScripData[dtPosition].OpenInterest;
                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));


                        sH1Record = new SH1Record();
                        sH1Record.Exch = (byte)QuotePacket38.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket38.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('m');
                        sH1Record.OpenInterest = QuotePacket38.OpenInterest;

                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));
                        break;
                    }
                #endregion

                #region CommodityPacket29
                // Best bid and offer go out as 'B' stamped with the packet time, then totals as
                // 'X' stamped with the stored LastDataRecTime.
                case "CommodityPacket29":
                    {
                        var QuotePacket38 = packet as Fensatix.QuickClient.Data.CommodityPacket29;

                        exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(packet.ScripCode));
                        DateTime packetDate = Fensatix.QuickClient.Common.Util.FromExchangeTime(QuotePacket38.Timestamp, QuotePacket38.Exchange);
                        edataX = ExchData[exchPos];

                        if (Convert.ToInt32(packetDate.ToTotalSeconds()) > edataX.LastDataRecTime)
                        {
                            edataX.LastDataRecTime = Convert.ToInt32(packetDate.ToTotalSeconds());

                        }


                        SH1Record sH1Record = new SH1Record();


                        var divsor = exchPos == 3 ? 10000000 : exchPos == 11 ? (float)10000 : (float)100;


                        sH1Record.Exch = (byte)QuotePacket38.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket38.ScripCode);
                        sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                        sH1Record.RecType = Convert.ToByte('B');
                        sH1Record.BidRate = QuotePacket38.BestBuyPrice != 0 ? QuotePacket38.BestBuyPrice / divsor : QuotePacket38.BestBuyPrice;
                        sH1Record.BidQty = QuotePacket38.BestBuyQty;

                        sH1Record.OfferRate = QuotePacket38.BestSellPrice != 0 ? QuotePacket38.BestSellPrice / divsor : QuotePacket38.BestSellPrice;
                        sH1Record.OfferQty = QuotePacket38.BestSellQty;
                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));
                        sH1Record = new SH1Record();
                        sH1Record.Exch = (byte)QuotePacket38.Exchange;
                        sH1Record.ExchCode = Convert.ToInt32(QuotePacket38.ScripCode);
                        sH1Record.RecTime = edataX.LastDataRecTime;
                        sH1Record.RecType = Convert.ToByte('X');


                        sH1Record.TotalBuyQty = (uint)QuotePacket38.TotalBuy;
                        sH1Record.TotalSellQty = (uint)QuotePacket38.TotalSell;


                        returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                        break;
                    }
                #endregion

                #region SpreadPacket
                // Spread values are price differences. The 'G' record's Open, Low and High take
                // the difference fields, and PrevDayClose takes LastTradedPriceDifference. The
                // spread code is built the same way as in the spread depth branch.
                case "SpreadPacket":
                    {
                        var QuotePacket1 = packet as Fensatix.QuickClient.Data.SpreadPacket;
                        int spreadCode;

                        if (QuotePacket1.Exchange == 2 || QuotePacket1.Exchange == 3)
                            spreadCode = Convert.ToInt32(QuotePacket1.Exchange + "" + QuotePacket1.Token1.Substring(QuotePacket1.Token1.Length - 4, 4) + "" + QuotePacket1.Token2.Substring(QuotePacket1.Token2.Length - 4, 4));
                        else
                            spreadCode = Convert.ToInt32(QuotePacket1.ScripCode);

                        SH1Record sH1Record = new SH1Record();

                        exchPos = IntellectExtensions.GetExchPosOnCode(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), packet.Exchange.ToString())).GetDescription(), Convert.ToInt32(spreadCode));
                        edataX = ExchData[exchPos];
                        dtPosition = edataX.LocateByScripCode(Convert.ToInt32(spreadCode));

                        var divsor = exchPos == 3 ? 10000000 : exchPos == 11 ? (float)10000 : (float)100;

                        DateTime packetDate = Fensatix.QuickClient.Common.Util.FromExchangeTime(QuotePacket1.Timestamp, QuotePacket1.Exchange);

                        if (Convert.ToInt32(packetDate.ToTotalSeconds()) > edataX.LastDataRecTime)
                        {
                            edataX.LastDataRecTime = Convert.ToInt32(packetDate.ToTotalSeconds());

                        }


                        // A negative TradedVolume skips every record. Zero volume sends 'Z' with
                        // previous-day fields, and positive volume sends an 'A' record with Qty 1
                        // and the volume as CumQty. The 'B' and 'X' records follow in both cases.
                        if (QuotePacket1.TradedVolume >= 0)
                        {


                            sH1Record.Exch = (byte)QuotePacket1.Exchange;
                            sH1Record.ExchCode = spreadCode;
                            sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                            sH1Record.RecType = Convert.ToByte('G');
                            sH1Record.Open = QuotePacket1.OpenPriceDifference != 0 ? QuotePacket1.OpenPriceDifference / divsor : QuotePacket1.OpenPriceDifference;
                            sH1Record.Low = QuotePacket1.LowPriceDifference != 0 ? QuotePacket1.LowPriceDifference / divsor : QuotePacket1.LowPriceDifference;
                            sH1Record.High = QuotePacket1.HighPriceDifference != 0 ? QuotePacket1.HighPriceDifference / divsor : QuotePacket1.HighPriceDifference;
                            sH1Record.PrevDayClose = QuotePacket1.LastTradedPriceDifference != 0 ? QuotePacket1.LastTradedPriceDifference / divsor : QuotePacket1.LastTradedPriceDifference;
                            returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));

                            if (QuotePacket1.TradedVolume > 0)
                            {
                                sH1Record = new SH1Record();
                                sH1Record.Exch = (byte)QuotePacket1.Exchange; //ExchType;
                                sH1Record.ExchCode = spreadCode;
                                sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                                sH1Record.RecType = Convert.ToByte('A');
                                sH1Record.Rate = QuotePacket1.LastTradedPriceDifference != 0 ? QuotePacket1.LastTradedPriceDifference / divsor : ExchData[exchPos].ScripData[dtPosition].LastTickRate;
                                sH1Record.Qty = 1;
                                sH1Record.CumQty = QuotePacket1.TradedVolume;
                                // The average price is the traded value divided by 100, then by
                                // the volume, or 0 when the value is 0. The volume is positive on
                                // this path, so the division is defined. Example: TotalTradedValue
                                // 500000 and volume 50 give 5000 / 50 = 100.
                                sH1Record.AvgTradePrize = (QuotePacket1.TotalTradedValue != 0) ? ((float)(QuotePacket1.TotalTradedValue / 100) / QuotePacket1.TradedVolume) : 0;

                                sH1Record.OpenInt = ExchData[exchPos].ScripData[dtPosition].OpenInterest;

                                returnObject.Add(ExchData[exchPos].ProcessSH1Rec(sH1Record, false, data, true));
                            }
                            else
                            {
                                sH1Record = new SH1Record();
                                sH1Record.Exch = (byte)QuotePacket1.Exchange; //ExchType;
                                sH1Record.ExchCode = spreadCode;
                                sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                                sH1Record.RecType = Convert.ToByte('Z');

                                // With zero volume the 'Z' record sets PrevDayQty to 1 and
                                // PrevDayTotalQty to the volume, which is 0 on this path.
                                sH1Record.PrevDayQty = 1;
                                sH1Record.PrevDayPrice = QuotePacket1.LastTradedPriceDifference != 0 ? QuotePacket1.LastTradedPriceDifference / divsor : ExchData[exchPos].ScripData[dtPosition].LastTickRate;
                                sH1Record.PrevDayTime = sH1Record.RecTime;
                                sH1Record.PrevDayTotalQty = QuotePacket1.TradedVolume;

                                returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                            }

                            sH1Record = new SH1Record();
                            sH1Record.Exch = (byte)QuotePacket1.Exchange;
                            sH1Record.ExchCode = spreadCode;
                            sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                            sH1Record.RecType = Convert.ToByte('B');
                            sH1Record.BidRate = QuotePacket1.BestBuyPrice != 0 ? QuotePacket1.BestBuyPrice / divsor : QuotePacket1.BestBuyPrice;
                            sH1Record.BidQty = QuotePacket1.BestBuyQty;
                            sH1Record.OfferRate = QuotePacket1.BestSellPrice != 0 ? QuotePacket1.BestSellPrice / divsor : QuotePacket1.BestSellPrice;
                            sH1Record.OfferQty = QuotePacket1.BestSellQty;
                            returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, false));



                            sH1Record = new SH1Record();
                            sH1Record.Exch = (byte)QuotePacket1.Exchange;
                            sH1Record.ExchCode = spreadCode;
                            sH1Record.RecTime = Convert.ToInt32(packetDate.ToTotalSeconds());
                            sH1Record.RecType = Convert.ToByte('X');
                            // Totals come from TotalBuyVolume and TotalSellVolume; there is no
                            // index-5 split here as in the quote branches.
                            sH1Record.TotalBuyQty = (uint)QuotePacket1.TotalBuyVolume;
                            sH1Record.TotalSellQty = (uint)QuotePacket1.TotalSellVolume;


                            returnObject.Add(edataX.ProcessSH1Rec(sH1Record, false, data, true));
                        }
                        break;
                    }
                #endregion
            }


            // Returns a new array of the collected rows in order. It is empty for unmatched keys
            // and early breaks, and always empty for the tick-cache and open-interest cache
            // packets.
            return returnObject.ToArray();

        }


        #endregion
    }
}
