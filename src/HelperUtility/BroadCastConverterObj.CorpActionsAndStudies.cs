/*
 * Loads fixed-size corporate action records from a binary masters file into CorpActRecords, then
 * filters them by exchange and scrip code. For the grid's focused row, it turns the matches into
 * rows of a shared DataTable with a type label, a ratio and an adjustment factor. It also rewrites
 * a study file in place: it reads a length-prefixed header, a few flag fields and per-study
 * records in one struct layout, then writes them back in the TStudyDefinitionRecord layout. The
 * remaining members read the chart day count from an ini file, send a calendar request, request
 * chart data according to connection state and look up a strategy status string. CorpActRecords
 * has to be filled by LoadCorpAct or ReadCorpActRecordsFromFile before showCorporateActionData or
 * ShortListCorpAct read it, and InitCorpActTableColumns has to run before showCorporateActionData
 * adds rows.
 */
#region "Imports"

using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;



using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;



using Fensatix.QuickClient.Services;

using Ini;


using Microsoft.VisualBasic;

#endregion

namespace HelperUtility
{
    public partial class BroadCastConverterObj : INotifyPropertyChanged, Fensatix.QuickClient.Services.QuickEvent
    {

        #region "Utility Functions"

        // this function loads the corporate action records from the masters folder

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadCorpAct()
        {
            // Any exception while opening or reading is logged and swallowed, so callers get no
            // signal, and CorpActRecords keeps whatever was read before the failure.
            try
            {
                // MastersPath is joined by plain concatenation, so it must already end with a
                // directory separator.
                string CorpActFileName = MastersPath + "CorpAct.dat";
                // OpenOrCreate turns a missing file into an empty one, so RecCount becomes 0 and
                // CorpActRecords is resized to an empty array instead of throwing.
                var fs = new FileStream(CorpActFileName, FileMode.OpenOrCreate);
                // MaxIdNum is reset before the scan so it ends as the largest IDNum in the file,
                // or 0 when the file is empty.
                MaxIdNum = 0;
                // Integer division drops any trailing partial record. With a 40-byte record and a
                // 130-byte file, RecCount is 3 and the last 10 bytes are never read.
                var RecCount = (int)(fs.Length / Marshal.SizeOf(new CommonTypes.EOD.TEODCorpActReplyRecord()));
                Array.Resize(ref CorpActRecords, RecCount);
                // One buffer is reused for every record; each read overwrites it before
                // ToStructure converts it.
                var recordBytes = new byte[Marshal.SizeOf(new CommonTypes.EOD.TEODCorpActReplyRecord())];
                int I = 0;
                for (I = 0; I < RecCount; I++)
                {
                    // Each read advances the stream by one record, so records are taken in file
                    // order and land at the same index in CorpActRecords.
                    fs.Read(recordBytes, 0, Marshal.SizeOf(new CommonTypes.EOD.TEODCorpActReplyRecord()));
                    CorpActRecords[I] = recordBytes.ToStructure<CommonTypes.EOD.TEODCorpActReplyRecord>();
                    if (MaxIdNum < CorpActRecords[I].IDNum)
                        MaxIdNum = CorpActRecords[I].IDNum;
                }

                fs.Close();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        #endregion

        // create all the columns for the table

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitCorpActTableColumns()
        {
            // The column names must match the keys showCorporateActionData writes into each row.
            CorpActTable.Columns.Add("ExDate", typeof(DateTime));
            CorpActTable.Columns.Add("Type", typeof(string));
            CorpActTable.Columns.Add("Ratio", typeof(string));
            CorpActTable.Columns.Add("AdjustmentFactor", typeof(float));
            // Despite its name, this column receives the descriptive CorpAction text (for example
            // "bonus:1:2"), not a numeric index.
            CorpActTable.Columns.Add("CorpActRowIndex", typeof(string));
        }

        // open the file stream for corporate action
        // initialize the variables for corporate action
        // Decode the corporate action data

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadCorpActRecordsFromFile()
        {
            // Unlike LoadCorpAct, this leaves the file name, stream, count and buffer in fields,
            // does not update MaxIdNum and does not catch exceptions, so I/O errors reach the
            // caller.
            CorpActFileName = "CorpAct.dat";
            CorpActStream = new FileStream(MastersPath + CorpActFileName, FileMode.OpenOrCreate);
            // Same rule as LoadCorpAct: file length divided by marshalled record size, with any
            // trailing partial record ignored.
            RecordCount = (int)(CorpActStream.Length / Marshal.SizeOf(new CommonTypes.EOD.TEODCorpActReplyRecord()));
            Array.Resize(ref CorpActRecords, RecordCount);
            RecordBuffer = new byte[Marshal.SizeOf(new CommonTypes.EOD.TEODCorpActReplyRecord())];
            var recIndex = 0;
            for (recIndex = 0; recIndex < RecordCount; recIndex++)
            {
                CorpActStream.Read(RecordBuffer, 0, Marshal.SizeOf(new CommonTypes.EOD.TEODCorpActReplyRecord()));
                CorpActRecords[recIndex] = RecordBuffer.ToStructure<CommonTypes.EOD.TEODCorpActReplyRecord>();
            }

            CorpActStream.Close();
        }

        // this function will display all the corporate action details

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable showCorporateActionData(GridView gv)
        {
            try
            {
                // The table is a shared field returned by reference, so clearing it here also
                // empties any table a caller kept from an earlier call.
                CorpActTable.Rows.Clear();
                var rowHandle = default(int);
                // If no row is focused, or the row is not a TGSSignalBase, reading Exch below
                // throws; the catch then returns the just-cleared, empty table.
                rowHandle = gv.FocusedRowHandle;
                var factor = default(float);
                // Type, factor and CorpAction are declared outside the loop. A matching record
                // whose CAType is none of the five handled letters therefore reuses the previous
                // match's values, or the initial empty/zero values if it is the first match.
                string Type = string.Empty;
                string CorpAction = string.Empty;
                var exch = ((TGSSignalBase)gv.GetRow(rowHandle)).Exch;
                var scripCode = ((TGSSignalBase)gv.GetRow(rowHandle)).ScripCode;
                int I = 0;
                for (I = 0; I < CorpActRecords.Length; I++)
                {
                    // A new row is built for every record, but only matching ones are added; the
                    // rest are simply dropped.
                    CurrentRow = CorpActTable.NewRow();
                    // Both scrip code and exchange must match, since the same code can exist on
                    // different exchanges.
                    if (CorpActRecords[I].ScripCode == scripCode && CorpActRecords[I].Exch == exch)
                    {
                        if (CorpActRecords[I].CAType == 'B')
                        {
                            Type = "bonus";
                            // The cast applies to the numerator, so this is float division,
                            // Old/(Old+New). A 1:1 bonus with OldQty 1 and NewQty 1 gives 1/2 =
                            // 0.5. Both quantities zero gives 0/0 = NaN, which is handled below.
                            factor = (float)Convert.ToDecimal(CorpActRecords[I].OldQty) / (CorpActRecords[I].OldQty + CorpActRecords[I].NewQty);
                            // The text has the form type:new:old; NewQty 1 and OldQty 2 give
                            // "bonus:1:2".
                            CorpAction = Convert.ToString(Type) + ":" + Convert.ToString(CorpActRecords[I].NewQty) + ":" + Convert.ToString(CorpActRecords[I].OldQty);
                        }
                        else if (CorpActRecords[I].CAType == 'S')
                        {
                            Type = "Stock Split";
                            // A split uses Old/New rather than Old/(Old+New). NewQty 5 and OldQty
                            // 1 give 0.2. If only NewQty is zero the result is +Infinity, which is
                            // not NaN and is stored as-is.
                            factor = (float)Convert.ToDecimal(CorpActRecords[I].OldQty) / CorpActRecords[I].NewQty;
                            CorpAction = Convert.ToString(Type) + ":" + Convert.ToString(CorpActRecords[I].NewQty) + ":" + Convert.ToString(CorpActRecords[I].OldQty);
                        }
                        else if (CorpActRecords[I].CAType == 'M')
                        {
                            Type = "Merger / Demerger";
                            factor = (float)Convert.ToDecimal(CorpActRecords[I].OldQty) / (CorpActRecords[I].OldQty + CorpActRecords[I].NewQty);
                            // Merger and dividend rows carry only the type text, with no
                            // quantities.
                            CorpAction = Type;
                        }
                        else if (CorpActRecords[I].CAType == 'D')
                        {
                            Type = "Dividend";
                            // Dividends take the factor stored in the record instead of computing
                            // one from the quantities.
                            factor = CorpActRecords[I].Factor;
                            CorpAction = Type;
                        }
                        else if (CorpActRecords[I].CAType == 'R')
                        {
                            Type = "Right";
                            factor = (float)Convert.ToDecimal(CorpActRecords[I].OldQty) / (CorpActRecords[I].OldQty + CorpActRecords[I].NewQty);
                            CorpAction = Convert.ToString(Type) + ":" + Convert.ToString(CorpActRecords[I].NewQty) + ":" + Convert.ToString(CorpActRecords[I].OldQty);
                        }

                        // NaN arises only from 0/0, when both quantities are zero. The record's
                        // stored Factor then replaces it, so the table never gets NaN from that
                        // case.
                        if (float.IsNaN(factor))
                        {
                            factor = CorpActRecords[I].Factor;
                        }

                        // CADate is an OLE Automation date. Formatting it as day-month-year,
                        // swapping dashes for slashes and parsing it back with the invariant
                        // culture leaves the same calendar date at midnight, dropping any
                        // time-of-day part.
                        CurrentRow["ExDate"] = DateTime.ParseExact(DateTime.FromOADate(CorpActRecords[I].CADate).ToString("dd-MM-yyyy").Replace('-', '/'), "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        CurrentRow["Type"] = Convert.ToString(Type);
                        // Ratio is written as (New+Old):Old, unlike the new:old order in
                        // CorpAction. NewQty 1 and OldQty 1 give "2:1" here and "bonus:1:1" there.
                        CurrentRow["Ratio"] = Convert.ToString(CorpActRecords[I].NewQty + CorpActRecords[I].OldQty) + ":" + Convert.ToString(CorpActRecords[I].OldQty);
                        CurrentRow["AdjustmentFactor"] = factor;
                        CurrentRow["CorpActRowIndex"] = CorpAction;
                        CorpActTable.Rows.Add(CurrentRow);
                    }
                }

                return CorpActTable;
            }
            catch (Exception ex)
            {
                // On failure, the table returned holds whatever rows were added before the
                // exception.
                ex.Log();
                return CorpActTable;
            }

        }

        // retrieve the scrip name

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getCorpScripName(GridView gv)
        {
            try
            {
                var rowHandle = default(int);
                rowHandle = gv.FocusedRowHandle;
                // The hard cast throws when no row is focused or the row has another type; the
                // catch turns that into an empty string.
                return ((TGSSignalBase)gv.GetRow(rowHandle)).ScripName;
            }
            catch (Exception ex)
            {
                ex.Log();
                return "";
            }
        }

        // return the selected TGSSignalBase

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TGSSignalBase getTGSRowItem(GridView gv)
        {
            TGSSignalBase rowItem = null;
            try
            {
                int rowHandle = default(int);
                rowHandle = gv.FocusedRowHandle;
                // The "as" cast yields null instead of throwing when the focused row is missing or
                // of another type, so callers must check for null.
                rowItem = gv.GetRow(rowHandle) as TGSSignalBase;
                return rowItem;
            }
            catch (Exception ex)
            {
                ex.Log();
                return rowItem;
            }
        }

        /// <summary>
        /// Two passes over CorpActRecords, one to count matches and one to copy them, give
        /// CorpActSel exactly the number of matching records in their original order. No matches
        /// leaves a zero-length array. A new array is assigned on every call, so arrays handed out
        /// earlier are not changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ShortListCorpAct(char Exch, int ScCode)
        {
            int count = 0;
            CorpActSel = new CommonTypes.EOD.TEODCorpActReplyRecord[0];
            int total = CorpActRecords.Length;
            int I = 0;
            for (I = 0; I < total; I++)
            {
                if (CorpActRecords[I].Exch == Exch && CorpActRecords[I].ScripCode == ScCode)
                {
                    count += 1;
                }

            }

            Array.Resize(ref CorpActSel, count);
            int K = 0;
            for (I = 0; I < total; I++)
            {
                if (CorpActRecords[I].Exch == Exch && CorpActRecords[I].ScripCode == ScCode)
                {
                    // K only advances on a match, so it ends equal to count and never runs past
                    // the resized array.
                    CorpActSel[K] = CorpActRecords[I];
                    K += 1;
                }

            }
        }



        // requests calender data from the server


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetCalenderDates()
        {
            CommonTypes.EOD.TEODLastDateRequestRec EODLastDateReq;
            // A local struct used without "new" must have every field assigned before ToByteArray
            // can take it, so Junk is the request's only field; it is set to the fixed character
            // 'A'.
            EODLastDateReq.Junk = 'A';

            var send = EODLastDateReq.ToByteArray();

            // The serialized bytes go out with a fixed request number, a text tag and a trailing 0
            // argument.
            SendRequestToEODServer(9, send, "CalenderData", 0);

        }

        #region "Load Functions"
        // Loading studies

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadStudiesOnLoadingUtility()
        {
            string initialDir = StudyPath;

            // Files are picked through a multi-select dialog that starts in StudyPath.
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.DefaultExt = ".fac";
            openDialog.InitialDirectory = initialDir;

            openDialog.Multiselect = true;
            openDialog.FileName = "TRADE_Study";
            openDialog.Title = "File Open Dialog";
            // The filter has an empty description and matches both .fac and .afc files.
            openDialog.Filter = "|*.fac;*.afc";
            openDialog.FilterIndex = 1;

            initialDir = openDialog.InitialDirectory;

            // Only Cancel aborts; any other dialog result goes on to process the selected files.
            if (openDialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            else
            {
                string[] files;
                files = openDialog.FileNames;
                int fileIndex = 0;
                for (fileIndex = 0; fileIndex <= files.Length - 1; fileIndex++)
                {
                    string fileName = files[fileIndex];
                    // A selected file that no longer exists ends the whole loop, so files after it
                    // in the selection are not converted.
                    if (!File.Exists(fileName))
                    {
                        return;
                    }
                    // Each file is converted in place, one after another.
                    LoadStudiesOnLoading_New(fileName);
                }
            }
        }

        // Loads stduies
        // open the file and read lengths


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void LoadStudiesOnLoading_New(string str)
        {
            // The study file layout is a 4-byte header length, that many header bytes, one char,
            // two ints, one char, an int study count, then for each study a 4-byte study number,
            // the marshalled record, 50 ASCII bytes of Codename and 20 of PassWord. The same
            // layout is written back with the new record type.
            byte[] lengthBytes;
            lengthBytes = new byte[4];

            byte[] dataBytes;

            int headerLength;
            TStudyDefinitionRecord_180_TWS[] t_SDR_180_TWS;
            TStudyDefinitionRecord[] t_SDR;
            t_SDR_180_TWS = new TStudyDefinitionRecord_180_TWS[0];
            t_SDR = new TStudyDefinitionRecord[0];
            if (!File.Exists(str))
            {
                return;
            }

            FileStream readStream = new FileStream(str, FileMode.Open, FileAccess.Read);
            // An empty file returns before anything is read or written.
            if (readStream.Length <= 0)
            {
                return;
            }

            readStream.Read(lengthBytes, 0, 4);
            headerLength = BitConverter.ToInt32(lengthBytes, 0);
            // The header length must fit within the bytes after the 4-byte prefix; for a 100-byte
            // file, anything above 96 or below 0 closes the file and leaves it unchanged.
            if (headerLength < 0 || headerLength > readStream.Length - 4)
            {
                readStream.Close();
                return;
            }
            dataBytes = new byte[headerLength];
            readStream.Read(dataBytes, 0, headerLength);
            // This buffer, sized to one old-layout record, is also reused for the small fields and
            // the 50-byte and 20-byte name reads, so it must be at least 50 bytes long.
            var recordBytes = new byte[Marshal.SizeOf(typeof(TStudyDefinitionRecord_180_TWS))];
            readStream.Read(recordBytes, 0, 1);
            char f_LSChar = (char)recordBytes[0];
            readStream.Read(recordBytes, 0, 4);
            int f_param = BitConverter.ToInt32(recordBytes, 0);
            readStream.Read(recordBytes, 0, 4);
            int f_dist = BitConverter.ToInt32(recordBytes, 0);
            readStream.Read(recordBytes, 0, 1);
            char f_flagChar = (char)recordBytes[0];
            readStream.Read(recordBytes, 0, 4);
            int studyCount = BitConverter.ToInt32(recordBytes, 0);
            // Exactly 150 slots are allocated, so study numbers read from the file must lie
            // between 0 and 149.
            Array.Resize(ref t_SDR_180_TWS, 150);
            int recIndex = 0;
            for (recIndex = 0; recIndex < studyCount; recIndex++)
            {
                readStream.Read(recordBytes, 0, 4);
                var studyNo = BitConverter.ToInt32(recordBytes, 0);
                // An out-of-range study number closes the file and returns before the write phase,
                // so the file is left untouched.
                if (studyNo < 0 || studyNo >= t_SDR_180_TWS.Length)
                {
                    readStream.Close();
                    return;
                }
                readStream.Read(recordBytes, 0, Marshal.SizeOf(typeof(TStudyDefinitionRecord_180_TWS)));
                // The struct is read first, then Codename and PassWord are overwritten from the
                // ASCII bytes stored after it in the file.
                t_SDR_180_TWS[studyNo] = recordBytes.ToStructure<TStudyDefinitionRecord_180_TWS>();
                readStream.Read(recordBytes, 0, 50);
                // ASCII decoding yields exactly 50 chars; bytes above 127 become '?'.
                t_SDR_180_TWS[studyNo].Codename = System.Text.Encoding.ASCII.GetChars(recordBytes, 0, 50);
                readStream.Read(recordBytes, 0, 20);
                t_SDR_180_TWS[studyNo].PassWord = System.Text.Encoding.ASCII.GetChars(recordBytes, 0, 20);
            }

            // The read stream has to be closed before the same path is reopened for writing.
            readStream.Close();
            // The file is reopened at position 0 and rewritten from the start with the converted
            // content.
            var writeStream = new FileStream(str, FileMode.OpenOrCreate);
            Array.Resize(ref t_SDR, t_SDR_180_TWS.Length);
            // The original header length and bytes are written back unchanged.
            writeStream.Write(BitConverter.GetBytes(dataBytes.Length), 0, 4);
            writeStream.Write(dataBytes, 0, dataBytes.Length);
            writeStream.WriteByte((byte)f_LSChar);
            var paramBytes = BitConverter.GetBytes(f_param);
            writeStream.Write(paramBytes, 0, paramBytes.Length);
            var distBytes = BitConverter.GetBytes(f_dist);
            writeStream.Write(distBytes, 0, distBytes.Length);
            writeStream.WriteByte((byte)f_flagChar);
            // The count is that of the records written below: every slot from 2 to 149, each with
            // its own index as the study number, whatever studyCount said. Slots 0 and 1 are never
            // written.
            dataBytes = BitConverter.GetBytes(t_SDR_180_TWS.Length - 2);
            writeStream.Write(dataBytes, 0, dataBytes.Length);
            int studyIndex = 2;
            for (studyIndex = 2; studyIndex <= t_SDR_180_TWS.Length - 1; studyIndex++)
            {
                // The two record types differ in layout, so every field is copied by name rather
                // than reinterpreting the bytes.
                t_SDR[studyIndex].BBand = t_SDR_180_TWS[studyIndex].BBand;
                t_SDR[studyIndex].Bottom = t_SDR_180_TWS[studyIndex].Bottom;
                t_SDR[studyIndex].ChartType = t_SDR_180_TWS[studyIndex].ChartType;
                t_SDR[studyIndex].CName = t_SDR_180_TWS[studyIndex].CName;
                t_SDR[studyIndex].Codename = t_SDR_180_TWS[studyIndex].Codename;
                t_SDR[studyIndex].CodeNameLength = t_SDR_180_TWS[studyIndex].CodeNameLength;
                t_SDR[studyIndex].DownColorB = t_SDR_180_TWS[studyIndex].DownColorB;
                t_SDR[studyIndex].DownColorG = t_SDR_180_TWS[studyIndex].DownColorG;
                t_SDR[studyIndex].DownColorR = t_SDR_180_TWS[studyIndex].DownColorR;
                t_SDR[studyIndex].Gen = t_SDR_180_TWS[studyIndex].Gen;
                t_SDR[studyIndex].InputCount = t_SDR_180_TWS[studyIndex].InputCount;
                t_SDR[studyIndex].InputRec = t_SDR_180_TWS[studyIndex].InputRec;
                t_SDR[studyIndex].InputTypeRec = t_SDR_180_TWS[studyIndex].InputTypeRec;
                t_SDR[studyIndex].isAssigned = t_SDR_180_TWS[studyIndex].isAssigned;
                t_SDR[studyIndex].isInput = t_SDR_180_TWS[studyIndex].isInput;
                t_SDR[studyIndex].isInputCnt = t_SDR_180_TWS[studyIndex].isInputCnt;
                t_SDR[studyIndex].IsLocked = t_SDR_180_TWS[studyIndex].IsLocked;
                t_SDR[studyIndex].isVisible = t_SDR_180_TWS[studyIndex].isVisible;
                t_SDR[studyIndex].Left = t_SDR_180_TWS[studyIndex].Left;
                t_SDR[studyIndex].MACD = t_SDR_180_TWS[studyIndex].MACD;
                t_SDR[studyIndex].MainCatagory = t_SDR_180_TWS[studyIndex].MainCatagory;
                t_SDR[studyIndex].OverboughtLevel = t_SDR_180_TWS[studyIndex].OverboughtLevel;
                t_SDR[studyIndex].OversoldLevel = t_SDR_180_TWS[studyIndex].OversoldLevel;
                t_SDR[studyIndex].OutputType = t_SDR_180_TWS[studyIndex].OutputType;
                t_SDR[studyIndex].PassWord = t_SDR_180_TWS[studyIndex].PassWord;
                t_SDR[studyIndex].PasswordLength = t_SDR_180_TWS[studyIndex].PasswordLength;
                t_SDR[studyIndex].Per = t_SDR_180_TWS[studyIndex].Per;
                t_SDR[studyIndex].Reserved2 = t_SDR_180_TWS[studyIndex].Reserved2;
                t_SDR[studyIndex].Reserved3 = t_SDR_180_TWS[studyIndex].Reserved3;
                t_SDR[studyIndex].Reserved5 = t_SDR_180_TWS[studyIndex].Reserved5;
                t_SDR[studyIndex].Right = t_SDR_180_TWS[studyIndex].Right;
                t_SDR[studyIndex].ROC = t_SDR_180_TWS[studyIndex].ROC;
                t_SDR[studyIndex].SGNo = t_SDR_180_TWS[studyIndex].SGNo;
                t_SDR[studyIndex].ShiftBy = t_SDR_180_TWS[studyIndex].ShiftBy;
                t_SDR[studyIndex].ShowOBOS = t_SDR_180_TWS[studyIndex].ShowOBOS;
                t_SDR[studyIndex].SMA = t_SDR_180_TWS[studyIndex].SMA;
                t_SDR[studyIndex].SName = t_SDR_180_TWS[studyIndex].SName;
                t_SDR[studyIndex].Stoch = t_SDR_180_TWS[studyIndex].Stoch;
                t_SDR[studyIndex].SubInputRec = t_SDR_180_TWS[studyIndex].SubInputRec;
                t_SDR[studyIndex].ShowOBOS = t_SDR_180_TWS[studyIndex].ShowOBOS;
                t_SDR[studyIndex].Top = t_SDR_180_TWS[studyIndex].Top;
                t_SDR[studyIndex].UID = t_SDR_180_TWS[studyIndex].UID;
                t_SDR[studyIndex].UpColorB = t_SDR_180_TWS[studyIndex].UpColorB;
                t_SDR[studyIndex].UpColorG = t_SDR_180_TWS[studyIndex].UpColorG;
                t_SDR[studyIndex].UpColorR = t_SDR_180_TWS[studyIndex].UpColorR;
                t_SDR[studyIndex].SRecord.StopType = t_SDR_180_TWS[studyIndex].SRecord.StopType;
                t_SDR[studyIndex].SRecord.Target = t_SDR_180_TWS[studyIndex].SRecord.Target;
                t_SDR[studyIndex].SRecord.EntryStop = t_SDR_180_TWS[studyIndex].SRecord.EntryStop;
                t_SDR[studyIndex].SRecord.TrailTrigger = t_SDR_180_TWS[studyIndex].SRecord.TrailTrigger;
                t_SDR[studyIndex].SRecord.TrailStop = t_SDR_180_TWS[studyIndex].SRecord.TrailStop;
                t_SDR[studyIndex].SRecord.Volatility = t_SDR_180_TWS[studyIndex].SRecord.Volatility;
                t_SDR[studyIndex].SRecord.EntryDelay = t_SDR_180_TWS[studyIndex].SRecord.EntryDelay;
                t_SDR[studyIndex].SRecord.ExitDelay = t_SDR_180_TWS[studyIndex].SRecord.ExitDelay;
                t_SDR[studyIndex].SRecord.LongAmount = t_SDR_180_TWS[studyIndex].SRecord.LongAmount;
                t_SDR[studyIndex].SRecord.ShortAmount = t_SDR_180_TWS[studyIndex].SRecord.ShortAmount;
                t_SDR[studyIndex].SRecord.NearQty = t_SDR_180_TWS[studyIndex].SRecord.NearQty;
                t_SDR[studyIndex].SRecord.StartBar = t_SDR_180_TWS[studyIndex].SRecord.StartBar;
                t_SDR[studyIndex].SRecord.EndBar = t_SDR_180_TWS[studyIndex].SRecord.EndBar;
                t_SDR[studyIndex].SRecord.TakeOnlySignal = t_SDR_180_TWS[studyIndex].SRecord.TakeOnlySignal;
                t_SDR[studyIndex].SRecord.ShowPosition = t_SDR_180_TWS[studyIndex].SRecord.ShowPosition;
                t_SDR[studyIndex].SRecord.RiskPos = t_SDR_180_TWS[studyIndex].SRecord.RiskPos;
                t_SDR[studyIndex].SRecord.LongPosRisk = t_SDR_180_TWS[studyIndex].SRecord.LongPosRisk;
                t_SDR[studyIndex].SRecord.ShortPosRisk = t_SDR_180_TWS[studyIndex].SRecord.ShortPosRisk;
                t_SDR[studyIndex].SRecord.FixdQty = t_SDR_180_TWS[studyIndex].SRecord.FixdQty;
                t_SDR[studyIndex].SRecord.AddPL = t_SDR_180_TWS[studyIndex].SRecord.AddPL;
                t_SDR[studyIndex].SRecord.StopAfterLossTrades = t_SDR_180_TWS[studyIndex].SRecord.StopAfterLossTrades;
                t_SDR[studyIndex].SRecord.StopAfterLossTradesVal = t_SDR_180_TWS[studyIndex].SRecord.StopAfterLossTradesVal;
                t_SDR[studyIndex].SRecord.Aggressive = t_SDR_180_TWS[studyIndex].SRecord.Aggressive;
                t_SDR[studyIndex].SRecord.StopOppSignal = t_SDR_180_TWS[studyIndex].SRecord.StopOppSignal;
                t_SDR[studyIndex].SRecord.RemAndApplyOppSignal = t_SDR_180_TWS[studyIndex].SRecord.RemAndApplyOppSignal;
                t_SDR[studyIndex].SRecord.AddBreakEven = t_SDR_180_TWS[studyIndex].SRecord.AddBreakEven;
                t_SDR[studyIndex].SRecord.BreakEvenTrigger = t_SDR_180_TWS[studyIndex].SRecord.BreakEvenTrigger;
                t_SDR[studyIndex].SRecord.BreakEvenStop = t_SDR_180_TWS[studyIndex].SRecord.BreakEvenStop;
                t_SDR[studyIndex].SRecord.AddTrialStopAfterBreakeven = t_SDR_180_TWS[studyIndex].SRecord.AddTrialStopAfterBreakeven;
                t_SDR[studyIndex].SRecord.IgnoreIndicatorStop = t_SDR_180_TWS[studyIndex].SRecord.IgnoreIndicatorStop;
                t_SDR[studyIndex].SRecord.NetLossCheck = t_SDR_180_TWS[studyIndex].SRecord.NetLossCheck;
                t_SDR[studyIndex].SRecord.NetLoss = t_SDR_180_TWS[studyIndex].SRecord.NetLoss;
                t_SDR[studyIndex].SRecord.MaxHoldBars = t_SDR_180_TWS[studyIndex].SRecord.MaxHoldBars;
                t_SDR[studyIndex].SRecord.ProfitType = t_SDR_180_TWS[studyIndex].SRecord.ProfitType;
                t_SDR[studyIndex].SRecord.Slippage = t_SDR_180_TWS[studyIndex].SRecord.Slippage;
                t_SDR[studyIndex].SRecord.StopIncr = t_SDR_180_TWS[studyIndex].SRecord.StopIncr;
                t_SDR[studyIndex].SRecord.Qty = t_SDR_180_TWS[studyIndex].SRecord.Qty;
                t_SDR[studyIndex].SRecord.RoundTripCost = t_SDR_180_TWS[studyIndex].SRecord.RoundTripCost;
                t_SDR[studyIndex].SRecord.EntryRate = t_SDR_180_TWS[studyIndex].SRecord.EntryRate;
                t_SDR[studyIndex].SRecord.SignalRate = t_SDR_180_TWS[studyIndex].SRecord.SignalRate;
                t_SDR[studyIndex].SRecord.MentalStoploss = t_SDR_180_TWS[studyIndex].SRecord.MentalStoploss;
                t_SDR[studyIndex].SRecord.SettingsLow_Combo = t_SDR_180_TWS[studyIndex].SRecord.SettingsLow_Combo;
                t_SDR[studyIndex].SRecord.SettingsHigh_Combo = t_SDR_180_TWS[studyIndex].SRecord.SettingsHigh_Combo;
                t_SDR[studyIndex].SRecord.AgressiveStop = t_SDR_180_TWS[studyIndex].SRecord.AgressiveStop;
                t_SDR[studyIndex].SRecord.NoNewPosBfr = t_SDR_180_TWS[studyIndex].SRecord.NoNewPosBfr;
                t_SDR[studyIndex].SRecord.NoNewPosAftr = t_SDR_180_TWS[studyIndex].SRecord.NoNewPosAftr;
                t_SDR[studyIndex].SRecord.CloseAllPos = t_SDR_180_TWS[studyIndex].SRecord.CloseAllPos;
                t_SDR[studyIndex].SRecord.CloseAllPos_Dialy = t_SDR_180_TWS[studyIndex].SRecord.CloseAllPos_Dialy;
                t_SDR[studyIndex].SRecord.IgnoreSat = t_SDR_180_TWS[studyIndex].SRecord.IgnoreSat;
                t_SDR[studyIndex].SRecord.NoNewPosBfrTime = t_SDR_180_TWS[studyIndex].SRecord.NoNewPosBfrTime;
                t_SDR[studyIndex].SRecord.NoNewPosAftrTime = t_SDR_180_TWS[studyIndex].SRecord.NoNewPosAftrTime;
                t_SDR[studyIndex].SRecord.CloseAtTime = t_SDR_180_TWS[studyIndex].SRecord.CloseAtTime;
                t_SDR[studyIndex].SRecord.CloseAt_DialyTime = t_SDR_180_TWS[studyIndex].SRecord.CloseAt_DialyTime;
                t_SDR[studyIndex].SRecord.reentry = t_SDR_180_TWS[studyIndex].SRecord.reentry;
                t_SDR[studyIndex].SRecord.RsReentry = t_SDR_180_TWS[studyIndex].SRecord.RsReentry;
                t_SDR[studyIndex].SRecord.PcntReentry = t_SDR_180_TWS[studyIndex].SRecord.PcntReentry;
                t_SDR[studyIndex].SRecord.ReentryRate = t_SDR_180_TWS[studyIndex].SRecord.ReentryRate;
                t_SDR[studyIndex].SRecord.IgnorebetweenTime = t_SDR_180_TWS[studyIndex].SRecord.IgnorebetweenTime;
                t_SDR[studyIndex].SRecord.IgnorebetweenfromTime = t_SDR_180_TWS[studyIndex].SRecord.IgnorebetweenfromTime;
                t_SDR[studyIndex].SRecord.IgnorebetweentoTime = t_SDR_180_TWS[studyIndex].SRecord.IgnorebetweentoTime;
                t_SDR[studyIndex].SRecord.TrailTillBe = t_SDR_180_TWS[studyIndex].SRecord.TrailTillBe;
                t_SDR[studyIndex].SRecord.TrailStopBE = t_SDR_180_TWS[studyIndex].SRecord.TrailStopBE;
                // The new layout has a Target_Trend field with no counterpart in the old record,
                // so it starts at 0.
                t_SDR[studyIndex].SRecord.Target_Trend = 0;
                // Each record is preceded by its slot index as the 4-byte study number, matching
                // the per-study layout the reader expects.
                dataBytes = BitConverter.GetBytes(studyIndex);
                writeStream.Write(dataBytes, 0, dataBytes.Length);
                dataBytes = t_SDR[studyIndex].ToByteArray();
                writeStream.Write(dataBytes, 0, dataBytes.Length);
                // Codename and PassWord follow the struct as ASCII bytes, one byte per char, so
                // slots read from the file produce 50 and 20 bytes.
                dataBytes = System.Text.Encoding.ASCII.GetBytes(t_SDR[studyIndex].Codename);
                writeStream.Write(dataBytes, 0, dataBytes.Length);
                dataBytes = System.Text.Encoding.ASCII.GetBytes(t_SDR[studyIndex].PassWord);
                writeStream.Write(dataBytes, 0, dataBytes.Length);
            }

            writeStream.Close();
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ReadChartIniForDaysDwnld()
        {

            // SettingPath is joined with a leading backslash, so it must not already end with one.
            IniFile iniFile = new IniFile(SettingPath + "\\Default.ini");
            if (File.Exists(SettingPath + "\\Default.ini"))
            {
                // Constants.USER_CHART_DAY_COUNT changes only when Default.ini exists. A value
                // that Convert.ToInt32 cannot parse throws here, with no catch in this method.
                Constants.USER_CHART_DAY_COUNT = Convert.ToInt32(iniFile.IniReadValue("Chart", "ChartDayCount"));
            }
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RefreshChart(FrmChartNew ChartInstance)
        {
            // Scrip history is reset before any new request, so stale bars are not mixed with the
            // refreshed data.
            ResetScripHistory();
            if (ChartInstance.FChartPeriod == 'I' || ChartInstance.FChartPeriod == '7')
            {
                // Periods 'I' and '7' are re-requested through RefreshChart2; every other period
                // is handled in EnsureChartDataRequested.
                RefreshChart2(ChartInstance);
            }
            EnsureChartDataRequested(ChartInstance);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnsureChartDataRequested(FrmChartNew a)
        {

            // The two modes differ: only the non-Fensatix path checks and opens the strategy
            // server connections.
            if (IsBcastFensatix == false)
            {
                if (Connection.isStrategyServerConnected == false)
                {
                    // A dropped port-1 connection is reopened, but the method carries on without
                    // waiting for it.
                    ConnectToStrategyServer(StratServerIP, StratServerPort1, HandleStratPort1Data);
                }

                if (Connection.isServerForChartsConnected == false)
                {
                    // The chart is parked in PendingChart and AwaitingChartsConnection is set
                    // before connecting, then the method returns. No bars are requested for this
                    // chart on this call.
                    PendingChart = a;
                    AwaitingChartsConnection = true;
                    ConnectToStrategyServerForCharts(StratServerIP, StratServerPort2, HandleStratPort2Data);
                    return;
                }

                // With the chart connection up, a daily or longer chart asks for its bars as it
                // does when it opens ('I' and '7' asked already through RefreshChart2).
                if (a.FChartPeriod != 'I' && a.FChartPeriod != '7')
                    ShowEODChart2(a.FExch, a.FCode, a.FName, a.FChartPeriod);
            }
            else
            {
                // In the Fensatix mode the intraday history is requested directly, with no
                // connection checks.
                SendRequestForIntraDayHistory(a.FExchPos, a.FExch, a.FCode);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ReturnTGSSignalStatus(int StrategyID, TNewExchangesMO Exch, int scripcode)
        {
            // Entry 0 of the status table is the fallback, returned when the exchange cannot be
            // mapped or the scrip is not found.
            string status = Constants.TGSStatusType[0];
            var intellectExch = Exch.ToIntellectExchange();

            if (intellectExch == TNewExchangesIntellect.None)
            {
                return status;
            }
            else
            {
                // LocateScripByCode returns a negative index when the code is absent, and the
                // check below relies on that.
                int i = ExchData[(int)intellectExch].LocateScripByCode(scripcode);
                if (i < 0)
                {
                    return status;
                }
                else
                {
                    // The scrip's per-strategy TGSStatus value is cast to int and used as an index
                    // into the status text table. StrategyID must be within TGSStatus's bounds,
                    // since it is not checked here.
                    status = Constants.TGSStatusType[(int)ExchData[(int)intellectExch].ScripData[i].TGSStatus[StrategyID]];
                    return status;
                }
            }
        }
    }
}
