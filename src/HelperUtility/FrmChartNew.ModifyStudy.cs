/*
 * Loads one stored study from the Studies array into the shared Selection dialog so it can be
 * changed, then shows that dialog. After building a label from the slot number and MakeStudyDesc
 * and returning early on the two sentinel labels, ModifyStudy1 records the slot in
 * SelectedStudyIndex and CurrSelectedStudy, rebuilds the up and down colours, empties the second
 * tab page and sets bcObj.StudyTag to the study's UID. For slots 2 and above, a study whose
 * IsLocked is 1 first gets a modal password prompt, and a mismatch stops the method before any
 * editor is filled. A switch on the UID then usually puts InputPanel on the second tab page,
 * passes the record's fields to the matching SettingFor method and stores a study type in
 * Selection.tag. Finally the add button is relabelled, AddStudyNamesToRadioButtons runs and
 * Selection is shown.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Management;
using System.Media;
using System.Net.NetworkInformation;


using WeifenLuo.WinFormsUI.Docking;
using  HelperUtility;

using System.Windows.Forms.DataVisualization.Charting;

namespace HelperUtility
{
    partial class FrmChartNew : WeifenLuo.WinFormsUI.Docking.DockContent
    {

        #region Study
        #region Modify Study1
        /// <summary>
        /// Opens the shared Selection dialog to edit the study stored at slot i of Studies.
        /// NoInlining stops the JIT from folding this method into its callers, so it always runs as
        /// its own stack frame. Once past the sentinel check, the method changes Selection,
        /// SelectedStudyIndex, CurrSelectedStudy, ColorSecondary and bcObj.StudyTag before it can
        /// return at a failed password. Those changes stay in place even when no editor is filled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ModifyStudy1(int i)
        {
            // The label text is the slot number, then the separator constant, then the description
            // from MakeStudyDesc. For i = 3 it is "3", the separator, and MakeStudyDesc(3). It is
            // built first because both the sentinel test below and LblStudyName use it.
            string __str = i.ToString() + Constants.StudyNameSeparator + MakeStudyDesc(i);

            // The method leaves without touching the dialog when the composed label equals either
            // sentinel constant. Nothing has been assigned yet, so on this path the form and the
            // dialog keep their previous state.
            if (__str == Constants.NO_STUDY_SELECTED || __str == Constants.NEW_STUDY)
            {
                return;
            }

            // The study name list is hidden for the rest of this edit. Nothing later in this
            // method makes it visible again.
            Selection.StudyNames.Visible = false;

            // The label shows the composed text for now. If the password is accepted, the unlock
            // branches below overwrite it with the slot number and the code name.
            Selection.LblStudyName.Text = __str;
            // Both index fields get the same slot, so later code that reads either one sees the
            // study being edited.
            SelectedStudyIndex = i;
            CurrSelectedStudy = i;

            // Every later lookup of the record goes through this copy of i. The lock branches copy
            // it once more, into Y or j.
            int ___IntVal = i;
            // The stored red, green and blue bytes rebuild the study's up and down colours.
            // Color.FromArgb throws ArgumentException if any component lies outside 0 to 255. Most
            // editor calls below receive these two colours as a pair.
            System.Drawing.Color _upColor = System.Drawing.Color.FromArgb(this.Studies[___IntVal].UpColorR, this.Studies[___IntVal].UpColorG, this.Studies[___IntVal].UpColorB);
            System.Drawing.Color downColor = System.Drawing.Color.FromArgb(this.Studies[___IntVal].DownColorR, this.Studies[___IntVal].DownColorG, this.Studies[___IntVal].DownColorB);
            // ColorSecondary takes this study's down colour. The crossing and move cases later
            // pass it as their second colour, next to the form-wide ColorPrimary, which this
            // method leaves unchanged.
            ColorSecondary = downColor;
            // The second tab page (index 1) is emptied first, so a case that adds InputPanel does
            // not leave an editor from an earlier study beside it. Strategy_Basic and Strategy_Pro
            // add nothing to this page, so for them it stays empty. A UID with no case also leaves
            // it empty.
            Selection.tabControlStudySel.TabPages[1].Controls.Clear();
            // This runs before any SettingFor method, so whatever it hides is already hidden when
            // the editor for this study's type is filled.
            Selection.HideAllControls();

            // bcObj.StudyTag gets the UID of the study being edited. The same UID also picks the
            // branch below and the switch case.
            bcObj.StudyTag = this.Studies[___IntVal].UID;

            // j is assigned only in the else branch, and only for slots 2 and above. It is read
            // only inside that block.
            int j;

            // UID 32002 takes its own branch. That branch writes the code name into StrategyProUC1
            // instead of InputPanel and does not touch the series width combo. Every other UID
            // goes to the else branch. Both branches then run the same password check and differ
            // only in which code name box they fill.
            if (this.Studies[___IntVal].UID == 32002)
            {
                // Slots 0 and 1 skip code name and lock handling entirely and go straight to the
                // switch, so they are never password-prompted.
                if (___IntVal >= 2)
                {
                    // Y holds the same slot as ___IntVal and is used for the lock check that
                    // follows.
                    int Y = ___IntVal;
                    // The code name is copied only when its stored length is positive, so an empty
                    // name leaves the box's old text in place. The string is the first
                    // CodeNameLength chars of the Codename array. A length larger than the array
                    // makes the string constructor throw ArgumentOutOfRangeException.
                    if (this.Studies[___IntVal].CodeNameLength > 0)
                    {

                        Selection.StrategyProUC1.txtCodeName.Text = new string(this.Studies[___IntVal].Codename, 0, this.Studies[___IntVal].CodeNameLength);

                    }

                    if (Y >= 0)
                    {

                        // A stored IsLocked of 1 means the password prompt runs before any editor
                        // is filled. Any other value takes the else branch, which only sets the
                        // unlock panel's label.
                        if (this.Studies[Y].IsLocked == 1)
                        {

                            // panel1 is hidden and the unlock panel is added to Selection and
                            // docked to fill it, so the modal dialog opened next shows only the
                            // password prompt.
                            Selection.panel1.Visible = false;
                            Selection.UnlockStudyPanel.Visible = true;
                            Selection.Controls.Add(Selection.UnlockStudyPanel);
                            Selection.UnlockStudyPanel.Dock = DockStyle.Fill;
                            // The prompt's label shows the code name followed by Constants.DEMO.
                            // The else branch below sets the same label without that suffix.
                            Selection.UnlockStudyPanel.lblCodeName.Text = new string(this.Studies[Y].Codename, 0, this.Studies[Y].CodeNameLength) + Constants.DEMO;
                            // ShowDialog blocks until the user closes Selection. Because of that,
                            // the password box is read only after the dialog returns, whichever
                            // way it was closed.
                            Selection.ShowDialog(this);

                            // The stored password is the first PasswordLength chars of the
                            // PassWord array. The typed text is trimmed of leading and trailing
                            // white space before the comparison. The two-argument String.Compare
                            // is culture-aware and case-sensitive, so a typed " abc " matches a
                            // stored "abc", but "ABC" does not.
                            if ((String.Compare((new String(this.Studies[Y].PassWord, 0, this.Studies[Y].PasswordLength)), Selection.UnlockStudyPanel.txtpassword.Text.Trim())) == 0)
                            {

                                // After a match, the label drops the MakeStudyDesc text and uses
                                // the code name. For slot 4 it becomes "4", the separator, and the
                                // code name.
                                Selection.LblStudyName.Text = i.ToString() + Constants.StudyNameSeparator + new String(this.Studies[Y].Codename, 0, this.Studies[Y].CodeNameLength);
                                // Clearing IsLocked on the stored record means the next call for
                                // this slot takes the else branch and skips the prompt.
                                this.Studies[Y].IsLocked = 0;
                                Selection.StrategyProUC1.txtCodeName.Text = new string(this.Studies[Y].Codename, 0, this.Studies[Y].CodeNameLength);
                                // The typed password is erased, the prompt's label, box and OK
                                // button are hidden, and btnCodeName is enabled. The unlock panel
                                // is left in that state for any later unlocked study.
                                Selection.UnlockStudyPanel.txtpassword.Text = "";
                                Selection.UnlockStudyPanel.label2.Visible = false;
                                Selection.UnlockStudyPanel.txtpassword.Visible = false;
                                Selection.UnlockStudyPanel.btnOk.Visible = false;
                                Selection.UnlockStudyPanel.btnCodeName.Enabled = true;
                                // The normal layout comes back before the editor is filled. The
                                // unlock panel stays in Selection.Controls but is hidden.
                                Selection.panel1.Visible = true;
                                Selection.UnlockStudyPanel.Visible = false;

                            }
                            else
                            {
                                // On a mismatch the normal layout is restored and the method
                                // returns. No editor is filled, and Selection is not shown again.
                                // The label text, both index fields, ColorSecondary, StudyTag and
                                // the emptied second tab page keep the values set above.
                                Selection.panel1.Visible = true;
                                Selection.UnlockStudyPanel.Visible = false;

                                return;
                            }
                        }
                        else
                        {
                            // A study that is not locked still has its plain code name, without
                            // the DEMO suffix, written to the unlock panel label.
                            Selection.UnlockStudyPanel.lblCodeName.Text = new string(this.Studies[Y].Codename, 0, this.Studies[Y].CodeNameLength);
                        }
                    }
                }
            }
            else
            {

                // The stored width is one-based and the combo index is zero-based, so a Reserved3
                // of 3 selects index 2. A result of -1 clears the selection. A value below -1, or
                // at or past the item count, makes SelectedIndex throw
                // ArgumentOutOfRangeException, and that happens before the lock check.
                Selection.InputPanel.cmbSeriesWidth.SelectedIndex = Convert.ToInt32(this.Studies[___IntVal].Reserved3) - 1;

                // The same slot threshold applies as in the 32002 branch: slots 0 and 1 skip code
                // name and lock handling.
                if (___IntVal >= 2)
                {
                    j = ___IntVal;

                    // Here the code name goes to InputPanel.txtCodeName, the panel that most
                    // switch cases place on the second tab page. It is written only when the
                    // stored length is positive.
                    if (this.Studies[___IntVal].CodeNameLength > 0)
                    {
                        Selection.InputPanel.txtCodeName.Text = new string(this.Studies[___IntVal].Codename, 0, this.Studies[___IntVal].CodeNameLength);
                    }


                    if (j >= 0)
                    {

                        // This follows the same lock flow as the 32002 branch: panel1 hidden,
                        // unlock panel docked, a modal prompt, then a trimmed, culture-aware
                        // comparison. The only difference is that the code name box filled after a
                        // correct password is InputPanel's.
                        if (this.Studies[j].IsLocked == 1)
                        {

                            Selection.panel1.Visible = false;
                            Selection.UnlockStudyPanel.Visible = true;
                            Selection.Controls.Add(Selection.UnlockStudyPanel);
                            Selection.UnlockStudyPanel.Dock = DockStyle.Fill;

                            Selection.UnlockStudyPanel.lblCodeName.Text = new string(this.Studies[j].Codename, 0, this.Studies[j].CodeNameLength) + Constants.DEMO;

                            // The dialog is modal, so the comparison below sees the text as it was
                            // when the prompt was closed.
                            Selection.ShowDialog(this);

                            if ((String.Compare((new String(this.Studies[j].PassWord, 0, this.Studies[j].PasswordLength)), Selection.UnlockStudyPanel.txtpassword.Text.Trim())) == 0)
                            {

                                Selection.LblStudyName.Text = i.ToString() + Constants.StudyNameSeparator + new String(this.Studies[j].Codename, 0, this.Studies[j].CodeNameLength);
                                // This clears the lock for this slot, so the next edit of the same
                                // study opens without a prompt.
                                this.Studies[j].IsLocked = 0;
                                Selection.InputPanel.txtCodeName.Text = new string(this.Studies[j].Codename, 0, this.Studies[j].CodeNameLength);
                                Selection.UnlockStudyPanel.txtpassword.Text = "";
                                Selection.UnlockStudyPanel.label2.Visible = false;
                                Selection.UnlockStudyPanel.txtpassword.Visible = false;
                                Selection.UnlockStudyPanel.btnOk.Visible = false;
                                Selection.UnlockStudyPanel.btnCodeName.Enabled = true;
                                Selection.panel1.Visible = true;
                                Selection.UnlockStudyPanel.Visible = false;
                            }
                            else
                            {
                                // A wrong password ends the method here, before the switch. The
                                // earlier assignments to the label, the index fields,
                                // ColorSecondary and StudyTag remain.
                                Selection.panel1.Visible = true;
                                Selection.UnlockStudyPanel.Visible = false;

                                return;
                            }
                        }
                        else
                        {
                            // A study that is not locked still gets the unlock label set to its
                            // plain code name.
                            Selection.UnlockStudyPanel.lblCodeName.Text = new string(this.Studies[j].Codename, 0, this.Studies[j].CodeNameLength);
                        }
                    }


                }
            }




            // The stored UID, cast to TNewStudies, picks the editor. A UID that matches no case
            // adds nothing to the emptied tab page and leaves Selection.tag at its previous value,
            // yet the button is still relabelled and the dialog shown below. Numeric record fields
            // reach the editors as text through ToString. For example, a period of 14 arrives as
            // "14".
            switch ((TNewStudies)this.Studies[___IntVal].UID)
            {
                // Average also copies SubInputRec.Input1 into Selection.InputSub1 before the
                // editor is filled, and passes the whole record last. The SMA period type and
                // period and ShiftBy feed the editor. A ShiftBy of 0 arrives as "0".
                case TNewStudies.Average:
                    {
                        // Adding InputPanel to this page removes it from any other parent, because
                        // a WinForms control has only one parent at a time. The same move happens
                        // in every case that adds it.
                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.InputSub1 = this.Studies[___IntVal].SubInputRec.Input1;

                        Selection.SettingForAvg(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                        this.Studies[___IntVal].SMA.AvgPeriodType,
                                        this.Studies[___IntVal].SMA.AvgPeriod.ToString(),
                                        Constants.StrSeries, this.Studies[___IntVal].ShiftBy.ToString(), 0, 0,
                                        this.Studies[___IntVal].SGNo,
                                        _upColor, downColor, ___IntVal, this.Studies[___IntVal]);

                        Selection.tag = TNewStudies.Average;
                        break;
                    }
                // The adaptive average takes its three numbers from the Stoch block (KPeriod,
                // DPeriod and KSlow) rather than SMA. It passes two zeros between the label
                // constants and the colours.
                case TNewStudies.Average_Adaptive:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForAvgAdaptive(Constants.StrSeries,
                                                 this.Studies[___IntVal].InputRec.Input1,
                                                 this.Studies[___IntVal].Stoch.KPeriod.ToString(),
                                                 this.Studies[___IntVal].Stoch.DPeriod.ToString(),
                                                 this.Studies[___IntVal].Stoch.KSlow.ToString(),
                                                 this.Studies[___IntVal].SGNo, Constants.StrPrice,
                                                 Constants.StrPeriod, Constants.StrSmoothing,
                                                 0, 0,
                                                 _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Average_Adaptive;
                        break;
                    }
                // Only InputRec.Input1 and SMA.AvgPeriod feed this editor.
                // Volume_Adjusted_Moving_Average further down calls the same
                // SettingForAvgChandeVidya with a different first label.
                case TNewStudies.Average_Chande_Vidya:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForAvgChandeVidya(Constants.StrPrice,
                                                    this.Studies[___IntVal].InputRec.Input1,
                                                    this.Studies[___IntVal].SMA.AvgPeriod.ToString(),
                                                    this.Studies[___IntVal].SGNo, Constants.StrSeries,
                                                    _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Average_Chande_Vidya;
                        break;
                    }
                // The triangular average takes its period from Per.Value2 as text and a second
                // line from InputRec.Input2, behind the percent label. The tag is the UID cast
                // back, which equals this case's own member.
                case TNewStudies.Average_Triangular:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingforAvgTri(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                            Constants.StrPeriod, this.Studies[___IntVal].Per.Value2.ToString(),
                                            Constants.StrPcnt, this.Studies[___IntVal].InputRec.Input2,
                                            0, this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                            _upColor, downColor, ___IntVal);

                        // Casting the stored UID back gives the same member that matched this
                        // case, so the tag always names the type that was edited.
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The traded price average passes only SGNo, the colours and the slot.
                // All_Time_High, All_Time_Low and Volume_Weighted_Average_Price call
                // SettingforVolumeWAvg with the same arguments, so the only thing that separates
                // these four here is the tag they record.
                case TNewStudies.Average_Traded_Price:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingforVolumeWAvg(this.Studies[___IntVal].SGNo,
                                                _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Average_Traded_Price;
                        break;
                    }
                // This has the same argument layout as the triangular average, with Per.Value2 as
                // the period text and InputRec.Input2 as the second line, but it goes to
                // SettingforAvgWilderSmo.
                case TNewStudies.Averge_Wilder_OnLTP:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingforAvgWilderSmo(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                                    Constants.StrPeriod, this.Studies[___IntVal].Per.Value2.ToString(),
                                                    Constants.StrPcnt, this.Studies[___IntVal].InputRec.Input2,
                                                    0, this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The two-line average reads the short and long period types and lengths from the
                // MACD block. Selection.tag is set to Two_Averages rather than the matched member.
                case TNewStudies.Average_Close_On_TwoLines:
                    {
                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForTwoAverages(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                                    this.Studies[___IntVal].MACD.ShortPeriodType,
                                                    this.Studies[___IntVal].MACD.ShortPeriod.ToString(),
                                                    this.Studies[___IntVal].MACD.LongPeriodType,
                                                    this.Studies[___IntVal].MACD.LongPeriod.ToString(),
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Two_Averages;
                        break;
                    }
                // Three lines use the MACD short, long and average pairs. Periods of 5, 10 and 20
                // arrive as "5", "10" and "20". Selection.tag is set to Three_Averages, not to
                // this case's member.
                case TNewStudies.Average_Close_On_ThreeLines:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForThreeAverages(Constants.StrSeries, this.Studies[___IntVal].InputRec.Input1,
                            this.Studies[___IntVal].MACD.ShortPeriodType, this.Studies[___IntVal].MACD.ShortPeriod.ToString(),
                                            this.Studies[___IntVal].MACD.LongPeriodType,
                                            this.Studies[___IntVal].MACD.LongPeriod.ToString(),
                                            this.Studies[___IntVal].MACD.AvgPeriodType,
                                            this.Studies[___IntVal].MACD.AvgPeriod.ToString(),
                                            this.Studies[___IntVal].SGNo,
                                            _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Three_Averages;
                        break;
                    }
                // DEMA passes SMA.AvgPeriod as the period text and Gen.Value3 unconverted after
                // the percent label, followed by 0 and OutputType.
                case TNewStudies.Double_Exponential_Moving_Average:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingforDoubleExpMovAvg(Constants.StrPrice,
                                                     this.Studies[___IntVal].InputRec.Input1,
                                                     Constants.StrPeriod,
                                                     this.Studies[___IntVal].SMA.AvgPeriod.ToString(),
                                                     Constants.StrPcnt,
                                                     this.Studies[___IntVal].Gen.Value3,
                                                     0, this.Studies[___IntVal].OutputType,
                                                     this.Studies[___IntVal].SGNo, _upColor,
                                                     downColor, ___IntVal);

                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The ATR band takes DType and DPeriod, KPeriod and OB2 from the Stoch block.
                // Where the other cases pass _upColor and downColor, it passes the fixed colours
                // GreenYellow and Red, and then the whole record.
                case TNewStudies.ATR_Band:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForATRBand(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                            this.Studies[___IntVal].Stoch.DType,
                                            this.Studies[___IntVal].Stoch.DPeriod.ToString(),
                                            Constants.StrSmoothing, this.Studies[___IntVal].Stoch.KPeriod.ToString(),
                                            Constants.StrPeriod,
                                            this.Studies[___IntVal].Stoch.OB2.ToString(),
                                            this.Studies[___IntVal].SGNo, System.Drawing.Color.GreenYellow,
                                            System.Drawing.Color.Red, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.ATR_Band;
                        break;
                    }
                // The average band also reads the Stoch block: DType and DPeriod, then KPeriod and
                // KSlow, each behind its own label. Constants.StrPrice is used as a label twice in
                // this call.
                case TNewStudies.Average_Band:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForAverageBand(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                                        this.Studies[___IntVal].Stoch.DType,
                                                        this.Studies[___IntVal].Stoch.DPeriod.ToString(),
                                                        Constants.StrPrice,
                                                        this.Studies[___IntVal].Stoch.KPeriod.ToString(),
                                                        Constants.StrPeriod,
                                                        this.Studies[___IntVal].Stoch.KSlow.ToString(),
                                                        this.Studies[___IntVal].SGNo, _upColor,
                                                        downColor, ___IntVal);
                        Selection.tag = TNewStudies.Average_Band;
                        break;
                    }
                // The Bollinger band takes the average type, the period and the StdDev multiple
                // from BBand, followed by two zeros. A StdDev of 2 arrives as "2".
                case TNewStudies.Band_Boll:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForBandBoll(Constants.StrPrice,
                                              this.Studies[___IntVal].InputRec.Input1,
                                              this.Studies[___IntVal].BBand.AvgPeriodType,
                                              this.Studies[___IntVal].BBand.AvgPeriod.ToString(),
                                              this.Studies[___IntVal].BBand.StdDev.ToString(),
                                              0, 0,
                                              this.Studies[___IntVal].SGNo,
                                              _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The percent band uses the same BBand fields in the same order as Band_Boll. Only
                // the SettingFor method it calls is different.
                case TNewStudies.Band_Percent:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForBandPcnt(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                                this.Studies[___IntVal].BBand.AvgPeriodType,
                                                this.Studies[___IntVal].BBand.AvgPeriod.ToString(),
                                                this.Studies[___IntVal].BBand.StdDev.ToString(),
                                                0, 0,
                                                this.Studies[___IntVal].SGNo, _upColor,
                                                downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The high-low band passes two input lines and Gen.Value3 as text, then 0 and
                // OutputType before SGNo.
                case TNewStudies.High_Low_Band:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForHLBand(this.Studies[___IntVal].InputRec.Input1,
                                            this.Studies[___IntVal].InputRec.Input2,
                                            this.Studies[___IntVal].Gen.Value3.ToString(), 0,
                                            this.Studies[___IntVal].OutputType,
                                            this.Studies[___IntVal].SGNo, _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.High_Low_Band;
                        break;
                    }
                // Keltner channel has the widest price editor here. It passes three input lines
                // plus Gen.Period, then Gen.Value1, Value2 and Value3 as text behind the period,
                // smoothing and multiple labels.
                case TNewStudies.Keltner_Channel:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForKeltnerChnl(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                                    Constants.StrOpen, this.Studies[___IntVal].InputRec.Input2,
                                                    Constants.StrHigh, this.Studies[___IntVal].InputRec.Input3,
                                                    Constants.StrLow, this.Studies[___IntVal].Gen.Period,
                                                    Constants.StrPeriod, this.Studies[___IntVal].Gen.Value1.ToString(),
                                                    Constants.StrSmoothing, this.Studies[___IntVal].Gen.Value2.ToString(),
                                                    Constants.StrMultiple, this.Studies[___IntVal].Gen.Value3.ToString(),
                                                    this.Studies[___IntVal].SGNo, _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Keltner_Channel;
                        break;
                    }
                // Linear regression reuses BBand fields: AvgPeriod as the period text and StdDev
                // behind the StrPar1 label.
                case TNewStudies.Linear_Regression:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForLinearRegression(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                            Constants.StrPeriod, this.Studies[___IntVal].BBand.AvgPeriod.ToString(),
                            Constants.StrPar1, this.Studies[___IntVal].BBand.StdDev.ToString(),
                                                        this.Studies[___IntVal].SGNo, _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Linear_Regression;
                        break;
                    }
                // The percent band takes one input and SMA.AvgPeriod. In this call its period
                // label comes after SGNo, not before the value.
                case TNewStudies.Percent_Band:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForPcntBand(Constants.StrPrice,
                                                    this.Studies[___IntVal].InputRec.Input1,
                                                    this.Studies[___IntVal].SMA.AvgPeriod.ToString(),
                                                    this.Studies[___IntVal].SGNo, Constants.StrPeriod,
                                                    _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Percent_Band;
                        break;
                    }
                // Peak/trough passes two zeros, SGNo and the colours. It takes no other record
                // fields and no slot number.
                case TNewStudies.Melnonex_Peak_Trough:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForPeakTrough(0, 0, this.Studies[___IntVal].SGNo,
                                                _upColor, downColor);
                        Selection.tag = TNewStudies.Melnonex_Peak_Trough;
                        break;
                    }
                // Equal_To_Lines passes three input lines, the literal 1 before OutputType, and
                // the whole record last.
                case TNewStudies.Equal_To_Lines:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForEqualToLines(this.Studies[___IntVal].InputRec.Input1,
                                                    this.Studies[___IntVal].InputRec.Input2,
                                                    this.Studies[___IntVal].InputRec.Input3,
                                                    1, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal, this.Studies[___IntVal]);

                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Cut-line-up sends Input1, Input2, a fixed price label and Input4, so
                // InputRec.Input3 is not passed.
                case TNewStudies.Cut_Line_Up:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForCutLineUp(this.Studies[___IntVal].InputRec.Input1,
                                                    this.Studies[___IntVal].InputRec.Input2,
                                                    Constants.StrPrice,
                                                    this.Studies[___IntVal].InputRec.Input4,
                                                    1, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal, this.Studies[___IntVal]);

                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // This passes the same arguments as Cut_Line_Up, routed to SettingForCutLineDown.
                case TNewStudies.Cut_Lines_Down_2:
                    {
                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForCutLineDown(this.Studies[___IntVal].InputRec.Input1,
                                                    this.Studies[___IntVal].InputRec.Input2,
                                                    Constants.StrPrice,
                                                    this.Studies[___IntVal].InputRec.Input4,
                                                    1, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal, this.Studies[___IntVal]);

                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Binary operations pass Gen.Value2 and Gen.Value3 unconverted and Gen.Price as
                // text. The only colour they receive is ColorPrimary, the form-wide colour, rather
                // than the study's stored pair.
                case TNewStudies.Binary_Operations:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForBinaryOperations(Constants.StrPrice,
                                                    this.Studies[___IntVal].InputRec.Input1,
                                                    Constants.StrOperators,
                                                    this.Studies[___IntVal].Gen.Value2,
                                                    Constants.StrPeriod,
                                                    this.Studies[___IntVal].Gen.Price.ToString(),
                                                    Constants.StrCalculation,
                                                    this.Studies[___IntVal].Gen.Value3,
                                                    1, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    ColorPrimary, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Binary_Operations;
                        break;
                    }
                // The series-above-line and series-below-line editors share one argument list. It
                // holds the series input and the line input, Gen.Price as the period text,
                // Gen.Value3 as the calculation, the literal 1, and ColorPrimary as the only
                // colour.
                case TNewStudies.Series_Above_Line:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForAboveLine(Constants.StrSeries, this.Studies[___IntVal].InputRec.Input1,
                                                    Constants.StrLine, this.Studies[___IntVal].InputRec.Input2,
                                                    Constants.StrPeriod, this.Studies[___IntVal].Gen.Price.ToString(),
                                                    Constants.StrCalculation, this.Studies[___IntVal].Gen.Value3,
                                                    1, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    ColorPrimary, ___IntVal, this.Studies[___IntVal]);

                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // This is the same list as Series_Above_Line, sent to SettingForBelowLine.
                case TNewStudies.Series_Below_Line:
                    {
                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForBelowLine(Constants.StrSeries, this.Studies[___IntVal].InputRec.Input1,
                                                    Constants.StrLine, this.Studies[___IntVal].InputRec.Input2,
                                                    Constants.StrPeriod, this.Studies[___IntVal].Gen.Price.ToString(),
                                                    Constants.StrCalculation, this.Studies[___IntVal].Gen.Value3,
                                                    1, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    ColorPrimary, ___IntVal, this.Studies[___IntVal]);

                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The value comparisons keep the level in Gen.Value2 and pass it as text after the
                // line label, where the line comparisons pass InputRec.Input2. Gen.Price comes
                // before it, as the period.
                case TNewStudies.Series_Above_Value:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForAboveLevel(Constants.StrSeries,
                                                        this.Studies[___IntVal].InputRec.Input1,
                                                        Constants.StrPeriod,
                                                        this.Studies[___IntVal].Gen.Price.ToString(),
                                                        Constants.StrLine,
                                                        this.Studies[___IntVal].Gen.Value2.ToString(),
                                                        Constants.StrCalculation,
                                                        this.Studies[___IntVal].Gen.Value3,
                                                        1, this.Studies[___IntVal].OutputType,
                                                        this.Studies[___IntVal].SGNo,
                                                        ColorPrimary, ___IntVal, this.Studies[___IntVal]);

                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // This is the same list as Series_Above_Value, sent to SettingForBelowLevel.
                case TNewStudies.Series_Below_Value:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForBelowLevel(Constants.StrSeries,
                                                this.Studies[___IntVal].InputRec.Input1,
                                                Constants.StrPeriod,
                                                this.Studies[___IntVal].Gen.Price.ToString(),
                                                Constants.StrLine,
                                                this.Studies[___IntVal].Gen.Value2.ToString(),
                                                Constants.StrCalculation,
                                                this.Studies[___IntVal].Gen.Value3,
                                                1, this.Studies[___IntVal].OutputType,
                                                this.Studies[___IntVal].SGNo,
                                                ColorPrimary, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The crossing cases take the level from Per.OB2 as text and a period line from
                // InputRec.Input2. Their two colours are ColorPrimary and ColorSecondary, and
                // ColorSecondary was set to this study's down colour near the top.
                case TNewStudies.Crossing_Line_Up:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForCutLevelUp(Constants.StrSeries,
                                                    this.Studies[___IntVal].InputRec.Input1,
                                                    Constants.StrLine,
                                                    this.Studies[___IntVal].Per.OB2.ToString(),
                                                    Constants.StrPeriod,
                                                    this.Studies[___IntVal].InputRec.Input2,
                                                    1, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    ColorPrimary, ColorSecondary, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // This mirrors Crossing_Line_Up, sent to SettingForCutLevelDown with the same
                // fields.
                case TNewStudies.Crossing_Line_Down:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForCutLevelDown(Constants.StrSeries,
                                                    this.Studies[___IntVal].InputRec.Input1,
                                                    Constants.StrLine,
                                                    this.Studies[___IntVal].Per.OB2.ToString(),
                                                    Constants.StrPeriod,
                                                    this.Studies[___IntVal].InputRec.Input2,
                                                    1, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    ColorPrimary, ColorSecondary, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Move up passes Per.Value1 unconverted as the series, Per.Value2 as text for the
                // line, and InputRec.Input2 behind the period label. Its colours are ColorPrimary
                // and ColorSecondary.
                case TNewStudies.Move_Up:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingforMoveUp(Constants.StrSeries, this.Studies[___IntVal].Per.Value1,
                                            Constants.StrLine, this.Studies[___IntVal].Per.Value2.ToString(),
                                            Constants.StrPeriod, this.Studies[___IntVal].InputRec.Input2,
                                            1, this.Studies[___IntVal].OutputType,
                                            this.Studies[___IntVal].SGNo,
                                            ColorPrimary, ColorSecondary, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Move_Up;
                        break;
                    }
                // This uses the same fields as Move_Up, routed to SettingForMoveDwn.
                case TNewStudies.Move_Down:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForMoveDwn(Constants.StrSeries, this.Studies[___IntVal].Per.Value1,
                                            Constants.StrLine, this.Studies[___IntVal].Per.Value2.ToString(),
                                            Constants.StrPeriod, this.Studies[___IntVal].InputRec.Input2,
                                            1, this.Studies[___IntVal].OutputType,
                                            this.Studies[___IntVal].SGNo,
                                            ColorPrimary, ColorSecondary, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Move_Down;
                        break;
                    }
                // Days high keeps its day setting in Gen.Value1. IntellectExtensions.ToDateTime
                // turns it into a DateTime, Constants.Day formats it, and the editor receives that
                // text rather than the raw number.
                case TNewStudies.Days_High:
                    {

                        DateTime _DateTime;
                        string Days = string.Empty;
                        // The conversion happens before InputPanel is added, so an exception here
                        // leaves the second tab page empty.
                        _DateTime = IntellectExtensions.ToDateTime(this.Studies[___IntVal].Gen.Value1);
                        Days = _DateTime.ToString(Constants.Day);

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForDaysHigh(this.Studies[___IntVal].InputRec.Input1,
                                                Days, 0, _upColor, downColor, ___IntVal,
                                                this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Days_High;
                        break;
                    }
                // The day value is converted in the same way as for Days_High, and the case ends
                // with its own tag.
                case TNewStudies.Days_High_Volume:
                    {

                        DateTime _DateTime;
                        string Days = string.Empty;
                        _DateTime = IntellectExtensions.ToDateTime(this.Studies[___IntVal].Gen.Value1);
                        Days = _DateTime.ToString(Constants.Day);
                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForDaysHighVolume(this.Studies[___IntVal].InputRec.Input1,
                                                Days, 0, _upColor, downColor, ___IntVal,
                                                this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Days_High_Volume;
                        break;
                    }
                // The same Gen.Value1 conversion and formatting feed SettingForDaysLow.
                case TNewStudies.Days_Low:
                    {

                        DateTime _DateTime;
                        string Days = string.Empty;
                        _DateTime = IntellectExtensions.ToDateTime(this.Studies[___IntVal].Gen.Value1);
                        Days = _DateTime.ToString(Constants.Day);
                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForDaysLow(this.Studies[___IntVal].InputRec.Input1,
                                                Days, 0, _upColor, downColor, ___IntVal,
                                                this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Days_Low;
                        break;
                    }
                // The same Gen.Value1 conversion and formatting feed SettingForDaysLowVolume.
                case TNewStudies.Days_Low_Volume:
                    {

                        DateTime _DateTime;
                        string Days = string.Empty;
                        _DateTime = IntellectExtensions.ToDateTime(this.Studies[___IntVal].Gen.Value1);
                        Days = _DateTime.ToString(Constants.Day);
                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForDaysLowVolume(this.Studies[___IntVal].InputRec.Input1,
                                                Days, 0, _upColor, downColor, ___IntVal,
                                                this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Days_Low_Volume;
                        break;
                    }
                // This shares the traded-price editor call. Only the tag differs.
                case TNewStudies.All_Time_High:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingforVolumeWAvg(this.Studies[___IntVal].SGNo,
                                                _upColor, downColor, ___IntVal);

                        Selection.tag = TNewStudies.All_Time_High;
                        break;
                    }
                // This also shares the traded-price editor call and sets its own tag.
                case TNewStudies.All_Time_Low:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingforVolumeWAvg(this.Studies[___IntVal].SGNo,
                                                _upColor, downColor, ___IntVal);

                        Selection.tag = TNewStudies.All_Time_Low;
                        break;
                    }
                // The start and end of the range are both stored in Gen, as Value1 and Value2.
                // Each goes through IntellectExtensions.ToDateTime and is formatted with
                // Constants.Time. The same _DateTime variable is reused for the second conversion.
                case TNewStudies.Is_Valid_Time_Range:
                    {

                        DateTime _DateTime;
                        string time1 = string.Empty;
                        _DateTime = IntellectExtensions.ToDateTime(this.Studies[___IntVal].Gen.Value1);
                        time1 = _DateTime.ToString(Constants.Time);

                        string time2 = string.Empty;
                        _DateTime = IntellectExtensions.ToDateTime(this.Studies[___IntVal].Gen.Value2);
                        time2 = _DateTime.ToString(Constants.Time);

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForIsValidTimeRange(this.Studies[___IntVal].InputRec.Input1,
                                                time1, time2, 0, _upColor, downColor, ___IntVal,
                                                this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Is_Valid_Time_Range;
                        break;
                    }
                // The two times are converted in the same way as for Is_Valid_Time_Range and sent
                // to the ignore editor with InputRec.Input1.
                case TNewStudies.Ignore_Value_Between:
                    {

                        DateTime _DateTime;
                        string time1 = string.Empty;
                        _DateTime = IntellectExtensions.ToDateTime(this.Studies[___IntVal].Gen.Value1);
                        time1 = _DateTime.ToString(Constants.Time);

                        string time2 = string.Empty;
                        _DateTime = IntellectExtensions.ToDateTime(this.Studies[___IntVal].Gen.Value2);
                        time2 = _DateTime.ToString(Constants.Time);

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForIgnoreValueBetween(this.Studies[___IntVal].InputRec.Input1,
                                                    time1, time2, 0, _upColor, downColor, ___IntVal,
                                                    this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Ignore_Value_Between;
                        break;
                    }
                // The quantity variant of the time range passes no input line, only the two
                // formatted times, a 0, the colours, the slot and the record.
                case TNewStudies.Is_Valid_Time_Range_Qty:
                    {

                        DateTime _DateTime;
                        string time1 = string.Empty;
                        _DateTime = IntellectExtensions.ToDateTime(this.Studies[___IntVal].Gen.Value1);
                        time1 = _DateTime.ToString(Constants.Time);

                        string time2 = string.Empty;
                        _DateTime = IntellectExtensions.ToDateTime(this.Studies[___IntVal].Gen.Value2);
                        time2 = _DateTime.ToString(Constants.Time);

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForIsValidTimeRangeQty(
                                                time1, time2, 0, _upColor, downColor, ___IntVal,
                                                this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Is_Valid_Time_Range_Qty;
                        break;
                    }
                // The quantity form of ignore-between also has no input line and receives only the
                // two formatted times.
                case TNewStudies.Ignore_Value_Between_Qty:
                    {

                        DateTime _DateTime;
                        string time1 = string.Empty;
                        _DateTime = IntellectExtensions.ToDateTime(this.Studies[___IntVal].Gen.Value1);
                        time1 = _DateTime.ToString(Constants.Time);

                        string time2 = string.Empty;
                        _DateTime = IntellectExtensions.ToDateTime(this.Studies[___IntVal].Gen.Value2);
                        time2 = _DateTime.ToString(Constants.Time);

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForIgnoreValueBetweenQty(time1, time2, 0, _upColor, downColor, ___IntVal,
                                                    this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Ignore_Value_Between_Qty;
                        break;
                    }
                // Volume above line has no series argument. It starts at the line input,
                // InputRec.Input2, and otherwise matches the series comparison cases, including
                // ColorPrimary as its only colour.
                case TNewStudies.Volume_Above_Line:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForVolumeAboveLine(Constants.StrLine,
                                                        this.Studies[___IntVal].InputRec.Input2,
                                                        Constants.StrPeriod,
                                                        this.Studies[___IntVal].Gen.Price.ToString(),
                                                        Constants.StrCalculation,
                                                        this.Studies[___IntVal].Gen.Value3,
                                                        1, this.Studies[___IntVal].OutputType,
                                                        this.Studies[___IntVal].SGNo,
                                                        ColorPrimary, ___IntVal, this.Studies[___IntVal]);

                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // This is the same list as Volume_Above_Line, sent to SettingForVolumeBelowLine.
                case TNewStudies.Volume_Below_Line:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForVolumeBelowLine(Constants.StrLine,
                                                    this.Studies[___IntVal].InputRec.Input2,
                                                    Constants.StrPeriod,
                                                    this.Studies[___IntVal].Gen.Price.ToString(),
                                                    Constants.StrCalculation,
                                                    this.Studies[___IntVal].Gen.Value3,
                                                    1, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    ColorPrimary, ___IntVal, this.Studies[___IntVal]);

                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Lines passes Input1 and Input2 with two zeros before SGNo. Line_Plot below uses
                // the same arguments with a different SettingFor method.
                case TNewStudies.Lines:
                    {
                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForAvgLines(this.Studies[___IntVal].InputRec.Input1,
                                              this.Studies[___IntVal].InputRec.Input2,
                                              0, 0, this.Studies[___IntVal].SGNo,
                                               _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Line plot uses the same two inputs and zeros as Lines, sent to SettingForLines.
                case TNewStudies.Line_Plot:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForLines(this.Studies[___IntVal].InputRec.Input1,
                                              this.Studies[___IntVal].InputRec.Input2,
                                              0, 0, this.Studies[___IntVal].SGNo,
                                               _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The quantity line plot drops the second input and keeps only InputRec.Input1.
                case TNewStudies.Line_Plot_Qty:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForLinesQty(this.Studies[___IntVal].InputRec.Input1,
                                              0, 0, this.Studies[___IntVal].SGNo,
                                               _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The cumulative average line takes one input line and no record. Cummulative_Line
                // below passes the record as well.
                case TNewStudies.Cummulative_Average_Line:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForCummAvgLine(this.Studies[___IntVal].InputRec.Input1,
                                                this.Studies[___IntVal].SGNo,
                                                _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The cumulative line passes one input, SGNo, the colours, the slot and the whole
                // record.
                case TNewStudies.Cummulative_Line:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForCummLine(this.Studies[___IntVal].InputRec.Input1,
                                                this.Studies[___IntVal].SGNo,
                                                _upColor, downColor, ___IntVal, this.Studies[___IntVal]);

                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Line absolute has the same argument shape as Cummulative_Line.
                case TNewStudies.Line_Absolute:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForLineAbs(this.Studies[___IntVal].InputRec.Input1,
                                                  this.Studies[___IntVal].SGNo,
                                                  _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The carry-forward rate passes one input and the record. CarryBack_Rate below
                // uses the same input but no record.
                case TNewStudies.CarryFwd_Rate:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForCarryFwRate(this.Studies[___IntVal].InputRec.Input1,
                                                  this.Studies[___IntVal].SGNo,
                                                  _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The carry-back rate passes one input, SGNo, the colours and the slot.
                case TNewStudies.CarryBack_Rate:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForCarryBackRate(this.Studies[___IntVal].InputRec.Input1,
                                                  this.Studies[___IntVal].SGNo,
                                                  _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Difference passes two inputs, Constants.StrDiff as the label, then 0 and
                // OutputType, and the whole record last.
                case TNewStudies.Difference:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForDiff(this.Studies[___IntVal].InputRec.Input1,
                                                this.Studies[___IntVal].InputRec.Input2,
                                                Constants.StrDiff, 0, this.Studies[___IntVal].OutputType,
                                                this.Studies[___IntVal].SGNo,
                                                _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Highest lines pass two inputs under the StrPlot label instead of StrDiff, then 0
                // and OutputType and the record.
                case TNewStudies.Highest_Lines:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForHighestLines(this.Studies[___IntVal].InputRec.Input1,
                                                  this.Studies[___IntVal].InputRec.Input2,
                                                  Constants.StrPlot, 0, this.Studies[___IntVal].OutputType,
                                                  this.Studies[___IntVal].SGNo,
                                                  _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Lowest lines use the same layout as Highest_Lines.
                case TNewStudies.Lowest_Lines:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForLowestLines(this.Studies[___IntVal].InputRec.Input1,
                                                 this.Studies[___IntVal].InputRec.Input2,
                                                 Constants.StrPlot, 0, this.Studies[___IntVal].OutputType,
                                                 this.Studies[___IntVal].SGNo,
                                                 _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Ratio of lines reuses the Difference layout, StrDiff label included.
                case TNewStudies.Ratio_of_Lines:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForRatioLines(this.Studies[___IntVal].InputRec.Input1,
                                                    this.Studies[___IntVal].InputRec.Input2,
                                                    Constants.StrDiff, 0, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Sum of lines reuses the Difference layout as well.
                case TNewStudies.Sum_of_Lines:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForSumLines(this.Studies[___IntVal].InputRec.Input1,
                                                this.Studies[___IntVal].InputRec.Input2,
                                                Constants.StrDiff, 0, this.Studies[___IntVal].OutputType,
                                                this.Studies[___IntVal].SGNo,
                                                _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Two_Lines matches the Difference layout but does not pass the record.
                case TNewStudies.Two_Lines:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForTwoLines(this.Studies[___IntVal].InputRec.Input1,
                                               this.Studies[___IntVal].InputRec.Input2,
                                                Constants.StrDiff, 0, this.Studies[___IntVal].OutputType,
                                                this.Studies[___IntVal].SGNo,
                                                _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Line addition takes SMA.AvgPeriod as the operand text after the input, with
                // StrLine as a label after SGNo.
                case TNewStudies.Line_Addition:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForLineAdd(Constants.StrSeries, this.Studies[___IntVal].InputRec.Input1,
                                            this.Studies[___IntVal].SMA.AvgPeriod.ToString(),
                                            this.Studies[___IntVal].SGNo,
                                            Constants.StrLine, _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Line division uses the same arguments as Line_Addition.
                case TNewStudies.Line_Division:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForLineDiv(Constants.StrSeries, this.Studies[___IntVal].InputRec.Input1,
                                            this.Studies[___IntVal].SMA.AvgPeriod.ToString(),
                                            this.Studies[___IntVal].SGNo,
                                            Constants.StrLine, _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Line multiplication uses the same arguments as Line_Addition and also passes the
                // record last.
                case TNewStudies.Line_Multiple:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForLineMult(Constants.StrSeries, this.Studies[___IntVal].InputRec.Input1,
                                            this.Studies[___IntVal].SMA.AvgPeriod.ToString(),
                                            this.Studies[___IntVal].SGNo,
                                            Constants.StrLine, _upColor, downColor, ___IntVal,
                                            this.Studies[___IntVal]);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Quantity multiplication has no input line. It passes only SMA.AvgPeriod as text,
                // SGNo, the line label, the colours and the slot.
                case TNewStudies.Line_Multiple_Qty:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForLineMultQty(this.Studies[___IntVal].SMA.AvgPeriod.ToString(),
                                            this.Studies[___IntVal].SGNo,
                                            Constants.StrLine, _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Raise-to passes the input line with Per.Value1 and Per.Value2 as text.
                case TNewStudies.Line_Raise_To:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForLineRaiseTo(this.Studies[___IntVal].InputRec.Input1,
                                                    this.Studies[___IntVal].Per.Value1.ToString(),
                                                    this.Studies[___IntVal].Per.Value2.ToString(),
                                            this.Studies[___IntVal].SGNo,
                                             _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Line_Raise_To;
                        break;
                    }
                // Line subtraction uses the same arguments as Line_Multiple, including the record.
                case TNewStudies.Line_Subtraction:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForLineSub(Constants.StrSeries, this.Studies[___IntVal].InputRec.Input1,
                                            this.Studies[___IntVal].SMA.AvgPeriod.ToString(),
                                            this.Studies[___IntVal].SGNo,
                                            Constants.StrLine, _upColor, downColor, ___IntVal,
                                            this.Studies[___IntVal]);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Percent change extended passes Per.Value1 to Value4 unconverted, then SGNo, the
                // colours, the slot and the record.
                case TNewStudies.Pcnt_Change_of_Line_Extended:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        // The tag is assigned before the SettingFor call, so the new value is
                        // already in place while the editor is filled. Most cases assign it after
                        // the call.
                        Selection.tag = TNewStudies.Pcnt_Change_of_Line_Extended;
                        Selection.SettingForPCLE(this.Studies[___IntVal].Per.Value1,
                                            this.Studies[___IntVal].Per.Value2,
                                            this.Studies[___IntVal].Per.Value3,
                                            this.Studies[___IntVal].Per.Value4,
                                            this.Studies[___IntVal].SGNo,
                                            _upColor, downColor, ___IntVal,
                                            this.Studies[___IntVal]);
                        break;
                    }
                // Line performance passes Stoch.KPeriod unconverted after the StLine label. As in
                // the PCLE case, it sets the tag first.
                case TNewStudies.Line_Performance:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.tag = TNewStudies.Line_Performance;
                        Selection.SettingForLinePerformance(Constants.StrPrice,
                                                    this.Studies[___IntVal].InputRec.Input1,
                                                    Constants.StrStLine,
                                                    this.Studies[___IntVal].Stoch.KPeriod,
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal);
                        break;
                    }
                // Composite line passes Gen.Single1 and Gen.Single2 as text and Gen.Value2
                // unconverted, each behind its own label constant. The tag is set before the call.
                case TNewStudies.Composite_Line:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.tag = TNewStudies.Composite_Line;
                        Selection.SettingForCompLine(Constants.StrType,
                                                    this.Studies[___IntVal].InputRec.Input1,
                                                    Constants.StrFdLine,
                                                    this.Studies[___IntVal].Gen.Single1.ToString(),
                                                    Constants.StrDrwFwLine,
                                                    this.Studies[___IntVal].Gen.Value2,
                                                    Constants.FwLINK,
                                                    this.Studies[___IntVal].Gen.Single2.ToString(),
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal);
                        break;
                    }
                // This has the same shape as the triangular average: Per.Value2 as the line value
                // text and InputRec.Input2 after the percent label.
                case TNewStudies.Percentage_of_Line:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForPcntLine(Constants.StrSeries, this.Studies[___IntVal].InputRec.Input1,
                                            Constants.StrLine, this.Studies[___IntVal].Per.Value2.ToString(),
                                            Constants.StrPcnt, this.Studies[___IntVal].InputRec.Input2,
                                            0, this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                            _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The ten line slots are Per.Value1 to Per.Value10, passed unconverted in order
                // and followed by 0, OutputType and SGNo.
                case TNewStudies.Sum_of_Lines10:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForSumLine10(this.Studies[___IntVal].Per.Value1,
                                                this.Studies[___IntVal].Per.Value2,
                                                this.Studies[___IntVal].Per.Value3,
                                                this.Studies[___IntVal].Per.Value4,
                                                this.Studies[___IntVal].Per.Value5,
                                                this.Studies[___IntVal].Per.Value6,
                                                this.Studies[___IntVal].Per.Value7,
                                                this.Studies[___IntVal].Per.Value8,
                                                this.Studies[___IntVal].Per.Value9,
                                                this.Studies[___IntVal].Per.Value10,
                                                0, this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                                _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Sum_of_Lines10;
                        break;
                    }
                // This is the same ten-value list as Sum_of_Lines10, sent to SettingForMaxLines10.
                case TNewStudies.Max_of_Lines10:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForMaxLines10(this.Studies[___IntVal].Per.Value1,
                                                this.Studies[___IntVal].Per.Value2,
                                                this.Studies[___IntVal].Per.Value3,
                                                this.Studies[___IntVal].Per.Value4,
                                                this.Studies[___IntVal].Per.Value5,
                                                this.Studies[___IntVal].Per.Value6,
                                                this.Studies[___IntVal].Per.Value7,
                                                this.Studies[___IntVal].Per.Value8,
                                                this.Studies[___IntVal].Per.Value9,
                                                this.Studies[___IntVal].Per.Value10,
                                                0, this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                                _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Max_of_Lines10;
                        break;
                    }
                // This is the same ten-value list again, sent to SettingForMinLines10.
                case TNewStudies.Min_of_Lines10:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForMinLines10(this.Studies[___IntVal].Per.Value1,
                                                this.Studies[___IntVal].Per.Value2,
                                                this.Studies[___IntVal].Per.Value3,
                                                this.Studies[___IntVal].Per.Value4,
                                                this.Studies[___IntVal].Per.Value5,
                                                this.Studies[___IntVal].Per.Value6,
                                                this.Studies[___IntVal].Per.Value7,
                                                this.Studies[___IntVal].Per.Value8,
                                                this.Studies[___IntVal].Per.Value9,
                                                this.Studies[___IntVal].Per.Value10,
                                                0, this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                                _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Min_of_Lines10;
                        break;
                    }
                // The six levels are Gen.Single1 to Gen.Single6, each as text behind the labels
                // StrLine to StrLine5. No input line is passed.
                case TNewStudies.Level_Lines:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForLevelLines(Constants.StrLine, this.Studies[___IntVal].Gen.Single1.ToString(),
                                            Constants.StrLine1, this.Studies[___IntVal].Gen.Single2.ToString(),
                                            Constants.StrLine2, this.Studies[___IntVal].Gen.Single3.ToString(),
                                            Constants.StrLine3, this.Studies[___IntVal].Gen.Single4.ToString(),
                                            Constants.StrLine4, this.Studies[___IntVal].Gen.Single5.ToString(),
                                            Constants.StrLine5, this.Studies[___IntVal].Gen.Single6.ToString(),
                                            this.Studies[___IntVal].SGNo,
                                            _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Level_Lines;
                        break;
                    }
                // Shift of line passes ShiftBy unconverted and SubInputRec.Input1 last, after the
                // slot.
                case TNewStudies.Shift_of_Line:
                    {
                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForShiftofLine(this.Studies[___IntVal].InputRec.Input1,
                                                    this.Studies[___IntVal].ShiftBy,
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal,
                                                    this.Studies[___IntVal].SubInputRec.Input1);
                        Selection.tag = TNewStudies.Shift_of_Line;
                        break;
                    }
                // The range cases take the period from SMA.AvgPeriod as text and a line from
                // SMA.InputLine, with 0 and OutputType before SGNo.
                case TNewStudies.Range_HighestandLowest:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingforRange(Constants.StrPrice,
                                            this.Studies[___IntVal].InputRec.Input1,
                                            Constants.StrPeriod,
                                            this.Studies[___IntVal].SMA.AvgPeriod.ToString(),
                                            this.Studies[___IntVal].SMA.InputLine,
                                            0, this.Studies[___IntVal].OutputType,
                                            this.Studies[___IntVal].SGNo,
                                            _upColor, downColor, ___IntVal,
                                            default(TStudyDefinitionRecord));
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The lowest range uses the same fields as Range_HighestandLowest and passes the
                // stored record last.
                case TNewStudies.Range_Lowest:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingforRangeLowest(Constants.StrPrice,
                                                   this.Studies[___IntVal].InputRec.Input1,
                                                   Constants.StrPeriod,
                                                   this.Studies[___IntVal].SMA.AvgPeriod.ToString(),
                                                   this.Studies[___IntVal].SMA.InputLine,
                                                   0, this.Studies[___IntVal].OutputType,
                                                   this.Studies[___IntVal].SGNo,
                                                   _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The quantity range variants have no price input. Their argument list starts at
                // the period label.
                case TNewStudies.Find_Range_Max_Qty:
                    {
                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingforRangeHighestQty(
                                            Constants.StrPeriod,
                                            this.Studies[___IntVal].SMA.AvgPeriod.ToString(),
                                            this.Studies[___IntVal].SMA.InputLine,
                                            0, this.Studies[___IntVal].OutputType,
                                            this.Studies[___IntVal].SGNo,
                                            _upColor, downColor, ___IntVal,
                                            default(TStudyDefinitionRecord));
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The quantity minimum range uses the same fields as Find_Range_Max_Qty and passes
                // the stored record last.
                case TNewStudies.Find_Range_Min_Qty:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingforRangeLowestQty(
                                                   Constants.StrPeriod,
                                                   this.Studies[___IntVal].SMA.AvgPeriod.ToString(),
                                                   this.Studies[___IntVal].SMA.InputLine,
                                                   0, this.Studies[___IntVal].OutputType,
                                                   this.Studies[___IntVal].SGNo,
                                                   _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The percent range cases share one list: the input, SMA.AvgPeriod as the period
                // text, Gen.Value3 after the percent label, then 0 and OutputType.
                case TNewStudies.Find_Range_Pcnt_UpL:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingforRangePcntUpL(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                                   Constants.StrPeriod,
                                                   this.Studies[___IntVal].SMA.AvgPeriod.ToString(),
                                                   Constants.StrPcnt,
                                                   this.Studies[___IntVal].Gen.Value3, 0, this.Studies[___IntVal].OutputType,
                                                   this.Studies[___IntVal].SGNo,
                                                   _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;

                    }
                // This is the same list as Find_Range_Pcnt_UpL, sent to SettingforRangePcntDwnH.
                case TNewStudies.Find_Range_Pcnt_DwnH:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingforRangePcntDwnH(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                                   Constants.StrPeriod,
                                                   this.Studies[___IntVal].SMA.AvgPeriod.ToString(),
                                                   Constants.StrPcnt,
                                                   this.Studies[___IntVal].Gen.Value3, 0, this.Studies[___IntVal].OutputType,
                                                   this.Studies[___IntVal].SGNo,
                                                   _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;

                    }
                // This is the same percent-range list again, sent to SettingforPeriodPcntRange.
                case TNewStudies.Find_Range_for_Period_Pcnt_Diff:
                    {


                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingforPeriodPcntRange(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                                   Constants.StrPeriod,
                                                    this.Studies[___IntVal].SMA.AvgPeriod.ToString(),
                                                    Constants.StrPcnt,
                                                    this.Studies[___IntVal].Gen.Value3, 0, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;

                    }
                case TNewStudies.Range_HL_Distance_Qty:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        // The distance case sets the tag before the editor is filled and reuses
                        // the percent-range argument list.
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        Selection.SettingforRangeDwnCount(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                                   Constants.StrPeriod,
                                                    this.Studies[___IntVal].SMA.AvgPeriod.ToString(),
                                                    Constants.StrPcnt,
                                                    this.Studies[___IntVal].Gen.Value3, 0, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal);
                        break;
                    }
                case TNewStudies.Find_Range_Close_Count1:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        // The close-count case also sets the tag first and then fills through
                        // SettingforRangeUpCount.
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        Selection.SettingforRangeUpCount(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                                   Constants.StrPeriod,
                                                    this.Studies[___IntVal].SMA.AvgPeriod.ToString(),
                                                    Constants.StrPcnt,
                                                    this.Studies[___IntVal].Gen.Value3, 0, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal);
                        break;
                    }
                // The two dates are stored as OLE Automation doubles in Gen.Value2 and Gen.Value3:
                // whole days plus a fraction of a day, where a fraction of .5 is noon.
                // DateTime.FromOADate throws ArgumentException for values outside its range.
                case TNewStudies.Summation_between_dates:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForSummBetDates(Constants.StrSeries, this.Studies[___IntVal].InputRec.Input1,
                                                  Constants.StrDt1, DateTime.FromOADate(this.Studies[___IntVal].Gen.Value2),
                                                  Constants.StrDt2, DateTime.FromOADate(this.Studies[___IntVal].Gen.Value3),
                                                  this.Studies[___IntVal].SGNo,
                                                  _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The highest value between dates converts Gen.Value2 and Gen.Value3 with
                // FromOADate in the same way.
                case TNewStudies.Highest_Between_Dates:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForHighestBetDates(Constants.StrSeries, this.Studies[___IntVal].InputRec.Input1,
                                                     Constants.StrDt1, DateTime.FromOADate(this.Studies[___IntVal].Gen.Value2),
                                                     Constants.StrDt2, DateTime.FromOADate(this.Studies[___IntVal].Gen.Value3),
                                                     this.Studies[___IntVal].SGNo,
                                                     _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The lowest value between dates uses the same two OLE date conversions.
                case TNewStudies.Lowest_Between_Dates:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForLowestBetDates(Constants.StrSeries, this.Studies[___IntVal].InputRec.Input1,
                                                     Constants.StrDt1, DateTime.FromOADate(this.Studies[___IntVal].Gen.Value2),
                                                     Constants.StrDt2, DateTime.FromOADate(this.Studies[___IntVal].Gen.Value3),
                                                     this.Studies[___IntVal].SGNo, _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Directional movement takes three input lines and Per.Value4 as the period text.
                // The overbought and oversold levels follow the colours as text, and the slot
                // comes last.
                case TNewStudies.DM_Plus_and_DM_Minus:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForAvgDirMov(this.Studies[___IntVal].InputRec.Input1,
                                                this.Studies[___IntVal].InputRec.Input2,
                                                this.Studies[___IntVal].InputRec.Input3,
                                                this.Studies[___IntVal].Per.Value4.ToString(),
                                                this.Studies[___IntVal].SGNo,
                                                _upColor, downColor,
                                            this.Studies[___IntVal].OverboughtLevel.ToString(),
                                            this.Studies[___IntVal].OversoldLevel.ToString(), ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The directional system index uses the same inputs and Per.Value4 as
                // DM_Plus_and_DM_Minus, without the levels.
                case TNewStudies.Dir_mvmt_System_Index:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForDirectionalMov(this.Studies[___IntVal].InputRec.Input1,
                                                  this.Studies[___IntVal].InputRec.Input2,
                                                  this.Studies[___IntVal].InputRec.Input3,
                                                  this.Studies[___IntVal].Per.Value4.ToString(),
                                                  this.Studies[___IntVal].SGNo,
                                                  _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // This uses the MACD short and long pairs in the same way as the two-line average,
                // but the tag keeps this case's own member.
                case TNewStudies.Chande_Range_Action_Verification_Index:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForCRAV(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                            this.Studies[___IntVal].MACD.ShortPeriodType,
                                            this.Studies[___IntVal].MACD.ShortPeriod.ToString(),
                                            this.Studies[___IntVal].MACD.LongPeriodType,
                                            this.Studies[___IntVal].MACD.LongPeriod.ToString(),
                                            this.Studies[___IntVal].SGNo,
                                            _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Chande_Range_Action_Verification_Index;
                        break;
                    }
                // Chande momentum reads the ROC block: ROCPeriod as the period text, AvgPeriodType
                // behind StrLow and AvgPeriod behind StrPar1. The levels are passed as text.
                case TNewStudies.Chande_Momentum_Oscillator:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForCMO(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                         Constants.StrPeriod, this.Studies[___IntVal].ROC.ROCPeriod.ToString(),
                                            Constants.StrLow, this.Studies[___IntVal].ROC.AvgPeriodType,
                                            Constants.StrPar1, this.Studies[___IntVal].ROC.AvgPeriod.ToString(),
                                            this.Studies[___IntVal].SGNo,
                                            _upColor, downColor,
                                            this.Studies[___IntVal].OverboughtLevel.ToString(),
                                            this.Studies[___IntVal].OversoldLevel.ToString(), ___IntVal);
                        Selection.tag = TNewStudies.Chande_Momentum_Oscillator;
                        break;
                    }
                // The commodity channel index uses three inputs, Per.Value4 and the levels, the
                // same layout as DM_Plus_and_DM_Minus.
                case TNewStudies.Commodity_Channel_Index:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForCommChnlInd(this.Studies[___IntVal].InputRec.Input1,
                                                    this.Studies[___IntVal].InputRec.Input2,
                                                    this.Studies[___IntVal].InputRec.Input3,
                                                    this.Studies[___IntVal].Per.Value4.ToString(),
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor,
                                                    this.Studies[___IntVal].OverboughtLevel.ToString(),
                                                    this.Studies[___IntVal].OversoldLevel.ToString(), ___IntVal);
                        Selection.tag = TNewStudies.Commodity_Channel_Index;
                        break;
                    }
                // Q stick passes two inputs, then the MACD long and average type and period pairs,
                // each behind its own label.
                case TNewStudies.Q_Stick:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForQStick(Constants.StrHigh, this.Studies[___IntVal].InputRec.Input1,
                                                 Constants.StrQStickLine2, this.Studies[___IntVal].InputRec.Input2,
                                                 Constants.StrPeriod, this.Studies[___IntVal].MACD.LongPeriodType,
                                                 Constants.StrNPeriod, this.Studies[___IntVal].MACD.LongPeriod.ToString(),
                                                 Constants.StrLow, this.Studies[___IntVal].MACD.AvgPeriodType,
                                                 Constants.StrPar1, this.Studies[___IntVal].MACD.AvgPeriod.ToString(),
                                                 this.Studies[___IntVal].SGNo,
                                                 _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Q_Stick;
                        break;
                    }
                // SGNo goes through Convert.ToInt32 before it is passed. MACD.AvgPeriod sits
                // behind StrTpic and LongPeriod behind StrNPeriod.
                case TNewStudies.Commodity_Channel_IndedxCutler:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForCCI(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                         Constants.StrTpic, this.Studies[___IntVal].MACD.AvgPeriod.ToString(),
                                         Constants.StrNPeriod, this.Studies[___IntVal].MACD.LongPeriod.ToString(),
                                         Convert.ToInt32(this.Studies[___IntVal].SGNo),
                                         _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Rate of change passes ROCPeriod, AvgPeriodType and AvgPeriod from the ROC block
                // with one price input.
                case TNewStudies.Rate_Of_Change:
                    {


                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForROCA(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                            this.Studies[___IntVal].ROC.ROCPeriod.ToString(),
                                            this.Studies[___IntVal].ROC.AvgPeriodType,
                                            this.Studies[___IntVal].ROC.AvgPeriod.ToString(),
                                            this.Studies[___IntVal].SGNo,
                                            _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The percent form sends the same ROC fields to SettingForROCP.
                case TNewStudies.Rate_Of_Change_Percent:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForROCP(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                            this.Studies[___IntVal].ROC.ROCPeriod.ToString(),
                                            this.Studies[___IntVal].ROC.AvgPeriodType,
                                            this.Studies[___IntVal].ROC.AvgPeriod.ToString(),
                                            this.Studies[___IntVal].SGNo,
                                            _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Williams %R uses three inputs, Per.Value4 and the levels, like the commodity
                // channel index.
                case TNewStudies.William_PercentR:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForWilliamPcntR(this.Studies[___IntVal].InputRec.Input1,
                                                this.Studies[___IntVal].InputRec.Input2,
                                                this.Studies[___IntVal].InputRec.Input3,
                                                this.Studies[___IntVal].Per.Value4.ToString(),
                                                this.Studies[___IntVal].SGNo,
                                                _upColor, downColor,
                                               this.Studies[___IntVal].OverboughtLevel.ToString(),
                                               this.Studies[___IntVal].OversoldLevel.ToString(), ___IntVal);
                        Selection.tag = TNewStudies.William_PercentR;
                        break;
                    }
                // Relative momentum uses ROCPeriod and RSIPeriod as its N and M periods, then the
                // average type and period, two zeros, and the levels.
                case TNewStudies.Relative_Momentum_Index:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForRelMomIndex(Constants.StrPrice,
                                            this.Studies[___IntVal].InputRec.Input1,
                                            Constants.StrNPeriod,
                                            this.Studies[___IntVal].ROC.ROCPeriod.ToString(),
                                            Constants.StrMPeriod,
                                            this.Studies[___IntVal].ROC.RSIPeriod.ToString(),
                                            Constants.StrLow,
                                            this.Studies[___IntVal].ROC.AvgPeriodType,
                                            Constants.StrPeriod,
                                            this.Studies[___IntVal].ROC.AvgPeriod.ToString(),
                                            0, 0, this.Studies[___IntVal].SGNo,
                                            _upColor,
                                            downColor,
                                            this.Studies[___IntVal].OverboughtLevel.ToString(),
                                            this.Studies[___IntVal].OversoldLevel.ToString(), ___IntVal);
                        Selection.tag = TNewStudies.Relative_Momentum_Index;
                        break;
                    }
                // RSI sends ROCPeriod, AvgPeriodType, AvgPeriod and the two levels to
                // SettingForRSI.
                case TNewStudies.RSI:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForRSI(Constants.StrPrice,
                                            this.Studies[___IntVal].InputRec.Input1,
                                            this.Studies[___IntVal].ROC.ROCPeriod.ToString(),
                                            this.Studies[___IntVal].ROC.AvgPeriodType,
                                            this.Studies[___IntVal].ROC.AvgPeriod.ToString(),
                                            this.Studies[___IntVal].SGNo,
                                            _upColor, downColor,
                                            this.Studies[___IntVal].OverboughtLevel.ToString(),
                                            this.Studies[___IntVal].OversoldLevel.ToString(), ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // This is the same ROC fields and levels as RSI, sent to SettingForRSICutler.
                case TNewStudies.RSICutler:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForRSICutler(Constants.StrPrice,
                                            this.Studies[___IntVal].InputRec.Input1,
                                            this.Studies[___IntVal].ROC.ROCPeriod.ToString(),
                                            this.Studies[___IntVal].ROC.AvgPeriodType,
                                            this.Studies[___IntVal].ROC.AvgPeriod.ToString(),
                                            this.Studies[___IntVal].SGNo,
                                            _upColor, downColor,
                                            this.Studies[___IntVal].OverboughtLevel.ToString(),
                                            this.Studies[___IntVal].OversoldLevel.ToString(), ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The up/down average RSI passes only ROCPeriod, with a fixed label after SGNo.
                case TNewStudies.RSIUpDwnAvg:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForRSIUpDwnAvg(Constants.StrPrice,
                                            this.Studies[___IntVal].InputRec.Input1,
                                            this.Studies[___IntVal].ROC.ROCPeriod.ToString(),
                                            this.Studies[___IntVal].SGNo,
                                            Constants.StrAvgKDPdPeriod,
                                            _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Stochastics takes KPeriod, KSlow, DType and DPeriod from the Stoch block, then
                // the levels.
                case TNewStudies.Stochastics:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForStoch(this.Studies[___IntVal].Stoch.KPeriod.ToString(),
                                            this.Studies[___IntVal].Stoch.KSlow.ToString(),
                                            this.Studies[___IntVal].Stoch.DType,
                                            this.Studies[___IntVal].Stoch.DPeriod.ToString(),
                                            this.Studies[___IntVal].SGNo,
                                            _upColor, downColor,
                                            this.Studies[___IntVal].OverboughtLevel.ToString(),
                                            this.Studies[___IntVal].OversoldLevel.ToString(), ___IntVal);
                        Selection.tag = TNewStudies.Stochastics;
                        break;
                    }
                // The money flow index passes four input lines and Per.Value5 as the period text.
                case TNewStudies.Money_Flow_Index:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForMoneyFlowIndex(
                             this.Studies[___IntVal].InputRec.Input1,
                             this.Studies[___IntVal].InputRec.Input2,
                             this.Studies[___IntVal].InputRec.Input3,
                             this.Studies[___IntVal].InputRec.Input4,
                             this.Studies[___IntVal].Per.Value5.ToString(),
                             this.Studies[___IntVal].SGNo,
                             _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Money_Flow_Index;
                        break;
                    }
                // The dynamic momentum index passes a single input line.
                case TNewStudies.Dynamic_Momentum_Index:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForDMI(this.Studies[___IntVal].InputRec.Input1,
                                            this.Studies[___IntVal].SGNo,
                                            _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Dynamic_Momentum_Index;
                        break;
                    }
                // The directional trend index passes Stoch KPeriod, KSlow and DPeriod as text,
                // plus the levels.
                case TNewStudies.Directional_Trend_Index:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForDirectionalTrendIndex(this.Studies[___IntVal].Stoch.KPeriod.ToString(),
                                                            this.Studies[___IntVal].Stoch.KSlow.ToString(),
                                                            this.Studies[___IntVal].Stoch.DPeriod.ToString(),
                                                            this.Studies[___IntVal].SGNo,
                                                            _upColor, downColor,
                                                            this.Studies[___IntVal].OverboughtLevel.ToString(),
                                                            this.Studies[___IntVal].OversoldLevel.ToString(), ___IntVal);
                        Selection.tag = TNewStudies.Directional_Trend_Index;
                        break;
                    }
                // The histogram passes all three MACD type and period pairs, in the order short,
                // long, average.
                case TNewStudies.MACD_Histogram:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForMACDHistogram(Constants.StrPrice,
                                            this.Studies[___IntVal].InputRec.Input1,
                                            this.Studies[___IntVal].MACD.ShortPeriodType,
                                            this.Studies[___IntVal].MACD.ShortPeriod.ToString(),
                                            this.Studies[___IntVal].MACD.LongPeriodType,
                                            this.Studies[___IntVal].MACD.LongPeriod.ToString(),
                                            this.Studies[___IntVal].MACD.AvgPeriodType,
                                            this.Studies[___IntVal].MACD.AvgPeriod.ToString(),
                                            this.Studies[___IntVal].SGNo,
                                            _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The signal line sends the same six MACD values to SettingForMACD.
                case TNewStudies.MACD_Signal_Line:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForMACD(Constants.StrPrice,
                                            this.Studies[___IntVal].InputRec.Input1,
                                            this.Studies[___IntVal].MACD.ShortPeriodType,
                                            this.Studies[___IntVal].MACD.ShortPeriod.ToString(),
                                            this.Studies[___IntVal].MACD.LongPeriodType,
                                            this.Studies[___IntVal].MACD.LongPeriod.ToString(),
                                            this.Studies[___IntVal].MACD.AvgPeriodType,
                                            this.Studies[___IntVal].MACD.AvgPeriod.ToString(),
                                            this.Studies[___IntVal].SGNo,
                                            _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Aroon passes two inputs and Gen.Value3 as the period text, then level text after
                // the colours.
                case TNewStudies.Aroon:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForAroon(this.Studies[___IntVal].InputRec.Input1,
                                                this.Studies[___IntVal].InputRec.Input2,
                                                this.Studies[___IntVal].Gen.Value3.ToString(),
                                                this.Studies[___IntVal].SGNo,
                                            _upColor, downColor,
                                            this.Studies[___IntVal].OverboughtLevel.ToString(),
                                            this.Studies[___IntVal].OverboughtLevel.ToString(), ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The Aroon oscillator uses the same fields as Aroon and is sent to
                // SettingForAroonOsc.
                case TNewStudies.AroonOsc:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForAroonOsc(this.Studies[___IntVal].InputRec.Input1,
                                                this.Studies[___IntVal].InputRec.Input2,
                                                this.Studies[___IntVal].Gen.Value3.ToString(),
                                                this.Studies[___IntVal].SGNo,
                                            _upColor, downColor,
                                            this.Studies[___IntVal].OverboughtLevel.ToString(),
                                            this.Studies[___IntVal].OverboughtLevel.ToString(), ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The awesome oscillator passes two price inputs, the MACD short and long periods
                // as text, and MACD.AvgPeriodType.
                case TNewStudies.Awesome_Oscillator:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForAwesomeOscillator(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                                        Constants.StrPrice, this.Studies[___IntVal].InputRec.Input2,
                                                        this.Studies[___IntVal].MACD.ShortPeriod.ToString(),
                                                        this.Studies[___IntVal].MACD.LongPeriod.ToString(),
                                                        this.Studies[___IntVal].MACD.AvgPeriodType,
                                            this.Studies[___IntVal].SGNo,
                                            _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Super_Trend and Super_Trend_2 share one body. Because the tag is the UID cast
                // back, it still records which of the two was stored.
                case TNewStudies.Super_Trend:
                case TNewStudies.Super_Trend_2:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        // BBand.InputLine goes as text after AvgPeriod and StdDev, two zeros
                        // follow, and SGNo goes through Convert.ToInt32.
                        Selection.SettingForSuperTrend(Constants.StrSeries, this.Studies[___IntVal].InputRec.Input1,
                                                           Constants.StrPrice, this.Studies[___IntVal].InputRec.Input2,
                                                           Constants.StrOpen1, this.Studies[___IntVal].InputRec.Input3,
                                                           Constants.StrPeriod, this.Studies[___IntVal].BBand.AvgPeriod.ToString(),
                                                           Constants.StrPar1, this.Studies[___IntVal].BBand.StdDev.ToString(),
                                                           this.Studies[___IntVal].BBand.InputLine.ToString(),
                                                           0, 0, Convert.ToInt32(this.Studies[___IntVal].SGNo),
                                                           _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Gen.Value2 is the other-period setting and is passed unconverted, with Gen.Price
                // as text and the literal 4. Only _upColor is passed here, with no down colour.
                case TNewStudies.Another_Period_Data_Point:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForAnoPeriodDataPt(Constants.StrPrice,
                                                    this.Studies[___IntVal].InputRec.Input1,
                                                    Constants.StrAnoPeriod, this.Studies[___IntVal].Gen.Value2,
                                                    Constants.StrCalPrice, this.Studies[___IntVal].Gen.Price.ToString(),
                                                    4, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Another_Period_Data_Point;
                        break;
                    }
                // This calls the same SettingForAnoPeriodDataPt with StrPeriod in place of
                // StrCalPrice, and sets its own tag.
                case TNewStudies.Another_Period_EMA:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForAnoPeriodDataPt(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                                    Constants.StrAnoPeriod,
                                                    this.Studies[___IntVal].Gen.Value2,
                                                    Constants.StrPeriod,
                                                    this.Studies[___IntVal].Gen.Price.ToString(),
                                                    4, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Another_Period_EMA;
                        break;
                    }
                // This passes high, low and close inputs, Gen.Value1 as the period, Single1 and
                // Single2, and Value2 as the calculation. The tag is set to
                // Super_Trend_Buy_Sell_Lines rather than SuperTrendBS.
                case TNewStudies.SuperTrendBS:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForSuperTrendBSLine(Constants.StrHigh, this.Studies[___IntVal].InputRec.Input1,
                                                      Constants.StrLow, this.Studies[___IntVal].InputRec.Input2,
                                                      Constants.StrClose4, this.Studies[___IntVal].InputRec.Input3,
                                                      Constants.StrPeriod, this.Studies[___IntVal].Gen.Value1.ToString(),
                                                      Constants.StrMul2, this.Studies[___IntVal].Gen.Single1.ToString(),
                                                      Constants.StrWPcnt5, this.Studies[___IntVal].Gen.Single2.ToString(),
                                                      Constants.StrCalCul, this.Studies[___IntVal].Gen.Value2.ToString(),
                                                      Convert.ToInt32(this.Studies[___IntVal].SGNo),
                                                      _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Super_Trend_Buy_Sell_Lines;
                        break;
                    }
                // This reuses SettingForAvgChandeVidya with StrOpenInt as the first label and
                // StrPeriod as the trailing label. The tag stays Volume_Adjusted_Moving_Average.
                case TNewStudies.Volume_Adjusted_Moving_Average:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForAvgChandeVidya(Constants.StrOpenInt, this.Studies[___IntVal].InputRec.Input1,
                                                    this.Studies[___IntVal].SMA.AvgPeriod.ToString(),
                                                    this.Studies[___IntVal].SGNo,
                                                    Constants.StrPeriod,
                                                    _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Volume_Adjusted_Moving_Average;
                        break;
                    }
                // Four Gen values go as text behind Period and Par1 to Par3. No colours are
                // passed, only SGNo and the slot.
                case TNewStudies.Ichimoku_Cloud:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForIchimoko(Constants.Period,
                                                this.Studies[___IntVal].Gen.Value1.ToString(),
                                                Constants.Par1,
                                                this.Studies[___IntVal].Gen.Value2.ToString(),
                                                Constants.Par2,
                                                this.Studies[___IntVal].Gen.Value3.ToString(),
                                                Constants.Par3,
                                                this.Studies[___IntVal].Gen.Value4.ToString(),
                                            this.Studies[___IntVal].SGNo,
                                            ___IntVal);
                        Selection.tag = TNewStudies.Ichimoku_Cloud;
                        break;
                    }
                // All ten input lines are passed in order, followed by the literal 1, OutputType,
                // SGNo and the record.
                case TNewStudies.Anding_of_Signals:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForAndingSignals(this.Studies[___IntVal].InputRec.Input1,
                                                    this.Studies[___IntVal].InputRec.Input2,
                                                    this.Studies[___IntVal].InputRec.Input3,
                                                    this.Studies[___IntVal].InputRec.Input4,
                                                    this.Studies[___IntVal].InputRec.Input5,
                                                    this.Studies[___IntVal].InputRec.Input6,
                                                    this.Studies[___IntVal].InputRec.Input7,
                                                    this.Studies[___IntVal].InputRec.Input8,
                                                    this.Studies[___IntVal].InputRec.Input9,
                                                    this.Studies[___IntVal].InputRec.Input10,
                                                    1, this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Anding_of_Signals;
                        break;
                    }
                // This is the same ten-line list as Anding_of_Signals, with the literal 2 in place
                // of 1.
                case TNewStudies.Oring_Signals:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForOringSignals(this.Studies[___IntVal].InputRec.Input1,
                                                    this.Studies[___IntVal].InputRec.Input2,
                                                    this.Studies[___IntVal].InputRec.Input3,
                                                    this.Studies[___IntVal].InputRec.Input4,
                                                    this.Studies[___IntVal].InputRec.Input5,
                                                    this.Studies[___IntVal].InputRec.Input6,
                                                    this.Studies[___IntVal].InputRec.Input7,
                                                    this.Studies[___IntVal].InputRec.Input8,
                                                    this.Studies[___IntVal].InputRec.Input9,
                                                    this.Studies[___IntVal].InputRec.Input10,
                                                    2, this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Oring_Signals;
                        break;
                    }
                // Signal crossover passes two inputs and Gen.Single1 as text, with the literal 2.
                case TNewStudies.Signal_Crossover:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForSignalCrossOver(this.Studies[___IntVal].InputRec.Input1,
                                                    this.Studies[___IntVal].InputRec.Input2,
                                                    this.Studies[___IntVal].Gen.Single1.ToString(),
                                                    2, this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Signal_Crossover;
                        break;
                    }
                // The inputs are paired in the order Input11 with Input1, then Input12 with
                // Input2.
                case TNewStudies.Signal_Last:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForSignalLast(this.Studies[___IntVal].InputRec.Input11,
                                                this.Studies[___IntVal].InputRec.Input1,
                                                this.Studies[___IntVal].InputRec.Input12,
                                                this.Studies[___IntVal].InputRec.Input2,
                                                this.Studies[___IntVal].SGNo,
                                                _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Signal_Last;
                        break;
                    }
                // Inputs go in pairs behind each label, higher index first: Input2 then Input1,
                // Input4 then Input3, Input6 then Input5, Input8 then Input7. Input9 follows the
                // calculation label, and Single1 and Single2 are the two reference values.
                case TNewStudies.Signal_Reentry:
                    {
                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForSignalReentry(Constants.EnLine,
                                                    this.Studies[___IntVal].InputRec.Input2,
                                                    this.Studies[___IntVal].InputRec.Input1,
                                                    Constants.ExLine,
                                                    this.Studies[___IntVal].InputRec.Input4,
                                                    this.Studies[___IntVal].InputRec.Input3,
                                                    Constants.Erules,
                                                    this.Studies[___IntVal].InputRec.Input6,
                                                    this.Studies[___IntVal].InputRec.Input5,
                                                    Constants.Xrules,
                                                    this.Studies[___IntVal].InputRec.Input8,
                                                    this.Studies[___IntVal].InputRec.Input7,
                                                    Constants.CalCul,
                                                    this.Studies[___IntVal].InputRec.Input9,
                                                    Constants.EnRef,
                                                    this.Studies[___IntVal].Gen.Single1.ToString(),
                                                    Constants.ExRef,
                                                    this.Studies[___IntVal].Gen.Single2.ToString(),
                                                    1, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Signal_Reentry;
                        break;
                    }
                // Per.Value1 and Per.Value2 go as text for the over and maximum levels, with three
                // input lines. The literals 6 and 2 sit between the groups.
                case TNewStudies.Signal_Overbought_Sold:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForSignalOverBoughtSold(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                                    Constants.Over, this.Studies[___IntVal].Per.Value1.ToString(),
                                                    Constants.Under, this.Studies[___IntVal].InputRec.Input2,
                                                    6, Constants.Maximum,
                                                    this.Studies[___IntVal].Per.Value2.ToString(),
                                                    Constants.Above, this.Studies[___IntVal].InputRec.Input3,
                                                    2, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Signal_Overbought_Sold;
                        break;
                    }
                // Not-of-signal passes Input11, Input1 and Input2, then the literal 2 and
                // OutputType.
                case TNewStudies.Not_Of_Signal:
                    {
                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForNotOfSignals(this.Studies[___IntVal].InputRec.Input11, this.Studies[___IntVal].InputRec.Input1,
                                                  this.Studies[___IntVal].InputRec.Input2,
                                                  2, this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                                  _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Not_Of_Signal;
                        break;
                    }
                case TNewStudies.Melnonex_Volume:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        // The Melnonex volume and HLV editors receive only fixed values, the colour
                        // group and the colours.
                        Selection.SettingForMelnonexVolume(2, 1, this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor);
                        Selection.tag = TNewStudies.Melnonex_Volume;
                        break;
                    }
                // This makes the same call as Melnonex_Volume. Only the tag differs.
                case TNewStudies.Melnonex_HLV:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForMelnonexVolume(2, 1, this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor);
                        Selection.tag = TNewStudies.Melnonex_HLV;
                        break;
                    }
                // The fast Bollinger signal passes the BBand type, period and StdDev with the
                // literal 2.
                case TNewStudies.Signal_Boll_Fast:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForSignalBollFast(Constants.StrPrice,
                                                        this.Studies[___IntVal].InputRec.Input1,
                                                        this.Studies[___IntVal].BBand.AvgPeriodType,
                                                        this.Studies[___IntVal].BBand.AvgPeriod.ToString(),
                                                        this.Studies[___IntVal].BBand.StdDev.ToString(),
                                                        2, this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                                        _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // This passes the same BBand values as Signal_Boll_Fast to SettingForBoll.
                case TNewStudies.Signal_Boll:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);

                        Selection.SettingForBoll(Constants.StrPrice,
                                                    this.Studies[___IntVal].InputRec.Input1,
                                                    this.Studies[___IntVal].BBand.AvgPeriodType,
                                                    this.Studies[___IntVal].BBand.AvgPeriod.ToString(),
                                                    this.Studies[___IntVal].BBand.StdDev.ToString(),
                                                    2, this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Island reversal passes the constants StudyUpColor and StudyDownColor and -1, in
                // the places where other cases pass the study's colours and slot.
                case TNewStudies.Signal_Island_Reversal:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForIslandRev(this.Studies[___IntVal].SGNo, 2, 0,
                                                    Constants.StudyUpColor,
                                                    Constants.StudyDownColor, -1);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;

                    }
                // This passes MACD.AvgPeriodType and AvgPeriod, with MACD.Percent as text behind
                // StrPlot. The tag is set to Average_CrossOver rather than Signal_Move_Average.
                case TNewStudies.Signal_Move_Average:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForSMA(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                            this.Studies[___IntVal].MACD.AvgPeriodType,
                                            this.Studies[___IntVal].MACD.AvgPeriod.ToString(),
                                            Constants.StrPlot, this.Studies[___IntVal].MACD.Percent.ToString(),
                                            2, this.Studies[___IntVal].OutputType,
                                            this.Studies[___IntVal].SGNo,
                                            _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Average_CrossOver;
                        break;
                    }
                // This passes the full MACD set, with a label before each of the six values, plus
                // Percent behind StrPlot.
                case TNewStudies.Signal_MACD_Crossing_Average:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForMACDCA(Constants.StrPrice,
                                            this.Studies[___IntVal].InputRec.Input1,
                                            Constants.StrFastAvgType,
                                            this.Studies[___IntVal].MACD.ShortPeriodType,
                                            Constants.StrFastPeriod,
                                            this.Studies[___IntVal].MACD.ShortPeriod.ToString(),
                                            Constants.StrFavg,
                                            this.Studies[___IntVal].MACD.LongPeriodType,
                                            Constants.StrSaly,
                                            this.Studies[___IntVal].MACD.LongPeriod.ToString(),
                                            Constants.SlowAvg,
                                            this.Studies[___IntVal].MACD.AvgPeriodType,
                                            Constants.SignalLine,
                                            this.Studies[___IntVal].MACD.AvgPeriod.ToString(),
                                            Constants.StrPlot,
                                            this.Studies[___IntVal].MACD.Percent.ToString(),
                                            2, this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                            _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Signal_MACD_Crossing_Average;
                        break;
                    }
                // The zero-crossing form passes only the MACD short and long pairs, each behind
                // its label.
                case TNewStudies.Signal_MACD_Crossing_Zero:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForMACDCZ(Constants.StrPrice,
                                            this.Studies[___IntVal].InputRec.Input1,
                                            Constants.StrFastAvgType,
                                            this.Studies[___IntVal].MACD.ShortPeriodType,
                                            Constants.StrFastPeriod,
                                            this.Studies[___IntVal].MACD.ShortPeriod.ToString(),
                                            Constants.StrFavg,
                                            this.Studies[___IntVal].MACD.LongPeriodType,
                                            Constants.StrSaly,
                                            this.Studies[___IntVal].MACD.LongPeriod.ToString(),
                                            2, this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                            _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Signal_MACD_Crossing_Zero;
                        break;
                    }
                // Signal PSAR passes the same fields as Parabolic_SAR, with the literal 2 where
                // that case passes 0.
                case TNewStudies.Signal_Parabolic_SAR:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForSignalPSar(Constants.StrSeries,
                                                this.Studies[___IntVal].InputRec.Input1,
                                                Constants.StrOpen2,
                                                this.Studies[___IntVal].InputRec.Input2,
                                                Constants.StrInc1,
                                                this.Studies[___IntVal].Gen.Single1.ToString(),
                                                Constants.StrLim1,
                                                this.Studies[___IntVal].Gen.Single2.ToString(),
                                                2, this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                                _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Signal_Parabolic_SAR;
                        break;
                    }
                // Range breakout is filled through SettingforRangeHighest with SMA.AvgPeriod and
                // InputRec.Input2.
                case TNewStudies.Signal_Range_Breakout:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingforRangeHighest(Constants.StrPrice,
                                                    this.Studies[___IntVal].InputRec.Input1,
                                                    Constants.StrSnPeriod,
                                                    this.Studies[___IntVal].SMA.AvgPeriod.ToString(),
                                                    Constants.StrPeriod,
                                                    this.Studies[___IntVal].InputRec.Input2,
                                                    2, this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Signal_Range_Breakout;
                        break;
                    }
                // This passes the ROC block values and ROC.Percent as text behind StrPlot.
                case TNewStudies.Signal_RSI_Cutting_Avg:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForSignalRSICutngAvg(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                                        Constants.StrAvgKDPdPeriod, this.Studies[___IntVal].ROC.ROCPeriod.ToString(),
                                                        Constants.StrPeriod, this.Studies[___IntVal].ROC.AvgPeriodType,
                                                        Constants.StrPar1, this.Studies[___IntVal].ROC.AvgPeriod.ToString(),
                                                        Constants.StrPlot, this.Studies[___IntVal].ROC.Percent.ToString(),
                                                        2, this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                                        _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Signal_RSI_Cutting_Avg;
                        break;
                    }
                // This passes ROCPeriod and both levels as text, then fixed labels, the literal 2
                // and OutputType before the colours.
                case TNewStudies.Signal_RSI_Over_Bought_Sell:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForSignalRSIOBS(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                                        this.Studies[___IntVal].ROC.ROCPeriod.ToString(),
                                                        this.Studies[___IntVal].OverboughtLevel.ToString(),
                                                        this.Studies[___IntVal].OversoldLevel.ToString(),
                                                        this.Studies[___IntVal].SGNo,
                                                        Constants.StrMPeriod, Constants.Over,
                                                        Constants.Maximum,
                                                        2, this.Studies[___IntVal].OutputType,
                                                        _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Signal_RSI_Over_Bought_Sell;
                        break;
                    }
                // Gen.Value1, Single1 and Value2 fill the period, multiplier and calculation
                // fields, behind their labels.
                case TNewStudies.Signal_SuperTrend:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForSignalSuperTrend(Constants.StrOpen3, this.Studies[___IntVal].InputRec.Input1,
                                                      Constants.StrClosePic, this.Studies[___IntVal].InputRec.Input2,
                                                      Constants.StrClose, this.Studies[___IntVal].InputRec.Input1,
                                                      Constants.StrPeriod, this.Studies[___IntVal].Gen.Value1.ToString(),
                                                      Constants.StrMul, this.Studies[___IntVal].Gen.Single1.ToString(),
                                                      Constants.StrCalCul, this.Studies[___IntVal].Gen.Value2.ToString(),
                                                      2, this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                                      _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Signal_SuperTrend;
                        break;
                    }
                // The bearish form drops the calculation field and passes the literal 1.
                case TNewStudies.SuperTrendBearish:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForSuperTrendBearish(Constants.StrOpen3, this.Studies[___IntVal].InputRec.Input1,
                                                       Constants.StrClosePic, this.Studies[___IntVal].InputRec.Input2,
                                                       Constants.StrClose, this.Studies[___IntVal].InputRec.Input1,
                                                       Constants.StrPeriod, this.Studies[___IntVal].Gen.Value1.ToString(),
                                                       Constants.StrMul, this.Studies[___IntVal].Gen.Single1.ToString(),
                                                       1, this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                                       _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // This uses the same arguments as SuperTrendBearish, sent to
                // SettingForSuperTrendBB.
                case TNewStudies.Super_Trend_BS:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForSuperTrendBB(Constants.StrOpen3, this.Studies[___IntVal].InputRec.Input1,
                                                  Constants.StrClosePic, this.Studies[___IntVal].InputRec.Input2,
                                                  Constants.StrClose, this.Studies[___IntVal].InputRec.Input1,
                                                  Constants.StrPeriod, this.Studies[___IntVal].Gen.Value1.ToString(),
                                                  Constants.StrMul, this.Studies[___IntVal].Gen.Single1.ToString(),
                                                  1, this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                                  _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // This passes three input lines and Gen.Period, then Gen.Value1 to Gen.Value4 as
                // text behind their period and average labels, then the levels.
                case TNewStudies.Signal_Stoch_Crossing_Average:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForSignalStochCrosAvg(Constants.StrSeries,
                                                        this.Studies[___IntVal].InputRec.Input1,
                                                        Constants.StrClose1,
                                                        this.Studies[___IntVal].InputRec.Input2,
                                                        Constants.StrPeriod, this.Studies[___IntVal].InputRec.Input3,
                                                        Constants.StrSaly, this.Studies[___IntVal].Gen.Period,
                                                        Constants.StrSPeriod, this.Studies[___IntVal].Gen.Value1.ToString(),
                                                        Constants.StrDPeriod, this.Studies[___IntVal].Gen.Value2.ToString(),
                                                        Constants.StrKPeriod, this.Studies[___IntVal].Gen.Value3.ToString(),
                                                        Constants.StrAvg, this.Studies[___IntVal].Gen.Value4.ToString(),
                                                        2, this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                                        _upColor, downColor,
                                                        this.Studies[___IntVal].OverboughtLevel.ToString(),
                                                        this.Studies[___IntVal].OversoldLevel.ToString(), ___IntVal);
                        Selection.tag = TNewStudies.Signal_Stoch_Crossing_Average;
                        break;
                    }
                // This is the same list as Signal_Stoch_Crossing_Average, sent to
                // SettingForSignalStochOBS.
                case TNewStudies.Signal_Stoch_Over_Bought_Sell:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForSignalStochOBS(Constants.StrSeries,
                                                    this.Studies[___IntVal].InputRec.Input1,
                                                    Constants.StrClose1,
                                                    this.Studies[___IntVal].InputRec.Input2,
                                                    Constants.StrPeriod,
                                                    this.Studies[___IntVal].InputRec.Input3,
                                                    Constants.StrSaly,
                                                    this.Studies[___IntVal].Gen.Period,
                                                    Constants.StrSPeriod,
                                                    this.Studies[___IntVal].Gen.Value1.ToString(),
                                                    Constants.StrDPeriod,
                                                    this.Studies[___IntVal].Gen.Value2.ToString(),
                                                    Constants.StrKPeriod,
                                                    this.Studies[___IntVal].Gen.Value3.ToString(),
                                                    Constants.StrAvg,
                                                    this.Studies[___IntVal].Gen.Value4.ToString(),
                                                    2, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor,
                                                    this.Studies[___IntVal].OverboughtLevel.ToString(),
                                                    this.Studies[___IntVal].OversoldLevel.ToString(), ___IntVal);
                        Selection.tag = TNewStudies.Signal_Stoch_Over_Bought_Sell;
                        break;
                    }
                // Runaway gap is filled by SettingForAvgOfLines with two inputs and the literal 2.
                case TNewStudies.Signal_Runaway_Gap:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForAvgOfLines(this.Studies[___IntVal].InputRec.Input1,
                                                    this.Studies[___IntVal].InputRec.Input2,
                                                    2, this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Signal_Runaway_Gap;
                        break;
                    }
                // Swing reversal passes one series input with the literal 2.
                case TNewStudies.Signal_Swing_Reversal:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForSignalSwingRev(Constants.StrSeries,
                                                        this.Studies[___IntVal].InputRec.Input1, 2,
                                                        this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                                        _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Signal_Swing_Reversal;
                        break;
                    }
                // This passes MACD ShortPeriodType, ShortPeriod, LongPeriod and Percent as text
                // behind their labels.
                case TNewStudies.Signal_Two_Avg_Crossover:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForSignalTwoAvgCO(Constants.StrPrice,
                                                    this.Studies[___IntVal].InputRec.Input1,
                                                    Constants.StrAvgType,
                                                    this.Studies[___IntVal].MACD.ShortPeriodType,
                                                    Constants.FavgP,
                                                    this.Studies[___IntVal].MACD.ShortPeriod.ToString(),
                                                    Constants.SavgP,
                                                    this.Studies[___IntVal].MACD.LongPeriod.ToString(),
                                                    Constants.StrPlot,
                                                    this.Studies[___IntVal].MACD.Percent.ToString(),
                                                    2, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Signal_Two_Avg_Crossover;
                        break;
                    }
                // The swing cases share two inputs, Gen.Single1 as text, 0 and OutputType. Each
                // one goes to its own SettingFor method.
                case TNewStudies.Swing_1:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForSwing(this.Studies[___IntVal].InputRec.Input1,
                                            this.Studies[___IntVal].InputRec.Input2,
                                            this.Studies[___IntVal].Gen.Single1.ToString(),
                                            0, this.Studies[___IntVal].OutputType,
                                            this.Studies[___IntVal].SGNo,
                                            _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // This uses the swing fields and goes to SettingForSwingGan.
                case TNewStudies.Swing_2:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForSwingGan(this.Studies[___IntVal].InputRec.Input1,
                                                this.Studies[___IntVal].InputRec.Input2,
                                                this.Studies[___IntVal].Gen.Single1.ToString(),
                                                0, this.Studies[___IntVal].OutputType,
                                                this.Studies[___IntVal].SGNo,
                                                _upColor, downColor, ___IntVal);

                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // This uses the swing fields and goes to SettingForGannSwing.
                case TNewStudies.Swing_3:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForGannSwing(this.Studies[___IntVal].InputRec.Input1,
                                                    this.Studies[___IntVal].InputRec.Input2,
                                                    this.Studies[___IntVal].Gen.Single1.ToString(),
                                                    0, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The previous swing top uses the swing fields.
                case TNewStudies.Previous_Swing_Top:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForPrevSwingTop(this.Studies[___IntVal].InputRec.Input1,
                                                    this.Studies[___IntVal].InputRec.Input2,
                                                    this.Studies[___IntVal].Gen.Single1.ToString(),
                                                    0, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo, _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The previous swing bottom uses the swing fields.
                case TNewStudies.Previous_Swing_Bottom:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForPrevSwingBottom(this.Studies[___IntVal].InputRec.Input1,
                                                    this.Studies[___IntVal].InputRec.Input2,
                                                    this.Studies[___IntVal].Gen.Single1.ToString(),
                                                    0, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // This passes series and second inputs and Gen.Single1 and Single2 as text behind
                // the increment and limit labels.
                case TNewStudies.Parabolic_SAR:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForPSar(Constants.StrSeries,
                                            this.Studies[___IntVal].InputRec.Input1,
                                            Constants.StrOpen2,
                                            this.Studies[___IntVal].InputRec.Input2,
                                            Constants.StrInc1,
                                            this.Studies[___IntVal].Gen.Single1.ToString(),
                                            Constants.StrLim1,
                                            this.Studies[___IntVal].Gen.Single2.ToString(),
                                            0, this.Studies[___IntVal].OutputType,
                                            this.Studies[___IntVal].SGNo,
                                            _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Parabolic_SAR;
                        break;
                    }
                // This passes two inputs and Stoch.KSlow as text.
                case TNewStudies.RSquared:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);

                        Selection.SettingForRSquared(
                                            this.Studies[___IntVal].InputRec.Input1,
                                            this.Studies[___IntVal].InputRec.Input2,
                                            this.Studies[___IntVal].Stoch.KSlow.ToString(),
                                            0, this.Studies[___IntVal].OutputType,
                                            this.Studies[___IntVal].SGNo,
                                            _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.RSquared;
                        break;
                    }
                // This passes one input and BBand.StdDev as text.
                case TNewStudies.Noise_Percent_Free_Rate:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForNoisePcntFreeRate(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                                   this.Studies[___IntVal].BBand.StdDev.ToString(),
                                                    this.Studies[___IntVal].SGNo,
                                                   Constants.StrPeriod,
                                                    _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Noise_Percent_Free_Rate;
                        break;
                    }
                // The data labels pair with Input11, Input1, Gen.Value1, Input2, Gen.Single1 and
                // Input5, followed by the literal 3.
                case TNewStudies.Last_Signal_To_Rate:
                    {


                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForLastSignalRate(Constants.Data1,
                                                    this.Studies[___IntVal].InputRec.Input11,
                                                    Constants.StrOpen2,
                                                    this.Studies[___IntVal].InputRec.Input1,
                                                    Constants.Data2,
                                                    this.Studies[___IntVal].Gen.Value1.ToString(),
                                                    Constants.Data3,
                                                    this.Studies[___IntVal].InputRec.Input2,
                                                    Constants.Data4,
                                                    this.Studies[___IntVal].Gen.Single1.ToString(),
                                                    Constants.StrCalculation,
                                                    this.Studies[___IntVal].InputRec.Input5,
                                                    3, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Last_Signal_To_Rate;
                        break;
                    }
                // This uses the same pairing pattern as Last_Signal_To_Rate, extended with
                // Input12, Input4, Input6 and Gen.Single2.
                case TNewStudies.Last_Two_Singals_To_Rate:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForLastTwoSignalRate(Constants.Data,
                                                    this.Studies[___IntVal].InputRec.Input11,
                                                    Constants.StrOpen2,
                                                    this.Studies[___IntVal].InputRec.Input1,
                                                    Constants.Data6,
                                                    this.Studies[___IntVal].InputRec.Input12,
                                                    Constants.StrInc1,
                                                    this.Studies[___IntVal].InputRec.Input2,
                                                    Constants.Data5,
                                                    this.Studies[___IntVal].Gen.Value1.ToString(),
                                                    Constants.Data3,
                                                    this.Studies[___IntVal].InputRec.Input4,
                                                    Constants.Data7,
                                                    this.Studies[___IntVal].Gen.Single1.ToString(),
                                                    Constants.StrCalculation,
                                                    this.Studies[___IntVal].InputRec.Input6,
                                                    Constants.Data8,
                                                    this.Studies[___IntVal].Gen.Single2.ToString(),
                                                    3, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Last_Two_Singals_To_Rate;
                        break;
                    }
                // Inputs come in pairs, Input2 with Input1 and Input4 with Input3, with Input5
                // after the calculation label and the literal 4.
                case TNewStudies.Highest_Rate_Bet_2_Signals:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForHighestRateBet2Sig(Constants.IHigh,
                                                    this.Studies[___IntVal].InputRec.Input2,
                                                    this.Studies[___IntVal].InputRec.Input1,
                                                    Constants.Date1,
                                                    this.Studies[___IntVal].InputRec.Input4,
                                                    this.Studies[___IntVal].InputRec.Input3,
                                                    Constants.CalCul,
                                                    this.Studies[___IntVal].InputRec.Input5,
                                                    4, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Highest_Rate_Bet_2_Signals;
                        break;
                    }
                // This is the same list as Highest_Rate_Bet_2_Signals, sent to
                // SettingForLowestRateBet2Sig.
                case TNewStudies.Lowest_Rate_Bet_2_Signals:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForLowestRateBet2Sig(Constants.IHigh,
                                                    this.Studies[___IntVal].InputRec.Input2,
                                                    this.Studies[___IntVal].InputRec.Input1,
                                                    Constants.Date1,
                                                    this.Studies[___IntVal].InputRec.Input4,
                                                    this.Studies[___IntVal].InputRec.Input3,
                                                    Constants.CalCul,
                                                    this.Studies[___IntVal].InputRec.Input5,
                                                    4, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Lowest_Rate_Bet_2_Signals;
                        break;
                    }
                // The volatility stop in Rs extends the rate-between-signals list with Input6 and
                // Gen.Single1.
                case TNewStudies.Volatility_Trail_StopLoss_in_Rs:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForVolatilitySL(Constants.IHigh,
                                                    this.Studies[___IntVal].InputRec.Input2,
                                                    this.Studies[___IntVal].InputRec.Input1,
                                                    Constants.Date1,
                                                    this.Studies[___IntVal].InputRec.Input4,
                                                    this.Studies[___IntVal].InputRec.Input3,
                                                    Constants.MulFf,
                                                    this.Studies[___IntVal].InputRec.Input5,
                                                    Constants.Ls_Val,
                                                    this.Studies[___IntVal].InputRec.Input6,
                                                    Constants.StrCalCul,
                                                    this.Studies[___IntVal].Gen.Single1.ToString(),
                                                    4, this.Studies[___IntVal].OutputType,
                                                    this.Studies[___IntVal].SGNo,
                                                    _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Volatility_Trail_StopLoss_in_Rs;
                        break;
                    }
                // This matches the Rs version and adds Input7 and Input8 behind the two percent
                // labels. Two of its labels are string literals rather than constants.
                case TNewStudies.Volatility_Trail_Stoploss_in_Pcnt:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForVolatilitySLPcnt(Constants.IHigh,
                                                this.Studies[___IntVal].InputRec.Input2,
                                                this.Studies[___IntVal].InputRec.Input1,
                                                "Date(1)",
                                                this.Studies[___IntVal].InputRec.Input4,
                                                this.Studies[___IntVal].InputRec.Input3,
                                                "Mul Factor",
                                                this.Studies[___IntVal].InputRec.Input5,
                                                Constants.CalCul,
                                                this.Studies[___IntVal].InputRec.Input6,
                                                Constants.StrPcntLabel1,
                                                this.Studies[___IntVal].InputRec.Input7,
                                                Constants.StrPcntLabel2,
                                                this.Studies[___IntVal].InputRec.Input8,
                                                Constants.StrCalCul,
                                                this.Studies[___IntVal].Gen.Single1.ToString(),
                                                4, this.Studies[___IntVal].OutputType,
                                                this.Studies[___IntVal].SGNo,
                                                _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = TNewStudies.Volatility_Trail_Stoploss_in_Pcnt;
                        break;
                    }
                // Strategy_Basic adds nothing to the second tab page, so the page stays empty
                // after the Clear above. Inputs are passed in the order 2, 4, 5, 6, 1, 3, followed
                // by literals and SRecord's EntryStop, TrailTrigger, TrailStop and Target.
                case TNewStudies.Strategy_Basic:
                    {

                        Selection.SettingForBasic(this.Studies[___IntVal].InputRec.Input2,
                                        this.Studies[___IntVal].InputRec.Input4,
                                        this.Studies[___IntVal].InputRec.Input5,
                                        this.Studies[___IntVal].InputRec.Input6,
                                        this.Studies[___IntVal].InputRec.Input1,
                                        this.Studies[___IntVal].InputRec.Input3,
                                        0, 0, 0, 1, 14, this.Studies[___IntVal].SRecord.EntryStop,
                                        this.Studies[___IntVal].SRecord.TrailTrigger, this.Studies[___IntVal].SRecord.TrailStop,
                                        0, this.Studies[___IntVal].SRecord.Target,
                                        0, 5, this.Studies[___IntVal].OutputType, this.Studies[___IntVal].SGNo,
                                        _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Strategy_Basic;
                        break;
                    }
                // Strategy Pro also leaves the tab page empty. It hands over the whole record,
                // ColorPrimary and ColorSecondary, and the Multiplier of the scrip at FExchPos and
                // FScripPos.
                case TNewStudies.Strategy_Pro:
                    {

                        // FExchPos and FScripPos must index existing entries in exchangeData and
                        // ScripData, or the lookup throws before the editor is filled.
                        Selection.SettingForProModify(this.Studies[___IntVal], 5,
                                                this.Studies[___IntVal].OutputType, ColorPrimary, ColorSecondary, ___IntVal,
                                                    exchangeData[FExchPos].ScripData[FScripPos].Multiplier);
                        Selection.tag = TNewStudies.Strategy_Pro;
                        break;
                    }
                // This shares the traded-price editor call and records its own tag.
                case TNewStudies.Volume_Weighted_Average_Price:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingforVolumeWAvg(this.Studies[___IntVal].SGNo,
                                                _upColor, downColor, ___IntVal);

                        Selection.tag = TNewStudies.Volume_Weighted_Average_Price;
                        break;
                    }
                // ATR passes three inputs and Per.Value4 as the period text.
                case TNewStudies.Average_True_Range:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForATR(this.Studies[___IntVal].InputRec.Input1,
                                                this.Studies[___IntVal].InputRec.Input2,
                                                this.Studies[___IntVal].InputRec.Input3,
                                                this.Studies[___IntVal].Per.Value4.ToString(),
                                                this.Studies[___IntVal].SGNo,
                                                _upColor, downColor, ___IntVal);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // The percent ATR uses the same fields as Average_True_Range and also passes the
                // record.
                case TNewStudies.Average_True_Range_Pcnt:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForATRPcnt(this.Studies[___IntVal].InputRec.Input1,
                                                this.Studies[___IntVal].InputRec.Input2,
                                                this.Studies[___IntVal].InputRec.Input3,
                                                this.Studies[___IntVal].Per.Value4.ToString(),
                                                this.Studies[___IntVal].SGNo,
                                                _upColor, downColor, ___IntVal, this.Studies[___IntVal]);
                        Selection.tag = (TNewStudies)this.Studies[___IntVal].UID;
                        break;
                    }
                // Historical volatility is filled through SettingForWilliamR with the input and
                // SMA.AvgPeriod.
                case TNewStudies.Historical_Volatility:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForWilliamR(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                                this.Studies[___IntVal].SMA.AvgPeriod.ToString(),
                                                this.Studies[___IntVal].SGNo,
                                                Constants.StrPeriod, _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Historical_Volatility;
                        break;
                    }
                // Value traded passes the literal 1, SGNo, the colours and the slot.
                case TNewStudies.Value_Traded:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForValTrade(1, this.Studies[___IntVal].SGNo,
                                                _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Value_Traded;
                        break;
                    }
                // On-balance volume passes SGNo, two zeros, the colours and the slot.
                case TNewStudies.On_Balance_Volume:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForOnBalVol(this.Studies[___IntVal].SGNo, 0, 0,
                                                _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.On_Balance_Volume;
                        break;
                    }
                // The negative volume index passes one price input.
                case TNewStudies.Negative_Volume_Index:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForNegativeVolumeIndex(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                                            this.Studies[___IntVal].SGNo,
                                                            _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Negative_Volume_Index;
                        break;
                    }
                // The positive volume index passes one price input.
                case TNewStudies.Positive_Volume_Index:
                    {

                        Selection.tabControlStudySel.TabPages[1].Controls.Add(Selection.InputPanel);
                        Selection.SettingForPositiveVolumeIndex(Constants.StrPrice, this.Studies[___IntVal].InputRec.Input1,
                                                            this.Studies[___IntVal].SGNo,
                                                            _upColor, downColor, ___IntVal);
                        Selection.tag = TNewStudies.Positive_Volume_Index;
                        break;
                    }
            }

            // The button text becomes Constants.ModStudy for every UID that reaches this point,
            // including UIDs without a case.
            Selection.buttonAddStudy.Text = Constants.ModStudy;

            // The radio buttons are rebuilt after the editor is filled and before the dialog is
            // shown.
            AddStudyNamesToRadioButtons();
            // Selection is shown last, after the label, the editor and the tag are in place.
            // ShowDialog above ran only for the password prompt.
            Selection.show(this);
        }

        #endregion
        #endregion


    }

}
