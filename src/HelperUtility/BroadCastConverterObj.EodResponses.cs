/*
 * Decodes the server's end-of-day reply messages and routes their contents to the rest of the
 * application. Each handler takes a reply header and a raw payload and cuts the payload into
 * records of ReplyRecSize bytes. Most handlers get the record count from ReplyCnt, while the
 * feedback and intraday handlers derive it from ReplyLen / ReplyRecSize. The decoded records are
 * mapped into an AllReplyNewRecord array and then passed on in one or more ways: the reply event,
 * SignalsData or ExchData, properties such as URLs and contact details, files on disk, or
 * out-messages for TWS. Generated orders are also turned into SQL INSERT text, and the same text
 * is rebuilt from a day's CSV into PlacedOrders. Chart refreshes after daily and intraday data are
 * queued onto the first chart's UI thread.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Data;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;
using CoreFrameworkLibrary;
using Fensatix.QuickClient.Services;




using CommonTypes.EOD;
using System.Diagnostics.Eventing;
using System.Runtime.Remoting.Messaging;

namespace HelperUtility
{
    public partial class BroadCastConverterObj:
        INotifyPropertyChanged, QuickEvent
    {
        #region EOD Response Addition

        #region EODMessagesResponse
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleClientStockSelections(TEODReplyHeaderRecord replyHdr, byte[] payLoad)
        {
            // The first ReplyLen bytes of the payload go into a buffer that starts at size 1 and
            // grows on write. Each Read then fills the reusable record buffer with the next
            // ReplyRecSize bytes, which are mapped to a struct.
            byte[] buffer = new byte[replyHdr.ReplyRecSize];
            AllReplyNewRecord[] eodReply = new AllReplyNewRecord[replyHdr.ReplyCnt];
            IBuffer msg = new IBuffer(1);
            msg.WriteAndExtend(payLoad, replyHdr.ReplyLen);
            for (int index = 0; index < replyHdr.ReplyCnt; ++index)
            {
                msg.Read(buffer, replyHdr.ReplyRecSize);
                eodReply[index].TGSClientStockSelection = buffer.ToStructure<TGSClientStockSelection>();

                // The rate and target checks are independent, so a selection with both set goes
                // through both ApplyStrikeRates and ApplyStrikeTargets. A selection with all four
                // values at zero or below is only passed on in the reply event.
                if (eodReply[index].TGSClientStockSelection.BuyStrikeRate > 0 || eodReply[index].TGSClientStockSelection.SellStrikeRate > 0)
                {
                    ApplyStrikeRates(eodReply[index].TGSClientStockSelection);
                }

                if (eodReply[index].TGSClientStockSelection.BuyStrikeTarget > 0 || eodReply[index].TGSClientStockSelection.SellStrikeTarget > 0)
                {
                    ApplyStrikeTargets(eodReply[index].TGSClientStockSelection);
                }
            }
            RaiseReplyEvent(replyHdr, eodReply);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleClientFeedback(TEODReplyHeaderRecord replyHdr, byte[] payLoad)
        {
            // The count comes from the payload length rather than ReplyCnt, and the division
            // truncates. For example, a ReplyLen of 250 with 100-byte records gives 2 records and
            // leaves the last 50 bytes unread. A ReplyRecSize of zero throws
            // DivideByZeroException.
            int feedbackCount = replyHdr.ReplyLen / replyHdr.ReplyRecSize; ;
            byte[] buffer = new byte[replyHdr.ReplyRecSize];
            AllReplyNewRecord[] eodReply = new AllReplyNewRecord[feedbackCount];
            IBuffer msg = new IBuffer(1);
            msg.WriteAndExtend(payLoad, replyHdr.ReplyLen);
            for (int index = 0; index < feedbackCount; ++index)
            {
                msg.Read(buffer, replyHdr.ReplyRecSize);
                eodReply[index].TGSClientFeedback = buffer.ToStructure<TGSClientFeedback>();
            }
            RaiseReplyEvent(replyHdr, eodReply);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleTradeGuideSignals(TEODReplyHeaderRecord replyHdr, byte[] payLoad)
        {
            try
            {
                // The five SignalsData slots are reset through Create on every call, before any
                // record is read, so each batch starts from fresh strategy state.
                SignalsData[0].Create(63);
                SignalsData[1].Create(64);
                SignalsData[2].Create(65);
                SignalsData[3].Create(66);
                SignalsData[4].Create(67);

                byte[] buffer = new byte[replyHdr.ReplyRecSize];
                AllReplyNewRecord[] eodReply = new AllReplyNewRecord[replyHdr.ReplyCnt];
                string strMsgsID;
                string flag;
                int time;
                List<object> Strategy_Create = new List<object>();
                IBuffer msg = new IBuffer(1);
                msg.WriteAndExtend(payLoad, replyHdr.ReplyLen);
                for (int index = 0; index < replyHdr.ReplyCnt; ++index)
                {
                    msg.Read(buffer, replyHdr.ReplyRecSize);
                    eodReply[index].TradeGuideSignalRec = buffer.ToStructure<TradeGuideSignalRecord>();

                    // A record is skipped only when the subscription has the CC certificate and
                    // the record's Exch is 78. Skipped entries still appear in the raised reply
                    // array, as decoded.
                    if (!this.SubscriptionStatus.HasCCCertificate || eodReply[index].TradeGuideSignalRec.Exch != 78)
                    {
                        // In this handler the strategy slot is chosen by each record's Reserved2,
                        // not by the reply type. The bool returned by
                        // ProcessTradeGuideSignalRecord is ignored, so every record that is not
                        // skipped produces an order-parameter object.
                        this.SignalsData[eodReply[index].TradeGuideSignalRec.Reserved2.GetStrategyPosOnType()].ProcessTradeGuideSignalRecord(ref eodReply[index].TradeGuideSignalRec);

                        strMsgsID = ProcessTradeGuideSignal(eodReply[index].TradeGuideSignalRec.Reserved2, eodReply[index].TradeGuideSignalRec, out time, out flag);

                        object Create_object = BuildOrderParams(eodReply[index].TradeGuideSignalRec.Reserved2, (char)eodReply[index].TradeGuideSignalRec.Exch, eodReply[index].TradeGuideSignalRec.Code, strMsgsID, time, flag);
                        Strategy_Create.Add(Create_object);
                    }
                }
                // The objects are collected and sent as one TGSSignals out-message after the reply
                // event. Any exception, including a bad strategy position, is logged and stops the
                // rest of the batch.
                RaiseReplyEvent(replyHdr, eodReply);
                RaiseOutMsgEventForTWS(TNewMsgTypeOut.TGSSignals, Strategy_Create);
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleSh1Records(TEODReplyHeaderRecord replyHdr, byte[] payLoad)
        {
            // No reply event is raised here. Each record is handed straight to the ExchData entry
            // for its exchange and code, and records whose position resolves to a negative value
            // are dropped.
            int recordCount = replyHdr.ReplyCnt;
            byte[] buffer = new byte[replyHdr.ReplyRecSize];
            IBuffer msg = new IBuffer(1);
            msg.WriteAndExtend(payLoad, replyHdr.ReplyLen);
            for (int index = 0; index < recordCount; ++index)
            {
                msg.Read(buffer, replyHdr.ReplyRecSize);
                SH1Record sh1Rec = buffer.ToStructure<SH1Record>();
                int exchPos = IntellectExtensions.GetExchPosOnCode((char)sh1Rec.Exch, sh1Rec.ExchCode);
                if (exchPos >= 0)
                {
                    ExchData[exchPos].ProcessSH1Rec(sh1Rec, false, null, false);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleTradeGuideSignalsByType(TEODReplyHeaderRecord replyHdr, byte[] payLoad)
        {
            byte[] buffer = new byte[replyHdr.ReplyRecSize];
            AllReplyNewRecord[] eodReply = new AllReplyNewRecord[replyHdr.ReplyCnt];
            int time;
            string flag;
            IBuffer msg = new IBuffer(1);
            msg.WriteAndExtend(payLoad, replyHdr.ReplyLen);
            for (int index = 0; index < replyHdr.ReplyCnt; ++index)
            {
                msg.Read(buffer, replyHdr.ReplyRecSize);
                eodReply[index].TradeGuideSignalRec = buffer.ToStructure<TradeGuideSignalRecord>();

                if (!this.SubscriptionStatus.HasCCCertificate || eodReply[index].TradeGuideSignalRec.Exch != 78)
                {
                    // Unlike HandleTradeGuideSignals, the slot comes from the header's ReplyType.
                    // An out-message is sent per record, and only when
                    // ProcessTradeGuideSignalRecord returns true.
                    if (this.SignalsData[replyHdr.ReplyType.GetStrategyPosOnType()].ProcessTradeGuideSignalRecord(ref eodReply[index].TradeGuideSignalRec))
                    {
                        flag = "";
                        string strMsgsID = ProcessTradeGuideSignal(replyHdr.ReplyType, eodReply[index].TradeGuideSignalRec, out time, out flag);
                        object Strategy = BuildOrderParams(replyHdr.ReplyType, (char)eodReply[index].TradeGuideSignalRec.Exch, eodReply[index].TradeGuideSignalRec.Code, strMsgsID, time, flag);
                        RaiseOutMsgEventForTWS(TNewMsgTypeOut.TGSSignals, Strategy);
                    }
                }
            }
            RaiseReplyEvent(replyHdr, eodReply);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleChatSignal(TEODReplyHeaderRecord replyHdr, byte[] payLoad)
        {
            AllReplyNewRecord[] eodReply = new AllReplyNewRecord[1];
            // The whole payload is mapped as a single record, with no IBuffer and no use of
            // ReplyLen or ReplyRecSize.
            eodReply[0].ChatSignalRec = payLoad.ToStructure<ChatSignalMessageRecord>();
            RaiseReplyEvent(replyHdr, eodReply);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleGeneratedOrders(TEODReplyHeaderRecord replyHdr, byte[] payLoad)
        {
            byte[] buffer = new byte[replyHdr.ReplyRecSize];
            AllReplyNewRecord[] eodReply = new AllReplyNewRecord[replyHdr.ReplyCnt];
            IBuffer msg = new IBuffer(1);
            msg.WriteAndExtend(payLoad, replyHdr.ReplyLen);
            for (int index = 0; index < replyHdr.ReplyCnt; ++index)
            {
                msg.Read(buffer, replyHdr.ReplyRecSize);
                eodReply[index].GeneratedOrders = buffer.ToStructure<TEODOpportunityGeneratedOrder>();
            }
            RaiseReplyEvent(replyHdr, eodReply);

            // Only reply type 150 produces an OppGenOrders message, and it is built from the first
            // decoded record alone. With a ReplyCnt of zero, the [0] read throws.
            if (replyHdr.ReplyType == 150)
            {
                Byte Exchange_Code = eodReply[0].GeneratedOrders.ExchangeCode;
                int ireservedInts = eodReply[0].GeneratedOrders.ScripCode;
                string Unique_Order_ID = new String(eodReply[0].GeneratedOrders.UniqueOrderId).Trim();
                int order_Quantity = eodReply[0].GeneratedOrders.OrderQty;
                float Suggested_Price = eodReply[0].GeneratedOrders.SuggestedPrice;
                int Last_Modified_Time = eodReply[0].GeneratedOrders.LastModifiedTime;
                string BuySell;
                // Any side byte other than 'B' is written as "S".
                if (eodReply[0].GeneratedOrders.BuyOrSell == 'B')
                    BuySell = "B";
                else
                    BuySell = "S";
                string message = GetOppGenOrderString(Exchange_Code, ireservedInts, Unique_Order_ID, order_Quantity, Suggested_Price, Last_Modified_Time, BuySell, eodReply[0].GeneratedOrders.Price, eodReply[0].GeneratedOrders.DiscQty, eodReply[0].GeneratedOrders.ProductType, new string(eodReply[0].GeneratedOrders.ClientCode), new string(eodReply[0].GeneratedOrders.OrderNo));
                RaiseOutMsgEventForTWS(TNewMsgTypeOut.OppGenOrders, message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetOppGenOrderString(Byte Exchcode, int Scripcode, string UniqueOrdid, int OrdQty, float SuggestedPrice, int LastModTime, string BuySell, float Price, int DiscQty, int ProductType, string Clientcode, string OrderNo)
        {
            // Text values are trimmed, have their single quotes doubled and are wrapped in quotes.
            // Numeric values are interpolated bare, so the floats are formatted with the current
            // culture. TRADE_TIME is filled with the database's sysdate.
            return 
                $"INSERT INTO OPPORTUNITY_GENERATED_ORDERS(Exchcode, Scripcode, UNIQUE_ORDER_ID, ORDER_QTY,  SUGGESTED_PRICE, LAST_MODIFIED_TIME, BUY_OR_SELL, PRICE, DISC_QTY, PRODUCT_TYPE, CLIENTCODE, ORDER_NO, TRADE_TIME) VALUES ({Exchcode}, {Scripcode}, '{EscapeSqlLiteral(UniqueOrdid.Trim())}', {OrdQty}, {SuggestedPrice}, {LastModTime}, '{EscapeSqlLiteral(BuySell)}', {Price}, {DiscQty}, {ProductType}, '{EscapeSqlLiteral(Clientcode.Trim())}', '{EscapeSqlLiteral(OrderNo.Trim())}', sysdate);";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetOppGenOrderString(string Exchcode, string Scripcode, string UniqueOrdid, string OrdQty, string SuggestedPrice, string LastModTime, string BuySell, string Price, string DiscQty, string ProductType, string Clientcode, string OrderNo)
        {
            // This string overload puts every numeric argument into the SQL unquoted and
            // unchanged, so callers must pass text that is already a valid SQL number.
            // LoadPlacedOrders passes the CSV fields as read.
            return
                $"INSERT INTO OPPORTUNITY_GENERATED_ORDERS(Exchcode, Scripcode, UNIQUE_ORDER_ID, ORDER_QTY,  SUGGESTED_PRICE, LAST_MODIFIED_TIME, BUY_OR_SELL, PRICE, DISC_QTY, PRODUCT_TYPE, CLIENTCODE, ORDER_NO, TRADE_TIME) VALUES ({Exchcode}, {Scripcode}, '{EscapeSqlLiteral(UniqueOrdid.Trim())}', {OrdQty}, {SuggestedPrice}, {LastModTime}, '{EscapeSqlLiteral(BuySell)}', {Price}, {DiscQty}, {ProductType}, '{EscapeSqlLiteral(Clientcode.Trim())}', '{EscapeSqlLiteral(OrderNo.Trim())}', sysdate);";
        }

        private static string EscapeSqlLiteral(string value)
        {
            // A null value returns null, which interpolates as empty text between the quotes. For
            // example, O'Neil becomes O''Neil.
            return value == null ? null : value.Replace("'", "''");
        }

        #region Write2InterApp
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write2File4TWS(string message)
        {
            OppGenLogger.WriteLog("AWACS: AWS App:Msg" + message, CoreFrameworkLibrary.Interfaces.LogType.General);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteErrorLog4TWS(string message)
        {
            message.Log();
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadPlacedOrders()
        {
            string folderpath = CoreFrameworkLibrary.FrameworkUtils.ApplicationLogPath;
            string csvPath;
            string[] readText;
            // The file sits in a subfolder of the log path named for today's date in dd-MM-yyyy
            // form. If there is no file for today, PlacedOrders is left as it is.
            csvPath = folderpath + DateTime.Now.ToString("dd-MM-yyyy") + @"\OppGenMsgReply_FutureCheck.CSV";
            if (!File.Exists(csvPath))
                return;
            readText = File.ReadAllLines(csvPath);

            for (int i = 0; i < readText.Length; i++)
            {
                // Lines containing "Visual Studio Enterprise" or the "UNIQUE_ORDER_ID" column
                // header are skipped, as are lines with fewer than 14 '~'-separated fields.
                if (readText[i].Contains("Visual Studio Enterprise") == false && readText[i].Contains("UNIQUE_ORDER_ID") == false)
                {
                    string[] OppGenMsgRec;
                    OppGenMsgRec = readText[i].Split('~');
                    if (OppGenMsgRec.Length >= 14)
                    {
                        // For example, fields[4] = "U1" and fields[7] = "93015" give the key
                        // "U1#93015".
                        string key = OppGenMsgRec[4] + "#" + OppGenMsgRec[7]; //Key is UNIQUE_ORDER_ID + LAST_MODIFIED_TIME
                        if (!PlacedOrders.ContainsKey(key))
                        {
                            // Fields 2 through 13 map in order to the twelve columns of the string
                            // overload of GetOppGenOrderString. When a key repeats, the first
                            // line's SQL is kept and the repeat is only written to the error log.
                            PlacedOrders.Add(key, GetOppGenOrderString(OppGenMsgRec[2], OppGenMsgRec[3], OppGenMsgRec[4], OppGenMsgRec[5], OppGenMsgRec[6], OppGenMsgRec[7], OppGenMsgRec[8], OppGenMsgRec[9], OppGenMsgRec[10], OppGenMsgRec[11], OppGenMsgRec[12], OppGenMsgRec[13]));
                        }
                        else
                            WriteErrorLog4TWS("Key for Opp gen order already present in Dict" + key);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleChatSignalAndLog(TEODReplyHeaderRecord replyHdr, byte[] payLoad)
        {
            AllReplyNewRecord[] eodReply = new AllReplyNewRecord[1];
            // The reply event fires before the record is formatted, logged and sent as an AWACS
            // message.
            eodReply[0].ChatSignalRec = payLoad.ToStructure<ChatSignalMessageRecord>();
            RaiseReplyEvent(replyHdr, eodReply);
            // The fields are joined with '~' in this order: Reserved, Exch, Code, Signal, Rate,
            // MsgString. Signal and MsgString are cut to their own length fields before being
            // trimmed.
            string Data_RevievedFRomServer = (eodReply[0].ChatSignalRec.Reserved) + "~" + (eodReply[0].ChatSignalRec.Exch) + "~" + (eodReply[0].ChatSignalRec.Code) + "~" + (new string(eodReply[0].ChatSignalRec.Signal, 0, eodReply[0].ChatSignalRec.SignalLength).Trim()) + "~" + (eodReply[0].ChatSignalRec.Rate) + "~" + (new string(eodReply[0].ChatSignalRec.MsgString, 0, eodReply[0].ChatSignalRec.MsgStringLength).Trim());
            @"LogData_FromServerToApplication".Log("AWSLOG:--------------------------------", Data_RevievedFRomServer, "Time:--------------------------------" + DateTime.Now.ToString());
            RaiseOutMsgEventForTWS(TNewMsgTypeOut.AWACS_MESSAGE, Data_RevievedFRomServer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleChattingMessages(TEODReplyHeaderRecord replyHdr, byte[] payLoad)
        {
            byte[] buffer = new byte[replyHdr.ReplyRecSize];
            AllReplyNewRecord[] eodReply = new AllReplyNewRecord[1];
            IBuffer msg = new IBuffer(1);
            msg.WriteAndExtend(payLoad, replyHdr.ReplyLen);
            // The reply has two parts: a fixed ChatMessage header of ReplyRecSize bytes, then
            // MsgLen bytes of ASCII text, read in that order from the same buffer.
            msg.Read(buffer, replyHdr.ReplyRecSize);
            eodReply[0].ChattingMessages = buffer.ToStructure<ChatMessage>();
            buffer = new byte[eodReply[0].ChattingMessages.MsgLen];
            msg.Read(buffer, eodReply[0].ChattingMessages.MsgLen);
            eodReply[0].Msg = Encoding.ASCII.GetString(buffer);

            // Each message is appended as one '~'-joined line to a daily file under BinPath named
            // yyyyMMdd.txt. The line holds "200", the send time, the local Windows user, the
            // trimmed FEUserID and the text.
            string easyChatString = "200" + "~" + eodReply[0].ChattingMessages.sendTime.ToDateTime().ToString("yyyy-MM-dd hh:mm:ss") + "~" + Environment.UserName + "~" + new string(replyHdr.FEUserID).Trim() + "~" + eodReply[0].Msg;
            File.AppendAllText(BinPath + DateTime.Now.ToString("yyyyMMdd") + ".txt", easyChatString + Environment.NewLine);

            RaiseReplyEvent(replyHdr, eodReply);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleColourfulCharts(TEODReplyHeaderRecord replyHdr, byte[] payLoad)
        {
            IBuffer msg = new IBuffer(1);
            msg.WriteAndExtend(payLoad, replyHdr.ReplyLen);

            AllReplyNewRecord[] eodReply = new AllReplyNewRecord[0];
            byte[] buffer1 = new byte[Marshal.SizeOf(typeof(ColorfulChartsCompleteRecord))];
            byte[] buffer2 = new byte[Marshal.SizeOf(typeof(ColorFulChartsDetailRec))];
            int rc;

            // The loop reads until the buffer is empty, so the number of groups comes from the
            // data alone. Each group is one complete record followed by Count detail records. A
            // Count of 3, for example, reads three ColorFulChartsDetailRec blocks before the next
            // complete record.
            while (msg.BufUsed > 0)
            {
                msg.Read(buffer1, Marshal.SizeOf(typeof(ColorfulChartsCompleteRecord)));
                rc = eodReply.Length;
                // The array grows by one for each group. It is never raised as a reply, and each
                // group is handed to its strategy's SignalsData slot as soon as it is read.
                Array.Resize(ref eodReply, rc + 1);

                eodReply[rc].ColourfulChartsReply.ColourfulChartCompleteRec = buffer1.ToStructure<ColorfulChartsCompleteRecord>();
                eodReply[rc].ColourfulChartsReply.ColourfulChartDetailRec = new ColorFulChartsDetailRec[eodReply[rc].ColourfulChartsReply.ColourfulChartCompleteRec.Count];

                for (int counter = 0; counter < eodReply[rc].ColourfulChartsReply.ColourfulChartCompleteRec.Count; counter++)
                {
                    msg.Read(buffer2, Marshal.SizeOf(typeof(ColorFulChartsDetailRec)));
                    eodReply[rc].ColourfulChartsReply.ColourfulChartDetailRec[counter] = buffer2.ToStructure<ColorFulChartsDetailRec>();
                }

                SignalsData[eodReply[rc].ColourfulChartsReply.ColourfulChartCompleteRec.StrategyType.GetStrategyPosOnType()].ProcessStrategySignalRecord(eodReply[rc].ColourfulChartsReply.ColourfulChartCompleteRec, eodReply[rc].ColourfulChartsReply.ColourfulChartDetailRec);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleEodLastDate(TEODReplyHeaderRecord replyHdr, byte[] payLoad)
        {
            byte[] buffer = new byte[replyHdr.ReplyRecSize];
            AllReplyNewRecord[] eodReply = new AllReplyNewRecord[replyHdr.ReplyCnt];
            IBuffer msg = new IBuffer(1);
            msg.WriteAndExtend(payLoad, replyHdr.ReplyLen);
            for (int index = 0; index < replyHdr.ReplyCnt; ++index)
            {
                msg.Read(buffer, replyHdr.ReplyRecSize);
                eodReply[index].EODLastDates = buffer.ToStructure<TEODLastDateRecord>();
            }
            // Only the first record's ExchDate is kept, so the reply must hold at least one
            // record.
            EODLastDataDate = eodReply[0].EODLastDates.ExchDate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleCorpActions(TEODReplyHeaderRecord replyHdr, byte[] payLoad)
        {
            byte[] buffer = new byte[replyHdr.ReplyRecSize];
            AllReplyNewRecord[] eodReply = new AllReplyNewRecord[replyHdr.ReplyCnt];
            IBuffer msg = new IBuffer(1);
            msg.WriteAndExtend(payLoad, replyHdr.ReplyLen);
            for (int index = 0; index < replyHdr.ReplyCnt; ++index)
            {
                msg.Read(buffer, replyHdr.ReplyRecSize);
                eodReply[index].EODCorpActRecords = buffer.ToStructure<TEODCorpActReplyRecord>();
            }

            // The replies are processed before LoadCorpAct runs.
            processEodCorpActReplyRecord(replyHdr, eodReply);
            LoadCorpAct();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleEodData(TEODReplyHeaderRecord replyHdr, byte[] payLoad)
        {
            string ScripName = "";
            byte[] buffer = new byte[replyHdr.ReplyRecSize];
            AllReplyNewRecord[] eodReply = new AllReplyNewRecord[replyHdr.ReplyCnt];
            IBuffer msg = new IBuffer(1);
            msg.WriteAndExtend(payLoad, replyHdr.ReplyLen);
            for (int index = 0; index < replyHdr.ReplyCnt; ++index)
            {
                msg.Read(buffer, replyHdr.ReplyRecSize);
                eodReply[index].EODDataReplyRec = buffer.ToStructure<TEODDataReplyRecord>();
            }

            // The records are written to the EOD file before the pending flag is cleared.
            WriteEodFile(replyHdr, eodReply);
            eodRequestPending = false;

            // When the exchange and scrip match the last request, the cached lastScripName is
            // used. Otherwise the name is looked up in ExchData, which requires the exchange to
            // resolve to a valid index.
            if (replyHdr.EODRplyHdr.Exch == lastExchange && replyHdr.EODRplyHdr.ScripCode == lastScripCode)
            {
                ScripName = lastScripName;
            }
            else
            {
                int exchPos = IntellectExtensions.GetExchPosOnCode(replyHdr.EODRplyHdr.Exch, replyHdr.EODRplyHdr.ScripCode);
                ScripName = ExchData[exchPos].GetScripNameByCode(replyHdr.EODRplyHdr.ScripCode).ToString();
            }

            if (!AwaitingChartsConnection)
            {
                // Refreshed on the charts' thread: this runs on the link's, and a chart's labels set
                // from here lay out and measure their text in GDI+ while that thread paints (under
                // Mono a native crash).
                if (ChartList.Count > 0)
                    ChartList[0].BeginInvoke(new Action<char, int, string>(RefreshEodCharts), replyHdr.EODRplyHdr.Exch, replyHdr.EODRplyHdr.ScripCode, ScripName);
            }
            else
            {
                // AwaitingChartsConnection is true in this branch, so the negation clears it and
                // the next reply refreshes the charts. The LIMITED notice is shown over
                // PendingChart only when CallLimitedIntraProperty is set.
                AwaitingChartsConnection = !AwaitingChartsConnection;
                if (CallLimitedIntraProperty)
                {
                    MessageBox.Show(this.PendingChart, "This is a LIMITED Function", "R68 Data Capability", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleIntradayReply(TEODReplyHeaderRecord replyHdr, byte[] payLoad)
        {
            // As in HandleClientFeedback, the count is ReplyLen divided by ReplyRecSize,
            // truncated. SaveIntraDayFile repeats the same division.
            int recCount = replyHdr.ReplyLen / replyHdr.ReplyRecSize;
            string ScripName = "";
            byte[] buffer = new byte[replyHdr.ReplyRecSize];
            AllReplyNewRecord[] eodReply = new AllReplyNewRecord[recCount];
            IBuffer msg = new IBuffer(1);
            msg.WriteAndExtend(payLoad, replyHdr.ReplyLen);
            for (int index = 0; index < recCount; ++index)
            {
                msg.Read(buffer, replyHdr.ReplyRecSize);
                eodReply[index].EODIntraDayRep = buffer.ToStructure<TEODIntraDayReply>();
            }
            // The file is saved while AwaitingChartsConnection still holds its old value, because
            // SaveIntraDayFile uses that flag to decide whether to delete the existing file.
            SaveIntraDayFile(replyHdr, eodReply);
            this.intraRequestSent = false;
            // The strategy window's intraday load goes on once the scrip's bars are in.
            if (StrategyForm_Instance != null)
                StrategyForm_Instance.ProcessIQSData(replyHdr.EODRplyHdr.Exch, replyHdr.EODRplyHdr.ScripCode);

            if (replyHdr.EODRplyHdr.Exch == lastExchange && replyHdr.EODRplyHdr.ScripCode == lastScripCode)
            {
                ScripName = lastScripName;
            }
            else
            {
                int exchPos = IntellectExtensions.GetExchPosOnCode(replyHdr.EODRplyHdr.Exch, replyHdr.EODRplyHdr.ScripCode);
                ScripName = ExchData[exchPos].GetScripNameByCode(replyHdr.EODRplyHdr.ScripCode).ToString();
            }

            if (!AwaitingChartsConnection)
            {
                // On the charts' thread, as the daily charts above.
                if (ChartList.Count > 0)
                    ChartList[0].BeginInvoke(new Action<char, int, string>(Show7DIntraday_1), replyHdr.EODRplyHdr.Exch, replyHdr.EODRplyHdr.ScripCode, ScripName);
            }
            else
            {
                // This branch runs only while the flag is set, so the flag is cleared here, as in
                // HandleEodData.
                AwaitingChartsConnection = !AwaitingChartsConnection;
                if (CallLimitedIntraProperty)
                {
                    MessageBox.Show(this.PendingChart, "This is a LIMITED Function", "R68 Data Capability", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleEmptyReply(TEODReplyHeaderRecord replyHdr, byte[] payLoad)
        {
            // ReplyCnt default records are raised and the payload is never read, so listeners get
            // only the header and the count.
            AllReplyNewRecord[] eodReply = new AllReplyNewRecord[replyHdr.ReplyCnt];
            RaiseReplyEvent(replyHdr, eodReply);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleTgsContacts(TEODReplyHeaderRecord replyHdr, byte[] payLoad)
        {
            byte[] buffer = new byte[replyHdr.ReplyRecSize];
            AllReplyNewRecord[] eodReply = new AllReplyNewRecord[replyHdr.ReplyCnt];
            IBuffer msg = new IBuffer(1);
            msg.WriteAndExtend(payLoad, replyHdr.ReplyLen);
            for (int index = 0; index < replyHdr.ReplyCnt; ++index)
            {
                msg.Read(buffer, replyHdr.ReplyRecSize);
                eodReply[index].TGSContactDetails = buffer.ToStructure<TEODTGSContactRecord>();
            }

            // Only the first record is used. The phone and email char arrays are cut to their
            // length fields, so any padding past those lengths is dropped.
            TGSPhoneNumbers = new string(eodReply[0].TGSContactDetails.TGSPhoneNumbers, 0, eodReply[0].TGSContactDetails.TGSPhoneLength);
            TGSEMail = new string(eodReply[0].TGSContactDetails.TGSEmail, 0, eodReply[0].TGSContactDetails.TGSEmailLength);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleTgsNews(TEODReplyHeaderRecord replyHdr, byte[] payLoad)
        {
            byte[] buffer = new byte[replyHdr.ReplyRecSize];
            AllReplyNewRecord[] eodReply = new AllReplyNewRecord[replyHdr.ReplyCnt];
            IBuffer msg = new IBuffer(1);
            msg.WriteAndExtend(payLoad, replyHdr.ReplyLen);
            for (int index = 0; index < replyHdr.ReplyCnt; ++index)
            {
                msg.Read(buffer, replyHdr.ReplyRecSize);
                eodReply[index].TGSNewsRec = buffer.ToStructure<TEODTGSNewsRecord>();
            }

            // Each link is replaced only when its char array is non-null and non-empty. Otherwise
            // the property keeps its earlier value, and the text is cut to the matching length
            // field.
            if (eodReply[0].TGSNewsRec.TGSNewsUrl != null && eodReply[0].TGSNewsRec.TGSNewsUrl.Length > 0)
            {
                StockNewsURL = new string(eodReply[0].TGSNewsRec.TGSNewsUrl, 0, eodReply[0].TGSNewsRec.TGSNewsLength);
            }

            if (eodReply[0].TGSNewsRec.TGSFilterEditorUrl != null && eodReply[0].TGSNewsRec.TGSFilterEditorUrl.Length > 0)
            {
                FilterHelpHyperLink = new string(eodReply[0].TGSNewsRec.TGSFilterEditorUrl, 0, eodReply[0].TGSNewsRec.TGSFilterEditorLength);
            }

            if (eodReply[0].TGSNewsRec.TGSServiceRequestUrl != null && eodReply[0].TGSNewsRec.TGSServiceRequestUrl.Length > 0)
            {
                ServiceReqHyperLink = new string(eodReply[0].TGSNewsRec.TGSServiceRequestUrl, 0, eodReply[0].TGSNewsRec.TGSServiceRequestLength);
            }

            if (eodReply[0].TGSNewsRec.TGSWenibarUrl != null && eodReply[0].TGSNewsRec.TGSWenibarUrl.Length > 0)
            {
                WebinarHyperLink = new string(eodReply[0].TGSNewsRec.TGSWenibarUrl, 0, eodReply[0].TGSNewsRec.TGSWenibarLength);
            }

            if (eodReply[0].TGSNewsRec.TGSGuideUrl != null && eodReply[0].TGSNewsRec.TGSGuideUrl.Length > 0)
            {
                TGSGuideHyperLink = new string(eodReply[0].TGSNewsRec.TGSGuideUrl, 0, eodReply[0].TGSNewsRec.TGSGuideLength);
            }

            if (eodReply[0].TGSNewsRec.TGSNewsNImpactUrl != null && eodReply[0].TGSNewsRec.TGSNewsNImpactUrl.Length > 0)
            {
                NewImpactHyperLink = new string(eodReply[0].TGSNewsRec.TGSNewsNImpactUrl, 0, eodReply[0].TGSNewsRec.TGSNewsNImpactLength);
            }            
        }

        #endregion // EODMessageResponse
        #region *****************Save Intraday Files to Disk

        //----------comes from server and created file on disk------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveIntraDayFile(TEODReplyHeaderRecord replyHdr, AllReplyNewRecord[] eodReply)
        {
            FileStream f;
            // While a chart connection is awaited, any existing file for the scrip is deleted so
            // the new data replaces it. At other times the records are appended after the file's
            // current end.
            string fname = IntellectExtensions.MakeIntradayFileName(replyHdr.EODRplyHdr.Exch, replyHdr.EODRplyHdr.ScripCode);
            if (this.AwaitingChartsConnection && System.IO.File.Exists(fname))
            {
                System.IO.File.Delete(fname);
            }
            if (System.IO.File.Exists(fname))
            {
                f = new FileStream(fname, FileMode.Open, FileAccess.ReadWrite);
                f.Seek(0, SeekOrigin.End);
            }
            else
            {
                f = new FileStream(fname, FileMode.Create, FileAccess.ReadWrite);
            }
            int recCount = replyHdr.ReplyLen / replyHdr.ReplyRecSize;
            for (int index = 0; index < recCount; ++index)
                f.Write(eodReply[index].EODIntraDayRep.ToByteArray(), 0, replyHdr.ReplyRecSize);
            // The stream is flushed and closed only on the success path. If a write throws, Close
            // is not reached.
            f.Flush();
            f.Close();
        }
        #endregion // Save Intraday Files to Disk
        #endregion

    }

}
