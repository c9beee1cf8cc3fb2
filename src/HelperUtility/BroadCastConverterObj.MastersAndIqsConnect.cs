/*
 * Loads the exchange masters into twelve per-exchange tables and opens the quote-server
 * connections for this class. UpdateMasters unzips an archive with a password, reads the
 * '|'-separated ExchangeData.txt inside it, and maps header names to column positions. It then
 * calls ReadMasterRecords once per exchange to fill the ExchData slots, and links NSE and BSE
 * capital scrips that share an ISIN through AssignCompCodes. The TCP, multicast and UDP connect
 * methods store their targets and callbacks in class fields and all go through the private
 * TcpConnectToIQS. That method either registers with the cache service and starts the MarketData
 * feed on a worker task, or hands the session to Connection.ConnectToIQS; the parameterless
 * McastConnectToIQS reuses the multicast address and port stored by its public overload.
 */
using System;
using CoreFrameworkLibrary;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Xml.Linq;
using System.Threading.Tasks;
using Fensatix.QuickClient.Services;

namespace HelperUtility
{
    public partial class BroadCastConverterObj : INotifyPropertyChanged, QuickEvent
    {
        // Public Methods
        public int[] UpdateMasters(string FilePathWithName, string Password, out TNewErrors er)
        {
            // Every data folder under BasePath is made sure to exist before loading starts; the
            // Exists check only skips a CreateDirectory call for a folder already present.
            List<string> FolderNames = new List<string>
            {
                BasePath + @"\Data\",
                BasePath +  @"\DataNSEFO\",
                BasePath +  @"\DataBSE\",
                BasePath +  @"\DataFUTCUR\",
                BasePath +  @"\DataCom\",
                BasePath +  @"\DataAgri\",
                BasePath +  @"\DataOpt\",
                BasePath +  @"\DataMCXFUT\",
                BasePath +  @"\DataMCXOPT\",
                BasePath +  @"\DataNSECurrency\",
                BasePath +  @"\DataNSESLB\",
                BasePath +  @"\DataNSESLBOpt\",
            };
            foreach (string FolderName in FolderNames)
            {
                if (!Directory.Exists(FolderName))
                {
                    Directory.CreateDirectory(FolderName);
                }
            }
            // er stays None when the method returns the counts; every failure path sets er to an
            // error and returns null instead of an array.
            Boolean Res = false;
            er = TNewErrors.None;
            // The text file is looked for in a folder named after the zip file, under
            // Application.StartupPath, where the zip is unzipped.
            string fName = Path.Combine(Application.StartupPath, Path.GetFileNameWithoutExtension(FilePathWithName) + @"\ExchangeData.txt");
            // A missing archive gives Valid_Master_Not_Available; an archive that fails to unzip
            // with the given password gives Bad_Data. The text file's path is only used after both
            // checks pass.
            if (File.Exists(FilePathWithName))
            {
                Res = EODZIPClass.UnZipFiles(FilePathWithName, Application.StartupPath, Password);
            }
            else
            {
                er = TNewErrors.Valid_Master_Not_Available;
                return null;
            }
            if (Res == false)
            {
                er = TNewErrors.Bad_Data;
                return null;
            }
            // The extracted text is read fully into memory, then deleted so the unpacked masters
            // do not stay on disk. If the archive did not hold ExchangeData.txt in that folder,
            // ReadAllLines throws.
            string[] masterLines = File.ReadAllLines(fName);
            File.Delete(fName);
            // Each index stays -1 until its header name is found; every one of these must be found
            // before any record is read.
            int F_SCrip = -1;
            int F_Exchange = -1;
            int F_OpenInt = -1;
            int F_CompCode = -1;
            int F_ExpiryDate = -1;
            int F_DispName = -1;
            int F_LowDpr = -1;
            int F_HighDpr = -1;
            int F_ScripType = -1;
            int F_ScripSector = -1;
            int F_ClosePrice = -1;
            int F_ISIN = -1;
            int F_Instrument = -1;
            int F_Extra1 = -1;
            int F_ScripFullName = -1;
            int F_TickSize = -1;
            int F_StrikePrice = -1;
            int F_PattNum = -1;
            int F_Multiplier = -1;

            // An empty file gives an empty array here and masterLines[0] throws, so at least a
            // header line is required.
            string[] FileHeader = masterLines[0].Split('|');
            // Header names match case-insensitively and unknown names are ignored. If a name
            // repeats, the later column wins, because the index is overwritten on each match.
            for (int i = 0; i < FileHeader.Length; i++)
            {
                if (string.Compare(FileHeader[i], "Exchange", true) == 0)
                    F_Exchange = i;
                else if (string.Compare(FileHeader[i], "Scrip", true) == 0)
                    F_SCrip = i;
                else if (string.Compare(FileHeader[i], "ScripFullName", true) == 0)
                    F_ScripFullName = i;
                else if (string.Compare(FileHeader[i], "ScripDispName", true) == 0)
                    F_DispName = i;
                else if (string.Compare(FileHeader[i], "OpenInterest", true) == 0)
                    F_OpenInt = i;
                else if (string.Compare(FileHeader[i], "CmpCode", true) == 0)
                    F_CompCode = i;
                else if (string.Compare(FileHeader[i], "ExpDate", true) == 0)
                    F_ExpiryDate = i;
                else if (string.Compare(FileHeader[i], "LowerDPR", true) == 0)
                    F_LowDpr = i;
                else if (string.Compare(FileHeader[i], "HigherDPR", true) == 0)
                    F_HighDpr = i;
                else if (string.Compare(FileHeader[i], "ScripType", true) == 0)
                    F_ScripType = i;
                else if (string.Compare(FileHeader[i], "ScripSector", true) == 0)
                    F_ScripSector = i;
                else if (string.Compare(FileHeader[i], "ClosePrice", true) == 0)
                    F_ClosePrice = i;
                else if (string.Compare(FileHeader[i], "TickSize", true) == 0)
                    F_TickSize = i;
                else if (string.Compare(FileHeader[i], "ISIN", true) == 0)
                    F_ISIN = i;
                else if (string.Compare(FileHeader[i], "Instrument", true) == 0)
                    F_Instrument = i;
                else if (string.Compare(FileHeader[i], "Extra1", true) == 0)
                    F_Extra1 = i;
                else if (string.Compare(FileHeader[i], "StrikePrice", true) == 0)
                    F_StrikePrice = i;
                else if (string.Compare(FileHeader[i], "PattNum", true) == 0)
                    F_PattNum = i;
                else if (string.Compare(FileHeader[i], "Multiplier", true) == 0)
                    F_Multiplier = i;
            }
            // All nineteen named columns are required, even those ReadMasterRecords does not read;
            // one missing name rejects the whole file as Valid_Master_Not_Available. GroupId and
            // GroupMaster are optional and are looked up later.
            if (F_Exchange == -1 || F_SCrip == -1 || F_DispName == -1 || F_OpenInt == -1 || F_CompCode == -1 || F_ExpiryDate == -1 || F_LowDpr == -1 || F_HighDpr == -1 || F_ScripType == -1 || F_ScripSector == -1 || F_ClosePrice == -1 || F_ISIN == -1 || F_Instrument == -1||F_Extra1==-1||F_ScripFullName==-1||F_TickSize==-1||F_StrikePrice==-1||F_PattNum==-1||F_Multiplier==-1)
            {
                er = TNewErrors.Valid_Master_Not_Available;
                return null;
            }
            
            // res and ExchData share slot numbers, so res[i] is the scrip count of ExchData[i].
            // Assigning a new array replaces any tables from an earlier load.
            int[] res = new int[12];
            ExchData = new ExchDataForIQS[12];
            for (int i = 0; i < 12; i++)
                ExchData[i] = new ExchDataForIQS();
            // Each Create gets the records of one exchange, so the whole line array is scanned
            // once for each of the twelve slots. Where -1 is passed for the multiplier column,
            // every record of that exchange gets Multiplier 0.
            ExchData[0].Create('N', "NSE", 'C', "Capital Segment", 26000, 26099, 5000, ReadMasterRecords(masterLines, TNewExchangesMO.NSE, F_SCrip, F_CompCode, F_ScripFullName, F_DispName, F_LowDpr, F_HighDpr, F_ScripType, F_ScripSector, F_OpenInt, F_ExpiryDate, F_ClosePrice, F_ISIN, F_Instrument, F_Extra1, F_TickSize, F_StrikePrice, F_PattNum, F_Multiplier), TNewExchangesMO.NSE);
            ExchData[1].Create('N', "NSEFO", 'D', "Equity Derivatives", 999999999, 999999999, 5000, ReadMasterRecords(masterLines, TNewExchangesMO.NSEFO, F_SCrip, F_CompCode, F_ScripFullName, F_DispName, F_LowDpr, F_HighDpr, F_ScripType, F_ScripSector, F_OpenInt, F_ExpiryDate, F_ClosePrice, F_ISIN, F_Instrument, F_Extra1, F_TickSize, F_StrikePrice, F_PattNum, -1), TNewExchangesMO.NSEFO);
            ExchData[2].Create('B', "BSE", 'C', "Capital Segment", 999901, 999999, 5000, ReadMasterRecords(masterLines, TNewExchangesMO.BSE, F_SCrip, F_CompCode, F_ScripFullName, F_DispName, F_LowDpr, F_HighDpr, F_ScripType, F_ScripSector, F_OpenInt, F_ExpiryDate, F_ClosePrice, F_ISIN, F_Instrument, F_Extra1, F_TickSize, F_StrikePrice, F_PattNum, F_Multiplier), TNewExchangesMO.BSE);
            ExchData[3].Create('C', "NSECD", 'D', "Currency Derivatives", 999999999, 999999999, 5000, ReadMasterRecords(masterLines, TNewExchangesMO.NSECD, F_SCrip, F_CompCode, F_ScripFullName, F_DispName, F_LowDpr, F_HighDpr, F_ScripType, F_ScripSector, F_OpenInt, F_ExpiryDate, F_ClosePrice, F_ISIN, F_Instrument, F_Extra1, F_TickSize, F_StrikePrice, F_PattNum, -1), TNewExchangesMO.NSECD);
            ExchData[4].Create('D', "NCDEX", 'D', "NCDEX Commtodities Derivatives", 777701, 777799, 5000, ReadMasterRecords(masterLines, TNewExchangesMO.NCDEX, F_SCrip, F_CompCode, F_ScripFullName, F_DispName, F_LowDpr, F_HighDpr, F_ScripType, F_ScripSector, F_OpenInt, F_ExpiryDate, F_ClosePrice, F_ISIN, F_Instrument, F_Extra1, F_TickSize, F_StrikePrice, F_PattNum, -1), TNewExchangesMO.NCDEX);
            ExchData[5].Create('M', "MCX", 'D', "Commodity Derivatives", 323, 331, 5000, ReadMasterRecords(masterLines, TNewExchangesMO.MCX, F_SCrip, F_CompCode, F_ScripFullName, F_DispName, F_LowDpr, F_HighDpr, F_ScripType, F_ScripSector, F_OpenInt, F_ExpiryDate, F_ClosePrice, F_ISIN, F_Instrument, F_Extra1, F_TickSize, F_StrikePrice, F_PattNum, -1), TNewExchangesMO.MCX);
            ExchData[6].Create('S', "NSESLB", 'D', "NSE Securities Lending and Borrowing", 26000, 26099, 5000, ReadMasterRecords(masterLines, TNewExchangesMO.NSESLB, F_SCrip, F_CompCode, F_ScripFullName, F_DispName, F_LowDpr, F_HighDpr, F_ScripType, F_ScripSector, F_OpenInt, F_ExpiryDate, F_ClosePrice, F_ISIN, F_Instrument, F_Extra1, F_TickSize, F_StrikePrice, F_PattNum, F_Multiplier), TNewExchangesMO.NSESLB);
            ExchData[7].Create('X', "NSECO", 'D', "Currency Options", 999999999, 999999999, 5000, ReadMasterRecords(masterLines, TNewExchangesMO.NSECO, F_SCrip, F_CompCode, F_ScripFullName, F_DispName, F_LowDpr, F_HighDpr, F_ScripType, F_ScripSector, F_OpenInt, F_ExpiryDate, F_ClosePrice, F_ISIN, F_Instrument, F_Extra1, F_TickSize, F_StrikePrice, F_PattNum, F_Multiplier), TNewExchangesMO.NSECO);
            ExchData[8].Create('Y', "BSECO", 'D', "BSE Currency Options", 999999999, 999999999, 5000, ReadMasterRecords(masterLines, TNewExchangesMO.BSECO, F_SCrip, F_CompCode, F_ScripFullName, F_DispName, F_LowDpr, F_HighDpr, F_ScripType, F_ScripSector, F_OpenInt, F_ExpiryDate, F_ClosePrice, F_ISIN, F_Instrument, F_Extra1, F_TickSize, F_StrikePrice, F_PattNum, -1), TNewExchangesMO.BSECO);
            ExchData[9].Create('F', "MCXSXCD", 'D', "MCX SX CD", 999999999, 999999999, 5000, ReadMasterRecords(masterLines, TNewExchangesMO.MCXSXCD, F_SCrip, F_CompCode, F_ScripFullName, F_DispName, F_LowDpr, F_HighDpr, F_ScripType, F_ScripSector, F_OpenInt, F_ExpiryDate, F_ClosePrice, F_ISIN, F_Instrument, F_Extra1, F_TickSize, F_StrikePrice, F_PattNum, -1), TNewExchangesMO.MCXSXCD);
            ExchData[10].Create('B', "BSEFO", 'D', "BSE Futures And Options Segment", 999999999, 999999999, 5000, ReadMasterRecords(masterLines, TNewExchangesMO.BSEFO, F_SCrip, F_CompCode, F_ScripFullName, F_DispName, F_LowDpr, F_HighDpr, F_ScripType, F_ScripSector, F_OpenInt, F_ExpiryDate, F_ClosePrice, F_ISIN, F_Instrument, F_Extra1, F_TickSize, F_StrikePrice, F_PattNum, -1), TNewExchangesMO.BSEFO);
            ExchData[11].Create('E', "BSECD", 'D', "BSE Currency Derivatives", 999999999, 999999999, 5000, ReadMasterRecords(masterLines, TNewExchangesMO.BSECD, F_SCrip, F_CompCode, F_ScripFullName, F_DispName, F_LowDpr, F_HighDpr, F_ScripType, F_ScripSector, F_OpenInt, F_ExpiryDate, F_ClosePrice, F_ISIN, F_Instrument, F_Extra1, F_TickSize, F_StrikePrice, F_PattNum, -1), TNewExchangesMO.BSECD);

            // The base numbers rise by 20 per slot, from 888800 for slot 0 to 889020 for slot 11.
            ExchData[0].MsgBaseNumber = 888800;
            ExchData[1].MsgBaseNumber = 888820;
            ExchData[2].MsgBaseNumber = 888840;
            ExchData[3].MsgBaseNumber = 888860;
            ExchData[4].MsgBaseNumber = 888880;
            ExchData[5].MsgBaseNumber = 888900;
            ExchData[6].MsgBaseNumber = 888920;
            ExchData[7].MsgBaseNumber = 888940;
            ExchData[8].MsgBaseNumber = 888960;
            ExchData[9].MsgBaseNumber = 888980;
            ExchData[10].MsgBaseNumber = 889000;
            ExchData[11].MsgBaseNumber = 889020;

            // Open-interest history is wired only for slots 1, 3, 4 and 5; the other eight slots
            // raise it to no handler from here.
            ExchData[1].OnOiHistoryReceived += UpdateOIMarketScrip;
            ExchData[3].OnOiHistoryReceived += UpdateOIMarketScrip;
            ExchData[4].OnOiHistoryReceived += UpdateOIMarketScrip;
            ExchData[5].OnOiHistoryReceived += UpdateOIMarketScrip;

            // The 15-minute chart history of every slot goes to ProcessScripUpdate, the same
            // handler as the tick-by-tick history below.
            ExchData[0].On15MinChtHistoryReceived += ProcessScripUpdate;
            ExchData[1].On15MinChtHistoryReceived += ProcessScripUpdate;
            ExchData[2].On15MinChtHistoryReceived += ProcessScripUpdate;
            ExchData[3].On15MinChtHistoryReceived += ProcessScripUpdate;
            ExchData[4].On15MinChtHistoryReceived += ProcessScripUpdate;
            ExchData[5].On15MinChtHistoryReceived += ProcessScripUpdate;
            ExchData[6].On15MinChtHistoryReceived += ProcessScripUpdate;
            ExchData[7].On15MinChtHistoryReceived += ProcessScripUpdate;
            ExchData[8].On15MinChtHistoryReceived += ProcessScripUpdate;
            ExchData[9].On15MinChtHistoryReceived += ProcessScripUpdate;
            ExchData[10].On15MinChtHistoryReceived += ProcessScripUpdate;
            ExchData[11].On15MinChtHistoryReceived += ProcessScripUpdate;

            ExchData[0].OnTbtChartHistoryReceived += ProcessScripUpdate;
            ExchData[1].OnTbtChartHistoryReceived += ProcessScripUpdate;
            ExchData[2].OnTbtChartHistoryReceived += ProcessScripUpdate;
            ExchData[3].OnTbtChartHistoryReceived += ProcessScripUpdate;
            ExchData[4].OnTbtChartHistoryReceived += ProcessScripUpdate;
            ExchData[5].OnTbtChartHistoryReceived += ProcessScripUpdate;
            ExchData[6].OnTbtChartHistoryReceived += ProcessScripUpdate;
            ExchData[7].OnTbtChartHistoryReceived += ProcessScripUpdate;
            ExchData[8].OnTbtChartHistoryReceived += ProcessScripUpdate;
            ExchData[9].OnTbtChartHistoryReceived += ProcessScripUpdate;
            ExchData[10].OnTbtChartHistoryReceived += ProcessScripUpdate;
            ExchData[11].OnTbtChartHistoryReceived += ProcessScripUpdate;
            

            // The counts are read after every Create, so each one reflects the records
            // ReadMasterRecords returned for that exchange.
            res[0] = ExchData[0].ScripCnt;
            res[1] = ExchData[1].ScripCnt;
            res[2] = ExchData[2].ScripCnt;
            res[3] = ExchData[3].ScripCnt;
            res[4] = ExchData[4].ScripCnt;
            res[5] = ExchData[5].ScripCnt;
            res[6] = ExchData[6].ScripCnt;
            res[7] = ExchData[7].ScripCnt;
            res[8] = ExchData[8].ScripCnt;
            res[9] = ExchData[9].ScripCnt;
            res[10] = ExchData[10].ScripCnt;
            res[11] = ExchData[11].ScripCnt;
            // Must follow the Create calls, because it joins the filled ScripData of slots 0 and
            // 2.
            AssignCompCodes();
           
            // The flag is set before the corporate actions and chart settings are read, and the
            // scrip selection form is built last with this object once the tables exist.
            isDataLoaded = true;
            LoadCorpAct();
            InitCorpActTableColumns();
            ReadCorpActRecordsFromFile();
            ReadChartIniForDaysDwnld();
            scripSelectionForm = new FormScripSelection(this);
            // The header line is part of this loop as well, and every line needs at least nineteen
            // fields for value[18] to exist.
            foreach (String bandValue in masterLines)
            {
                string[] value = bandValue.Split('|');
                // Fixed positions are used here, not the header indices found above. A line counts
                // when field 18 upper-cases to EQUITY; field 7, trimmed, is the key and field 5
                // the value. The first line with a given key wins, and a non-numeric field 5 makes
                // Convert.ToInt32 throw.
                if (value[18].ToUpper() == "EQUITY" && !historyScripCodes.ContainsKey(value[7].Trim()))
                {
                    historyScripCodes.Add(value[7].Trim(), Convert.ToInt32(value[5].Trim()));
                }
            }
            return res;
           
        }
        private void AssignCompCodes()
        {
            // Slot 0 holds the NSE capital segment and slot 2 the BSE capital segment, as created
            // in UpdateMasters.
            int equIndex = 0;
            int bseIndex = 2;
            IEnumerable<ScripData_Record> section1 = ExchData[equIndex].ScripData.AsEnumerable();
            IEnumerable<ScripData_Record> section2 = ExchData[bseIndex].ScripData.AsEnumerable();
            // The join pairs NSE capital rows (index 0) with BSE capital rows (index 2) that share
            // an ISIN. Pairs whose symbols are equal are dropped, so
            // only differing symbols get a CompCode link. An ISIN that appears more than once on
            // either side gives one pair per combination.
            var res = section1.Join(section2, nc => nc.ISIN, bc => bc.ISIN, (nc, bc) => new
            {
                NCode = nc.Code,
                NSymbol = new string(nc.Name, 0, nc.NameLength),
                BCode = bc.Code,
                BSymbol = new string(bc.Name, 0, bc.NameLength)
            }).Where(c => c.NSymbol != c.BSymbol).Select(a => new
            {
               a.NCode,
               a.NSymbol,
               a.BCode,
               a.BSymbol
            }).OrderBy(x => x.NCode);

            // The scan resumes just after the last match, so every pair is found only if ScripData
            // runs in ascending Code order like res. Example: with NSE codes 10, 20, 30 and pairs
            // for 10 and 30, the second search starts at index 1 and stops at index 2.
            int CurrentInx = 0;
            // res is a deferred LINQ query, so this loop runs the join and sort once and the loop
            // below runs them again through result1.
            foreach (var item in res)
            {
                for (int Inx = CurrentInx; Inx < ExchData[equIndex].ScripCnt; Inx++)
                {
                    if (ExchData[equIndex].ScripData[Inx].Code == item.NCode)
                    {
                        // The NSE record points at its BSE counterpart. With NSE code 100 and BSE
                        // code 500100 sharing an ISIN under different symbols, record 100 gets
                        // CompCode 500100 here.
                        ExchData[equIndex].ScripData[Inx].CompCode = item.BCode;
                        CurrentInx = (Inx + 1);
                        break;
                    }
                }
            }
            // The same pairs are re-sorted by BSE code so the BSE table can also be walked forward
            // in one pass.
            var result1 = res.OrderBy(x => x.BCode);
            CurrentInx = 0;
            foreach (var item in  result1)
            {

                for (int Inx = CurrentInx; Inx < ExchData[bseIndex].ScripCnt; Inx++)
                {
                    if (ExchData[bseIndex].ScripData[Inx].Code == item.BCode)
                    {
                        // The reverse link: in the example above, BSE record 500100 gets CompCode
                        // 100.
                        ExchData[bseIndex].ScripData[Inx].CompCode = item.NCode;
                        CurrentInx = (Inx + 1);
                        break;
                    }
                }
            }
           
        }
        /// <summary>
        /// Restores the reconnect state before a fresh round of attempts: the limit is reapplied,
        /// the attempt number goes back to 1 and the position in the interactive address list goes
        /// back to the first entry.
        /// </summary>
        public void ResetIQSAutoReconnectParams()
        {
            ApplyReconnectLimit();
            IpAndPort.Instance.InteractiveconnectionAttempNo = 1;
            IpAndPort.Instance.InteractiveListPosition = 0;
        }
        /// <summary>
        /// The public TCP entry point always passes false for auto-reconnect; the multicast and UDP
        /// entry points pass true through the private overload.
        /// </summary>
        public void TcpConnectToIQS(string IP, int Port, IClientInfoToIQSRecord LoginReq, DataOutDelegate DOut, ErrorOutDelegate Err = null, ReConOutDelegate ReCon = null)
        {
            TcpConnectToIQS(IP, Port, LoginReq, DOut, Err, ReCon, false);
        }
        private void TcpConnectToIQS(string IP, int Port, IClientInfoToIQSRecord LoginReq, DataOutDelegate DOut, ErrorOutDelegate Err, ReConOutDelegate ReCon, bool AutoReconnect)
        {
            // Every call overwrites the stored login request, callbacks, address and port, and
            // empties loginBuffer, so a new connection never keeps state from the previous one.
            lastiqstime = System.DateTime.Now;
            connectPending = false;
            LoginRequest = LoginReq;
            dataOutHandler = DOut;
            errorCallback = Err;
            reconnectCallback = ReCon;
            loginBuffer.Clear();
            IQSIP = IP;
            m_HeartbeatPort = Port;
            IntellectExtensions.Log("IQS:" + IQSIP + " " + m_HeartbeatPort.ToString());
            if (IsBcastFensatix)
            {
                // In this branch the connect runs on a worker task and returns at once: the user
                // is registered with the feed cache service, then the quick feed is connected.
                _ = Task.Factory.StartNew(() =>
                {
                    // The UDT segment and buffer sizes are global, so setting them here affects
                    // every UDT connection made after this point.
                    UDTClient.UDT.GlobalConstant.UDT_MSS = 1208;
                    UDTClient.UDT.GlobalConstant.UDT_BUF_SIZE = 20000;
                    // The user is registered with the cache service at Intellect.IP first; the
                    // reply string decides which branch runs below.
                    string res = Connection.ConnectToIQSCache(IP, Intellect.IP, LoginReq);
                    // The cache service's error replies start with this client and user prefix, so
                    // the two known error codes are matched as whole strings.
                    string resSub = string.Concat("CIIPIPD|", LoginReq.ClientId, "|", LoginReq.UserId, "|");
                  

                    if (res == "SUCCESS#")
                    {
                        // The feed handler is configured fully, and any earlier feed session
                        // dropped by Disconnect_FensatixBcast, before Connect is called.
                        handler = MarketData.GetInstance();
                        handler.setEventHandler(this);
                        handler.SetAddress(IQSIP.Trim());
                        handler.SetPort(m_HeartbeatPort);
                        handler.SetFlushOldMarketDepthFlag(true);
                        handler.SetUserCredentials(LoginRequest.FEUserName.SanitizeString(), "intellect");
                        handler.SetEnableLogging(CoreFrameworkLibrary.FrameworkUtils.ApplicationLogPath);
                        Disconnect_FensatixBcast();
                        handler.Connect();
                    }
                    else if (res == resSub + "ERROR#DNX#0")
                    {
                        // When a separate subscription address is configured, registration is
                        // retried there; otherwise the code is reported with a trailing "!".
                        if (Intellect.SubsIp != Intellect.IP)
                        {
                            // Error in Writing UserID To Service.
                            string subres = Connection.ConnectToIQSCache(IP, Intellect.SubsIp, LoginReq);
                            // The task returns after the retry either way. A failed retry is
                            // reported through errorCallback, but handler.Connect runs only in the
                            // SUCCESS# branch of the first call.
                            if (subres != "SUCCESS#")
                                errorCallback(0, subres);
                            return;
                        }
                        else
                        {
                            errorCallback(0, "ERROR#DNX#0!");
                            return;
                        }
                    }
                    else if (res == resSub + "ERROR#DNX#1004")
                    {
                        if (Intellect.SubsIp != Intellect.IP)
                        {
                            // Login Into service Failed.
                            string subres = Connection.ConnectToIQSCache(IP, Intellect.SubsIp, LoginReq);
                            if (subres != "SUCCESS#")
                                errorCallback(0, subres);
                            return;
                        }
                        else
                        {
                            errorCallback(0, "ERROR#DNX#1004!");
                            return;
                        }
                    }
                    else
                    {
                        // Any other reply follows the same retry rule, and when no separate
                        // address exists the reply is passed to errorCallback as it came.
                        if (Intellect.SubsIp != Intellect.IP)
                        {
                            // Login Into service Failed.
                            string subres = Connection.ConnectToIQSCache(IP, Intellect.SubsIp, LoginReq);
                            if (subres != "SUCCESS#")
                                errorCallback(0, subres);
                            return;
                        }
                        else
                        {
                            errorCallback(0, res);
                            return;
                        }
                    }
                });

            }

            else
            {
                // A plain TCP session turns auto-reconnect off, the multicast and UDP entry points
                // on. It is set before connecting: the connect event may come at once on the
                // engine's thread, and joins the multicast group only when it finds it on.
                autoReconnectEnabled = AutoReconnect;
                // Incoming bytes go to ProcessBroadcastBytes, state changes to
                // OnConnectionStateChanged and errors to RaiseError; the DOut and Err delegates
                // are only reached through the fields stored above.
                Connection.ConnectToIQS(IQSIP, Port, LoginReq, ProcessBroadcastBytes, OnConnectionStateChanged, RaiseError);
            }
        }
        public void McastConnectToIQS(string IP, int Port, DataOutDelegate DOutMcast, string TcpIP, int TcpPort, IClientInfoToIQSRecord LoginReq)
        {
            // The multicast address and port are kept in fields because the parameterless overload
            // joins the group later using them.
            IQSMcastIp = IP;
            BroadcastPort = Port;
            dataOutHandler = DOutMcast;
            TcpConnectToIQS(TcpIP, TcpPort, LoginReq, dataOutHandler, null, null, true);
            // In the IsBcastFensatix branch the private method never sets autoReconnectEnabled, so
            // this line turns it on for that case too.
            autoReconnectEnabled = true;
        }
        internal void McastConnectToIQS()
        {
            // Leftover bytes from an earlier session are dropped before joining. The address and
            // port come from the public overload, so it must have run first.
            compressedReceiveBuffer.Clear();
            Connection.ConnectToIQSMcast(IQSMcastIp, BroadcastPort, ProcessCompressedBroadcast);

        }
        public void UdpConnectToIQS(int Port, DataOutDelegate DOutMcast, string TcpIP, int TcpPort, IClientInfoToIQSRecord LoginReq)
        {
            dataOutHandler = DOutMcast;
            // The buffer is cleared before either connection starts, so the UDP listener never
            // sees bytes from an earlier session.
            compressedReceiveBuffer.Clear();
            TcpConnectToIQS(TcpIP, TcpPort, LoginReq, dataOutHandler, null, null, true);
            // The UDP listener starts as soon as the TCP call returns; in the IsBcastFensatix
            // branch the TCP registration may still be running on its task at this point.
            Connection.ConnectToIQSUdp(Port, ProcessCompressedBroadcast);
            autoReconnectEnabled = true;
        }

        /// <summary>
        /// Reads the masters' lines (ExchangeData.txt, '|'-separated, header first) of one exchange
        /// into MoMasterRecords for ExchDataForIQS.Create. A line belongs to the exchange when its
        /// Exchange column holds the exchange's name or number. The other arguments are the
        /// columns of the fields; a column of -1 is not read.
        /// </summary>
        private List<object> ReadMasterRecords(string[] Lines, TNewExchangesMO Exch, int F_SCrip, int F_CompCode, int F_ScripFullName, int F_DispName, int F_LowDpr, int F_HighDpr, int F_ScripType, int F_ScripSector, int F_OpenInt, int F_ExpiryDate, int F_ClosePrice, int F_ISIN, int F_Instrument, int F_Extra1, int F_TickSize, int F_StrikePrice, int F_PattNum, int F_Multiplier)
        {
            List<object> records = new List<object>();
            // The exchange column is looked up again from the header, and FindIndex takes the
            // first match, so the caller's indices are not used for it.
            int F_Exchange = Array.FindIndex(Lines[0].Split('|'), h => string.Compare(h, "Exchange", true) == 0);
            // The scrip's own group (an index scrip heads group GroupId) and the groups it belongs
            // to (bit n for group n), when the file has those columns.
            int F_GroupId = Array.FindIndex(Lines[0].Split('|'), h => string.Compare(h, "GroupId", true) == 0);
            int F_GroupMaster = Array.FindIndex(Lines[0].Split('|'), h => string.Compare(h, "GroupMaster", true) == 0);
            for (int i = 1; i < Lines.Length; i++)
            {
                string[] f = Lines[i].Split('|');
                TNewExchangesMO lineExch;
                // A line is skipped when it is too short to hold the exchange column, when that
                // field is neither an enum name nor a number (case-insensitive), or when it names
                // another exchange.
                if (f.Length <= F_Exchange || !Enum.TryParse(f[F_Exchange].Trim(), true, out lineExch) || lineExch != Exch)
                    continue;
                // text returns the trimmed field, or "" for a column of -1 or beyond the line's
                // end, so optional and absent columns read as empty.
                Func<int, string> text = col => col >= 0 && col < f.Length ? f[col].Trim() : "";
                // number parses with the invariant culture and gives 0 for empty or unparsable
                // text. Example: "12.5" gives 12.5, while "" or "n/a" gives 0.
                Func<int, float> number = col => { float v; return float.TryParse(text(col), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : 0; };
                int code;
                // Lines whose scrip field is not an integer are skipped, since the code is the
                // record's identity.
                if (!int.TryParse(text(F_SCrip), out code))
                    continue;
                string name = text(F_DispName);
                string fullName = text(F_ScripFullName);
                string sector = text(F_ScripSector);
                string scripType = text(F_ScripType).ToUpperInvariant();
                // The expiry is kept as seconds from the base date, the form the charts and
                // expiry lists compare; the column may hold that number or a date.
                int expiry = 0;
                DateTime expiryDate;
                // A plain integer is kept as it stands. A failed int.TryParse leaves expiry at 0,
                // so a value that is neither a number nor a date stays 0.
                if (!int.TryParse(text(F_ExpiryDate), out expiry) && DateTime.TryParse(text(F_ExpiryDate), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out expiryDate))
                    expiry = (int)expiryDate.ToTotalSeconds();
                MoMasterRecord rec = new MoMasterRecord();
                rec.FoRec.exch = Exch.GetDescription();
                rec.FoRec.code = code;
                // The name is cut to 12 characters and the description and sector to 50, so each
                // length fits the byte it is stored in. Example: a 15-character name keeps its
                // first 12.
                rec.FoRec.name = name.Length > 12 ? name.Substring(0, 12) : name;
                rec.FoRec.Length = (byte)rec.FoRec.name.Length;
                rec.FoRec.Desc = fullName.Length > 50 ? fullName.Substring(0, 50) : fullName;
                rec.FoRec.DescLength = (byte)rec.FoRec.Desc.Length;
                rec.FoRec.Sector = sector.Length > 50 ? sector.Substring(0, 50) : sector;
                rec.FoRec.SectorLength = (byte)rec.FoRec.Sector.Length;
                // The undertoken comes from the CmpCode column through the float parser, so a
                // non-numeric value becomes 0.
                rec.FoRec.ULToken = (int)number(F_CompCode);
                rec.FoRec.OFISType = (byte)number(F_Instrument);
                // CE and CA map to call, PE and PA to put; any other value, including an empty
                // column, counts as futures.
                rec.FoRec.CPType = (byte)(scripType == "CE" || scripType == "CA" ? Intellect.Classes.TOptionTypes.CallType
                    : scripType == "PE" || scripType == "PA" ? Intellect.Classes.TOptionTypes.PutType : Intellect.Classes.TOptionTypes.FuturesType);
                rec.FoRec.ExpiryDate = expiry;
                rec.FoRec.StrikePrice = number(F_StrikePrice);
                rec.FoRec.PrevDayClose = number(F_ClosePrice);
                rec.FoRec.TickSize = number(F_TickSize);
                // A multiplier column passed as -1 reads as "", so Multiplier becomes 0.
                rec.FoRec.Multiplier = (int)number(F_Multiplier);
                // Without a GroupId or GroupMaster column FindIndex gave -1, so GroupId reads 0; a
                // failed long.TryParse sets GroupMaster to 0 as well.
                rec.GroupId = (int)number(F_GroupId);
                long.TryParse(text(F_GroupMaster), out rec.GroupMaster);
                records.Add(rec);
            }
            return records;
        }
    }
}
