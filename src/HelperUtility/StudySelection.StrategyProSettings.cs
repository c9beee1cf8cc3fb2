using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HelperUtility
{
    internal partial class StudySelection : Form
    {
        /// <summary>
        /// Emptied once the William %R defaults are loaded from the study grid.
        /// </summary>
        private List<string> checkedListNoUsed = new List<string>();

        /// <summary>
        /// Orders the study-name grid by its only column.
        /// </summary>
        private void SortStudyNames(ListSortDirection direction)
        {
            StudyNames.Sort(StudyNames.Columns[0], direction);
        }

        /// <summary>
        /// Value at Price: one price input, a price level and two captions.
        /// </summary>
        internal void SettingForVolValueAt(string InputText, int Input1, string Price, string PriceText, string Text3, byte OType, int SGNo, Color UpColor, Color DownColor)
        {
            ADDComboBoxValues(InputPanel.Input1, 0, -1);
            InputPanel.label1.Visible = true;
            InputPanel.label1.Text = InputText;
            InputPanel.label2.Visible = true;
            InputPanel.label2.Text = PriceText;
            InputPanel.label3.Text = Text3;
            InputPanel.Input1.Visible = true;
            InputPanel.Input1.SelectedIndex = Input1;
            InputPanel.textBox2.Visible = true;
            InputPanel.textBox2.Text = Price;
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Path", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Path", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
            AddOutPutToInputTypeGrid(OType, 0);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Shows the pro strategy panel with the given choices. The lines and categories follow the
        /// study's inputs in the order FrmChartNew reads them back (long signal, confirmation,
        /// exit and stop, then the short side, the entry and exit lines and the re-entry lines);
        /// the values follow SRecord: target, entry stop, trail trigger, trail stop, trail after
        /// break-even, stop increment, stop type, profit type, slippage, then the short re-entry
        /// category, the re-entry price and the entry and exit delays.
        /// </summary>
        internal void SettingForPro(int LongSigCtg, int LongSig, int LongConfCtg, int LongConf, int LongExitCtg, int LongExit, int LongStop,
            int ShortSigCtg, int ShortSig, int ShortConfCtg, int ShortConf, int ShortExitCtg, int ShortExit, int ShortStop,
            int EntryLine, int ExitLine, int EndReentryBuy, int EndReentrySell, int LongEndReCtg,
            float Target, float EntryStop, float TrailTrigger, float TrailStop, float TrailAfterBe, float StopIncr,
            int StopType, int ProfitType, float Slippage, int ShortEndReCtg, float ReentryPrice, float EntryDelay, float ExitDelay,
            byte OType, byte OSelect, int SGNo, Color UpColor, Color DownColor, int i)
        {
            FillProPanel(i);
            StrategyProUC1.Combo_LongSigCtg.SelectedIndex = LongSigCtg;
            StrategyProUC1.Combo_LongSig.SelectedIndex = LongSig;
            StrategyProUC1.Combo_LongConfCtg.SelectedIndex = LongConfCtg;
            StrategyProUC1.Combo_LongConf.SelectedIndex = LongConf;
            StrategyProUC1.Combo_LongExitCtg.SelectedIndex = LongExitCtg;
            StrategyProUC1.Combo_LongExit.SelectedIndex = LongExit;
            StrategyProUC1.Combo_LongStop.SelectedIndex = LongStop;
            StrategyProUC1.Combo_ShortSigCtg.SelectedIndex = ShortSigCtg;
            StrategyProUC1.Combo_ShortSig.SelectedIndex = ShortSig;
            StrategyProUC1.Combo_ShortConfCtg.SelectedIndex = ShortConfCtg;
            StrategyProUC1.Combo_ShortConf.SelectedIndex = ShortConf;
            StrategyProUC1.Combo_ShortExitCtg.SelectedIndex = ShortExitCtg;
            StrategyProUC1.Combo_ShortExit.SelectedIndex = ShortExit;
            StrategyProUC1.Combo_ShortStop.SelectedIndex = ShortStop;
            StrategyProUC1.Combo_Entryline.SelectedIndex = EntryLine;
            StrategyProUC1.Combo_ExitLine.SelectedIndex = ExitLine;
            StrategyProUC1.cmb_EndReentryBuy.SelectedIndex = EndReentryBuy;
            StrategyProUC1.cmb_EndReentrySell.SelectedIndex = EndReentrySell;
            StrategyProUC1.combo_LongEndReCtg.SelectedIndex = LongEndReCtg;
            StrategyProUC1.combo_ShortEndReCtg.SelectedIndex = ShortEndReCtg;
            StrategyProUC1.ProfitTarget.Value = (decimal)Target;
            StrategyProUC1.EntryStop.Value = (decimal)EntryStop;
            StrategyProUC1.TrailTrigger.Value = (decimal)TrailTrigger;
            StrategyProUC1.TrailStop.Value = (decimal)TrailStop;
            StrategyProUC1.TrailAfterBe.Value = (decimal)TrailAfterBe;
            StrategyProUC1.StopIncr.Value = (decimal)StopIncr;
            StrategyProUC1.InputStopType.SelectedIndex = StopType;
            StrategyProUC1.InputPrftTyp.SelectedIndex = ProfitType;
            StrategyProUC1.Slippage.Value = (decimal)Slippage;
            StrategyProUC1.reentryprice_numeric.Value = (decimal)ReentryPrice;
            StrategyProUC1.Entry_Delay.Value = (decimal)EntryDelay;
            StrategyProUC1.Exit_Delay.Value = (decimal)ExitDelay;
            SetProColors(UpColor, DownColor);
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }

        /// <summary>
        /// Shows the pro strategy panel with a saved study's settings: the inverse of what
        /// FrmChartNew writes from the panel into the study record.
        /// </summary>
        internal void SettingForProModify(TStudyDefinitionRecord Study, byte OType, byte OSelect, Color UpColor, Color DownColor, int i, int Multiplier)
        {
            FillProPanel(i);
            StrategyProUC1.Combo_LongSigCtg.SelectedIndex = Study.InputRec.Input1;
            StrategyProUC1.Combo_LongConfCtg.SelectedIndex = Study.InputRec.Input3;
            StrategyProUC1.Combo_LongExitCtg.SelectedIndex = Study.InputRec.Input5;
            StrategyProUC1.combo_LongEndReCtg.SelectedIndex = Study.InputRec.Input19;
            StrategyProUC1.Combo_ShortSigCtg.SelectedIndex = Study.InputRec.Input8;
            StrategyProUC1.Combo_ShortConfCtg.SelectedIndex = Study.InputRec.Input10;
            StrategyProUC1.Combo_ShortExitCtg.SelectedIndex = Study.InputRec.Input12;
            StrategyProUC1.combo_ShortEndReCtg.SelectedIndex = Study.InputRec.Input20;
            StrategyProUC1.Combo_LongSig.SelectedIndex = FindMatchingIndex(Study.InputRec.Input2, Study.SubInputRec.Input2, StrategyProUC1.Combo_LongSig);
            StrategyProUC1.Combo_LongConf.SelectedIndex = FindMatchingIndex(Study.InputRec.Input4, Study.SubInputRec.Input4, StrategyProUC1.Combo_LongConf);
            StrategyProUC1.Combo_LongExit.SelectedIndex = FindMatchingIndex(Study.InputRec.Input6, Study.SubInputRec.Input6, StrategyProUC1.Combo_LongExit);
            StrategyProUC1.Combo_LongStop.SelectedIndex = FindMatchingIndex(Study.InputRec.Input7, Study.SubInputRec.Input7, StrategyProUC1.Combo_LongStop);
            StrategyProUC1.Combo_ShortSig.SelectedIndex = FindMatchingIndex(Study.InputRec.Input9, Study.SubInputRec.Input9, StrategyProUC1.Combo_ShortSig);
            StrategyProUC1.Combo_ShortConf.SelectedIndex = FindMatchingIndex(Study.InputRec.Input11, Study.SubInputRec.Input11, StrategyProUC1.Combo_ShortConf);
            StrategyProUC1.Combo_ShortExit.SelectedIndex = FindMatchingIndex(Study.InputRec.Input13, Study.SubInputRec.Input13, StrategyProUC1.Combo_ShortExit);
            StrategyProUC1.Combo_ShortStop.SelectedIndex = FindMatchingIndex(Study.InputRec.Input14, Study.SubInputRec.Input14, StrategyProUC1.Combo_ShortStop);
            StrategyProUC1.Combo_Entryline.SelectedIndex = Study.InputRec.Input15;
            StrategyProUC1.Combo_ExitLine.SelectedIndex = Study.InputRec.Input16;
            StrategyProUC1.cmb_EndReentryBuy.SelectedIndex = FindMatchingIndex(Study.InputRec.Input17, Study.SubInputRec.Input17, StrategyProUC1.cmb_EndReentryBuy);
            StrategyProUC1.cmb_EndReentrySell.SelectedIndex = FindMatchingIndex(Study.InputRec.Input18, Study.SubInputRec.Input18, StrategyProUC1.cmb_EndReentrySell);
            StrategyProUC1.ProfitTarget.Value = (decimal)Study.SRecord.Target;
            StrategyProUC1.EntryStop.Value = (decimal)Study.SRecord.EntryStop;
            StrategyProUC1.TrailTrigger.Value = (decimal)Study.SRecord.TrailTrigger;
            StrategyProUC1.TrailStop.Value = (decimal)Study.SRecord.TrailStop;
            StrategyProUC1.TrailAfterBe.Value = (decimal)Study.SRecord.TrailStopBE;
            StrategyProUC1.StopIncr.Value = (decimal)Study.SRecord.StopIncr;
            StrategyProUC1.InputStopType.SelectedIndex = Study.SRecord.StopType;
            StrategyProUC1.InputPrftTyp.SelectedIndex = Study.SRecord.ProfitType;
            StrategyProUC1.Slippage.Value = (decimal)Study.SRecord.Slippage;
            StrategyProUC1.Entry_Delay.Value = Study.SRecord.EntryDelay;
            StrategyProUC1.Exit_Delay.Value = Study.SRecord.ExitDelay;
            StrategyProUC1.reentry_checkBox.Checked = Study.SRecord.reentry != 0;
            StrategyProUC1.Rs_radio.Checked = Study.SRecord.RsReentry != 0;
            StrategyProUC1.reentryprice_numeric.Value = (decimal)Study.SRecord.ReentryRate;
            StrategyProUC1.checkBox_trailtillbe.Checked = Study.SRecord.TrailTillBe != 0;
            string codeName = new string(Study.Codename, 0, Study.CodeNameLength);
            StrategyProUC1.txtCodeName.Text = codeName;
            StrategyProUC1.txtPassword.Text = new string(Study.PassWord, 0, Study.PasswordLength);
            SetProColors(UpColor, DownColor);
            AddOutPutToInputTypeGrid(OType, OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, Study.SGNo);
        }

        /// <summary>
        /// Puts the pro panel on the input tab and fills its lists: the signal, confirmation, exit,
        /// stop and re-entry lines take the input list (kind 0), the categories the output
        /// categories (kind 3) and the entry and exit lines the price inputs.
        /// </summary>
        private void FillProPanel(int i)
        {
            tabControlStudySel.TabPages[1].Controls.Clear();
            tabControlStudySel.TabPages[1].Controls.Add(StrategyProUC1);
            foreach (ComboBox line in new[] { StrategyProUC1.Combo_LongSig, StrategyProUC1.Combo_LongConf, StrategyProUC1.Combo_LongExit, StrategyProUC1.Combo_LongStop,
                StrategyProUC1.Combo_ShortSig, StrategyProUC1.Combo_ShortConf, StrategyProUC1.Combo_ShortExit, StrategyProUC1.Combo_ShortStop,
                StrategyProUC1.cmb_EndReentryBuy, StrategyProUC1.cmb_EndReentrySell, StrategyProUC1.Combo_Entryline, StrategyProUC1.Combo_ExitLine })
            {
                ADDComboBoxValues(line, 0, i);
            }
            foreach (ComboBox category in new[] { StrategyProUC1.Combo_LongSigCtg, StrategyProUC1.Combo_LongConfCtg, StrategyProUC1.Combo_LongExitCtg, StrategyProUC1.combo_LongEndReCtg,
                StrategyProUC1.Combo_ShortSigCtg, StrategyProUC1.Combo_ShortConfCtg, StrategyProUC1.Combo_ShortExitCtg, StrategyProUC1.combo_ShortEndReCtg })
            {
                ADDComboBoxValues(category, 3, i);
            }
        }

        private void SetProColors(Color UpColor, Color DownColor)
        {
            InputPanel.colorPicker1.Items.Clear();
            InputPanel.colorPicker1.Items.Insert(0, new TestColorPicker.ColorPicker.ColorInfo("Upper Color", UpColor));
            InputPanel.colorPicker1.Items.Insert(1, new TestColorPicker.ColorPicker.ColorInfo("Lower Color", DownColor));
            InputPanel.colorPicker1.SelectedIndex = 0;
        }
    }
}
