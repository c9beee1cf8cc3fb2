/*
 * Owns the broadcast connection through one shared BroadCastConverterObj and turns its callbacks
 * into queued record batches. Constructing the singleton creates the DataReceived queue and the
 * converter, then loads the master file. SendClientInfoToIQS builds the client-info record, picks
 * a UDP, multicast or TCP connection, and registers DataOutDelegate as the converter's callback.
 * That callback enqueues good batches into DataReceived, reloads masters when asked to and reports
 * connection changes. The remaining methods pass scrip, bid-offer, market-summary, client-role and
 * index requests straight to the converter.
 */
using System;
using ApplicationModel;
using CoreFrameworkLibrary;
using CoreFrameworkLibrary.Interfaces;
using HelperUtility;
using OrionLiteApi;
using StructLayoutAttribute = System.Runtime.InteropServices.StructLayoutAttribute;
using System.Runtime.InteropServices;
using APILibrary;
using System.Collections.Concurrent;
using LZ4;
// The server lists shared with the broadcast client are CoreFrameworkLibrary's, not HelperUtility's.
using IpAndPort = CoreFrameworkLibrary.IpAndPort;

namespace OrionLiteApi.BroadCast
{
    class RequestCollection
    {
        /// <summary>
        /// Filled only by DataOutDelegate, and only with batches that arrived without error. It has
        /// the element type that DataReceiveHandler drains.
        /// </summary>
        internal ConcurrentQueue<IBcastCompleteRec[]> DataReceived;
        private BroadCastConverterObj _BroadCastConverterObj;
        internal BroadCastConverterObj BroadCastConverterInstance { get { return _BroadCastConverterObj; } }
        /// <summary>
        /// Stays false until a load succeeds, so UpdateMasters tries again on each call until then.
        /// </summary>
        private bool _MastersUpdated = false;

        private static RequestCollection _RequestCollection;
        /// <summary>
        /// Created on first access and never replaced afterwards.
        /// </summary>
        internal static RequestCollection Instance
        {
            get
            {
                if (_RequestCollection == null)
                {
                    _RequestCollection = new RequestCollection();
                }
                return _RequestCollection;
            }
        }

        private RequestCollection()
        {
            // Any exception here is logged and swallowed. Instance still returns the object, with
            // the queue or converter possibly unset if an earlier step threw.
            try
            {
                DataReceived = new ConcurrentQueue<IBcastCompleteRec[]>();
                _BroadCastConverterObj = new BroadCastConverterObj();
                UpdateMasters();
                
            }
            catch (Exception ex)
            {
                CommonUtils.WriteErrorLog(ex, this.ToString() + " Constructor ");
            }
        }

        private void UpdateMasters()
        {
            if (_MastersUpdated == false)
            {
                TNewErrors TNwE;
                // The master file is read from the application config folder and loaded for the
                // current user role; TNwE reports the outcome.
                _BroadCastConverterObj.UpdateMasters(FrameworkUtils.ApplicationConfigPath + @"MASTER_FILE.txt", InteractiveController.Instance.UserRoleMO.ToString(), out TNwE);
                // Only a clean load marks masters as done. Otherwise a later Masters_Not_Updated
                // callback triggers another attempt.
                _MastersUpdated = (TNwE == TNewErrors.None);
            }
        }

        private THeaderRecord CreateHeader(char ch, object obj)
        {
            THeaderRecord THR = new THeaderRecord();
            // MsgLen is the body length: the marshalled size of the whole record minus the header.
            // For a 120-byte record with an 8-byte header it is 112. A result below zero or above
            // 65535 makes Convert.ToUInt16 throw OverflowException.
            THR.MsgLen = Convert.ToUInt16(Marshal.SizeOf(obj) - Marshal.SizeOf(typeof(THeaderRecord)));
            THR.MsgType = ch;
            return THR;
        }

        internal void SendClientInfoToIQS(string pUserId)
        {
            try
            {
                IClientInfoToIQSRecord Cirec = new IClientInfoToIQSRecord();
                // The header can be built before the fields are filled because Marshal.SizeOf
                // depends only on the record's layout, not its contents.
                Cirec.Header = CreateHeader('Q', Cirec);
                // The trimmed user ID fills both the ID and name fields. For " AB12 " the ID field
                // is "AB12" plus eleven spaces, and both length bytes are 4.
                Cirec.FEUserID = pUserId.Trim().PadRight(15).ToCharArray();
                Cirec.FEUserIDLength = Convert.ToByte(pUserId.Trim().Length);
                Cirec.FEUserName = pUserId.Trim().PadRight(30).ToCharArray();
                Cirec.FEUserNameLength = Convert.ToByte(pUserId.Trim().Length);

                Cirec.RequiredBseEquity = (byte)1;
                Cirec.RequiredNseCurrency = (byte)1;
                Cirec.RequiredNseDeriv = (byte)1;
                Cirec.RequiredNseEquity = (byte)1;
                Cirec.RequiredNseSLBM = 0x0000;

                // A nonzero UDP port takes priority over the WAN user mode. The UDP and multicast
                // paths both set every all-scrip flag to 1.
                if (BroadCastController.Instance.BCUdpPort != 0)
                {
                    Cirec.AllScripsBseCash = (byte)1;
                    Cirec.AllScripsNseCash = (byte)1;
                    Cirec.AllScripsNseDeriv = (byte)1;
                    _BroadCastConverterObj.UdpConnectToIQS(BroadCastController.Instance.BCUdpPort, new DataOutDelegate(DataOutDelegate), BroadCastController.Instance.BCUdpTCPIpAddress.ToString(), BroadCastController.Instance.BCUdpTCPPort, Cirec);
                }
                else
                {
                    switch (BroadCastController.Instance.IsWANUser)
                    {
                        case 'D':
                        case 'V':
                            Cirec.AllScripsBseCash = (byte)1;
                            Cirec.AllScripsNseCash = (byte)1;
                            Cirec.AllScripsNseDeriv = (byte)1;
                            _BroadCastConverterObj.McastConnectToIQS(BroadCastController.Instance.BroadCastMCIP.ToString(), BroadCastController.Instance.BroadCastMCPort, new DataOutDelegate(DataOutDelegate), BroadCastController.Instance.BroadCastTCPIP.ToString(), BroadCastController.Instance.BroadCastTCPPort, Cirec);
                            break;

                        case 'I':
                            // TCP mode sets the all-scrip flags to zero, unlike the other two
                            // paths.
                            Cirec.AllScripsBseCash = (byte)0;
                            Cirec.AllScripsNseCash = (byte)0;
                            Cirec.AllScripsNseDeriv = (byte)0;
                            
                            // Both connect calls index their list by ConnectedIpPortPosition, so
                            // the Fensatix list needs an entry at that position too. A second call
                            // always follows this one, either to the Fensatix entry or again to
                            // the same broadcast entry.
                            _BroadCastConverterObj.TcpConnectToIQS(IpAndPort.Instance.BCIpPortList[IpAndPort.Instance.ConnectedIpPortPosition].Ip,
                                                                    IpAndPort.Instance.BCIpPortList[IpAndPort.Instance.ConnectedIpPortPosition].PortNo,
                                                                    Cirec, new DataOutDelegate(DataOutDelegate), null, null);
                            if (InteractiveController.Instance.LoggedInUserInformation.IsBCastFensatix)
                            {
                                _BroadCastConverterObj.TcpConnectToIQS(IpAndPort.Instance.BCFensatixIpPortList[IpAndPort.Instance.ConnectedIpPortPosition].Ip,
                                                                       IpAndPort.Instance.BCFensatixIpPortList[IpAndPort.Instance.ConnectedIpPortPosition].PortNo,
                                                                       Cirec, new DataOutDelegate(DataOutDelegate), null, null);
                            }
                            else
                            {
                                _BroadCastConverterObj.TcpConnectToIQS(IpAndPort.Instance.BCIpPortList[IpAndPort.Instance.ConnectedIpPortPosition].Ip,
                                                                       IpAndPort.Instance.BCIpPortList[IpAndPort.Instance.ConnectedIpPortPosition].PortNo,
                                                                       Cirec, new DataOutDelegate(DataOutDelegate), null, null);
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while building the record or connecting is logged with empty context
                // text and not rethrown.
                CommonUtils.WriteErrorLog(ex, "");
            }
        }

        internal void RequestAddRemoveScrip(byte pExchange, int pScripCode, bool pAddScripToList)
        {
            // The byte exchange code is cast straight to TNewExchangesMO, so callers must pass
            // values of that enum.
            _BroadCastConverterObj.SendScripCodeToIQSIfSelective((TNewExchangesMO)pExchange, pScripCode, pAddScripToList);
        }

        internal void RequestBidOffer(byte pExchange, int pScripCode)
        {
            _BroadCastConverterObj.RequestForBidOffer((TNewExchangesMO)pExchange, pScripCode);
        }

        internal void RequestMarketSummary(byte pExchange, byte pReportType, byte pGroupId)
        {
            _BroadCastConverterObj.RequestForMarketSummary((TNewExchangesMO)pExchange, GetMarketSummaryType(pExchange), pReportType, pGroupId);
        }

        private static char GetMarketSummaryType(byte pExchange)
        {
            tyeExchange exchange = (tyeExchange)pExchange;
            // Exchange values 2 through 6 map to 'D' and all others to 'C'. For example, 3 gives
            // 'D', while 1 or 7 give 'C'.
            if ((int)exchange >= 2 && (int)exchange <= 6)
                return 'D';
            return 'C';
        }

        /// <summary>
        /// Callback passed to each connect call above. For good data it only enqueues the batch,
        /// leaving processing to whatever drains DataReceived.
        /// </summary>
        public void DataOutDelegate(IBcastCompleteRec[] Rec, TNewErrors error)
        {
            switch (error)
            {
                case TNewErrors.None:
                    if (DataReceived != null)
                        DataReceived.Enqueue(Rec);
                    break;
                // Invalid masters, bad scrip, volume, time or data, and heartbeat errors are
                // dropped silently, as is any error value not listed here.
                case TNewErrors.Valid_Master_Not_Available:
                    break;
                case TNewErrors.Masters_Not_Updated:
                    // Retries the master load, which does nothing once an earlier load has
                    // succeeded.
                    UpdateMasters();
                    break;
                case TNewErrors.Scrip_Code_Not_Found:
                case TNewErrors.Bad_Volume:
                case TNewErrors.Bad_Time:
                case TNewErrors.Bad_Data:
                case TNewErrors.Heart_Beat_Required:
                    break;
                case TNewErrors.BCast_Connection_StatusChanged:
                    // Reports the converter's current connection flag through the same event code
                    // used for records, with -1 in place of 0.
                    ApiBaseClass.Instance.CallBroadcastEventHandler(116, -1, _BroadCastConverterObj.IsBroadcastConnected);
                    break;
            }
        }

        internal void SetClientRole(tyeRoleType ClRole, string UserID)
        {
            _BroadCastConverterObj.LoggedinUser = UserID;
            _BroadCastConverterObj.TWSClientType = Convert.ToInt32(ClRole);

            // Non-client roles replace ClientList with every mapped client code and its trimmed
            // name. Copying the keys to an array first lets the loop index them while it reads
            // names from the same mapping.
            if (ClRole != tyeRoleType.Client)
            {
                string[] clientId = new string[InteractiveController.Instance.ClientCodeMapping.Keys.Count];
                InteractiveController.Instance.ClientCodeMapping.Keys.CopyTo(clientId, 0);
                _BroadCastConverterObj.ClientList.Clear();

                for (int i = 0; i < clientId.Length; i++)
                {
                    _BroadCastConverterObj.ClientList.Add(new Tuple<string, string>(clientId[i].Trim(), new string(InteractiveController.Instance.ClientCodeMapping[clientId[i]].ClientName).Trim()));
                }
            }
            else
            {
                // The client branch appends its own ID without clearing ClientList first, so
                // repeated calls add repeated entries.
                string ToClientName = "";
                InteractiveController.Instance.IsValidClient(UserID, out ToClientName);
                _BroadCastConverterObj.ClientList.Add(new Tuple<string, string>(UserID, ToClientName));
            }
        }

        internal void sendRequestForAllIndicesOnceAtStart()
        {
            // Each entry is the parsed exchange name, a dash and the trimmed index name, so index
            // " ABC " becomes the exchange name followed by "-ABC". Entries are appended to a
            // static list with no duplicate check. An exception, such as an exchange name missing
            // from HelperUtility.TNewExchangesMO, is swallowed and stops the loop, keeping only
            // the entries added before it.
            try
            {
                for (int i = 0; i < InteractiveController.Instance.IndicesMasterList.Count; i++)
                {
                    HelperUtility.BroadCastConverterObj.IndicesMasterList.Add(((HelperUtility.TNewExchangesMO)Enum.Parse(typeof(HelperUtility.TNewExchangesMO), InteractiveController.Instance.IndicesMasterList[i].Exchange.ToString())).ToString() + "-" + InteractiveController.Instance.IndicesMasterList[i].IndexName.Trim());
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
