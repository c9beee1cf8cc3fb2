/*
 * Persists and restores the studies drawn on a chart window as binary .STDY files, and drives a
 * few of the chart's dialogs. Saving walks Studies from index 2 up. It writes a header (version
 * 195, exchange byte, code, intraday bar size, period byte and record count). For each study it
 * then writes the index, the record bytes, a 50-byte ASCII code name and a 20-byte ASCII password,
 * and it finishes with the data-window flag and the window's height, width, left and top. The
 * temporary file written on exit has no timestamp block after the version, while dialog saves
 * carry one; LoadStudiesOnLoading reads the first layout and LoadStudiesOnLoadingWithOpenDialogBox
 * the second. Both loaders fill Studies, register studies with their subgraphs and pass the period
 * or bar size to IDBarSelect, and files of an older version opened through the dialog are first
 * rewritten in place by WriteStudyFile.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using WeifenLuo.WinFormsUI.Docking;
using System.Runtime.InteropServices;

namespace HelperUtility
{
    partial class FrmChartNew : DockContent
    {
        /// <summary>
        /// Clears the lock data of one study and leaves its other settings as they are; a negative
        /// StudyNo such as -1 returns at once without touching Studies.
        /// </summary>
        internal void RemoveLockedStudy(int StudyNo)
        {
            if (StudyNo < 0)
                return;

            // Blank arrays of 50 and 20 characters keep the widths that the save methods encode as
            // fixed 50- and 20-byte ASCII blocks after each record, so a saved file stays aligned
            // for the loaders.
            Studies[StudyNo].Codename = "".PadRight(50).ToCharArray();
            Studies[StudyNo].CodeNameLength = 0;
            Studies[StudyNo].PassWord = "".PadRight(20).ToCharArray();
            Studies[StudyNo].PasswordLength = 0;
            Studies[StudyNo].IsLocked = 0;

        }

        /// <summary>
        /// This method is sued to set the chart isntance into DataFeedRecieverProcessor BroadCastConverterObj instance.
        /// This method is called when a new window is created, and closed. Hence changing the Broadcast reception to the p
        /// pervioius chart window.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssignChartInstance(object sender, EventArgs e)
        {
            try
            {
                // Hands this window to bcObj as its ChartInstance; any exception is passed to
                // ex.Log and not rethrown, so the event that raised this handler carries on.
                bcObj.ChartInstance = this;
            }
            catch (Exception ex)
            { ex.Log(); }
        }

        /// <summary>
        /// Function to change the chart 
        /// </summary>
        private void ShowNewChartDialog()
        {

            // The current period picks the preset in the scrip dialog: 'I' selects index 0, '7'
            // index 1 and 'D' index 2, and any other period leaves the previous selection in
            // place.
            if (FChartPeriod == 'I')
                ScripSelectionForm.cmb_Default.SelectedIndex = 0;
            if (FChartPeriod == '7') ScripSelectionForm.cmb_Default.SelectedIndex = 1;
            if (FChartPeriod == 'D') ScripSelectionForm.cmb_Default.SelectedIndex = 2;

            // The combo is disabled because FChartPeriod, not the combo, is what gets passed to
            // ShowChartFor below, so the new scrip opens with this window's period.
            ScripSelectionForm.cmb_Default.Enabled = false;
            // Cancel returns before ShowChartFor and ClearPanel, so no chart is opened and this
            // window keeps its panel.
            if (ScripSelectionForm.ShowDialog() == DialogResult.Cancel)
                return;


            // Newwindow selects the -2 argument and otherwise -1 is passed; both calls hand over
            // the chosen exchange, code and name together with this window's period and dock
            // state.
            if (ScripSelectionForm.Newwindow)
                bcObj.ShowChartFor(ScripSelectionForm.FExch, ScripSelectionForm.FCode, ScripSelectionForm.FName, FChartPeriod, -2, this.DockState);
            else
                bcObj.ShowChartFor(ScripSelectionForm.FExch, ScripSelectionForm.FCode, ScripSelectionForm.FName, FChartPeriod, -1, this.DockState);

            // ClearPanel runs only after ShowChartFor has been called, and the combo is enabled
            // again afterwards for later uses of the shared dialog.
            ClearPanel();
            ScripSelectionForm.cmb_Default.Enabled = true;

        }

        /// <summary>
        /// This method is used to load the chart information when the chart window is loaded. Files are saved in a
        /// predefined directory.
        /// </summary>
        internal void LoadStudiesOnLoading()
        {
            // When CalledFrmTradeGuide is set, no studies are restored at all.
            if (CalledFrmTradeGuide) return;


            // TmpStudy.STDY under the study path is the file SaveChartOnExit writes; a missing or
            // empty file leaves the chart with no restored studies.
            string TmpStudyFile = "TmpStudy.STDY";
            FileStream CStreamA;
            if (!File.Exists(BroadCastConverterObj.StudyPath + TmpStudyFile))
                return;

            CStreamA = new FileStream(BroadCastConverterObj.StudyPath + TmpStudyFile, FileMode.Open, FileAccess.Read);
            if (CStreamA.Length <= 0)
                return;

            // One buffer sized to the current record layout is reused for every field, so the
            // record size of any older layout and the 50-byte code name must fit inside it.
            byte[] Buffer = new byte[Marshal.SizeOf(typeof(TStudyDefinitionRecord))];
            CStreamA.Read(Buffer, 0, 4);
            // The first four bytes count as a version only when they lie between 180 and 195.
            // Either branch leaves the stream at the bar size: a versioned file has consumed 4+1+4
            // bytes (version, exchange byte, code), while any other file has consumed 5 bytes (the
            // four just read plus one) and is parsed with the 180 record layout.
            int fileVersionKey = BitConverter.ToInt32(Buffer, 0);
            if (fileVersionKey >= 180 && fileVersionKey <= 195)
            {
                CStreamA.Read(Buffer, 0, 1);
                CStreamA.Read(Buffer, 0, 4);
            }
            else
            {
                fileVersionKey = 180;
                CStreamA.Read(Buffer, 0, 1);
            }

            // The exchange and code bytes were skipped, so only the bar size, period and record
            // count are taken from the header.
            CStreamA.Read(Buffer, 0, 4);
            IDayBarSize = BitConverter.ToInt32(Buffer, 0);


            CStreamA.Read(Buffer, 0, 1);
            FChartPeriod = (char)Buffer[0];
            CStreamA.Read(Buffer, 0, 4);
            int RecCnt = BitConverter.ToInt32(Buffer, 0);



            // The bar selector gets the bar size unchanged for 'I', the bar size divided by 60 for
            // '7' (300 gives "5"), and the period letter itself otherwise, for example "D".
            if (FChartPeriod == 'I')
                IDBarSelect.BarSelectionProcessing(IDayBarSize.ToString());
            else if (FChartPeriod == '7')
                IDBarSelect.BarSelectionProcessing((IDayBarSize / 60).ToString());
            else
                IDBarSelect.BarSelectionProcessing(FChartPeriod.ToString());



            for (int count = 0; count < RecCnt; count++)
            {
                // Reading stops at the first short read or at an index outside Studies; records
                // read before that point stay loaded and later ones are ignored.
                if (CStreamA.Read(Buffer, 0, 4) < 4)
                    break;
                int index = BitConverter.ToInt32(Buffer, 0);
                if (index < 0 || index >= this.Studies.Length)
                    break;

                // Each record is read in the size of its file version and converted by
                // Constants.ConvertStructure, so a 180-layout file restores into the same
                // TStudyDefinitionRecord array as a 195 one.
                CStreamA.Read(Buffer, 0, Constants.GetStructureSize(fileVersionKey));

                this.Studies[index] = Constants.ConvertStructure(Buffer, fileVersionKey);


                // Assigned studies whose Reserved5 is not 1 and whose SGNo indexes an existing
                // subgraph are registered with it: StudyCnt is raised through sg and the study
                // index is appended to SubgraphSNo.
                if (this.Studies[index].isAssigned && this.Studies[index].Reserved5 != 1
                    && this.Studies[index].SGNo >= 0 && this.Studies[index].SGNo < this.subgraph.Length)
                {
                    Subgraph sg = subgraph[this.Studies[index].SGNo];
                    sg.StudyCnt += 1;
                    subgraph[this.Studies[index].SGNo].SubgraphSNo.Add(index);
                }
                // The code name and password follow each record as fixed 50- and 20-byte ASCII
                // blocks and replace whatever those fields held after conversion.
                CStreamA.Read(Buffer, 0, 50);
                this.Studies[index].Codename = System.Text.Encoding.ASCII.GetChars(Buffer, 0, 50);
                CStreamA.Read(Buffer, 0, 20);
                this.Studies[index].PassWord = System.Text.Encoding.ASCII.GetChars(Buffer, 0, 20);

                // A visible study makes its subgraph visible; the SGNo > 0 test leaves subgraph 0
                // as it is.
                if (this.Studies[index].isVisible && this.Studies[index].SGNo > 0 && this.Studies[index].SGNo < this.subgraph.Length)
                {
                    this.subgraph[this.Studies[index].SGNo].isVisible = true;
                }
            }
            CStreamA.Close();
        }

        /// <summary>
        /// This method is used to load the chart information using the Open Dialog Box. 
        /// Study files of an older version are converted to the current format first.
        /// </summary>
        internal void LoadStudiesOnLoadingWithOpenDialogBox()
        {


            // Holds the four-byte version and header-length fields read before the record buffer
            // is created.
            byte[] TmpBuffer = new byte[4];
            ImportFileDialog.DefaultExt = "*.STDY";

            // The dialog opens in ActiveStrategyName, falling back to the study path when that is
            // empty, and the folder is stored back so later dialogs start there as well.
            if (ActiveStrategyName == null || ActiveStrategyName == "")
            { ActiveStrategyName = BroadCastConverterObj.StudyPath; }
            ImportFileDialog.InitialDirectory = ActiveStrategyName;

            ImportFileDialog.FileName = "";
            ImportFileDialog.Title = "Select Saved Chart Information";
            ImportFileDialog.Filter = "Chart Studies|*.STDY|All Files (*.*)|*.*";
            ImportFileDialog.FilterIndex = 1;

            ActiveStrategyName = ImportFileDialog.InitialDirectory;

            if (ImportFileDialog.ShowDialog(this) == DialogResult.Cancel)
                return;
            SelectedFileName = ImportFileDialog.FileName;

            //check if the File Exists if NOT then Return
            if (!File.Exists(SelectedFileName))
                return;

            FileStream CStreamA;
            // The file is opened for reading and writing because a file of an older version is
            // rewritten in place before it is read.
            CStreamA = new FileStream(SelectedFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);

            //check if the File has length greater Than 0, if Not then Return and don't proceed further
            if (CStreamA.Length <= 0)
                return;

            //clear the Studies (Chart Graphs) Array Befor Restoring it from the Previously saved ChartStudies file
            //this step is necessary because of the fact that new chart graphs may have been added to the chart window after loading the
            //previous saved graphs.
            Array.Clear(Studies, 2, Studies.Length - 2);
            // The first four bytes give the version; a value from 180 to 195 is followed by the
            // four-byte length of the timestamp block, while any other value is treated as version
            // 180.
            CStreamA.Read(TmpBuffer, 0, 4);
            int mAppVersion = BitConverter.ToInt32(TmpBuffer, 0);

            if (mAppVersion >= 180 && mAppVersion <= 195)
            {
                CStreamA.Read(TmpBuffer, 0, 4);
            }
            else
            {
                mAppVersion = 180;
            }
            // Files of older versions are first rewritten in place in the version 195 layout. The
            // rewritten header length is then read again, which leaves the stream at offset 8, so
            // the reads below follow the current layout.
            if (mAppVersion != 195)
            {
                // WriteStudyFile appends this form's current Height, Width, Left and Top and the
                // current isDataWindow, so a converted file records the present window rather than
                // the saved one.
                WriteStudyFile(ref CStreamA, mAppVersion);
                CStreamA.Position = 4;
                CStreamA.Read(TmpBuffer, 0, 4);
            }

            // The header length must fit in what is left of the file; otherwise the stream is
            // closed and nothing more is restored, leaving Studies cleared from index 2.
            int len = BitConverter.ToInt32(TmpBuffer, 0);
            if (len < 0 || len > CStreamA.Length - CStreamA.Position)
            {
                CStreamA.Close();
                return;
            }
            // The header block, the timestamp written by the save methods, is read past and not
            // used here.
            byte[] byteArray = new byte[len];
            CStreamA.Read(byteArray, 0, len);


            byte[] Buffer = new byte[Marshal.SizeOf(typeof(TStudyDefinitionRecord))];

            // The exchange byte and the code are skipped, so the chart keeps its own instrument
            // and only the bar size, the period and the studies come from the file.
            CStreamA.Read(Buffer, 0, 1);
            CStreamA.Read(Buffer, 0, 4);
            CStreamA.Read(Buffer, 0, 4);
            IDayBarSize = BitConverter.ToInt32(Buffer, 0);


            CStreamA.Read(Buffer, 0, 1);
            FChartPeriod = (char)Buffer[0];
            CStreamA.Read(Buffer, 0, 4);
            int RecCnt = BitConverter.ToInt32(Buffer, 0);
            // Studies is grown or cut to 150 slots, the same count WriteStudyFile converts into,
            // so every index it can write passes the range check below.
            Array.Resize(ref Studies, 150);
            for (int count = 0; count < RecCnt; count++)
            {
                if (CStreamA.Read(Buffer, 0, 4) < 4)
                    break;
                int index = BitConverter.ToInt32(Buffer, 0);
                if (index < 0 || index >= this.Studies.Length)
                    break;
                // Records are always read in the current layout here, because any older file was
                // converted above.
                CStreamA.Read(Buffer, 0, Marshal.SizeOf(typeof(TStudyDefinitionRecord)));
                this.Studies[index] = Buffer.ToStructure<TStudyDefinitionRecord>();
                CStreamA.Read(Buffer, 0, 50);
                this.Studies[index].Codename = System.Text.Encoding.ASCII.GetChars(Buffer, 0, 50);
                CStreamA.Read(Buffer, 0, 20);
                this.Studies[index].PassWord = System.Text.Encoding.ASCII.GetChars(Buffer, 0, 20);
            }
            CStreamA.Close();

            // Every subgraph from index 2 is replaced by a new one and rebuilt from the loaded
            // studies; slots 0 and 1 of both arrays keep their state.
            for (int count = 2; count < this.subgraph.Length; count++)
                this.subgraph[count] = new Subgraph();

            for (int count = 2; count < this.Studies.Length; count++)
            {
                // Unlike the startup loader, each registered study makes its subgraph visible
                // whether or not the study itself is visible.
                if (this.Studies[count].isAssigned && this.Studies[count].Reserved5 != 1
                    && this.Studies[count].SGNo >= 0 && this.Studies[count].SGNo < this.subgraph.Length)
                {
                    this.subgraph[this.Studies[count].SGNo].isVisible = true;
                    Subgraph sg = subgraph[this.Studies[count].SGNo];
                    sg.StudyCnt += 1;
                    subgraph[this.Studies[count].SGNo].SubgraphSNo.Add(count);
                }
            }



            RefreshSG();



            // Unlike the startup loader, 'I' passes the period letter here; only '7' turns the bar
            // size into a count by dividing it by 60.
            if (this.FChartPeriod == '7')
                IDBarSelect.BarSelectionProcessing(Convert.ToString(this.IDayBarSize / 60));
            else
            {
                IDBarSelect.BarSelectionProcessing(this.FChartPeriod.ToString());
            }
        }

        /// <summary>
        /// This method is used to rewrite a study file of an older version in the current format, saving the Study and
        /// its Properties along with the Form Position and Size.
        /// The new Stuy Format Slightly differs from the Old Format. Hence during reading the study file an check is initiaited
        /// for determinig the file version, and the function "WriteStudyFile" converts it.
        /// </summary>
        /// <param name="studyStream">The opened study file.</param>
        /// <param name="fileVersion">The version of the study file.</param>
  
        private void WriteStudyFile(ref FileStream studyStream, int fileVersion)
        {
            TStudyDefinitionRecord[] dummyTStudyDefine;
            byte[] TempBuffer = new byte[4];

            // The version field is skipped, and the header-length field at offset 4 and the block
            // it counts are read first.
            studyStream.Position = 4;
            if (studyStream.Length <= 0)
            {
                return;
            }
            studyStream.Read(TempBuffer, 0, 4);

            // A header length that is negative or longer than the rest of the file returns with
            // the file untouched.
            int headerLenght = BitConverter.ToInt32(TempBuffer, 0);
            if (headerLenght < 0 || headerLenght > studyStream.Length - studyStream.Position)
            {
                return;
            }
            byte[] headerBuffer = new byte[headerLenght];
            studyStream.Read(headerBuffer, 0, headerLenght);

            // The first four bytes of the header block, the saved timestamp, are kept for the
            // rewritten header below.
            headerLenght = BitConverter.ToInt32(headerBuffer, 0);



            // The exchange byte, code, bar size and period are held in their own buffers so they
            // can be written back byte for byte after the records are converted.
            byte[] Buffer = new byte[Marshal.SizeOf(typeof(TStudyDefinitionRecord))];
            byte[] Buffer1 = new byte[1];
            studyStream.Read(Buffer1, 0, 1);

            byte[] Buffer2 = new byte[4];
            studyStream.Read(Buffer2, 0, 4);

            byte[] Buffer3 = new byte[4];
            studyStream.Read(Buffer3, 0, 4);

            byte[] Buffer4 = new byte[1];
            studyStream.Read(Buffer4, 0, 1);

            studyStream.Read(Buffer, 0, 4);
            int RecCnt = BitConverter.ToInt32(Buffer, 0);

            // A 150-slot array collects the converted records by their saved index; an index
            // outside it ends the reading early.
            dummyTStudyDefine = new TStudyDefinitionRecord[150];

            for (int count = 0; count < RecCnt; count++)
            {
                if (studyStream.Read(Buffer, 0, 4) < 4)
                    break;
                int index = BitConverter.ToInt32(Buffer, 0);
                if (index < 0 || index >= dummyTStudyDefine.Length)
                    break;

                // Each record is read in the size of the old version and converted to the current
                // structure before its code name and password are read.
                studyStream.Read(Buffer, 0, Constants.GetStructureSize(fileVersion));
                dummyTStudyDefine[index] = Constants.ConvertStructure(Buffer, fileVersion);
                studyStream.Read(Buffer, 0, 50);
                dummyTStudyDefine[index].Codename = System.Text.Encoding.ASCII.GetChars(Buffer, 0, 50);
                studyStream.Read(Buffer, 0, 20);
                dummyTStudyDefine[index].PassWord = System.Text.Encoding.ASCII.GetChars(Buffer, 0, 20);
            }
            // Writing starts again at offset 0 of the same stream and produces the version 195
            // layout over the old content.
            studyStream.Position = 0;

            studyStream.Write(BitConverter.GetBytes(195), 0, 4);

            // A positive saved timestamp is kept, while zero or a negative value is replaced by
            // the current time in seconds from IntellectExtensions.ToTotalSeconds; it is written
            // as a 4-byte int preceded by its length, 4.
            double dt = 0;
            if (headerLenght > 0)
                dt = headerLenght;
            else
            {
                dt = IntellectExtensions.ToTotalSeconds(DateTime.Now);
            }

            byte[] dtBuffer = BitConverter.GetBytes(Convert.ToInt32(dt));

            studyStream.Write(BitConverter.GetBytes(dtBuffer.Length), 0, 4);
            studyStream.Write(dtBuffer, 0, dtBuffer.Length);
            studyStream.Write(Buffer1, 0, Buffer1.Length);
            studyStream.Write(Buffer2, 0, Buffer2.Length);
            studyStream.Write(Buffer3, 0, Buffer3.Length);
            studyStream.Write(Buffer4, 0, Buffer4.Length);

            // write number of records
            RecCnt = 0;
            // Only slots from index 2 are written, and a slot counts when it is assigned or has a
            // nonzero Reserved5; the count and the record loop use the same test, so RecCnt
            // matches the records that follow.
            for (int count = 2; count < dummyTStudyDefine.Length; count++)
            {
                if (dummyTStudyDefine[count].isAssigned || dummyTStudyDefine[count].Reserved5 != 0)
                {
                    RecCnt += 1;
                }
            }

            dtBuffer = BitConverter.GetBytes(RecCnt);
            studyStream.Write(dtBuffer, 0, dtBuffer.Length);

            // write records
            for (int count = 2; count < dummyTStudyDefine.Length; count++)
            {
                if (dummyTStudyDefine[count].isAssigned || dummyTStudyDefine[count].Reserved5 != 0)
                {
                    dtBuffer = BitConverter.GetBytes(count);
                    studyStream.Write(dtBuffer, 0, dtBuffer.Length);

                    dtBuffer = dummyTStudyDefine[count].ToByteArray();
                    studyStream.Write(dtBuffer, 0, dtBuffer.Length);

                    dtBuffer = System.Text.Encoding.ASCII.GetBytes(dummyTStudyDefine[count].Codename);
                    studyStream.Write(dtBuffer, 0, dtBuffer.Length);

                    dtBuffer = System.Text.Encoding.ASCII.GetBytes(dummyTStudyDefine[count].PassWord);
                    studyStream.Write(dtBuffer, 0, dtBuffer.Length);
                }
            }

            // The trailing flag and window size and position are taken from this form at the
            // moment of conversion.
            dtBuffer = BitConverter.GetBytes(isDataWindow);
            studyStream.Write(dtBuffer, 0, dtBuffer.Length);

            dtBuffer = BitConverter.GetBytes(this.Height);
            studyStream.Write(dtBuffer, 0, dtBuffer.Length);

            dtBuffer = BitConverter.GetBytes(this.Width);
            studyStream.Write(dtBuffer, 0, dtBuffer.Length);

            dtBuffer = BitConverter.GetBytes(this.Left);
            studyStream.Write(dtBuffer, 0, dtBuffer.Length);

            dtBuffer = BitConverter.GetBytes(this.Top);
            studyStream.Write(dtBuffer, 0, dtBuffer.Length);
            studyStream.Flush();
            // The stream is left at offset 8, just past the version and header-length fields.
            studyStream.Position = 8;
        }

        /// <summary>
        /// Converts a stream of bare records of one version to the current layout. The record count
        /// is the stream length divided by that version's record size: 1000 bytes of 200-byte
        /// records gives 5, and any remainder is dropped. Each record is read from the current
        /// position and converted, and the version number followed by the converted records is
        /// written where reading stopped.
        /// </summary>
        private void RewriteStudyRecords(ref FileStream studyStream, int fileVersion)
        {
            List<byte> bytelist = new List<byte>();
            TStudyDefinitionRecord dummyTStudyDefine;
            dummyTStudyDefine = new TStudyDefinitionRecord();

            int structureSize = Constants.GetStructureSize(fileVersion);

            long recCount = studyStream.Length / structureSize;
            byte[] mBuf = new byte[structureSize];
            //to read the version number of the file saved and append to the new file that will be generated
            bytelist.AddRange(BitConverter.GetBytes(fileVersion));
            for (int count = 0; count < recCount; count++)
            {
                studyStream.Read(mBuf, 0, Constants.GetStructureSize(fileVersion));
                dummyTStudyDefine = Constants.ConvertStructure(mBuf, fileVersion);
                bytelist.AddRange(dummyTStudyDefine.ToByteArray());
            }

            studyStream.Write(bytelist.ToArray(), 0, bytelist.Count);
        }



        /// <summary>
        /// This method is used to save the Opened Chart and its Studies along with Studies Properties, and the width and height
        /// of the Chart window. This method alsoupdate the  chart settings into the .stdy file if created. 
        /// The file is saved in a predefined folder.
        /// </summary>
        internal void SaveChartOnExit()
        {
            byte[] TmpBuffer;
            int RecCnt = 0;
            string xStudyPath;
            FileStream CStreamA;

            // Only assigned studies are counted and written here, while the dialog saves also keep
            // studies with a nonzero Reserved5.
            for (int count = 2; count < this.Studies.Length; count++)
            {
                if (this.Studies[count].isAssigned)
                {
                    RecCnt = RecCnt + 1;
                }
            }


            string TmpStudyFile = "TmpStudy.STDY";
            xStudyPath = BroadCastConverterObj.StudyPath + TmpStudyFile;

            //if nothing was saved into the chart then check if there is already a .stdy(TmpStudy) file saved
            //in the predefined path. If present then delete that file.
            if (RecCnt <= 0)
            {
                if (File.Exists(BroadCastConverterObj.StudyPath + TmpStudyFile))
                {
                    File.Delete(BroadCastConverterObj.StudyPath + TmpStudyFile);
                }
                return;
            }

            // FileMode.Create empties an existing TmpStudy.STDY before it is written.
            CStreamA = new FileStream(BroadCastConverterObj.StudyPath + TmpStudyFile, FileMode.Create, FileAccess.Write);

            // No timestamp block follows the version, which is the layout LoadStudiesOnLoading
            // reads: version 195, exchange byte, code, bar size, period byte, record count.
            CStreamA.Write(BitConverter.GetBytes(195), 0, 4);

            // The exchange is cast to a single byte, so only its low eight bits are stored.
            CStreamA.WriteByte((byte)FExch);

            TmpBuffer = BitConverter.GetBytes(FCode);
            CStreamA.Write(TmpBuffer, 0, TmpBuffer.Length);
            TmpBuffer = BitConverter.GetBytes(IDayBarSize);
            CStreamA.Write(TmpBuffer, 0, TmpBuffer.Length);

            CStreamA.WriteByte((byte)FChartPeriod);

            TmpBuffer = BitConverter.GetBytes(RecCnt);
            CStreamA.Write(TmpBuffer, 0, TmpBuffer.Length);

            // Each study is written as its index, the record bytes from ToByteArray, then its code
            // name and password as ASCII; both loaders depend on this order.
            for (int count = 2; count < this.Studies.Length; count++)
            {
                if (this.Studies[count].isAssigned)
                {
                    TmpBuffer = BitConverter.GetBytes(count);
                    CStreamA.Write(TmpBuffer, 0, TmpBuffer.Length);

                    TmpBuffer = this.Studies[count].ToByteArray();
                    CStreamA.Write(TmpBuffer, 0, TmpBuffer.Length);

                    TmpBuffer = System.Text.Encoding.ASCII.GetBytes(this.Studies[count].Codename);
                    CStreamA.Write(TmpBuffer, 0, TmpBuffer.Length);
                    TmpBuffer = System.Text.Encoding.ASCII.GetBytes(this.Studies[count].PassWord);
                    CStreamA.Write(TmpBuffer, 0, TmpBuffer.Length);
                }
            }

            // The data-window flag and the window's height, width, left and top close the file;
            // neither LoadStudiesOnLoading nor LoadStudiesOnLoadingWithOpenDialogBox reads them
            // back.
            TmpBuffer = BitConverter.GetBytes(isDataWindow);
            CStreamA.Write(TmpBuffer, 0, TmpBuffer.Length);

            TmpBuffer = BitConverter.GetBytes(this.Height);
            CStreamA.Write(TmpBuffer, 0, TmpBuffer.Length);

            TmpBuffer = BitConverter.GetBytes(this.Width);
            CStreamA.Write(TmpBuffer, 0, TmpBuffer.Length);
            TmpBuffer = BitConverter.GetBytes(this.Left);
            CStreamA.Write(TmpBuffer, 0, TmpBuffer.Length);
            TmpBuffer = BitConverter.GetBytes(this.Top);
            CStreamA.Write(TmpBuffer, 0, TmpBuffer.Length);

            CStreamA.Close();
        }

        /// <summary>
        /// This method is used to save the Opened Chart and its Studies along with Studies Properties, and the width and height
        /// of the Chart window.
        /// The file is saved in a directory chosen by the user into one of the Path containing .Stdy or any path at the 
        /// discretion of the user.
        /// </summary>
        internal void SaveChartOnExitWithSaveDialogBox()
        {

            // The dialog starts in ActiveStrategyName, or in the study path when that is empty,
            // and the folder is stored back for later dialogs.
            saveFileDialog1.DefaultExt = "*.STDY";

            if (ActiveStrategyName == null || ActiveStrategyName == "")
            { ActiveStrategyName = BroadCastConverterObj.StudyPath; }
            saveFileDialog1.InitialDirectory = ActiveStrategyName;
            saveFileDialog1.Title = "Save Chart As";

            saveFileDialog1.FileName = "";
            saveFileDialog1.Filter = "Chart Studies|*.STDY|All Files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;

            ActiveStrategyName = saveFileDialog1.InitialDirectory;

            if (saveFileDialog1.ShowDialog(this) == DialogResult.Cancel)
                return;

            byte[] TmpBuffer;
            int RecCnt = 0;
            string xStudyPath;
            FileStream a;

            //this is to check if any studies are there to save otherwise cancel this process
            for (int count = 2; count < this.Studies.Length; count++)
            {
                // A study is saved when it is assigned or its Reserved5 is nonzero, from index 2
                // up.
                if (this.Studies[count].isAssigned || this.Studies[count].Reserved5 != 0)
                {
                    RecCnt = RecCnt + 1;
                }
            }

            xStudyPath = saveFileDialog1.FileName;

            // The name guard applies only while bcObj.CallLimitedIntraProperty is false. The last
            // path segment is split on '_' and '.', so "Daily_ABC.STDY" gives Daily, ABC and STDY;
            // when the first part is Daily, Intra, Weekly or Monthly in any letter case, the
            // second part must match this chart.
            string[] words = xStudyPath.Split('\\');
            string[] FileFormated = words[words.Length - 1].Split(new char[] { '_', '.' });
            if (!bcObj.CallLimitedIntraProperty)
            {

                if ((string.Compare(FileFormated[0], "Daily", true) == 0 || string.Compare(FileFormated[0], "Intra", true) == 0 || string.Compare(FileFormated[0], "Weekly", true) == 0 || string.Compare(FileFormated[0], "Monthly", true) == 0))
                {
                    // For an exchange type other than "D", the second part is compared with the
                    // first word of FName's last path segment split on spaces and underscores, so
                    // "ABC EQ" needs "ABC"; for type "D" it must equal FName whole. A mismatch
                    // shows a warning and nothing is saved.
                    if (exchangeData[FExchPos].ExchType != "D")
                    {
                        string[] split = FName.Split(new char[] { '\\' });
                        string[] split1 = split[split.Length - 1].Split(new char[] { ' ', '_' });
                        if (FileFormated[1] != split1[0])
                        {
                            MessageBox.Show("File name cann't be changed", "OrionChart", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    if ((exchangeData[FExchPos].ExchType == "D") && (FileFormated[1] != FName))
                    {
                        MessageBox.Show("File name cann't be changed", "OrionChart", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                }
            }


            //if nothing was saved into the chart then check if there is already a .stdy file saved
            //in the predefined path. If present then delete that file.
            if (RecCnt <= 0)
            {
                if (File.Exists(BroadCastConverterObj.StudyPath + xStudyPath))
                {
                    File.Delete(BroadCastConverterObj.StudyPath + xStudyPath);
                }
                return;
            }

            a = new FileStream(xStudyPath, FileMode.OpenOrCreate, FileAccess.ReadWrite);

            // Dialog saves carry a timestamp block: version 195, the length 4, then the current
            // time in seconds as an int, which the dialog loader reads as its header and
            // WriteStudyFile keeps when converting.
            a.Write(BitConverter.GetBytes(195), 0, 4);
            TmpBuffer = BitConverter.GetBytes(Convert.ToInt32(IntellectExtensions.ToTotalSeconds(DateTime.Now)));
            a.Write(BitConverter.GetBytes(TmpBuffer.Length), 0, 4);
            a.Write(TmpBuffer, 0, TmpBuffer.Length);

            // The body after the timestamp matches SaveChartOnExit, except that studies with a
            // nonzero Reserved5 are written too.
            a.WriteByte((byte)FExch);

            TmpBuffer = BitConverter.GetBytes(FCode);
            a.Write(TmpBuffer, 0, TmpBuffer.Length);
            TmpBuffer = BitConverter.GetBytes(IDayBarSize);
            a.Write(TmpBuffer, 0, TmpBuffer.Length);

            a.WriteByte((byte)FChartPeriod);

            TmpBuffer = BitConverter.GetBytes(RecCnt);
            a.Write(TmpBuffer, 0, TmpBuffer.Length);

            for (int count = 2; count < this.Studies.Length; count++)
            {
                if (this.Studies[count].isAssigned || this.Studies[count].Reserved5!=0)
                {
                    TmpBuffer = BitConverter.GetBytes(count);
                    a.Write(TmpBuffer, 0, TmpBuffer.Length);

                    TmpBuffer = this.Studies[count].ToByteArray();
                    a.Write(TmpBuffer, 0, TmpBuffer.Length);

                    TmpBuffer = System.Text.Encoding.ASCII.GetBytes(this.Studies[count].Codename);
                    a.Write(TmpBuffer, 0, TmpBuffer.Length);
                    TmpBuffer = System.Text.Encoding.ASCII.GetBytes(this.Studies[count].PassWord);
                    a.Write(TmpBuffer, 0, TmpBuffer.Length);
                }
            }

            TmpBuffer = BitConverter.GetBytes(isDataWindow);
            a.Write(TmpBuffer, 0, TmpBuffer.Length);

            TmpBuffer = BitConverter.GetBytes(this.Height);
            a.Write(TmpBuffer, 0, TmpBuffer.Length);

            TmpBuffer = BitConverter.GetBytes(this.Width);
            a.Write(TmpBuffer, 0, TmpBuffer.Length);
            TmpBuffer = BitConverter.GetBytes(this.Left);
            a.Write(TmpBuffer, 0, TmpBuffer.Length);
            TmpBuffer = BitConverter.GetBytes(this.Top);
            a.Write(TmpBuffer, 0, TmpBuffer.Length);

            a.Close();
        }

        /// <summary>
        /// this method is used to save the .STDY file on clicking exit if new studies are added/deleted from the 
        /// chart instance.
        /// </summary>
        /// <param name="Filename"></param>
        internal void SaveStudyOnCompleteLoadInternal(string Filename)
        {
            // Writes the same layout as the dialog save to Filename without showing a dialog,
            // defaulting ActiveStrategyName to the study path when it is empty.
            if (ActiveStrategyName == null || ActiveStrategyName == "")
            { ActiveStrategyName = BroadCastConverterObj.StudyPath; }
            byte[] TmpBuffer;
            int RecCnt = 0;
            string xStudyPath;
            FileStream a;

            for (int count = 2; count < this.Studies.Length; count++)
            {
                if (this.Studies[count].isAssigned || this.Studies[count].Reserved5 != 0)
                {
                    RecCnt = RecCnt + 1;
                }
            }

            xStudyPath = Filename;

            // The same Daily, Intra, Weekly and Monthly name guard as the dialog save applies, so
            // a name whose second part does not match this chart is refused with a warning.
            string[] words = xStudyPath.Split('\\');
            string[] FileFormated = words[words.Length - 1].Split(new char[] { '_', '.' });
            if (!bcObj.CallLimitedIntraProperty)
            {

                if ((string.Compare(FileFormated[0], "Daily", true) == 0 || string.Compare(FileFormated[0], "Intra", true) == 0 || string.Compare(FileFormated[0], "Weekly", true) == 0 || string.Compare(FileFormated[0], "Monthly", true) == 0))
                {
                    if (exchangeData[FExchPos].ExchType != "D")
                    {
                        string[] split = FName.Split(new char[] { '\\' });
                        string[] split1 = split[split.Length - 1].Split(new char[] { ' ', '_' });
                        if (FileFormated[1] != split1[0])
                        {
                            MessageBox.Show("File name cann't be changed", "OrionChart", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    if ((exchangeData[FExchPos].ExchType == "D") && (FileFormated[1] != FName))
                    {
                        MessageBox.Show("File name cann't be changed", "OrionChart", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                }
            }


            //if nothing was saved into the chart then check if there is already a .stdy(TmpStudy) file saved
            //in the predefined path. If present then delete that file.
            if (RecCnt <= 0)
            {
                if (File.Exists(BroadCastConverterObj.StudyPath + xStudyPath))
                {
                    File.Delete(BroadCastConverterObj.StudyPath + xStudyPath);
                }
                return;
            }

            a = new FileStream(xStudyPath, FileMode.OpenOrCreate, FileAccess.ReadWrite);

            // The timestamp is the time of this save, so any earlier timestamp in the file is
            // replaced.
            a.Write(BitConverter.GetBytes(195), 0, 4);
            TmpBuffer = BitConverter.GetBytes(Convert.ToInt32(IntellectExtensions.ToTotalSeconds(DateTime.Now)));
            a.Write(BitConverter.GetBytes(TmpBuffer.Length), 0, 4);
            a.Write(TmpBuffer, 0, TmpBuffer.Length);

            a.WriteByte((byte)FExch);
            TmpBuffer = BitConverter.GetBytes(FCode);
            a.Write(TmpBuffer, 0, TmpBuffer.Length);
            TmpBuffer = BitConverter.GetBytes(IDayBarSize);
            a.Write(TmpBuffer, 0, TmpBuffer.Length);

            a.WriteByte((byte)FChartPeriod);
            TmpBuffer = BitConverter.GetBytes(RecCnt);
            a.Write(TmpBuffer, 0, TmpBuffer.Length);

            for (int count = 2; count < this.Studies.Length; count++)
            {
                if (this.Studies[count].isAssigned || this.Studies[count].Reserved5 != 0)
                {
                    TmpBuffer = BitConverter.GetBytes(count);
                    a.Write(TmpBuffer, 0, TmpBuffer.Length);

                    TmpBuffer = this.Studies[count].ToByteArray();
                    a.Write(TmpBuffer, 0, TmpBuffer.Length);

                    TmpBuffer = System.Text.Encoding.ASCII.GetBytes(this.Studies[count].Codename);
                    a.Write(TmpBuffer, 0, TmpBuffer.Length);
                    TmpBuffer = System.Text.Encoding.ASCII.GetBytes(this.Studies[count].PassWord);
                    a.Write(TmpBuffer, 0, TmpBuffer.Length);
                }
            }

            TmpBuffer = BitConverter.GetBytes(isDataWindow);
            a.Write(TmpBuffer, 0, TmpBuffer.Length);

            TmpBuffer = BitConverter.GetBytes(this.Height);
            a.Write(TmpBuffer, 0, TmpBuffer.Length);

            TmpBuffer = BitConverter.GetBytes(this.Width);
            a.Write(TmpBuffer, 0, TmpBuffer.Length);
            TmpBuffer = BitConverter.GetBytes(this.Left);
            a.Write(TmpBuffer, 0, TmpBuffer.Length);
            TmpBuffer = BitConverter.GetBytes(this.Top);
            a.Write(TmpBuffer, 0, TmpBuffer.Length);

            a.Close();
        }


        /// <summary>
        /// This method is used to list the visible studies of the chart inside the strategy listing dialog
        /// and show that dialog.
        /// </summary>
        private void ShowOrderFeedBack()
        {
            string MyOption;
            int Count;
            // The list is rebuilt from Studies index 2 up; each visible, assigned study appears as
            // its index, a colon and the text from MakeStudyDesc, so study 5 shows as "5:"
            // followed by its description.
            StrategyListing.checkedListBox1.Items.Clear();
            for (Count = 2; Count <= Studies.Length - 1; Count += 1)
            {
                if (this.Studies[Count].isVisible && this.Studies[Count].isAssigned)
                {
                    MyOption = Count + ":" + this.MakeStudyDesc(Count);
                    if (!(MyOption == null))
                    {
                        StrategyListing.checkedListBox1.Items.Add(MyOption);
                    }
                }
            }

            // With no such study the dialog is not shown.
            if (StrategyListing.checkedListBox1.Items.Count <= 0)
                return;

            StrategyListing.ShowDialog(this);
            // Leaving with the Cancel control active returns early, which also skips the reset
            // below, so Prev and the list entries are kept until the next call clears them.
            if (StrategyListing.ActiveControl.Text == "Cancel")
                return;

            Convert.ToInt32(StrategyListing.ItemText);

            // Prev goes back to -1 and the list is emptied before the method ends.
            StrategyListing.Prev = -1;
            StrategyListing.checkedListBox1.Items.Clear();
        }

        /// <summary>
        /// This mwthod is used to show the signal generated by the lastest signals by showing it inside a
        /// form namely as statistics 
        /// </summary>

        private void ShowStatisticsForStudy()
        {
            try
            {
                // The first visible, assigned study from index 2 whose UID is 32002 is used, and
                // any later match is ignored.
                int locked = -1;
                for (int Count = 2; Count < Studies.Length; Count++)
                {
                    if (Studies[Count].isVisible && Studies[Count].isAssigned && Studies[Count].UID == 32002)
                    {
                        locked = Count;
                        break;
                    }
                }
                // Without such a study a message asks the user to activate one, and neither
                // signals nor the statistics form are touched.
                if (locked == -1)
                {
                    MessageBox.Show("Please activate any system study for which you want to show the Signals before clicking on this option ", "Signals", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // startp is FNextRHSBarTick plus the study's StartBar plus one and is raised to 1
                // when negative: FNextRHSBarTick 10 and StartBar -20 give -9, which becomes 1.
                // sizef is the absolute value of FNextRHSBarTick minus EndBar plus one, so 100 and
                // 90 give 11.
                int startp = FNextRHSBarTick + Studies[locked].SRecord.StartBar + 1;
                int sizef = Math.Abs((FNextRHSBarTick - (Studies[locked].SRecord.EndBar)) + 1);


                if (startp < 0)
                {
                    startp = 1;
                }
                if (sizef < 0)
                {
                    return;
                }
                // Signal records are prepared only when StrategySignals exists; periods other than
                // 'I' and '7' load through LoadMixOfIntraAndDailySignals, and those two through
                // LoadSignalFormIntraday.
                if (StrategySignals != null)
                {
                    PrepareSignalRecords(locked);

                    if ((FChartPeriod != 'I')  && (FChartPeriod != '7'))
                            LoadMixOfIntraAndDailySignals(locked);                    
                    else
                            LoadSignalFormIntraday(locked);
                }

                // The statistics form is shown, or brought to the front when already visible, even
                // when no signals were loaded; any exception is logged and not rethrown.
                if (StatisticsForm.Visible)
                    StatisticsForm.BringToFront();
                else
                    StatisticsForm.Show();
            }
            catch (Exception ex)
            { ex.Log(); }
        }
    }
}
