/*
 * Removes a study row and releases its scrip requests, commits pending grid edits, writes
 * timestamped log lines, splits an alerts file into numbered parts, and disposes the form's
 * components. Removing a study uses broadcastConverter to send scrip codes with a false flag and
 * to clear intraday tick history, then rebuilds StudyRecords and reloads the grid. The
 * ReloadSection methods each send one section number to one loading method.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace HelperUtility
{
    using System.IO;
    using System.Reflection;

    using CommonTypes;
    using CommonTypes.EOD;

    using DevExpress.XtraGrid.Views.Grid;

    using Newtonsoft.Json;

    using WeifenLuo.WinFormsUI.Docking;

    public partial class StrategyForm : DockContent
    {
        /// <summary>
        /// Indexes outside 0 to Length-1 are ignored and nothing is logged. Section 0 studies first
        /// send each expiry code and the current code with false. Every removed study then has its
        /// intraday tick history cleared, the array is rebuilt without it, the grid is reloaded and
        /// DELETE is logged.
        /// </summary>
        private void RemoveStudyAt(int index)
        {
            int num;
            int num2;
            if (index < this.StudyRecords.Length && index >= 0)
            {
                if (this.StudyRecords[index].Section == 0)
                {
                    // For exchange 'N', every expiry code is sent with 'N'; otherwise each expiry
                    // record's own Exch is used.
                    if (this.StudyRecords[index].ScripInfo[0].CurExch == 'N')
                    {
                        foreach (ScripData_Record sData in this.StudyRecords[index].ScripInfo[0].Expiry)
                        {
                            this.broadcastConverter.SendScripCodeToIQSIfSelective('N', sData.Code, false);
                        }
                    }
                    else
                    {
                        foreach (ScripData_Record record2 in this.StudyRecords[index].ScripInfo[0].Expiry)
                        {
                            this.broadcastConverter.SendScripCodeToIQSIfSelective(record2.Exch, record2.Code, false);
                        }
                    }
                    this.broadcastConverter.SendScripCodeToIQSIfSelective(this.StudyRecords[index].ScripInfo[0].CurExch, this.StudyRecords[index].ScripInfo[0].CurCode, false);
                    this.broadcastConverter.SendScripCodeToIQSIfSelective(this.StudyRecords[index].ScripInfo[0].CurExch, this.StudyRecords[index].ScripInfo[0].CurCode, false);
                }
                // num is the exchange position found from the current exchange and code. num2 is
                // the scrip's index inside that exchange's data. Both go to
                // ClearRequestIDayTbtHistory.
                num = this.StudyRecords[index].ScripInfo[0].CurExch.GetExchPosOnCode(this.StudyRecords[index].ScripInfo[0].CurCode);
                num2 = this.broadcastConverter.ExchData[num].LocateScripByCode(this.StudyRecords[index].ScripInfo[0].CurCode);
                this.broadcastConverter.ClearRequestIDayTbtHistory(this.StudyRecords[index].ScripInfo[0].CurExch, this.StudyRecords[index].ScripInfo[0].CurCode, num, num2);
                // An array cannot shrink, so the entry is removed through a list copy; with 3
                // records, removing index 1 leaves the old records 0 and 2.
                List<StudyLoadDefRec> list = this.StudyRecords.ToList<StudyLoadDefRec>();
                list.RemoveAt(index);
                this.hasResults = true;
                this.StudyRecords = list.ToArray();
                this.hasResults = false;
                // The grid is reloaded after the array is replaced so its rows match the shorter
                // array.
                this.LoadStrategyGrid();
                GC.Collect();
                this.AppendLog("DELETE");
            }
        }

        /// <summary>
        /// Writes a pending cell edit into the grid at once instead of when the cell loses focus;
        /// when the cell is not dirty it does nothing.
        /// </summary>
        private void CommitGridCellEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (this.strategyGrid.IsCurrentCellDirty)
            {
                this.strategyGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Does the same commit as CommitGridCellEdit for handlers with plain EventArgs.
        /// </summary>
        private void CommitGridEditOnEvent(object sender, EventArgs e)
        {
            if (this.strategyGrid.IsCurrentCellDirty)
            {
                this.strategyGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Inserts at index 0, so the newest entry is at the top. Calls from another thread go
        /// through Invoke, which waits until the insert has run on the UI thread.
        /// </summary>
        private void AppendLog(string strMessage)
        {
            string Msg = DateTime.Now.ToString() + "," + strMessage;
            if (this.logListBox.InvokeRequired)
            {
                this.logListBox.Invoke(
                                        (MethodInvoker) delegate
                                            {
                                                this.logListBox.Items.Insert(0, Msg);
                                            });
            }
            else
            {
                this.logListBox.Items.Insert(0, Msg);
            }
        }

        private void SetButtonAlert(Button button, string text)
        {
            button.Text = text;
            button.BackColor = System.Drawing.Color.Red;
        }

        /// <summary>
        /// Splits AlertsPath\{Symbol}{ExpMonth}.txt into DivideBy files named
        /// {i}_{Symbol}{ExpMonth}.txt, with i starting at 1. It runs only if the file exists,
        /// NoOfRecords is at least 2 and 2 &lt;= DivideBy &lt; NoOfRecords.
        /// </summary>
        private void SplitAlertFile(string Symbol, string ExpMonth, int NoOfRecords, int DivideBy)
        {
            string str = string.Format("{0}\\{1}{2}.txt", BroadCastConverterObj.AlertsPath, Symbol, ExpMonth);
            if (File.Exists(str) && (NoOfRecords >= 2) && (DivideBy >= 2) && (DivideBy < NoOfRecords))
            {
                // Records per part are rounded up: 10 records split by 3 gives 3 with remainder 1,
                // so 4 per part, and the parts get 4, 4 and 2.
                int num = NoOfRecords / DivideBy;
                if ((NoOfRecords % DivideBy) > 0)
                {
                    num++;
                }
                StreamReader reader = new StreamReader(str);
                try
                {
                    StreamWriter writer = null;
                    string str2 = "";
                    for (int i = 1; i <= DivideBy; i++)
                    {
                        string path = string.Format("{0}\\{1}_{2}{3}.txt", new object[] { BroadCastConverterObj.AlertsPath, i, Symbol, ExpMonth });
                        try
                        {
                            string str6;
                            writer = new StreamWriter(path);
                            // The first line is read once and written at the top of every part as
                            // a header.
                            if (str2 == "")
                            {
                                str2 = reader.ReadLine();
                            }
                            writer.WriteLine(str2);
                            int num3 = 1;
                            while (num3 <= num)
                            {
                                string str4 = reader.ReadLine();
                                // When the file ends early, the loop stops. Any later part then
                                // gets only the header.
                                if (str4 == null)
                                {
                                    break;
                                }
                                str6 = str4;
                                writer.WriteLine(str6);
                                num3++;
                            }
                            writer.Flush();
                            writer.Dispose();
                        }
                        catch (Exception exception)
                        {
                            if (writer != null)
                            {
                                writer.Dispose();
                            }
                            exception.Log();
                        }
                    }
                }
                finally
                {
                    // The reader is disposed in finally even if an exception escapes the loop.
                    if (reader != null)
                    {
                        reader.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer components only on an explicit dispose, then hands off to
        /// DockContent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void ReloadSectionOne()
        {
            LoadIntradayHistory();
        }

        private void ReloadSectionTwo()
        {
            FillTradeGridFromSignals();
        }

        private void ReloadSectionThree()
        {
            ProcessSignals();
        }

        /// <summary>
        /// Section four uses the same loader as section two.
        /// </summary>
        private void ReloadSectionFour()
        {
            FillTradeGridFromSignals();
        }

        private void ReloadSectionFive()
        {
            LoadEodHistory();
        }
    }
}
