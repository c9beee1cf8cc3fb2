/*
 * Saves the chart as a JPEG and fills the study list dialog with descriptions of drawing tools. To
 * save, it switches the shared colour constants to a white background, redraws the chart, copies
 * the form's screen area into a bitmap and then restores the dark colours. The dialog is filled
 * either with every visible tool except the current one or with every visible tool on the current
 * scrip. It opens only when at least one row was added. Descriptions exist only for a fixed set of
 * tool IDs; other IDs give null and are skipped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
namespace HelperUtility
{
    partial class FrmChartNew : DockContent
    {
        /// <summary>
        /// Returns with nothing changed if the file dialog is cancelled. Otherwise the image is
        /// copied from the screen pixels, so the chart must be visible and uncovered while this
        /// runs.
        /// </summary>
        private void SaveChartImage()
        {
            saveFileDialog1.DefaultExt = StringResources.Strings.GetString(69798);
            saveFileDialog1.InitialDirectory = BroadCastConverterObj.StudyPath;
            saveFileDialog1.Title = StringResources.Strings.GetString((69808)); // "Save Chart As ...."
            saveFileDialog1.FileName = FName;
            saveFileDialog1.Filter = StringResources.Strings.GetString(69846);
            saveFileDialog1.FilterIndex = 1;
            if (saveFileDialog1.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }

            //For Now we have to save chart in JPEG Format with white background, so invert 

            //and save on Screen and then invert back
            Constants.Bckgrnd = Color.White;
            Constants.Frgrnd = Color.Silver;
            labelChartType.BackColor = Constants.Bckgrnd;
            labelChartType.ForeColor = Constants.Frgrnd;
            Refresh();

            // The same Graphics object draws the white version here and the restored version after
            // the capture.
            Graphics gr = panelMainForm.CreateGraphics();
            DrawChart(gr);
            panelMainForm.Refresh();

            // The capture runs after the synchronous Refresh calls, so the white rendering is what
            // gets copied.
            CaptureScreenToFile(saveFileDialog1.FileName);
            Constants.Bckgrnd = Color.Black;
            Constants.Frgrnd = Color.Silver;
            labelChartType.BackColor = Constants.Bckgrnd;
            labelChartType.ForeColor = Constants.Frgrnd;
            DrawChart(gr);
            panelMainForm.Refresh();
            Refresh();
        }
        /// <summary>
        /// Adds a row for every visible tool whose ToolNo differs from CurrToolIndex. Each row's
        /// key is the Exch value as a char followed by the scrip code. For example, Exch 78 and
        /// ScripCode 500 give "N500".
        /// </summary>
        private void ShowVisibleStudies()
        {
            string st = null;

            StudyListForm.checkedListViewStudy.Items.Clear();

            for (int i = 0; i < ToolsArray.Length; i++)
            {
                if ((ToolsArray[i].isVisible) && (ToolsArray[i].ToolNo != CurrToolIndex))
                {
                    st = BuildFullToolDescription(i);
                    if (!(st == null))
                    {
                        StudyListForm.checkedListViewStudy.Items.Add(st, (char)ToolsArray[i].Exch + ToolsArray[i].ScripCode.ToString());
                    }
                }
            }

            // An empty list opens no dialog at all.
            if (StudyListForm.checkedListViewStudy.Items.Count > 0)
            {
                StudyListForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Returns null when ExchPos or ScripPos is negative or the tool ID is not one of the
        /// listed cases. Otherwise the text is ToolNo, a comma, the tool's description and the
        /// scrip name. For example, tool 3 gives "3, &lt;description&gt; &lt;name&gt;".
        /// </summary>
        private string BuildFullToolDescription(int a)
        {
            //Returns tool Description for tools which has ToolID-ExchPos-ScripPos
            string MakeToolDesc = null;

            if ((ToolsArray[a].ExchPos >= 0) && (ToolsArray[a].ScripPos >= 0))
            {
                TnewToolsValues tmpVar = (TnewToolsValues)ToolsArray[a].ToolId;
                switch (tmpVar)
                {
                    case TnewToolsValues.Line:
                    case TnewToolsValues.Text_Box:
                    case TnewToolsValues.Fibo_Arc:
                    case TnewToolsValues.Quad_Lines:
                    case TnewToolsValues.Fibo_Retracement:
                    case TnewToolsValues.AndrewPitchFork:
                    case TnewToolsValues.OpenHighLow:
                    case TnewToolsValues.Gann_Fan:
                    case TnewToolsValues.HLS:
                    case TnewToolsValues.GannAngle:
                    case TnewToolsValues.Regression_Line:
                    case TnewToolsValues.Retracement_Line:
                    case TnewToolsValues.Gann_Box:
                    case TnewToolsValues.Fibo_Fan:
                    case TnewToolsValues.Arrow_Line:
                    case TnewToolsValues.Arrow_Line_Down:
                    case TnewToolsValues.Risk_Rew_Long:
                    case TnewToolsValues.Risk_Rew_Short:
                    case TnewToolsValues.Vert_Line:
                        // The scrip name is a char array, so it is turned into a string and its
                        // trailing padding spaces are trimmed off.
                        MakeToolDesc = ToolsArray[a].ToolNo.ToString() + ", " + GetDescription((char)ToolsArray[a].ToolId) + " " + (new string(exchangeData[ToolsArray[a].ExchPos].ScripData[ToolsArray[a].ScripPos].Name)).TrimEnd();
                        break;
                    default:
                        break;
                }
            }

            return MakeToolDesc;
        }


        /// <summary>
        /// When IsPriceScaleAuto is set, it shows a message naming the current tool and returns
        /// true. Underscores in the name become spaces, so Fibo_Arc reads "Fibo Arc". Otherwise it
        /// returns false and shows nothing.
        /// </summary>
        private bool ShowSelectedToolMessage()
        {
            bool CheckNowAvl = false;
            if ((IsPriceScaleAuto))
            {
                CheckNowAvl = true;
                MessageBox.Show(StringResources.Strings.GetString((69896)) + currentTool.ToString().Replace('_', ' ') + StringResources.Strings.GetString((70016)));
                return CheckNowAvl;
            }

            return CheckNowAvl;
        }

        private void CaptureScreenToFile(string strFile)
        {
            // The bitmap takes its size from these bounds, so the image holds the whole form, not
            // just the chart panel.
            System.Drawing.Rectangle bounds = (Parent != null) ? Parent.RectangleToScreen(Bounds) : Bounds;
            using (Bitmap myimage = new Bitmap((int)(bounds.Width), (int)(bounds.Height)))
            {
                using (Graphics gr = Graphics.FromImage(myimage))
                {
                    // Bounds are in screen coordinates only when the form is top-level; a docked
                    // content's Bounds are relative to its parent, so they are mapped to screen
                    // coordinates through the parent above.
                    gr.CopyFromScreen(new System.Drawing.Point((int)(bounds.Left), (int)(bounds.Top)), System.Drawing.Point.Empty, (bounds.Size));
                }
                // The file is always written in JPEG format, whatever extension strFile has.
                myimage.Save(strFile, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
        }
        /// <summary>
        /// Adds a row for every visible tool whose ScripCode equals FCode, using the same key
        /// scheme as the list of visible studies.
        /// </summary>
        private void ShowToolsForScrip()
        {
            string st = null;

            int j = 0;

            StudyListForm.checkedListViewStudy.Items.Clear();

            for (int i = 0; i < ToolsArray.Length; i++)
            {
                if ((ToolsArray[i].isVisible) && (ToolsArray[i].ScripCode == FCode))
                {
                    st = MakeToolDesc(i, j);
                    // j is increased for every matching tool, even one whose description comes
                    // back null, so the numbers can have gaps. For example, if the second match
                    // has an unsupported ID, the rows read "0, ..." and "2, ...".
                    j++;

                    if (!(st == null))
                    {
                        StudyListForm.checkedListViewStudy.Items.Add(st, (char)ToolsArray[i].Exch + ToolsArray[i].ScripCode.ToString());
                    }
                }
            }

            if (StudyListForm.checkedListViewStudy.Items.Count > 0)
            {
                StudyListForm.ShowDialog(this);
            }
        }
        /// <summary>
        /// ToolNo here is an index into ToolsArray. The label starts with the count passed in
        /// rather than the tool's own number, leaves out the scrip name and does not check ExchPos
        /// or ScripPos. It returns null for IDs outside the case list.
        /// </summary>
        internal string MakeToolDesc(int ToolNo, int count)
        {
            //This function returns tooldesc for the mentioned toolno
            string MakeToolDesc = null;

            TnewToolsValues tmpVar = (TnewToolsValues)ToolsArray[ToolNo].ToolId;
            switch (tmpVar)
            {
                case TnewToolsValues.Line:
                case TnewToolsValues.Text_Box:
                case TnewToolsValues.Fibo_Arc:
                case TnewToolsValues.Quad_Lines:
                case TnewToolsValues.Fibo_Retracement:
                case TnewToolsValues.AndrewPitchFork:
                case TnewToolsValues.OpenHighLow:
                case TnewToolsValues.Gann_Fan:
                case TnewToolsValues.HLS:
                case TnewToolsValues.GannAngle:
                case TnewToolsValues.Regression_Line:
                case TnewToolsValues.Retracement_Line:
                case TnewToolsValues.Gann_Box:
                case TnewToolsValues.Fibo_Fan:
                case TnewToolsValues.Arrow_Line:
                case TnewToolsValues.Arrow_Line_Down:
                case TnewToolsValues.Risk_Rew_Long:
                case TnewToolsValues.Risk_Rew_Short:
                case TnewToolsValues.Vert_Line:
                    MakeToolDesc = count + ", " + GetDescription((char)ToolsArray[ToolNo].ToolId);
                    break;
                default:
                    break;
            }

            return MakeToolDesc;
        }

    }
}
