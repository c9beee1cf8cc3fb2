/*
 * Sends scrip subscription, market depth, market summary, index, spot and history requests to one
 * of two back ends, chosen by IsBcastFensatix: an IQS connection that takes fixed-size binary
 * records, or a Fensatix handler that takes an exchange number and a code string. Subscriptions
 * are reference-counted per "exchange,code" key in scripReferenceCounts and mirrored in each
 * exchange's ReqDataForScrip slot array, and Fensatix add and remove entries go to addScripQueue
 * and removeScripQueue only while IsFensatixConnected is set. History replies are turned into
 * SH1Record records of type 's', 't' and 'u', built through ProcessSH1Rec and passed to
 * HandleBroadcastRecords. For scrips whose CPType matches, the Fensatix code is SPScripCode1 and
 * SPScripCode2 joined as text, and SpreadScripCodeCollection maps that text back to the exchange
 * code.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using HelperUtility;
using Fensatix;
using Fensatix.QuickClient.Common;
using Fensatix.QuickClient.Data;
using Fensatix.QuickClient.Services;
using Microsoft.VisualBasic;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    public partial class BroadCastConverterObj : INotifyPropertyChanged, QuickEvent
    {
        #region Subscribe / Request for scrip

        /// <summary>
        /// Adds or removes one subscriber of a scrip. On add, the count for the key goes up and the
        /// code takes a slot in ReqDataForScrip the first time it appears. On remove, the count
        /// goes down, and only the last subscriber frees the slot. On the IQS side a 'D' record
        /// goes out for each call that gets past the early return. On the Fensatix side an
        /// "exchange value,code" entry is queued for later processing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendScripCodeToIQSIfSelective(char Exch, int Code, bool AddToList)
        {
            TReqDataForScripRecord ScripCode = new TReqDataForScripRecord();
            try
            { 
               /*
                * here we are sending requeset to iqs for both subscribing or unsubscribing requests is being done 
                */
                currentScripKey = Exch + "," + Code;
                // Only adds touch the count here. The count goes up even when the code is already
                // in the slot array, so two adds of "X,500" leave a count of 2 but one slot.
                if (!scripReferenceCounts.ContainsKey(currentScripKey) && AddToList)
                    scripReferenceCounts.Add(currentScripKey, 1);
                else if (AddToList) { scripReferenceCounts[currentScripKey]++; }

                int exchpos , actPos = -1;
                exchpos = 0;

                // Every later lookup on ExchData uses this exchange index.
                exchpos = IntellectExtensions.GetExchPosOnCode(Exch, Code);
                //locate to code in ExchData[exchpos].ReqDataForScrip which has all the scrips subscrbed through UI 
                actPos = -1;
                // Searches the used part of the slot array for the code. actPos stays -1 when it
                // is absent.
                for (int cnt = 0; cnt <= ExchData[exchpos].ReqDataForScripCnt - 1; cnt++)
                {
                    if (ExchData[exchpos].ReqDataForScrip[cnt] == Code)
                    {
                        actPos = cnt;
                        break;
                    }
                }



                // Returns without sending when an add finds the code already subscribed or a
                // remove finds it not subscribed. A second add of the same scrip therefore only
                // raises the count.
                if (actPos != -1 && AddToList || (actPos == -1 && !AddToList)) return;

                if (AddToList)
                {
                    actPos = -1;
                    // A zero slot counts as free, because removals below write 0 instead of
                    // shrinking the array. The first such slot is reused.
                    for (int cnt = 0; cnt <= ExchData[exchpos].ReqDataForScripCnt - 1; cnt++)
                    {
                        if (ExchData[exchpos].ReqDataForScrip[cnt] == 0)
                        {
                            actPos = cnt;
                            break;
                        }
                    }

                    // With no free slot the array grows by one. For example, ReqDataForScripCnt 3
                    // with all slots used becomes an array of length 4, the code goes in at index
                    // 3, and the count becomes 4.
                    if (actPos == -1)
                    {
                        Array.Resize(ref ExchData[exchpos].ReqDataForScrip, ExchData[exchpos].ReqDataForScripCnt + 1);
                        actPos = ExchData[exchpos].ReqDataForScripCnt;
                        ExchData[exchpos].ReqDataForScripCnt = ExchData[exchpos].ReqDataForScripCnt + 1;
                    }

                    ExchData[exchpos].ReqDataForScrip[actPos] = Code;
                }
      

                if (!AddToList)
                {
                    // The Fensatix remove path handles the count itself. With a count of 2 it only
                    // decrements to 1 and keeps the slot. With a count of 1 it removes the key,
                    // frees the slot and, if connected, queues the unsubscribe.
                    if (IsBcastFensatix)
                    {
                        if (scripReferenceCounts.ContainsKey(currentScripKey))
                        {
                            if (scripReferenceCounts[currentScripKey] > 1)
                            {
                                scripReferenceCounts[currentScripKey]--;
                            }
                            else
                            {
                                scripReferenceCounts.Remove(currentScripKey);

                                ExchData[exchpos].ReqDataForScrip[actPos] = 0;
                                if (IsFensatixConnected)
                                {
                                    TNewExchangesMO remType = IntellectExtensions.GetValuefromDesc(Exch, Code);
                                    string remCode = Code.ToString();
                                    // For these two exchange types, a scrip whose CPType equals
                                    // the index in Constants.ArrayCPType of the process command
                                    // line (with "[" removed) is unsubscribed by its joined SP
                                    // codes. For example, SPScripCode1 111 and SPScripCode2 222
                                    // give "111222". This must match the text used when it was
                                    // added below.
                                    if (remType == TNewExchangesMO.NSEFO || remType == TNewExchangesMO.NSECD)
                                    {
                                        int rem_pos = ExchData[exchpos].LocateByScripCode(Code);
                                        if (rem_pos != -1 && ExchData[exchpos].ScripData[rem_pos].CPType ==
                                            Array.IndexOf(Constants.ArrayCPType, Interaction.Command().Replace("[", "")))
                                            remCode = ExchData[exchpos].ScripData[rem_pos].SPScripCode1.ToString() +
                                                      ExchData[exchpos].ScripData[rem_pos].SPScripCode2.ToString();
                                    }
                                    // The entry is the enum's integer value, a comma and the code.
                                    // The queue is drained elsewhere, so this method does not talk
                                    // to the handler directly.
                                    removeScripQueue.Enqueue(  remType.GetHashCode() + "," + remCode);
                                }
                            }
                        }
                    }
                    else
                    {
                        // On the IQS path the count is decremented by indexer. A key that is
                        // missing throws here, and the catch at the end logs the exception.
                        scripReferenceCounts[currentScripKey]--;

                        scripReferenceCounts.TryGetValue(currentScripKey, out currentRefCount);

                        // Other subscribers remain, so the slot is kept and no unsubscribe record
                        // is sent.
                        if (currentRefCount > 0) return;

                        ExchData[exchpos].ReqDataForScrip[actPos] = 0;
                    }

                }


                // The IQS record is built on every path that reaches here, but it is sent only in
                // the non-Fensatix branch at the end.
                ScripCode.Header.MsgType = 'D';

                // MsgLen is the payload length: the whole marshalled record size minus the header
                // size.
                ScripCode.Header.MsgLen =
                    Convert.ToUInt16(
                        Marshal.SizeOf(typeof (TReqDataForScripRecord)) -
                        Marshal.SizeOf(typeof (THeaderRecord)));
                ScripCode.Exch = Exch;
                ScripCode.ExchType = ExchData[exchpos].ExchTypeShort;
                ScripCode.Code = Code;

                if (AddToList) ScripCode.AddToList = 1;
                else ScripCode.AddToList = 0;
                /*
                 * here we are checking wheteher cdsl is bcast it if true connecting to fensatix acd server for tick by tick data updating for scrips
                 * */
                if (IsBcastFensatix)
                {
                    // Fensatix only needs explicit adds here, since removals were queued above.
                    // The exchange index is computed again from the same inputs.
                    if (AddToList)
                    {
                        TNewExchangesMO fensatixotype = IntellectExtensions.GetValuefromDesc(Exch, Code);
                        if (fensatixotype == TNewExchangesMO.NSEFO || (fensatixotype == TNewExchangesMO.NSECD))
                        {
                            exchpos = IntellectExtensions.GetExchPosOnCode(Exch, Code);
                            int scrip_pos = ExchData[exchpos].LocateByScripCode(Code);
                            // Returning here leaves the count and the slot from above already
                            // updated, and nothing is queued.
                            if (scrip_pos == -1) { return; }
                            // This is the same CPType test as in the removal path, so add and
                            // remove queue the same joined code for such scrips.
                            if (ExchData[exchpos].ScripData[scrip_pos].CPType ==
                                Array.IndexOf(Constants.ArrayCPType, Interaction.Command().Replace("[", "")))
                            {
                                if (IsFensatixConnected)
                                {
                                    addScripQueue.Enqueue(fensatixotype.GetHashCode() +"," + ExchData[exchpos].ScripData[scrip_pos].SPScripCode1 +
                                    ExchData[exchpos].ScripData[scrip_pos].SPScripCode2);
                                }
                            }
                            else
                            {
                                if (IsFensatixConnected)
                                {
                             addScripQueue.Enqueue(fensatixotype.GetHashCode() + "," + Code);

                                }
                            }
                        }
                        else
                        {
                            if (IsFensatixConnected)
                            {
                         addScripQueue.Enqueue( fensatixotype.GetHashCode() + "," + Code);

                            }
                        }
                    }

                }
            
                else {
                    // Nothing is queued or retried when IQS is disconnected. The record is simply
                    // not sent.
                    if (Connection.isIQSConnected)
                    Connection.SendToIqs(IntellectExtensions.ToByteArray(ScripCode));
                }


            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }
        #region Plain old Broadcasting
        /// <summary>
        /// Overload taking the enum exchange. A spot request on Fensatix goes straight to the
        /// handler and skips reference counting and slot tracking. Every other request is converted
        /// to the exchange's description character and passed to the character overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendScripCodeToIQSIfSelective(TNewExchangesMO Exch_Mo, int Code, bool AddToList, bool isSpot = false)
        {
            try
            {
                if (IsBcastFensatix && isSpot)
                {
                    if (AddToList)
                    {
                        handler.AddSpotScrip(Exch_Mo.GetHashCode(), Code.ToString());
                    }
                    else
                    {
                        handler.DeleteSpotScrip(Exch_Mo.GetHashCode(), Code.ToString());

                }
                }
                else
                SendScripCodeToIQSIfSelective(Exch_Mo.GetDescription(), Code, AddToList);
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        #endregion


        #endregion
        #region Filling Price Trend Objects
        /// <summary>
        /// Builds price-trend records from text history of the form
        /// "time,rate,qty|time,rate,qty|...". A start record 's' carries the point count and is
        /// handled first. Then one 't' record is built for each point, and the whole buffer is
        /// handled again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void processHistoryData(string data, int Exch, int Exch_Mo, int Code)
        {
            
            TNewErrors TransErr = TNewErrors.None;
            byte[] PriceTrendByteData = new byte[Marshal.SizeOf(typeof(SH1Record))];

            try
            {
                List<IBcastCompleteRec> TempIBcastBuffer = new List<IBcastCompleteRec>();
                
                // Splitting on "|" with None keeps the empty piece after a trailing separator. For
                // "t1,1050,10|t2,1060,5|" that gives 3 pieces, and the count stored below is 2.
                string[] dataArray = { "|" };
                string[] pvalue = data.Split(dataArray, StringSplitOptions.None);
                var PriceTrendData = new SH1Record();

                PriceTrendData.Exch = (byte)Exch;
                PriceTrendData.ExchCode = Code;
                PriceTrendData.RecType = Convert.ToByte('s');
                // The last split piece is never treated as a data point. The loop below also stops
                // before it.
                PriceTrendData.HistoryRecCntB = pvalue.Length - 1;


                string[] ls_datapoints;
                // The start record's RecTime is the number of whole seconds elapsed since
                // lastSyncTime, not an exchange time.
                TimeSpan difference = DateTime.Now - lastSyncTime;
                PriceTrendData.RecTime = Convert.ToInt32(difference.TotalSeconds);
                // The Exch argument is used directly as the index into ExchData.
                int ExchPos = Exch;

                TempIBcastBuffer.Add(ExchData[ExchPos].ProcessSH1Rec(PriceTrendData, false, PriceTrendByteData, false));
                // The start record is handled alone before the data points are parsed. The buffer
                // is not cleared afterwards, so the second call below passes it again together
                // with the 't' records.
                HandleBroadcastRecords(TempIBcastBuffer.ToArray(), TransErr);

                var scrippos = ExchData[ExchPos].LocateByScripCode(Code);
                // Each piece must hold at least three comma fields. A short or non-numeric piece
                // throws, and the catch logs it, leaving the records added so far unhandled.
                for (int i = 0; i < pvalue.Length - 1; i++)
                {
                    ls_datapoints = pvalue[i].Split(',');

                    DateTime dtt = Util.FromExchangeTime(Convert.ToInt64(ls_datapoints[0]), Exch_Mo);
                
                    
                    PriceTrendData.Exch = (byte)Exch;
                    PriceTrendData.ExchCode = Code;
                    PriceTrendData.RecType = Convert.ToByte('t');
                    PriceTrendData.RecTime = Convert.ToInt32(dtt.ToTotalSeconds());
                    // The rate text is in hundredths, so "1050" becomes 10.5.
                    PriceTrendData.Rate = Convert.ToSingle(ls_datapoints[1]) / 100;
                    PriceTrendData.Qty = Convert.ToInt32(ls_datapoints[2]);

                    TempIBcastBuffer.Add(ExchData[ExchPos].ProcessSH1Rec(PriceTrendData, false, PriceTrendByteData, false));
                }
                HandleBroadcastRecords(TempIBcastBuffer.ToArray(), TransErr);
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }
        #endregion
        #region  For Trend Chart Binding

        /// <summary>
        /// Here reading history details from ACD broadcast and showing History trends to the user when the user clicks" View Price Trend"  
        /// </summary>
        /// <param name="_TickDataClass"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SendTickCacheHistory(TickCacheQuotePacket _TickDataClass)
        {
            // Resolves the packet's scrip code to an exchange index and exchange code, then sends
            // a start record 's', one 't' record for each cached tick, and a final 'u' record with
            // HistoryOverB set. Each HandleBroadcastRecords call passes the whole buffer built so
            // far.
            try
            {
                TNewErrors TransErr = TNewErrors.None;
                int ExchPos;
                int Getsctrippos;
                float Divider;
                byte[] PriceTrendByteData = new byte[Marshal.SizeOf(typeof(SH1Record))];
                List<IBcastCompleteRec> TempIBcastBuffer = new List<IBcastCompleteRec>();

                int vspreadcode = 0;
                bool isspread = false;
                int code = 0;


                // Lookup order: historyScripCodes first, where TryGetValue leaves 0 when the key
                // is missing. Next is SpreadScripCodeCollection, whose missing value stays null.
                // Last, the packet's own code parsed as an integer. Only a historyScripCodes hit
                // sets isspread.
                historyScripCodes.TryGetValue(_TickDataClass.ScripCode.Trim(), out vspreadcode);
                if (vspreadcode == 0)
                {
                    string val = "";
                    // SpreadScripCodeCollection is filled in SendRequestForIntraDayHistory with
                    // the joined SP codes as key and the exchange code as value, so a reply keyed
                    // by joined codes maps back here.
                    SpreadScripCodeCollection.TryGetValue(_TickDataClass.ScripCode.Trim(), out val);
                    if (val == default(string))
                    {
                        Type _type = typeof(TNewExchangesMO);
                        // The packet's exchange is converted to text and parsed by name or number
                        // into TNewExchangesMO, and its description is used for the position
                        // lookup. An unknown exchange throws, and the catch logs it.
                        ExchPos = IntellectExtensions.GetExchPosOnCode(IntellectExtensions.GetDescription((TNewExchangesMO)Enum.Parse(_type, _TickDataClass.Exchange.ToString())), Convert.ToInt32(_TickDataClass.ScripCode));
                        Getsctrippos = ExchData[ExchPos].LocateByScripCode(Convert.ToInt32(_TickDataClass.ScripCode));
                        code = Convert.ToInt32(_TickDataClass.ScripCode);
                    }
                    else
                    {
                        Type _type = typeof(TNewExchangesMO);

                        ExchPos = IntellectExtensions.GetExchPosOnCode(IntellectExtensions.GetDescription((TNewExchangesMO)Enum.Parse(_type, _TickDataClass.Exchange.ToString())), Convert.ToInt32(val));
                        Getsctrippos = ExchData[ExchPos].LocateByScripCode(Convert.ToInt32(val));
                        code = Convert.ToInt32(val);
                    }
                }
                else
                {
                    Type _type = typeof(TNewExchangesMO);
                    ExchPos = IntellectExtensions.GetExchPosOnCode(IntellectExtensions.GetDescription((TNewExchangesMO)Enum.Parse(_type, _TickDataClass.Exchange.ToString())), Convert.ToInt32(vspreadcode));
                    Getsctrippos = ExchData[ExchPos].LocateByScripCode(Convert.ToInt32(vspreadcode));
                    code = Convert.ToInt32(vspreadcode);
                    isspread = true;
                }


                // Prices are scaled by exchange index: 3 divides by 10,000,000, 11 by 10,000, and
                // every other index by 100. For example, a LastTradedPrice of 123450 at index 0
                // becomes 1234.5.
                if (ExchPos == 3)
                {
                    Divider = 10000000;
                }
                else if (ExchPos == 11)
                {
                    Divider = 10000;
                }
                else
                    Divider = 100;

                var PriceTrendData = new SH1Record();

                PriceTrendData.Exch = (byte)ExchPos;
                PriceTrendData.ExchCode = code;
                PriceTrendData.RecType = Convert.ToByte('s');
                // The start record announces how many tick records follow.
                PriceTrendData.HistoryRecCntB = _TickDataClass.TickCacheQuoteRecords.Count;

                TimeSpan difference = DateTime.Now - lastSyncTime;
                PriceTrendData.RecTime = Convert.ToInt32(difference.TotalSeconds);
                TransErr = TNewErrors.None;

                TempIBcastBuffer.Add(ExchData[ExchPos].ProcessSH1Rec(PriceTrendData, false, PriceTrendByteData, false));
                HandleBroadcastRecords(TempIBcastBuffer.ToArray(), TransErr);

                for (int i = 0; i < _TickDataClass.TickCacheQuoteRecords.Count; i++)
                {
                    

                    DateTime dtt = Util.FromExchangeTime(Convert.ToInt64(_TickDataClass.TickCacheQuoteRecords[i].TimeStamp), _TickDataClass.Exchange);

                    PriceTrendData.Exch = (byte)ExchPos;
                    PriceTrendData.ExchCode = code;
                    PriceTrendData.RecType = Convert.ToByte('t');
                    PriceTrendData.RecTime = Convert.ToInt32(dtt.ToTotalSeconds());
                    PriceTrendData.Rate = Convert.ToSingle(_TickDataClass.TickCacheQuoteRecords[i].LastTradedPrice)/Divider;
                
                    // Ticks resolved through historyScripCodes get a quantity of 1 instead of
                    // their traded quantity.
                    PriceTrendData.Qty = !isspread ? Convert.ToInt32(_TickDataClass.TickCacheQuoteRecords[i].TotalTradedQty) : 1;
                    TempIBcastBuffer.Add(ExchData[ExchPos].ProcessSH1Rec(PriceTrendData, false, PriceTrendByteData, false));
 
                }
                HandleBroadcastRecords(TempIBcastBuffer.ToArray(), TransErr);

                // The closing record reuses the last tick's fields, changes the type to 'u', sets
                // the time to seconds since lastSyncTime and raises HistoryOverB.
                PriceTrendData.RecType = Convert.ToByte('u');
                difference = DateTime.Now - lastSyncTime;
                PriceTrendData.RecTime = Convert.ToInt32(difference.TotalSeconds);
                PriceTrendData.HistoryOverB = 1;
                ExchData[ExchPos].ProcessSH1Rec(PriceTrendData, false, PriceTrendByteData, false);

                // The final buffer holds the start record, every tick record and this closing
                // record when it is handled.
                TempIBcastBuffer.Add(ExchData[ExchPos].ProcessSH1Rec(PriceTrendData, false, PriceTrendByteData, false));
                HandleBroadcastRecords(TempIBcastBuffer.ToArray(), TransErr);
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }
        #endregion

        #region Send Request For IntraDay History (OI)
        
        /// <summary>
        /// Asks the handler for open-interest history from the configured intraday history host and
        /// port. Failures are only logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendRequestForIntraDayHistory_OI(int Exchange, int Code)
        {
            try
            {

                handler.GetOIHistory(Fensatix_IntraHistIp, Fensatix_IntraHistPort, Exchange, Code.ToString());


            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }


        #endregion
        #region get IntraDay History By rest api Scrip Settings



        /// <summary>
        /// Uses reflection to reach the internal SettingsSectionInternal type in the assembly that
        /// holds System.Net.Configuration.SettingsSection. It gets the type's static Section
        /// instance and writes the private useUnsafeHeaderParsing field. It returns true only when
        /// the assembly, type, instance and field are all found. If any of them is missing it
        /// returns false without changing anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ToggleAllowUnsafeHeaderParsing(bool enable)
        {
            //Get the assembly that contains the internal class 
            Assembly aNetAssembly =
                Assembly.GetAssembly(typeof (System.Net.Configuration.SettingsSection)); 
            if (aNetAssembly != null)
            {
                //Use the assembly in order to get the internal type for the internal class
                Type aSettingsType =
                    aNetAssembly.GetType("System.Net.Configuration.SettingsSectionInternal");
                if (aSettingsType != null)
                {
                    //Use the internal static property to get an instance of the internal settings class.
                    //If the static instance isn't created allready the property will create it for us.
                    object anInstance = aSettingsType.InvokeMember("Section",
                        BindingFlags.Static | BindingFlags.GetProperty | BindingFlags.NonPublic, null, null,
                        new Object[] {});

                    if (anInstance != null)
                    {
                        //Locate the private bool field that tells the framework is unsafe header parsing should be allowed or not
                        FieldInfo aUseUnsafeHeaderParsing = aSettingsType.GetField("useUnsafeHeaderParsing",
                            BindingFlags.NonPublic | BindingFlags.Instance);
                        if (aUseUnsafeHeaderParsing != null)
                        {
                            aUseUnsafeHeaderParsing.SetValue(anInstance, enable);
                            return true;
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Enables the header parsing setting before asking the handler for intraday history. The
        /// history itself is delivered through other paths, so the method returns an empty string
        /// whenever it returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetIntraDayHistory(string ip, int port,int exch, string scripcode)
        {
               ToggleAllowUnsafeHeaderParsing(true);
           handler.GetIntraDayHistory(ip, port, exch,scripcode);
            return "";
            }
        #endregion
        #region Server Packet for Each Record Type

        /// <summary>
        /// The flag is cleared before disconnecting, so the subscribe and unsubscribe paths above
        /// stop queuing entries. Nothing happens when no handler exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Disconnect_FensatixBcast()
        {
                if (handler != null)
                {
                    IsFensatixConnected = false;
                 
                   handler.Disconnect();
                }
        }
        #endregion
        #region Delete Trades
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteMarketSummary_Fensatix(byte Exch, int GroupId, int ReportType)
        {
                // A GroupId of -1 means the default group, and it is sent as 100001. The same
                // substitution happens in RequestForMarketSummary_Fensatix, so the add and delete
                // requests match.
                if (GroupId == -1) { GroupId = 100001; }
                // Report types 0, 1 and 2 remove top traded, gainers and losers. Any other value
                // does nothing.
                switch (ReportType)
                {
                    case 0:
                        {
                            handler.DeleteTopTraded(Exch,GroupId.ToString());
                            break;
                        }
                    case 1:
                        {
                            handler.DeleteGainers(Exch,GroupId.ToString());
                            break;
                        }
                    case 2:
                        {
                            handler.DeleteLosers(Exch, GroupId.ToString());
                            break;
                        }
                }
        }
        #endregion
        #region Get Indices Values
        /// <summary>
        /// Each IndicesMasterList entry is "exchange,code". The first field is parsed as a
        /// TNewExchangesMO name or number, and its integer value is sent with the second field. A
        /// malformed entry throws out of this method and stops the remaining entries, because there
        /// is no try block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendRequestForIndices()
        {
                int i;
                for (i = 0; i < IndicesMasterList.Count; i ++)
                {
                    handler.AddScrip(((TNewExchangesMO)Enum.Parse(typeof(TNewExchangesMO), IndicesMasterList[i].Split(',')[0].ToString())).GetHashCode(), IndicesMasterList[i].Split(',')[1]);
                }
        }
        #endregion

        #region Get Spot Scrip Values
        /// <summary>
        /// Only acts when Fensatix broadcasting is on. With IQS this call does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RequestForSpotScrip(TNewExchangesMO Exchange, int ScripCode, bool AddScripToList)
        {
                if (IsBcastFensatix)
                {
                    if (AddScripToList)
                        handler.AddSpotScrip(Exchange.GetHashCode(), ScripCode.ToString());
                    else
                        handler.DeleteSpotScrip(Exchange.GetHashCode(), ScripCode.ToString());
                }
        }
        #endregion


        #region  Show Trend Chart

        /// <summary>
        /// this method invoked when the user chooses the view price trend
        /// we will read the history data from ACD broadcast server and
        /// fill the history trends for the user        
        /// </summary>
        /// <param name="Exch"></param>
        /// <param name="Code"></param>
        /// <param name="Name"></param>
        /// <param name="ChartPeriod"></param>
        /// <param name="Tag"></param>
        /// <param name="DockingState"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowChartFor(char Exch, int Code, string Name, char ChartPeriod, int Tag = -1, DockState DockingState = DockState.Document
            )
        {
            // Opens a chart for a scrip: history is requested from Fensatix first, then the scrip
            // is subscribed, then the window opens.
            int exchpos, scrippos;
            
            exchpos = IntellectExtensions.GetExchPosOnCode(Exch, Code);
            scrippos = ExchData[exchpos].LocateScripByCode(Code);
            // Unknown scrips open nothing and send no request.
            if (scrippos < 0) { return; }
            if (IsBcastFensatix) 
            {
                SendRequestForIntraDayHistory(exchpos, Exch, Code);
            }
             // The subscription goes through reference counting, so opening a chart for a scrip
             // already subscribed only raises its count.
             SendScripCodeToIQSIfSelective(Exch, Code, true);

            OpenChartWindow(Exch, Code, Name, ChartPeriod, Tag, exchpos, scrippos, this, DockingState);

        }

        #endregion

        #region Request For IntraDayHistory From Rest Api or Style 4 Server
        /// <summary>
        /// Picks the history code for Fensatix. NSEFO and NSECD scrips whose CPType matches use
        /// their joined SP codes, and all others use the exchange code. A reverse entry in
        /// historyScripCodes takes precedence over both.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendRequestForIntraDayHistory(int ExchPos, char Exch, int Code)
        {
            try
            {
                // ExchPos is read as a TNewExchangesIntellect value and converted to the
                // TNewExchangesMO exchange used by the handler.
                TNewExchangesMO fensatixotype = IntellectExtensions.ToMOExchange((TNewExchangesIntellect)ExchPos);
                string sc_code = "";
                if (fensatixotype == TNewExchangesMO.NSEFO || (fensatixotype == TNewExchangesMO.NSECD))
                {
                    IntellectExtensions.GetExchPosOnCode(Exch, Code);
                    int scrip_pos = ExchData[ExchPos].LocateByScripCode(Code);
                    // An unknown scrip on these exchanges sends no request.
                    if (scrip_pos == -1) { return; }
                    if (ExchData[ExchPos].ScripData[scrip_pos].CPType ==
                        Array.IndexOf(Constants.ArrayCPType, Interaction.Command().Replace("[", "")))
                    {
                        sc_code = ExchData[ExchPos].ScripData[scrip_pos].SPScripCode1.ToString() +
                                  ExchData[ExchPos].ScripData[scrip_pos].SPScripCode2.ToString();
                       // This records joined codes to exchange code so SendTickCacheHistory can
                       // resolve replies keyed by the joined codes. A later call with the same
                       // joined codes overwrites the entry.
                       SpreadScripCodeCollection[sc_code] = Code.ToString();
                       
                    }
                    else
                    {
                        sc_code = Code.ToString();
                    }


                }
                else { sc_code = Code.ToString();}

                // Searches historyScripCodes for any key whose value equals Code. With no match,
                // the default pair's Key is null and the computed sc_code is used instead.
                var spreadvalue = historyScripCodes.FirstOrDefault(p => p.Value == Code).Key;
                if (spreadvalue== null) { GetIntraDayHistory(Fensatix_IntraHistIp, Fensatix_IntraHistPort, fensatixotype.GetHashCode(), sc_code.ToString()); }
                else { GetIntraDayHistory(Fensatix_IntraHistIp, Fensatix_IntraHistPort, fensatixotype.GetHashCode(), spreadvalue); }
            
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }
        #endregion

        #region View Trend

        /// <summary>
        /// Clears CalledFrmTradeGuide before delegating, so a chart opened through this overload is
        /// not marked as coming from the trade guide. The chart period defaults to 'Z'.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowChartFor(TNewExchangesMO Exch_Mo, int Code, string Name, int Tag, DockState DockingState, char ChartPeriod = 'Z')
        {
            CalledFrmTradeGuide = false;
            ShowChartFor(Exch_Mo.GetDescription (), Code, Name, ChartPeriod, Tag, DockingState);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowChartFor(DockState DockingStyle)
        {
            if (scripSelectionForm.ShowDialog() != DialogResult.Yes)
                return;

            // The dialog must return Yes. A new-window choice passes Tag -2, otherwise -1, and the
            // other values come from the dialog's fields.
            if (scripSelectionForm.Newwindow)
                ShowChartFor(scripSelectionForm.FExch, scripSelectionForm.FCode, scripSelectionForm.FName, scripSelectionForm.DefaultChartPeriod, -2, DockingStyle);
            else
                ShowChartFor(scripSelectionForm.FExch, scripSelectionForm.FCode, scripSelectionForm.FName, scripSelectionForm.DefaultChartPeriod, -1, DockingStyle);
        }

        #endregion


        #region   User Request MarketSummary 

        /// <summary>
        /// Sends a 'y' market summary request to IQS. When IQS is disconnected nothing is sent or
        /// queued.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RequestForMarketSummary(char Exch, char ExchType, byte ReportType, byte GroupId)
        {
            TReqMarketSummaryRecord TReqMarketSummary = new TReqMarketSummaryRecord();
            try
            {
                if (Connection.isIQSConnected)
                {
                    TReqMarketSummary.Header.MsgType = 'y';

                    TReqMarketSummary.Header.MsgLen = (ushort)
                        (Marshal.SizeOf(typeof(TReqMarketSummaryRecord)) - Marshal.SizeOf(typeof(THeaderRecord)));

                    TReqMarketSummary.Exch = Exch;
                    TReqMarketSummary.ExchType = ExchType;
                    TReqMarketSummary.ReportType = ReportType;
                    TReqMarketSummary.GroupID = GroupId;

                    Connection.SendToIqs(IntellectExtensions.ToByteArray(TReqMarketSummary));
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }
        #endregion
        #region  Request For MarketSummary By Intellect Exchanges
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RequestForMarketSummary(TNewExchangesMO Exch_Mo, char ExchType, byte ReportType, byte GroupId)
        { RequestForMarketSummary(Exch_Mo.GetDescription(), ExchType, ReportType, GroupId); }
        #endregion

        #region Request For Market Summary Fensatix
        /// <summary>
        /// Records which exchange the gainer and loser request was for as the enum's integer value.
        /// Index -1 becomes 100001, matching DeleteMarketSummary_Fensatix. Report types 0, 1 and 2
        /// add top traded, gainers and losers, and any other type sends nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RequestForMarketSummary_Fensatix(TNewExchangesMO Exch_Mo, int Index, byte ReportType)
        {
                GainerLooserRequestedExch = Convert.ToInt32(Exch_Mo);
                if (Index==-1) { Index = 100001; }
                switch (ReportType)
                {
                    case 0:
                        {
                            handler.AddTopTraded(Convert.ToInt32(Exch_Mo),Index.ToString());
                            break;
                        }
                    case 1:
                        {
                            handler.AddGainers(Convert.ToInt32(Exch_Mo), Index.ToString());
                            break;
                        }
                    case 2:
                        {
                            handler.AddLosers(Convert.ToInt32(Exch_Mo), Index.ToString());
                            break;
                        }
                }

        }
        #endregion
       

        #region   User Request BidOffer Scrip

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RequestForBidOffer(char Exch, int Code)
        {
            TReqScripRecord ScripCode = new TReqScripRecord();
            try
            {
                /* this code couln fgure out whether OC is selected , iqs being used or ilymn*/
                bidOfferIndex += 1;
                // bidOfferIndex cycles 1, 2, 1, 2: starting from 0 it becomes 1, then 2, then 3
                // resets to 1. It advances even when IQS is disconnected.
                if (bidOfferIndex > 2) bidOfferIndex = 1;
                if (Connection.isIQSConnected)
                {
                    int exchpos = 0, scripPos = 0;
                    exchpos = IntellectExtensions.GetExchPosOnCode(Exch, Code);
                    scripPos = ExchData[exchpos].LocateByScripCode(Code);
                    // An unknown scrip skips the depth reset but still sends the request.
                    if (scripPos >= 0)
                    {
                        /*we updated the clinet side market depth before sending due to sometimes market is close 
                          IQS is not responding for make ussure market depth is diaplayed on the OC
                         */
                        for (int mi = 0; mi <= ExchData[exchpos].ScripData[scripPos].MBPArray.Length - 1; mi++)
                        {
                            ExchData[exchpos].ScripData[scripPos].MBPArray[mi].BidOrder = 0;
                            ExchData[exchpos].ScripData[scripPos].MBPArray[mi].BidRate = 0;
                            ExchData[exchpos].ScripData[scripPos].MBPArray[mi].BidQty = 0;
                            ExchData[exchpos].ScripData[scripPos].MBPArray[mi].OfferOrder = 0;
                            ExchData[exchpos].ScripData[scripPos].MBPArray[mi].OfferRate = 0;
                            ExchData[exchpos].ScripData[scripPos].MBPArray[mi].OfferQty = 0;
                        }
                    }
               


                    ScripCode.Header.MsgType = 'O';

                    ScripCode.Header.MsgLen = (ushort)(Marshal.SizeOf(typeof(TReqScripRecord)) -
                        Marshal.SizeOf(typeof(THeaderRecord)));

                    ScripCode.Exch = Exch;
                    ScripCode.Code = Code;
                    // The request is stored in slot bidOfferIndex - 1, so MyCustomScripArr holds
                    // the last two depth requests in slots 0 and 1.
                    MyCustomScripArr[bidOfferIndex - 1] = ScripCode;

                    Connection.SendToIqs(IntellectExtensions.ToByteArray(ScripCode));
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }
        #endregion

        #region Request For Market Depth Through Fensatix or IQS
        /// <summary>
        /// On Fensatix, depth is tracked in marketDepthScrips under "exchange value,code", and the
        /// scrip subscription is adjusted along with the depth request. Otherwise the character IQS
        /// overload handles it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RequestForBidOffer(TNewExchangesMO Exch_Mo, int Code, bool deleteScrip = false)
        {
            if (IsBcastFensatix)
            {
                try
                {
                    if (deleteScrip)
                    {
                        marketDepthScrips.Remove(Exch_Mo.GetHashCode() + "," + Code);
                        string depthCode = Code.ToString();
                        // For exchange values 2 and 3, a scrip whose CPType matches uses its
                        // joined SP codes as the depth code. All others use the plain code.
                        if (Exch_Mo.GetHashCode() == 2 || Exch_Mo.GetHashCode() == 3)
                        {
                            int exchpos = IntellectExtensions.GetExchPosOnCode(Exch_Mo.GetDescription(), Code);
                            int scrippos = ExchData[exchpos].LocateByScripCode(Code);
                            if (scrippos != -1 && ExchData[exchpos].ScripData[scrippos].CPType ==
                                Array.IndexOf(Constants.ArrayCPType, Interaction.Command().Replace("[", "")))
                                depthCode = ExchData[exchpos].ScripData[scrippos].SPScripCode1.ToString() +
                                            ExchData[exchpos].ScripData[scrippos].SPScripCode2.ToString();
                        }
                        handler.DeleteMarketDepth(Exch_Mo.GetHashCode(), depthCode);
                        // The depth is removed first, then the subscription count is dropped.
                        // Passing isSpot false routes this through reference counting.
                        SendScripCodeToIQSIfSelective(Exch_Mo, Code, false, false);
                    }
                    else
                    {
                        marketDepthScrips.Add(Exch_Mo.GetHashCode() + "," + Code);
                        // Subscribing happens before the depth request, so the scrip is counted
                        // even if building the depth code below throws.
                        SendScripCodeToIQSIfSelective(Exch_Mo, Code, true, false);
                        if (Exch_Mo.GetHashCode() == 2 || Exch_Mo.GetHashCode() == 3)
                        {
                            int exchpos, scrippos;
                            exchpos = IntellectExtensions.GetExchPosOnCode(Exch_Mo.GetDescription(), Code);
                            scrippos = ExchData[exchpos].LocateByScripCode(Code);
                            if (ExchData[exchpos].ScripData[scrippos].CPType ==
                                Array.IndexOf(Constants.ArrayCPType, Interaction.Command().Replace("[", "")))
                            {
                                handler.AddMarketDepth(Exch_Mo.GetHashCode(),
                                    ExchData[exchpos].ScripData[scrippos].SPScripCode1.ToString() +
                                    ExchData[exchpos].ScripData[scrippos].SPScripCode2.ToString());
                            }
                            else { handler.AddMarketDepth(Exch_Mo.GetHashCode(), Code.ToString()); }

                        }
                        else { handler.AddMarketDepth(Exch_Mo.GetHashCode(), Code.ToString()); }
                    }
                 
                }
                catch (Exception ex)
                {
                    ex.Log();
                }

            }
            else
            {
                RequestForBidOffer(Exch_Mo.GetDescription(), Code);
            }
        }

        #endregion


        #region Request For IntraDay History
        /// <summary>
        /// Starts an IQS intraday history request for one scrip. Only one scrip per exchange is
        /// tracked at a time through ReceivingHistoryDataFor. It returns true without sending when
        /// the target scrip's HistoryRecCnt is not -1. It returns false after sending a request, or
        /// after counting a repeat click while another scrip's history is still arriving.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool RequestForIdayTbtHistory(char Exch, int Code, int ExchPos, int ScripPos)
        {
            bool cannot_gethis = false;

            //if we are already getting data then we can't request history rather 
            //than compareing our request with previous request
            //if they r matching, do nothing (let use wait for history data that user is waitin for
            //if matching donot reset history array pointers and history arry size  those may be alterdy updated because we r getting history
            //if they dont match reset history array pointers and  also sizes
            //reset exchdataclass to tag we ae receing data for tis iscrip

            //may be this senario
            //frst packet windows shows pop up system busy trying to get data later bcz of CArray is already being used donot initilise hystorye；is data and history rec cnt-1
            //second sceanario
            //user clicks scrip1-> wait for history data then clicks scrip2->user gets pop up before scrip1 could complete, so ReceivingHistoryDataFor matches coparing that want vlaues reveived """MATCHED """ so u wait for data ..thats a bug but if last tick received is -1 and history recvcnt is -1 then its a hidden bug ,
            //along with that if user clicked cancel while system is receing history data ther would race condition between two threads resultingin many bugs , to aboid that we only set requesting to false by master thread
            //by changing tand approach to check if user clicked on cancel or not terreid will be checking for rquest false
            if (ExchData[ExchPos].ReceivingHistoryDataFor > -1)
            {
                // Another scrip's history is being received. A non-zero click count means an
                // earlier click was already turned away, so the old transfer is abandoned. Its
                // history is reset to -1 counts and tracking is cleared before the new request
                // below.
                if (ExchData[ExchPos].HistoryRepeatClickCnt > 0) //if user clicked on cancel button
                {
                    ExchData[ExchPos].ScripData[ExchData[ExchPos].ReceivingHistoryDataFor].HistoryTrades = null;
                    ExchData[ExchPos].ScripData[ExchData[ExchPos].ReceivingHistoryDataFor].HistoryRecCnt = -1;
                    ExchData[ExchPos].ScripData[ExchData[ExchPos].ReceivingHistoryDataFor].HistoryRcvdUptoCnt = -1;
                    ExchData[ExchPos].ReceivingHistoryDataFor = -1;
                    ExchData[ExchPos].HistoryRepeatClickCnt = 0;


                }
                else if (ExchData[ExchPos].ScripData[ExchData[ExchPos].ReceivingHistoryDataFor].HistoryRcvdUptoCnt == -1 &&
                         ExchData[ExchPos].ScripData[ExchData[ExchPos].ReceivingHistoryDataFor].HistoryRecCnt == -1)
                {
                    // The tracked scrip has neither a record count nor received records yet, so it
                    // is reset the same way and the new request proceeds.
                    ExchData[ExchPos].ScripData[ExchData[ExchPos].ReceivingHistoryDataFor].HistoryTrades = null;
                    ExchData[ExchPos].ScripData[ExchData[ExchPos].ReceivingHistoryDataFor].HistoryRecCnt = -1;
                    ExchData[ExchPos].ScripData[ExchData[ExchPos].ReceivingHistoryDataFor].HistoryRcvdUptoCnt = -1;
                    ExchData[ExchPos].ReceivingHistoryDataFor = -1;
                    ExchData[ExchPos].HistoryRepeatClickCnt = 0;
                }
                else if (ExchData[ExchPos].ScripData[ExchData[ExchPos].ReceivingHistoryDataFor].HistoryRcvdUptoCnt >= -1 &&
                         ExchData[ExchPos].ScripData[ExchData[ExchPos].ReceivingHistoryDataFor].HistoryRecCnt >= 0)
                {
                    // The transfer is in progress. The first click only sets the count to 1 and
                    // returns, and the next click takes the abandon branch above. Other count
                    // combinations fall through without any reset.
                    ExchData[ExchPos].HistoryRepeatClickCnt++;
                    return cannot_gethis;
                }

            }



            // A HistoryRecCnt of -1 means no history is held or pending for the target scrip. Any
            // other value returns true below.
            if (ExchData[ExchPos].ScripData[ScripPos].HistoryRecCnt == -1)
            {
                // UptoTime defaults to the exchange's last data time. When the scrip already has
                // trades, it is the DtTm of TradeArray[0] instead.
                int l_tim = ExchData[ExchPos].LastDataRecTime;
                if (ExchData[ExchPos].ScripData[ScripPos].TradeArrayUpto != -1)
                {
                    l_tim = ExchData[ExchPos].ScripData[ScripPos].TradeArray[0].DtTm;

                }

                TReqScripIntraDayHistoryVolRecord Req = new TReqScripIntraDayHistoryVolRecord();
                Req.Header.MsgType = 'r';
                Req.Header.MsgLen = (ushort)(Marshal.SizeOf(typeof(TReqScripIntraDayHistoryVolRecord)) - Marshal.SizeOf(typeof(THeaderRecord)));
                Req.Exch = Exch;
                Req.UptoTime = l_tim;
                Req.Code = Code;
                // Tracking below is set even when IQS is disconnected and no request goes out.
                if (Connection.isIQSConnected)
                {
                    Connection.SendToIqs(IntellectExtensions.ToByteArray(Req));     
                }


                // Marks this scrip as the one receiving history and resets the click counter for
                // the new transfer.
                ExchData[ExchPos].ReceivingHistoryDataFor = ScripPos;
                ExchData[ExchPos].HistoryRepeatClickCnt = 0;
            }
            else
            {
                cannot_gethis = true;
            }
            return cannot_gethis;
        }
 
        #endregion

    }
}
