/*
 * Restores the chart settings dialog from ChartSettings.ini in the settings folder. It fills the
 * dialog's controls and also writes shared values in Constants and FrmChartNew.PivotColor that
 * other code reads. LoadChartSetting works through the file section by section: chart style flags,
 * theme colours stored as r,g,b text, pivot colours, transparency, per-tool defaults, grid lines,
 * sync, index scrips, exchange timings and pivot level checkboxes. When the file is absent it
 * calls GetSettingsfromChart instead. Most keys leave a control unchanged when they fail to parse,
 * but a Convert call that throws skips every later section, because the single outer catch only
 * logs it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TestColorPicker;
using Ini;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
using HelperUtility;

namespace HelperUtility
{
    partial class ChartSettings : Form
    {
        /// <summary>
        /// NoInlining keeps this method as its own stack frame rather than folding it into callers.
        /// The file is read top to bottom under one outer try, so any control or Constants value
        /// written before a throw keeps its new value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void LoadChartSetting()
        {
            try
            {
                // The file name is appended to SettingPath with no separator added, so SettingPath
                // must already end with one for the name to land inside that folder. A missing
                // file sends control to the else branch, which takes the settings from the chart
                // instead of from disk.
                if (File.Exists(BroadCastConverterObj.SettingPath + @"ChartSettings.ini"))
                {
                    // One IniFile instance serves every read below. The sections used are
                    // ChartStyle, ChartToolProperty, TrendLineOption, GridSettings, ChartSync,
                    // Indices, ExchangeTimings and PivotsCPR.
                    IniFile iniFile = new IniFile(BroadCastConverterObj.SettingPath + @"ChartSettings.ini");

                    #region Load Style Setting
                    // Scratch values reused by every section below. Each one is read only inside
                    // the branch where its TryParse succeeded, or right after being assigned, so a
                    // value left over from an earlier key never reaches a later control.
                    int t_val;
                    bool t_bol;
                    float t_flt;
                    string[] seperated;
                    // A missing or non-integer Intradays value leaves the spinner as it was. A
                    // parsed value outside the NumericUpDown's Minimum..Maximum makes the Value
                    // setter throw ArgumentOutOfRangeException, which jumps to the outer catch and
                    // skips everything after it.
                    if (Int32.TryParse(iniFile.IniReadValue("ChartStyle", "Intradays"), out t_val))
                    {
                        numericIntraDaysCnt.Value = (decimal)t_val;
                    }
                    // The stored number is the combo box item index, not its text. An index of -1
                    // clears the selection, and anything at or past Items.Count throws and ends
                    // the load.
                    if (Int32.TryParse(iniFile.IniReadValue("ChartStyle", "ChartType"), out t_val))
                    {
                        comboBox_ChrtSty.SelectedIndex = t_val;
                    }

                    #region VolumeStyle
                    // Unlike ChartType, VolumeStyle treats an absent key differently from a bad
                    // value. An absent key resets the combo to its first item, while a present but
                    // non-numeric value leaves the current selection alone.
                    if (iniFile.KeyExists("ChartStyle", "VolumeStyle"))
                    {
                        if (Int32.TryParse(iniFile.IniReadValue("ChartStyle", "VolumeStyle"), out t_val))
                        {
                            cmbVolStyle.SelectedIndex = t_val;
                        }
                    }
                    else
                    {
                        cmbVolStyle.SelectedIndex = 0;
                    }
                    #endregion  VolumeStyle

                    // Boolean.TryParse accepts only True or False, in any letter case and with
                    // surrounding white space. Values such as 1 or yes are ignored, and the
                    // control keeps its state.
                    if (Boolean.TryParse(iniFile.IniReadValue("ChartStyle", "Logarthemic"), out t_bol))
                    {
                        radioButton_Log.Checked = t_bol;
                    }
                    if (Boolean.TryParse(iniFile.IniReadValue("ChartStyle", "Arithmetic"), out t_bol))
                    {
                        radioButton_Airth.Checked = t_bol;
                    }
                    if (Boolean.TryParse(iniFile.IniReadValue("ChartStyle", "FillGaps"), out t_bol))
                    {
                        checkBox_Gap.Checked = t_bol;
                    }
                    // LastPriceLine feeds checkBox_Vertical, the same box that the Veritcal key
                    // sets further down. When both keys parse, the Veritcal value is the one left
                    // on the control.
                    if (Boolean.TryParse(iniFile.IniReadValue("ChartStyle", "LastPriceLine"), out t_bol))
                    {
                        checkBox_Vertical.Checked = t_bol;
                    }
                    if (Boolean.TryParse(iniFile.IniReadValue("ChartStyle", "ShowStudyParameter"), out t_bol))
                    {
                        checkBox_StudyParam.Checked = t_bol;
                    }
                    if (Boolean.TryParse(iniFile.IniReadValue("ChartStyle", "Horizontal"), out t_bol))
                    {
                        checkBox_Horizontal.Checked = t_bol;
                    }
                    if (Boolean.TryParse(iniFile.IniReadValue("ChartStyle", "Veritcal"), out t_bol))
                    {
                        checkBox_Vertical.Checked = t_bol;
                    }
                    // ShowPRS sets checkBox_Pivot here, but the PivotsCPR Levels key near the end
                    // overrides it when that key is present. When that key is missing, the R1 to
                    // S2 boxes copy this value instead.
                    if (Boolean.TryParse(iniFile.IniReadValue("ChartStyle", "ShowPRS"), out t_bol))
                    {
                        checkBox_Pivot.Checked = t_bol;
                    }
                    if (Boolean.TryParse(iniFile.IniReadValue("ChartStyle", "PCloseAsR1S1"), out t_bol))
                    {
                        checkBox_Pclose.Checked = t_bol;
                    }
                    if (Boolean.TryParse(iniFile.IniReadValue("ChartStyle", "AvgRate"), out t_bol))
                    {
                        chk_AvgRate.Checked = t_bol;
                    }
                    if (Boolean.TryParse(iniFile.IniReadValue("ChartStyle", "DisplayVolumeBars"), out t_bol))
                    {
                        chk_VolumeDisplay.Checked = t_bol;
                    }

                    if (Boolean.TryParse(iniFile.IniReadValue("ChartStyle", "EnableChartWindow"), out t_bol))
                    {
                        checkBox_ChrtWin.Checked = t_bol;
                    }
                    // The absent-key branch writes 110 straight into the spinner, and the
                    // present-key branch passes the same 110 to ConvertToInt32Def. Either way the
                    // result must lie within the spinner's Minimum..Maximum, or the setter throws
                    // and the outer catch ends the load.
                    if (iniFile.KeyExists("ChartStyle", "PriceChartHieght"))
                    {
                        t_val = IntellectExtensions.ConvertToInt32Def(iniFile.IniReadValue("ChartStyle", "PriceChartHieght"), 110);
                        numericPeriodCount.Value = (decimal)t_val;
                    }
                    else
                    {
                        numericPeriodCount.Value = 110;
                    }
                    if (Boolean.TryParse(iniFile.IniReadValue("ChartStyle", "EnableFloatingDataWindowInStudy"), out t_bol))
                    {
                        checkBoxToolsEnabled.Checked = t_bol;
                    }
                    if (Boolean.TryParse(iniFile.IniReadValue("ChartStyle", "EnableFloatingDataWindow"), out t_bol))
                    {
                        chk_FloatDataWin.Checked = t_bol;
                    }

                    // The four keys from here on check for existence first. An absent key forces
                    // the box off instead of keeping its current state, which differs from the
                    // plain TryParse keys above. A present key's text goes through
                    // ConvertToBoolDef with false as the second argument.
                    if (iniFile.KeyExists("ChartStyle", "ShowStudyDescOnTooltip"))
                    {
                        t_bol = IntellectExtensions.ConvertToBoolDef(iniFile.IniReadValue("ChartStyle", "ShowStudyDescOnTooltip"), false);
                        chkShowStudyDescOnTooltip.Checked = t_bol;
                    }
                    else
                    {
                        chkShowStudyDescOnTooltip.Checked = false;
                    }
                    if (iniFile.KeyExists("ChartStyle", "ShowIndicesDataOnHeader"))
                    {
                        t_bol = IntellectExtensions.ConvertToBoolDef(iniFile.IniReadValue("ChartStyle", "ShowIndicesDataOnHeader"), false);
                        chkShowIndicesOnHeader.Checked = t_bol;
                    }
                    else
                    {
                        chkShowIndicesOnHeader.Checked = false;
                    }
                    if (iniFile.KeyExists("ChartStyle", "AlwaysShowCrosshair"))
                    {
                        t_bol = IntellectExtensions.ConvertToBoolDef(iniFile.IniReadValue("ChartStyle", "AlwaysShowCrosshair"), false);
                        chkAlwaysShowCrossHair.Checked = t_bol;
                    }
                    else
                    {
                        chkAlwaysShowCrossHair.Checked = false;
                    }
                    if (iniFile.KeyExists("ChartStyle", "ApplyMarketTimings"))
                    {
                        t_bol = IntellectExtensions.ConvertToBoolDef(iniFile.IniReadValue("ChartStyle", "ApplyMarketTimings"), false);
                        chkApplyMarketTimings.Checked = t_bol;
                    }
                    else
                    {
                        chkApplyMarketTimings.Checked = false;
                    }
                    #endregion

                    #region Load Theme Setting
                    #region Background
                    // Colours are stored as comma-separated decimal components in red, green, blue
                    // order. For 255,128,0 the split gives three parts, and FromArgb builds an
                    // opaque colour with R 255, G 128, B 0; any parts after the third are ignored.
                    // Fewer than three parts, as with an empty value, picks the Constants default.
                    // A part that is not a number, or is above 255, makes Convert.ToByte throw,
                    // which ends the load in the outer catch.
                    seperated = Convert.ToString(iniFile.IniReadValue("ChartStyle", "Background")).Split(new char[] { ',' });
                    if (seperated.Length >= 3)
                    {
                        // The label's BackColor holds the loaded colour, so the label itself acts
                        // as the swatch for the Background setting.
                        this.labelSupportTitle.BackColor = Color.FromArgb(Convert.ToByte(seperated[0]), Convert.ToByte(seperated[1]), Convert.ToByte(seperated[2]));
                    }
                    else
                    {
                        this.labelSupportTitle.BackColor = Constants.Bckgrnd;
                    }
                    #endregion

                    #region Foreground
                    // Foreground uses the same parse as Background, and its colour is kept in
                    // labelPivotTitle's BackColor, not its ForeColor.
                    seperated = Convert.ToString(iniFile.IniReadValue("ChartStyle", "Foreground")).Split(new char[] { ',' });
                    if (seperated.Length >= 3)
                    {
                        this.labelPivotTitle.BackColor = Color.FromArgb(Convert.ToByte(seperated[0]), Convert.ToByte(seperated[1]), Convert.ToByte(seperated[2]));
                    }
                    else
                    {
                        this.labelPivotTitle.BackColor = Constants.Frgrnd;
                    }
                    #endregion

                    #region DirectionColor
                    #region UpColor
                    // The up and down direction colours use the same r,g,b parse. They land on
                    // labelSettingsTitle and labelStudiesTitle, each with its own Constants
                    // fallback.
                    seperated = Convert.ToString(iniFile.IniReadValue("ChartStyle", "UpArrowColor")).Split(new char[] { ',' });
                    if (seperated.Length >= 3)
                    {
                        this.labelSettingsTitle.BackColor = Color.FromArgb(Convert.ToByte(seperated[0]), Convert.ToByte(seperated[1]), Convert.ToByte(seperated[2]));
                    }
                    else
                    {
                        this.labelSettingsTitle.BackColor = Constants.UpColor;
                    }
                    #endregion
                    #region DownColor
                    seperated = Convert.ToString(iniFile.IniReadValue("ChartStyle", "DownArrowColor")).Split(new char[] { ',' });
                    if (seperated.Length >= 3)
                    {
                        this.labelStudiesTitle.BackColor = Color.FromArgb(Convert.ToByte(seperated[0]), Convert.ToByte(seperated[1]), Convert.ToByte(seperated[2]));
                    }
                    else
                    {
                        this.labelStudiesTitle.BackColor = Constants.DownColor;
                    }
                    #endregion
                    #endregion

                    #region VolumeBars
                    #region General
                    // Unlike the up and down volume colours below, this one is read without a
                    // KeyExists check. It relies only on the three-part test to fall back to
                    // Constants.VolumeBarsColor.
                    seperated = Convert.ToString(iniFile.IniReadValue("ChartStyle", "VolumeBarsColor")).Split(new char[] { ',' });
                    if (seperated.Length >= 3)
                    {
                        this.labelFontPreviewTitle.BackColor = Color.FromArgb(Convert.ToByte(seperated[0]), Convert.ToByte(seperated[1]), Convert.ToByte(seperated[2]));
                    }
                    else
                    {
                        this.labelFontPreviewTitle.BackColor = Constants.VolumeBarsColor;
                    }
                    #endregion

                    #region UpColor
                    // An absent key and a present value with fewer than three parts both give
                    // Constants.VolumeBarsUpColor. Only a full r,g,b triple replaces it.
                    if (iniFile.KeyExists("ChartStyle", "VolumeBars_UpColor"))
                    {
                        seperated = Convert.ToString(iniFile.IniReadValue("ChartStyle", "VolumeBars_UpColor")).Split(new char[] { ',' });
                        if (seperated.Length >= 3)
                        {
                            this.labelResistanceHeader.BackColor = Color.FromArgb(Convert.ToByte(seperated[0]), Convert.ToByte(seperated[1]), Convert.ToByte(seperated[2]));
                        }
                        else
                        {
                            this.labelResistanceHeader.BackColor = Constants.VolumeBarsUpColor;
                        }
                    }
                    else
                    {
                        this.labelResistanceHeader.BackColor = Constants.VolumeBarsUpColor;
                    }
                    #endregion
                    #region DownColor
                    // The down colour mirrors the up colour: it lands on labelPivotHeader and
                    // falls back to Constants.VolumeBarsDownColor.
                    if (iniFile.KeyExists("ChartStyle", "VolumeBars_DownColor"))
                    {
                        seperated = Convert.ToString(iniFile.IniReadValue("ChartStyle", "VolumeBars_DownColor")).Split(new char[] { ',' });
                        if (seperated.Length >= 3)
                        {
                            this.labelPivotHeader.BackColor = Color.FromArgb(Convert.ToByte(seperated[0]), Convert.ToByte(seperated[1]), Convert.ToByte(seperated[2]));
                        }
                        else
                        {
                            this.labelPivotHeader.BackColor = Constants.VolumeBarsDownColor;
                        }
                    }
                    else
                    {
                        this.labelPivotHeader.BackColor = Constants.VolumeBarsDownColor;
                    }
                    #endregion
                    #endregion

                    // FontStyle and FontSize are stored as item indexes into their combo boxes, so
                    // the stored numbers depend on the order of the combo items. An index past the
                    // last item throws and ends the load.
                    if (Int32.TryParse(iniFile.IniReadValue("ChartStyle", "FontStyle"), out t_val))
                    {
                        comboBox_FontStyle.SelectedIndex = t_val;
                    }
                    if (Int32.TryParse(iniFile.IniReadValue("ChartStyle", "FontSize"), out t_val))
                    {
                        comboBox_FontSize.SelectedIndex = t_val;
                    }

                    // Each Display key drives the checkbox named on its line; for example,
                    // DisplayTime sets checkBoxShowHigh and DisplayGridLines sets
                    // checkBoxShowOpen. The pairing between keys and boxes exists only in these
                    // lines.
                    if (Boolean.TryParse(iniFile.IniReadValue("ChartStyle", "DisplayPrice"), out t_bol))
                    {
                        this.checkBoxShowClose.Checked = t_bol;
                    }
                    if (Boolean.TryParse(iniFile.IniReadValue("ChartStyle", "DisplayTime"), out t_bol))
                    {
                        this.checkBoxShowHigh.Checked = t_bol;
                    }
                    if (Boolean.TryParse(iniFile.IniReadValue("ChartStyle", "DisplayGridLines"), out t_bol))
                    {
                        this.checkBoxShowOpen.Checked = t_bol;
                    }
                    if (Boolean.TryParse(iniFile.IniReadValue("ChartStyle", "DisplayHTicks"), out t_bol))
                    {
                        this.checkBoxShowLow.Checked = t_bol;
                    }
                    // The picker list is rebuilt with exactly five entries before the per-level
                    // reads, so Items[0] to Items[4] exist when they are replaced below. Each
                    // entry starts with the colour currently held in FrmChartNew.PivotColor.
                    this.colorPicker.Items.Clear();

                    // The entry order Pivot, R1, S1, R2, S2 matches PivotColor indexes 0 to 4, and
                    // the blocks below rely on that same order.
                    this.colorPicker.Items.Add(new ColorPicker.ColorInfo("Pivot", FrmChartNew.PivotColor[0]));
                    this.colorPicker.Items.Add(new ColorPicker.ColorInfo("R1", FrmChartNew.PivotColor[1]));
                    this.colorPicker.Items.Add(new ColorPicker.ColorInfo("S1", FrmChartNew.PivotColor[2]));
                    this.colorPicker.Items.Add(new ColorPicker.ColorInfo("R2", FrmChartNew.PivotColor[3]));
                    this.colorPicker.Items.Add(new ColorPicker.ColorInfo("S2", FrmChartNew.PivotColor[4]));



                    // A full r,g,b triple replaces the picker entry and is also written back into
                    // the shared FrmChartNew.PivotColor, so code reading that array sees the
                    // loaded colour. Otherwise the entry is rebuilt from the colour already in the
                    // array, which leaves it as it was added above.
                    seperated = Convert.ToString(iniFile.IniReadValue("ChartStyle", "Pivot")).Split(new char[] { ',' });
                    if (seperated.Length >= 3)
                    {
                        this.colorPicker.Items[0] = new ColorPicker.ColorInfo("Pivot", Color.FromArgb(Convert.ToByte(seperated[0]), Convert.ToByte(seperated[1]), Convert.ToByte(seperated[2])));
                        FrmChartNew.PivotColor[0] = Color.FromArgb(Convert.ToByte(seperated[0]), Convert.ToByte(seperated[1]), Convert.ToByte(seperated[2]));
                    }
                    else
                    {
                        this.colorPicker.Items[0] = new ColorPicker.ColorInfo("Pivot", FrmChartNew.PivotColor[0]);
                    }

                    // R1 follows the Pivot pattern using index 1, and S1, R2 and S2 below use
                    // indexes 2, 3 and 4.
                    seperated = Convert.ToString(iniFile.IniReadValue("ChartStyle", "R1")).Split(new char[] { ',' });
                    if (seperated.Length >= 3)
                    {
                        this.colorPicker.Items[1] = new ColorPicker.ColorInfo("R1", Color.FromArgb(Convert.ToByte(seperated[0]), Convert.ToByte(seperated[1]), Convert.ToByte(seperated[2])));
                        FrmChartNew.PivotColor[1] = Color.FromArgb(Convert.ToByte(seperated[0]), Convert.ToByte(seperated[1]), Convert.ToByte(seperated[2]));
                    }
                    else
                    {
                        this.colorPicker.Items[1] = new ColorPicker.ColorInfo("R1", FrmChartNew.PivotColor[1]);
                    }

                    seperated = Convert.ToString(iniFile.IniReadValue("ChartStyle", "S1")).Split(new char[] { ',' });
                    if (seperated.Length >= 3)
                    {
                        this.colorPicker.Items[2] = new ColorPicker.ColorInfo("S1", Color.FromArgb(Convert.ToByte(seperated[0]), Convert.ToByte(seperated[1]), Convert.ToByte(seperated[2])));
                        FrmChartNew.PivotColor[2] = Color.FromArgb(Convert.ToByte(seperated[0]), Convert.ToByte(seperated[1]), Convert.ToByte(seperated[2]));
                    }
                    else
                    {
                        this.colorPicker.Items[2] = new ColorPicker.ColorInfo("S1", FrmChartNew.PivotColor[2]);
                    }

                    seperated = Convert.ToString(iniFile.IniReadValue("ChartStyle", "R2")).Split(new char[] { ',' });
                    if (seperated.Length >= 3)
                    {
                        this.colorPicker.Items[3] = new ColorPicker.ColorInfo("R2", Color.FromArgb(Convert.ToByte(seperated[0]), Convert.ToByte(seperated[1]), Convert.ToByte(seperated[2])));
                        FrmChartNew.PivotColor[3] = Color.FromArgb(Convert.ToByte(seperated[0]), Convert.ToByte(seperated[1]), Convert.ToByte(seperated[2]));
                    }
                    else
                    {
                        this.colorPicker.Items[3] = new ColorPicker.ColorInfo("R2", FrmChartNew.PivotColor[3]);
                    }

                    seperated = Convert.ToString(iniFile.IniReadValue("ChartStyle", "S2")).Split(new char[] { ',' });
                    if (seperated.Length >= 3)
                    {
                        this.colorPicker.Items[4] = new ColorPicker.ColorInfo("S2", Color.FromArgb(Convert.ToByte(seperated[0]), Convert.ToByte(seperated[1]), Convert.ToByte(seperated[2])));
                        FrmChartNew.PivotColor[4] = Color.FromArgb(Convert.ToByte(seperated[0]), Convert.ToByte(seperated[1]), Convert.ToByte(seperated[2]));
                    }
                    else
                    {
                        this.colorPicker.Items[4] = new ColorPicker.ColorInfo("S2", FrmChartNew.PivotColor[4]);
                    }

                    // A missing or non-integer Transparency keeps the current
                    // Constants.Transparency. The constant is written before the track bar, so if
                    // the value lies outside the track bar's Minimum..Maximum and its setter
                    // throws, Constants already holds the loaded number while the load stops in
                    // the outer catch.
                    if (!Int32.TryParse(iniFile.IniReadValue("ChartStyle", "Transparency"), out t_val))
                        t_val = Constants.Transparency;
                    Constants.Transparency = t_val;
                    trackBarLineWidth.Value = Constants.Transparency;

                    //Load tool properties from ini file
                    for (int i = 0; i < Constants.ToolDefaults.Length; i++)
                    {
                        // Keys are the tool index followed by a suffix; for example, index 3 reads
                        // 3_Color, 3_Thickness, 3_Style and 3_DirectionPoints. Only a tool whose
                        // colour has three parts gets any property loaded, so a short or absent
                        // colour leaves all four at their defaults.
                        seperated = Convert.ToString(iniFile.IniReadValue("ChartToolProperty", i.ToString() + "_Color")).Split(new char[] { ',' });
                        if (seperated.Length >= 3)
                        {
                            Constants.ToolDefaults[i].TCOLOR = Color.FromArgb(Convert.ToByte(seperated[0]), Convert.ToByte(seperated[1]), Convert.ToByte(seperated[2]));

                            // Thickness is optional. A value that float.TryParse rejects under the
                            // current culture keeps the default thickness, while the tool's colour
                            // is still updated.
                            if (float.TryParse(iniFile.IniReadValue("ChartToolProperty", i.ToString() + "_Thickness"), out t_flt))
                                Constants.ToolDefaults[i].TThickness = t_flt;

                            // Style is converted with Convert.ToInt32 and no TryParse, so text
                            // that is not a whole number throws and ends the load in the outer
                            // catch, leaving later tools unread. The resulting integer is mapped
                            // by chartForm.GetDashStyle.
                            Constants.ToolDefaults[i].TStyle = chartForm.GetDashStyle(Convert.ToInt32(iniFile.IniReadValue("ChartToolProperty", i.ToString() + "_Style")));
                            // The comparison is exact and case-sensitive. Only the text Pixels
                            // selects 0, and any other value, including an absent one, selects 1.
                            if (iniFile.IniReadValue("ChartToolProperty", i.ToString() + "_DirectionPoints") == "Pixels")
                                Constants.ToolDefaults[i].Point_Percentage = 0;
                            else
                                Constants.ToolDefaults[i].Point_Percentage = 1;
                        }
                    }

                    //Load extension values from ini file

                    for (int i = 0; i < Constants.PriceExtensionArr.Length; i++)
                    {

                        // One loop index serves three arrays but is bounded only by
                        // PriceExtensionArr.Length, so PriceRetracementArr and FairBandArr must be
                        // at least that long or an IndexOutOfRangeException ends the load. Each
                        // entry is optional, and a value that does not parse keeps the array's
                        // existing number. For i = 0 the keys are 0_PriceExtension,
                        // 0_PriceRetracement and 0_FairBand.
                        if (float.TryParse(iniFile.IniReadValue("ChartToolProperty", i.ToString() + "_PriceExtension"), out t_flt))
                            Constants.PriceExtensionArr[i] = t_flt;

                        if (float.TryParse(iniFile.IniReadValue("ChartToolProperty", i.ToString() + "_PriceRetracement"), out t_flt))
                            Constants.PriceRetracementArr[i] = t_flt;

                        if (float.TryParse(iniFile.IniReadValue("ChartToolProperty", i.ToString() + "_FairBand"), out t_flt))
                            Constants.FairBandArr[i] = t_flt;
                    }

                    // ConvertToBoolDef gets true as its second argument for Forward and false for
                    // Backward. This is the only boolean read in this method that passes true.
                    Constants.TrendLineDefaults.TrendLineExtendForward = IntellectExtensions.ConvertToBoolDef(iniFile.IniReadValue("TrendLineOption", "Forward"), true);
                    Constants.TrendLineDefaults.TrendLineExtendBackward = IntellectExtensions.ConvertToBoolDef(iniFile.IniReadValue("TrendLineOption", "Backward"), false);


                    //Load Gridline Settings
                    try
                    {
                        // Grid settings sit in their own try because these colour reads do no
                        // length check. An absent or malformed HorizontalColor throws, the empty
                        // catch drops the exception, and VerticalColor and LineStyle are then not
                        // read either. Failures here never reach the outer catch, so sync, index
                        // and timing loading still run.
                        seperated = Convert.ToString(iniFile.IniReadValue("GridSettings", "HorizontalColor")).Split(new char[] { ',' });
                        this.labelLineWidthTitle.BackColor = Color.FromArgb(Convert.ToByte(seperated[0]), Convert.ToByte(seperated[1]), Convert.ToByte(seperated[2]));
                        seperated = Convert.ToString(iniFile.IniReadValue("GridSettings", "VerticalColor")).Split(new char[] { ',' });
                        this.downColorLabel.BackColor = Color.FromArgb(Convert.ToByte(seperated[0]), Convert.ToByte(seperated[1]), Convert.ToByte(seperated[2]));
                        // LineStyle is another combo item index. An out-of-range index throws and
                        // is dropped by the catch below.
                        if (Int32.TryParse(iniFile.IniReadValue("GridSettings", "LineStyle"), out t_val))
                        {
                            this.comboBoxLineStyle.SelectedIndex = t_val;
                        }


                    }
                    catch (Exception)
                    {

                    }

                    //Sync Period Setting
                    if (iniFile.KeyExists("ChartSync", "SyncPeriod"))
                    {
                        // SyncPeriod is stored as an integer and turned into a flag by
                        // Convert.ToBoolean, so 0 gives false and any other number, such as 1 or
                        // -1, gives true. An absent key also gives false. The checkbox is then set
                        // from Constants, so the two always agree.
                        t_val = IntellectExtensions.ConvertToInt32Def(iniFile.IniReadValue("ChartSync", "SyncPeriod"), 0);
                        Constants.ChartSyncSettings.SyncPeriod = Convert.ToBoolean(t_val);
                    }
                    else
                    {
                        Constants.ChartSyncSettings.SyncPeriod = false;
                    }
                    checkBoxSyncPeriod.Checked = Constants.ChartSyncSettings.SyncPeriod;
                    #endregion

                    #region Load Index Setting
                    // The gate key 0_ShowIndexOnChart has no numeric suffix, so it is a different
                    // key from the loop's first read, 0_ShowIndexOnChart0. When the gate key is
                    // absent, index scrips are set up through SubscribeIndexScrips instead of
                    // being restored from the file.
                    if (iniFile.KeyExists("Indices", "0_ShowIndexOnChart"))
                    {
                        for (int i = 0; i < Constants.IndicesSetiings.Length; i++)
                        {
                            // Keys combine the fixed 0_ prefix with the slot number; for example,
                            // slot 2 reads 0_ShowIndexOnChart2, 0_IndexCode2, 0_ULToken2,
                            // 0_ExchPos2, 0_InstType2 and 0_ExpiryDate2. Each value is stored into
                            // the shared Constants.IndicesSetiings entry.
                            t_bol = IntellectExtensions.ConvertToBoolDef(iniFile.IniReadValue("Indices", "0_ShowIndexOnChart" + i), false);
                            Constants.IndicesSetiings[i].ShowIndexOnChart = t_bol;

                            t_val = IntellectExtensions.ConvertToInt32Def(iniFile.IniReadValue("Indices", "0_IndexCode" + i), 0);
                            Constants.IndicesSetiings[i].IndexCode = t_val;

                            t_val = IntellectExtensions.ConvertToInt32Def(iniFile.IniReadValue("Indices", "0_ULToken" + i), 0);
                            Constants.IndicesSetiings[i].ULToken = t_val;

                            t_val = IntellectExtensions.ConvertToInt32Def(iniFile.IniReadValue("Indices", "0_ExchPos" + i), 0);
                            Constants.IndicesSetiings[i].ExchPos = t_val;

                            t_val = IntellectExtensions.ConvertToInt32Def(iniFile.IniReadValue("Indices", "0_InstType" + i), 0);
                            Constants.IndicesSetiings[i].InstType = t_val;

                            t_val = IntellectExtensions.ConvertToInt32Def(iniFile.IniReadValue("Indices", "0_ExpiryDate" + i), 0);
                            Constants.IndicesSetiings[i].ExpiryDate = t_val;

                            // This call runs after every field of slot i is filled and passes that
                            // slot's stored IndexCode and ExchPos along with i, so the reads above
                            // must come first.
                            SetIndexScrip(Constants.IndicesSetiings[i].IndexCode, i, Constants.IndicesSetiings[i].ExchPos, 0);
                        }

                        // The labels are refreshed once, after all slots are set, rather than once
                        // per slot.
                        this.RefreshIndexLabels();
                    }
                    else
                    {
                        this.SubscribeIndexScrips();
                    }
                    #endregion

                    #region Load Exchange Timings

                    // Only NSECStartTime is checked. Once it exists, every other timing key is
                    // converted with Convert.ToInt32, and a non-numeric one throws and ends the
                    // load before RefreshExchangeGrid. Values are seconds after midnight: 33300
                    // becomes 9:15:00 on the day the load runs, since DateTime.Today is read at
                    // that moment.
                    if (iniFile.KeyExists("ExchangeTimings", "NSECStartTime"))
                    {
                        int t_strStartTime = Convert.ToInt32(iniFile.IniReadValue("ExchangeTimings", "NSECStartTime"));
                        int t_strEndTime = Convert.ToInt32(iniFile.IniReadValue("ExchangeTimings", "NSECEndTime"));

                        Constants.ExchStartEndTime[0].StartTime = DateTime.Today.Add(TimeSpan.FromSeconds(t_strStartTime));
                        Constants.ExchStartEndTime[0].EndTime = DateTime.Today.Add(TimeSpan.FromSeconds(t_strEndTime));

                        t_strStartTime = Convert.ToInt32(iniFile.IniReadValue("ExchangeTimings", "NSEFOStartTime"));
                        t_strEndTime = Convert.ToInt32(iniFile.IniReadValue("ExchangeTimings", "NSEFOEndTime"));

                        Constants.ExchStartEndTime[1].StartTime = DateTime.Today.Add(TimeSpan.FromSeconds(t_strStartTime));
                        Constants.ExchStartEndTime[1].EndTime = DateTime.Today.Add(TimeSpan.FromSeconds(t_strEndTime));

                        t_strStartTime = Convert.ToInt32(iniFile.IniReadValue("ExchangeTimings", "NSXStartTime"));
                        t_strEndTime = Convert.ToInt32(iniFile.IniReadValue("ExchangeTimings", "NSXEndTime"));

                        Constants.ExchStartEndTime[2].StartTime = DateTime.Today.Add(TimeSpan.FromSeconds(t_strStartTime));
                        Constants.ExchStartEndTime[2].EndTime = DateTime.Today.Add(TimeSpan.FromSeconds(t_strEndTime));

                        t_strStartTime = Convert.ToInt32(iniFile.IniReadValue("ExchangeTimings", "BSECStartTime"));
                        t_strEndTime = Convert.ToInt32(iniFile.IniReadValue("ExchangeTimings", "BSECEndTime"));

                        Constants.ExchStartEndTime[3].StartTime = DateTime.Today.Add(TimeSpan.FromSeconds(t_strStartTime));
                        Constants.ExchStartEndTime[3].EndTime = DateTime.Today.Add(TimeSpan.FromSeconds(t_strEndTime));

                        t_strStartTime = Convert.ToInt32(iniFile.IniReadValue("ExchangeTimings", "BSFOStartTime"));
                        t_strEndTime = Convert.ToInt32(iniFile.IniReadValue("ExchangeTimings", "BSFOEndTime"));

                        Constants.ExchStartEndTime[4].StartTime = DateTime.Today.Add(TimeSpan.FromSeconds(t_strStartTime));
                        Constants.ExchStartEndTime[4].EndTime = DateTime.Today.Add(TimeSpan.FromSeconds(t_strEndTime));

                        t_strStartTime = Convert.ToInt32(iniFile.IniReadValue("ExchangeTimings", "MSECStartTime"));
                        t_strEndTime = Convert.ToInt32(iniFile.IniReadValue("ExchangeTimings", "MSECEndTime"));

                        Constants.ExchStartEndTime[5].StartTime = DateTime.Today.Add(TimeSpan.FromSeconds(t_strStartTime));
                        Constants.ExchStartEndTime[5].EndTime = DateTime.Today.Add(TimeSpan.FromSeconds(t_strEndTime));

                        t_strStartTime = Convert.ToInt32(iniFile.IniReadValue("ExchangeTimings", "NCDStartTime"));
                        t_strEndTime = Convert.ToInt32(iniFile.IniReadValue("ExchangeTimings", "NCDEndTime"));

                        // NCD goes to slot 7 and BCD to slot 8. Slot 6 of ExchStartEndTime is not
                        // set by this block and keeps whatever it held.
                        Constants.ExchStartEndTime[7].StartTime = DateTime.Today.Add(TimeSpan.FromSeconds(t_strStartTime));
                        Constants.ExchStartEndTime[7].EndTime = DateTime.Today.Add(TimeSpan.FromSeconds(t_strEndTime));

                        t_strStartTime = Convert.ToInt32(iniFile.IniReadValue("ExchangeTimings", "BCDStartTime"));
                        t_strEndTime = Convert.ToInt32(iniFile.IniReadValue("ExchangeTimings", "BCDEndTime"));

                        Constants.ExchStartEndTime[8].StartTime = DateTime.Today.Add(TimeSpan.FromSeconds(t_strStartTime));
                        Constants.ExchStartEndTime[8].EndTime = DateTime.Today.Add(TimeSpan.FromSeconds(t_strEndTime));


                        // MCX and NBO fill slots 10 and 11, so slot 9 is also left untouched.
                        t_strStartTime = Convert.ToInt32(iniFile.IniReadValue("ExchangeTimings", "MCXStartTime"));
                        t_strEndTime = Convert.ToInt32(iniFile.IniReadValue("ExchangeTimings", "MCXEndTime"));

                        Constants.ExchStartEndTime[10].StartTime = DateTime.Today.Add(TimeSpan.FromSeconds(t_strStartTime));
                        Constants.ExchStartEndTime[10].EndTime = DateTime.Today.Add(TimeSpan.FromSeconds(t_strEndTime));

                        t_strStartTime = Convert.ToInt32(iniFile.IniReadValue("ExchangeTimings", "NBOStartTime"));
                        t_strEndTime = Convert.ToInt32(iniFile.IniReadValue("ExchangeTimings", "NBOEndTime"));

                        Constants.ExchStartEndTime[11].StartTime = DateTime.Today.Add(TimeSpan.FromSeconds(t_strStartTime));
                        Constants.ExchStartEndTime[11].EndTime = DateTime.Today.Add(TimeSpan.FromSeconds(t_strEndTime));

                        // This line is reached only when all ten start and end pairs converted. If
                        // any conversion threw, the grid is not refreshed at all.
                        this.RefreshExchangeGrid();
                    }

                    #endregion

                    #region Load Pivot Styling
                    // The three previous-day level boxes follow the absent-means-off rule of the
                    // earlier KeyExists reads.
                    if (iniFile.KeyExists("ChartStyle", "LevelsPLow"))
                    {
                        t_bol = IntellectExtensions.ConvertToBoolDef(iniFile.IniReadValue("ChartStyle", "LevelsPLow"), false);
                        this.checkBoxPLow.Checked = t_bol;
                    }
                    else
                    {
                        this.checkBoxPLow.Checked = false;
                    }
                    if (iniFile.KeyExists("ChartStyle", "LevelsPHigh"))
                    {
                        t_bol = IntellectExtensions.ConvertToBoolDef(iniFile.IniReadValue("ChartStyle", "LevelsPHigh"), false);
                        this.checkBoxPHigh.Checked = t_bol;
                    }
                    else
                    {
                        this.checkBoxPHigh.Checked = false;
                    }
                    if (iniFile.KeyExists("ChartStyle", "LevelsPOpen"))
                    {
                        t_bol = IntellectExtensions.ConvertToBoolDef(iniFile.IniReadValue("ChartStyle", "LevelsPOpen"), false);
                        this.checkBoxPOpen.Checked = t_bol;
                    }
                    else
                    {
                        this.checkBoxPOpen.Checked = false;
                    }
                    // When PivotsCPR Levels exists, it overrides the checkBox_Pivot value set from
                    // ShowPRS. Each level from R1 to S4 is then read on its own, and an absent key
                    // switches that box off.
                    if (iniFile.KeyExists("PivotsCPR", "Levels"))
                    {
                        t_bol = IntellectExtensions.ConvertToBoolDef(iniFile.IniReadValue("PivotsCPR", "Levels"), false);
                        this.checkBox_Pivot.Checked = t_bol;
                        if (iniFile.KeyExists("PivotsCPR", "LevelsR1L"))
                        {
                            t_bol = IntellectExtensions.ConvertToBoolDef(iniFile.IniReadValue("PivotsCPR", "LevelsR1L"), false);
                            this.checkBoxR1.Checked = t_bol;
                        }
                        else
                        {
                            this.checkBoxR1.Checked = false;
                        }
                        if (iniFile.KeyExists("PivotsCPR", "LevelsS1L"))
                        {
                            t_bol = IntellectExtensions.ConvertToBoolDef(iniFile.IniReadValue("PivotsCPR", "LevelsS1L"), false);
                            this.checkBoxS1.Checked = t_bol;
                        }
                        else
                        {
                            this.checkBoxS1.Checked = false;
                        }
                        if (iniFile.KeyExists("PivotsCPR", "LevelsR2L"))
                        {
                            t_bol = IntellectExtensions.ConvertToBoolDef(iniFile.IniReadValue("PivotsCPR", "LevelsR2L"), false);
                            this.checkBoxR2.Checked = t_bol;
                        }
                        else
                        {
                            this.checkBoxR2.Checked = false;
                        }
                        if (iniFile.KeyExists("PivotsCPR", "LevelsS2L"))
                        {
                            t_bol = IntellectExtensions.ConvertToBoolDef(iniFile.IniReadValue("PivotsCPR", "LevelsS2L"), false);
                            this.checkBoxS2.Checked = t_bol;
                        }
                        else
                        {
                            this.checkBoxS2.Checked = false;
                        }
                        if (iniFile.KeyExists("PivotsCPR", "LevelsR3L"))
                        {
                            t_bol = IntellectExtensions.ConvertToBoolDef(iniFile.IniReadValue("PivotsCPR", "LevelsR3L"), false);
                            this.checkBoxR3.Checked = t_bol;
                        }
                        else
                        {
                            this.checkBoxR3.Checked = false;
                        }
                        if (iniFile.KeyExists("PivotsCPR", "LevelsS3L"))
                        {
                            t_bol = IntellectExtensions.ConvertToBoolDef(iniFile.IniReadValue("PivotsCPR", "LevelsS3L"), false);
                            this.checkBoxS3.Checked = t_bol;
                        }
                        else
                        {
                            this.checkBoxS3.Checked = false;
                        }
                        if (iniFile.KeyExists("PivotsCPR", "LevelsR4L"))
                        {
                            t_bol = IntellectExtensions.ConvertToBoolDef(iniFile.IniReadValue("PivotsCPR", "LevelsR4L"), false);
                            this.checkBoxR4.Checked = t_bol;
                        }
                        else
                        {
                            this.checkBoxR4.Checked = false;
                        }
                        if (iniFile.KeyExists("PivotsCPR", "LevelsS4L"))
                        {
                            t_bol = IntellectExtensions.ConvertToBoolDef(iniFile.IniReadValue("PivotsCPR", "LevelsS4L"), false);
                            this.checkBoxS4.Checked = t_bol;
                        }
                        else
                        {
                            this.checkBoxS4.Checked = false;
                        }
                    }
                    else
                    {
                        // Without PivotsCPR Levels, the first two resistance and support pairs
                        // copy checkBox_Pivot, which here holds the ShowPRS value or its earlier
                        // state. The third and fourth pairs are switched off.
                        this.checkBoxR1.Checked = this.checkBox_Pivot.Checked;
                        this.checkBoxS1.Checked = this.checkBox_Pivot.Checked;
                        this.checkBoxR2.Checked = this.checkBox_Pivot.Checked;
                        this.checkBoxS2.Checked = this.checkBox_Pivot.Checked;
                        this.checkBoxR3.Checked = false;
                        this.checkBoxS3.Checked = false;
                        this.checkBoxR4.Checked = false;
                        this.checkBoxS4.Checked = false;
                    }

                    #endregion

                }
                else
                {
                    // With no settings file, the dialog is filled from the chart instead, and
                    // isLoadingSettings is still cleared afterwards.
                    this.GetSettingsfromChart();
                }
                // The flag is cleared here on the success path and again in the catch, so it is
                // reset both when loading finishes and when an exception stops it part way.
                this.isLoadingSettings = false;
            }
            catch (Exception new_Excep)
            {
                this.isLoadingSettings = false;
                // Any exception that escaped the sections above is logged and not rethrown, so a
                // caller cannot tell a partial load from a full one.
                new_Excep.Log();
            }
        }

    }
}
