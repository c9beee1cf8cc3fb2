/*
 * Reads the user's chart settings INI file under BroadCastConverterObj.SettingPath and copies each
 * value into this form's fields and into the static Constants values, using a hard-coded default
 * for each value that is missing or will not parse. The file is read top to bottom in one pass:
 * display flags, data window, colours, font, pivot colours, drawing-tool styles, trend-line and
 * sync options, past indices, exchange session times, then previous-day and pivot-level lines. The
 * font reads index into frmchartSettings combo boxes, so those boxes must already be filled, and
 * the past-indices block calls back into frmchartSettings. If the file is absent, defaults are
 * applied and frmchartSettings.Saveini is called. Any exception during the load logs the error,
 * applies defaults, deletes the file and calls Saveini.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.IO;
using System.Media;
using System.Drawing.Drawing2D;
using System.Drawing;
using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
namespace HelperUtility
{
    internal partial class FrmChartNew : DockContent
    {
        /// <summary>
        /// Loads all chart options in a fixed order, because some steps depend on earlier ones:
        /// UpdateVolumeSubgraph runs after the volume flags are set, and the pivot section can
        /// overwrite ShowPivot. NoInlining stops the JIT from folding this method into its callers,
        /// so it keeps its own stack frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void LoadChartSettingforAll()
        {
            // This try wraps the whole load. An exception from any parse below ends the entire
            // load and reaches the outer catch, not just the one setting being read. Examples are
            // a colour with too few parts, a combo index past the end, or a number Convert
            // rejects.
            try
            {
                // The file path is SettingPath joined with string resource 28316. The same
                // expression is rebuilt for the existence check and again in the outer catch, so
                // those uses all refer to the same file.
                Ini.IniFile iFile = new Ini.IniFile(BroadCastConverterObj.SettingPath + StringResources.Strings.Get(28316));
                // Values are read only when the file exists. Otherwise the else branch applies
                // defaults and calls Saveini.
                if (System.IO.File.Exists(BroadCastConverterObj.SettingPath + StringResources.Strings.Get(28316)))
                {
                    // boolValue and intValue are scratch variables reused for every setting. Each
                    // read overwrites them, so no value carries from one setting to the next.
                    bool boolValue;
                    //For loading graph settings from users ini file
                    if (int.TryParse(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(28384)), out var intValue))
                    {
                        Constants.USER_CHART_DAY_COUNT = intValue;
                    }
                    else
                    {
                        // The day count falls back to 30 when the key is missing or is not an
                        // integer. Any integer that parses, including 0 or a negative number, is
                        // stored without a range check.
                        Constants.USER_CHART_DAY_COUNT = 30;
                    }
                    if (int.TryParse(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(28414)), out intValue))
                    {
                        // ChartStyle turns the stored integer into the chart type. A missing or
                        // non-integer value gives ChartStyle(0).
                        ChartType = ChartStyle(intValue);
                    }
                    else
                    {
                        ChartType = ChartStyle(0);
                    }
                    // This read checks KeyExists first, unlike the TryParse-only reads around it.
                    // Either way, a missing key and a non-integer value both end at
                    // VolumeStyle(0).
                    if (iFile.KeyExists(StringResources.Strings.Get(28352), StringResources.Strings.Get(30904)))
                    {
                        if (int.TryParse(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(30904)), out intValue))
                        {
                            VolumeType = VolumeStyle(intValue);
                        }
                        else
                        {
                            VolumeType = VolumeStyle(0);
                        }
                    }
                    else
                    {
                        VolumeType = VolumeStyle(0);
                    }
                    // FScaleType changes only when the text parses as a bool: true gives 'L' and
                    // false gives 'A'. Any other text leaves FScaleType as it was, because this is
                    // the one flag here with no else branch.
                    if (bool.TryParse(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(28452)), out var logScale))
                    {
                        FScaleType = ((!logScale) ? 'A' : 'L');
                    }
                    // The remaining flags in this run use bool.TryParse. It accepts "true" or
                    // "false" in any letter case, with surrounding whitespace allowed. Any other
                    // text, including an empty value for a missing key, gives false.
                    if (bool.TryParse(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(28502)), out boolValue))
                    {
                        ShowGaps = boolValue;
                    }
                    else
                    {
                        ShowGaps = false;
                    }
                    if (bool.TryParse(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(28538)), out boolValue))
                    {
                        DaySep = boolValue;
                    }
                    else
                    {
                        DaySep = false;
                    }
                    if (bool.TryParse(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(28590)), out boolValue))
                    {
                        ShowStudyParam = boolValue;
                    }
                    else
                    {
                        ShowStudyParam = false;
                    }
                    if (bool.TryParse(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(28636)), out boolValue))
                    {
                        ShowHorizontalGridlines = boolValue;
                    }
                    else
                    {
                        ShowHorizontalGridlines = false;
                    }
                    if (bool.TryParse(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(28680)), out boolValue))
                    {
                        ShowVerticalGridlines = boolValue;
                    }
                    else
                    {
                        ShowVerticalGridlines = false;
                    }
                    if (bool.TryParse(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(28720)), out boolValue))
                    {
                        // This value of ShowPivot is overwritten later when the pivot section
                        // (30704) contains key 30736.
                        ShowPivot = boolValue;
                    }
                    else
                    {
                        ShowPivot = false;
                    }
                    if (bool.TryParse(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(28758)), out boolValue))
                    {
                        ShowPrevCloseLine = boolValue;
                    }
                    else
                    {
                        ShowPrevCloseLine = false;
                    }
                    if (bool.TryParse(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(28800)), out boolValue))
                    {
                        ShowAvgLine = boolValue;
                    }
                    else
                    {
                        ShowAvgLine = false;
                    }
                    if (bool.TryParse(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(28838)), out boolValue))
                    {
                        ShowVolumeBars = boolValue;
                    }
                    else
                    {
                        ShowVolumeBars = false;
                    }
                    // Only the options read above this point are set when UpdateVolumeSubgraph
                    // runs. The data window, price point and later flags are assigned after it,
                    // and LoadingStarted is cleared only once that call returns.
                    UpdateVolumeSubgraph();
                    LoadingStarted = false;
                    if (bool.TryParse(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(28874)), out boolValue))
                    {
                        isDataWindow = boolValue;
                    }
                    else
                    {
                        isDataWindow = false;
                    }
                    // With the data window on, the chart's right margin equals the window width.
                    // For example, a stored width of 140 makes RightSpace 140; with no width key,
                    // both are 110.
                    if (isDataWindow)
                    {
                        if (iFile.KeyExists(StringResources.Strings.Get(28352), StringResources.Strings.Get(28928)))
                        {
                            // ConvertToInt32Def receives 110 as its fallback. A missing key also
                            // yields 110 through the else branch.
                            DataWindowWidth = IntellectExtensions.ConvertToInt32Def(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(28928)), 110);
                        }
                        else
                        {
                            DataWindowWidth = 110;
                        }
                        RightSpace = DataWindowWidth;
                        isDataWindow = true;
                    }
                    else
                    {
                        // Without a data window the right margin is a fixed 50, and
                        // DataWindowWidth keeps whatever value it already had.
                        RightSpace = 50;
                        isDataWindow = false;
                    }
                    if (bool.TryParse(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(28954)), out boolValue))
                    {
                        PricePoint = boolValue;
                    }
                    else
                    {
                        PricePoint = false;
                    }
                    if (bool.TryParse(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29008)), out boolValue))
                    {
                        floatingDataWindow = boolValue;
                    }
                    else
                    {
                        floatingDataWindow = false;
                    }
                    // From here, flags use KeyExists plus ConvertToBoolDef with a default of
                    // false. A missing key sets false directly, without reading.
                    if (iFile.KeyExists(StringResources.Strings.Get(28352), StringResources.Strings.Get(29052)))
                    {
                        boolValue = IntellectExtensions.ConvertToBoolDef(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29052)), defaultValue: false);
                        ShowStudyDescOnTooltip = boolValue;
                    }
                    else
                    {
                        ShowStudyDescOnTooltip = false;
                    }
                    if (iFile.KeyExists(StringResources.Strings.Get(28352), StringResources.Strings.Get(29122)))
                    {
                        boolValue = IntellectExtensions.ConvertToBoolDef(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29122)), defaultValue: false);
                        ShowIndexRateOnIntraCharts = boolValue;
                    }
                    else
                    {
                        ShowIndexRateOnIntraCharts = false;
                    }
                    if (iFile.KeyExists(StringResources.Strings.Get(28352), StringResources.Strings.Get(29170)))
                    {
                        boolValue = IntellectExtensions.ConvertToBoolDef(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29170)), defaultValue: false);
                        ApplyMarketTimings = boolValue;
                    }
                    else
                    {
                        ApplyMarketTimings = false;
                    }
                    if (iFile.KeyExists(StringResources.Strings.Get(28352), StringResources.Strings.Get(29214)))
                    {
                        boolValue = IntellectExtensions.ConvertToBoolDef(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29214)), defaultValue: false);
                        AlwaysShowCrossHair = boolValue;
                    }
                    else
                    {
                        AlwaysShowCrossHair = false;
                    }
                    string[] colorParts;
                    //For loading colour settings from users ini file
                    // Colours are R, G and B joined by the separator Saveini writes them with (1280).
                    if (Convert.ToString(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29334))) == "")
                    {
                        // An empty value gives lime as the up colour.
                        Constants.UpColor = Color.Lime;
                    }
                    else
                    {
                        // The split must give at least three parts, each a whole number from 0 to
                        // 255. Fewer parts throw IndexOutOfRangeException, and an out-of-range
                        // number makes Color.FromArgb throw ArgumentException. Either one reaches
                        // the outer catch, which resets all settings. Parts after the third are
                        // ignored. For example, parts 0, 128 and 255 give an opaque colour with R
                        // 0, G 128 and B 255.
                        colorParts = Convert.ToString(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29334))).Split(new[] { StringResources.Strings.Get(1280) }, StringSplitOptions.None);
                        Constants.UpColor = Color.FromArgb(255, Convert.ToInt32(colorParts[0]), Convert.ToInt32(colorParts[1]), Convert.ToInt32(colorParts[2]));
                    }
                    if (Convert.ToString(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29352))) == "")
                    {
                        // An empty value gives red as the down colour. A non-empty value follows
                        // the same three-part rule as the up colour.
                        Constants.DownColor = Color.Red;
                    }
                    else
                    {
                        colorParts = Convert.ToString(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29352))).Split(new[] { StringResources.Strings.Get(1280) }, StringSplitOptions.None);
                        Constants.DownColor = Color.FromArgb(255, Convert.ToInt32(colorParts[0]), Convert.ToInt32(colorParts[1]), Convert.ToInt32(colorParts[2]));
                    }
                    if (Convert.ToString(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29262))) == "")
                    {
                        // The background colour is also assigned to the form's BackColor. Both the
                        // default and the parsed branch keep the form in step with
                        // Constants.Bckgrnd.
                        Constants.Bckgrnd = Color.Black;
                        BackColor = Constants.Bckgrnd;
                    }
                    else
                    {
                        colorParts = Convert.ToString(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29262))).Split(new[] { StringResources.Strings.Get(1280) }, StringSplitOptions.None);
                        Constants.Bckgrnd = Color.FromArgb(255, Convert.ToInt32(colorParts[0]), Convert.ToInt32(colorParts[1]), Convert.ToInt32(colorParts[2]));
                        BackColor = Constants.Bckgrnd;
                    }
                    if (Convert.ToString(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29298))) == "")
                    {
                        // An empty value gives silver as the foreground colour.
                        Constants.Frgrnd = Color.Silver;
                    }
                    else
                    {
                        colorParts = Convert.ToString(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29298))).Split(new[] { StringResources.Strings.Get(1280) }, StringSplitOptions.None);
                        Constants.Frgrnd = Color.FromArgb(255, Convert.ToInt32(colorParts[0]), Convert.ToInt32(colorParts[1]), Convert.ToInt32(colorParts[2]));
                    }
                    // Transparency falls back to 26 when missing or not an integer. A parsed value
                    // is stored without a range check.
                    if (int.TryParse(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29660)), out intValue))
                    {
                        Constants.Transparency = intValue;
                    }
                    else
                    {
                        Constants.Transparency = 26;
                    }
                    // The font starts as family string 2306, size 10, regular style. Each of the
                    // reads below can replace one part of it.
                    FontStyle fs = FontStyle.Regular;
                    float emSize = 10f;
                    string text = StringResources.Strings.Get(2306);
                    bool bold = false;
                    bool italic = false;
                    bool underline = false;
                    bool strikeout = false;
                    // The stored value is a position in frmchartSettings.comboBox_FontStyle.Items,
                    // not a font name. A negative value keeps the default family. An index at or
                    // past the item count throws ArgumentOutOfRangeException, which reaches the
                    // outer catch.
                    if (int.TryParse(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29464)), out intValue))
                    {
                        if (intValue >= 0)
                        {
                            text = frmchartSettings.comboBox_FontStyle.Items[intValue].ToString();
                        }
                        else
                        {
                            text = StringResources.Strings.Get(2306);
                        }
                    }
                    else
                    {
                        text = StringResources.Strings.Get(2306);
                    }
                    if (int.TryParse(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29488)), out intValue))
                    {
                        if (intValue >= 0)
                        {
                            // The combo item is unboxed straight to float, so it must be a boxed
                            // float; any other boxed type throws InvalidCastException. For
                            // example, if index 2 holds 12f, the size becomes 12. Negative or
                            // unparsed values give size 10.
                            emSize = (float)frmchartSettings.comboBox_FontSize.Items[intValue];
                        }
                        else
                        {
                            emSize = 10f;
                        }
                    }
                    else
                    {
                        emSize = 10f;
                    }
                    if (bool.TryParse(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29508)), out boolValue))
                    {
                        bold = boolValue;
                    }
                    else
                    {
                        bold = false;
                    }
                    if (bool.TryParse(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29530)), out boolValue))
                    {
                        underline = boolValue;
                    }
                    else
                    {
                        underline = false;
                    }
                    if (bool.TryParse(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29562)), out boolValue))
                    {
                        strikeout = boolValue;
                    }
                    else
                    {
                        strikeout = false;
                    }
                    if (bool.TryParse(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29594)), out boolValue))
                    {
                        italic = boolValue;
                    }
                    else
                    {
                        italic = false;
                    }
                    // Each true flag is OR-ed into fs. For example, bold and underline both true
                    // give FontStyle.Bold | FontStyle.Underline.
                    if (bold)
                    {
                        fs |= FontStyle.Bold;
                    }
                    if (italic)
                    {
                        fs |= FontStyle.Italic;
                    }
                    if (underline)
                    {
                        fs |= FontStyle.Underline;
                    }
                    if (strikeout)
                    {
                        fs |= FontStyle.Strikeout;
                    }
                    // When no flag is set, fs is still Regular from its start value, so this only
                    // restates it.
                    if (!bold && !italic && !underline && !strikeout)
                    {
                        fs = FontStyle.Regular;
                    }
                    try
                    {
                        // If this family, size and style combination makes the Font constructor
                        // throw, the catch retries with the same family and size in bold. If that
                        // also throws, the exception reaches the outer catch.
                        Constants.Font_ForeGround = new Font(text, emSize, fs);
                    }
                    catch
                    {
                        Constants.Font_ForeGround = new Font(text, emSize, FontStyle.Bold);
                    }
                    //For loading Pivot Lines Color settings from users ini file
                    if (Convert.ToString(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29620))) == "")
                    {
                        // Empty pivot colour values fall back, for slots 0 to 4 in turn, to
                        // yellow, green, blue, red and blue.
                        PivotColor[0] = Color.Yellow;
                    }
                    else
                    {
                        // The pivot colours follow the same three-part rule as the up colour, but
                        // use the three-argument Color.FromArgb, which also produces a fully
                        // opaque colour.
                        colorParts = Convert.ToString(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29620))).Split(new[] { StringResources.Strings.Get(1280) }, StringSplitOptions.None);
                        Color pivotColor = Color.FromArgb(Convert.ToInt32(colorParts[0]), Convert.ToInt32(colorParts[1]), Convert.ToInt32(colorParts[2]));
                        PivotColor[0] = pivotColor;
                    }
                    if (Convert.ToString(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29628))) == "")
                    {
                        PivotColor[1] = Color.Green;
                    }
                    else
                    {
                        colorParts = Convert.ToString(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29628))).Split(new[] { StringResources.Strings.Get(1280) }, StringSplitOptions.None);
                        Color pivotColor2 = Color.FromArgb(Convert.ToInt32(colorParts[0]), Convert.ToInt32(colorParts[1]), Convert.ToInt32(colorParts[2]));
                        PivotColor[1] = pivotColor2;
                    }
                    if (Convert.ToString(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29636))) == "")
                    {
                        PivotColor[2] = Color.Blue;
                    }
                    else
                    {
                        colorParts = Convert.ToString(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29636))).Split(new[] { StringResources.Strings.Get(1280) }, StringSplitOptions.None);
                        Color pivotColor3 = Color.FromArgb(Convert.ToInt32(colorParts[0]), Convert.ToInt32(colorParts[1]), Convert.ToInt32(colorParts[2]));
                        PivotColor[2] = pivotColor3;
                    }
                    if (Convert.ToString(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29644))) == "")
                    {
                        PivotColor[3] = Color.Red;
                    }
                    else
                    {
                        colorParts = Convert.ToString(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29644))).Split(new[] { StringResources.Strings.Get(1280) }, StringSplitOptions.None);
                        Color pivotColor4 = Color.FromArgb(Convert.ToInt32(colorParts[0]), Convert.ToInt32(colorParts[1]), Convert.ToInt32(colorParts[2]));
                        PivotColor[3] = pivotColor4;
                    }
                    if (Convert.ToString(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29652))) == "")
                    {
                        PivotColor[4] = Color.Blue;
                    }
                    else
                    {
                        colorParts = Convert.ToString(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29652))).Split(new[] { StringResources.Strings.Get(1280) }, StringSplitOptions.None);
                        Color pivotColor5 = Color.FromArgb(Convert.ToInt32(colorParts[0]), Convert.ToInt32(colorParts[1]), Convert.ToInt32(colorParts[2]));
                        PivotColor[4] = pivotColor5;
                    }
                    string[] toolParts;
                    // There is one pass per ToolDefaults slot. Its keys in section 29706 are the
                    // slot number with a resource suffix appended; for example, slot 3 reads "3"
                    // followed by suffix 29736 for its colour.
                    for (int j = 0; j < Constants.ToolDefaults.Length; j++)
                    {
                        if (Convert.ToString(iFile.IniReadValue(StringResources.Strings.Get(29706), j + StringResources.Strings.Get(29736))) == "")
                        {
                            // An empty colour value gives red for this tool.
                            Constants.ToolDefaults[j].TCOLOR = Color.Red;
                        }
                        else
                        {
                            toolParts = Convert.ToString(iFile.IniReadValue(StringResources.Strings.Get(29706), j + StringResources.Strings.Get(29736))).Split(new[] { StringResources.Strings.Get(1280) }, StringSplitOptions.None);
                            // With fewer than three parts, continue skips this slot's thickness
                            // and style reads as well. Those two values keep what they held
                            // before.
                            if (toolParts.Length < 3)
                            {
                                continue;
                            }
                            // Convert.ToByte throws OverflowException for numbers above 255 or
                            // below 0. That exception reaches the outer catch.
                            Constants.ToolDefaults[j].TCOLOR = Color.FromArgb(Convert.ToByte(toolParts[0]), Convert.ToByte(toolParts[1]), Convert.ToByte(toolParts[2]));
                        }
                        if (Convert.ToString(iFile.IniReadValue(StringResources.Strings.Get(29706), j + StringResources.Strings.Get(29768))) == "")
                        {
                            // An empty thickness value gives 1.
                            Constants.ToolDefaults[j].TThickness = 1f;
                        }
                        else
                        {
                            // Convert.ToSingle parses with the current culture, so the decimal
                            // separator follows the machine's culture settings. Text that is not a
                            // number throws and reaches the outer catch.
                            Constants.ToolDefaults[j].TThickness = Convert.ToSingle(iFile.IniReadValue(StringResources.Strings.Get(29706), j + StringResources.Strings.Get(29768)));
                        }
                        if (Convert.ToString(iFile.IniReadValue(StringResources.Strings.Get(29706), j + StringResources.Strings.Get(29800))) == "")
                        {
                            Constants.ToolDefaults[j].TStyle = DashStyle.Solid;
                        }
                        else
                        {
                            // GetDashStyle maps the stored integer to a pen DashStyle. An empty
                            // value gives Solid.
                            Constants.ToolDefaults[j].TStyle = GetDashStyle(Convert.ToInt32(iFile.IniReadValue(StringResources.Strings.Get(29706), j + StringResources.Strings.Get(29800))));
                        }
                    }
                    // These two keys are read without a KeyExists check. ConvertToBoolDef receives
                    // true as the default for extending forward and false for extending backward.
                    Constants.TrendLineDefaults.TrendLineExtendForward = IntellectExtensions.ConvertToBoolDef(iFile.IniReadValue(StringResources.Strings.Get(29974), StringResources.Strings.Get(30014)), defaultValue: true);
                    Constants.TrendLineDefaults.TrendLineExtendBackward = IntellectExtensions.ConvertToBoolDef(iFile.IniReadValue(StringResources.Strings.Get(29974), StringResources.Strings.Get(30062)), defaultValue: false);
                    //SYNCHRONIZE
                    if (iFile.KeyExists(StringResources.Strings.Get(30222), StringResources.Strings.Get(30252)))
                    {
                        // The sync period is stored as an integer. Convert.ToBoolean(int) treats
                        // any nonzero value as true, so 2 gives true and 0 gives false. A missing
                        // key gives false.
                        intValue = IntellectExtensions.ConvertToInt32Def(iFile.IniReadValue(StringResources.Strings.Get(30222), StringResources.Strings.Get(30252)), 0);
                        Constants.ChartSyncSettings.SyncPeriod = Convert.ToBoolean(intValue);
                    }
                    else
                    {
                        Constants.ChartSyncSettings.SyncPeriod = false;
                    }
                    //For loading Past Indices settings from users ini file
                    if (iFile.KeyExists(StringResources.Strings.Get(30276), StringResources.Strings.Get(30944)))
                    {
                        // The presence of key 30944 decides whether the whole per-index block is
                        // read. Inside it, each key is a resource prefix with the slot number
                        // appended; for example, slot 0 reads prefix 30312 followed by "0". Every
                        // value that fails to convert falls to false or 0.
                        for (int j = 0; j < Constants.IndicesSetiings.Length; j++)
                        {
                            boolValue = IntellectExtensions.ConvertToBoolDef(iFile.IniReadValue(StringResources.Strings.Get(30276), StringResources.Strings.Get(30312) + j), defaultValue: false);
                            Constants.IndicesSetiings[j].ShowIndexOnChart = boolValue;
                            intValue = IntellectExtensions.ConvertToInt32Def(iFile.IniReadValue(StringResources.Strings.Get(30276), StringResources.Strings.Get(30348) + j), 0);
                            Constants.IndicesSetiings[j].IndexCode = intValue;
                            intValue = IntellectExtensions.ConvertToInt32Def(iFile.IniReadValue(StringResources.Strings.Get(30276), StringResources.Strings.Get(30370) + j), 0);
                            Constants.IndicesSetiings[j].ULToken = intValue;
                            intValue = IntellectExtensions.ConvertToInt32Def(iFile.IniReadValue(StringResources.Strings.Get(30276), StringResources.Strings.Get(30388) + j), 0);
                            Constants.IndicesSetiings[j].ExchPos = intValue;
                            intValue = IntellectExtensions.ConvertToInt32Def(iFile.IniReadValue(StringResources.Strings.Get(30276), StringResources.Strings.Get(30406) + j), 0);
                            Constants.IndicesSetiings[j].InstType = intValue;
                            intValue = IntellectExtensions.ConvertToInt32Def(iFile.IniReadValue(StringResources.Strings.Get(30276), StringResources.Strings.Get(30426) + j), 0);
                            Constants.IndicesSetiings[j].ExpiryDate = intValue;
                            // Each loaded slot passes its index code, slot number and exchange
                            // position, with 0 as the last argument, to
                            // frmchartSettings.SetIndexScrip.
                            frmchartSettings.SetIndexScrip(Constants.IndicesSetiings[j].IndexCode, j, Constants.IndicesSetiings[j].ExchPos, 0);
                        }
                        // Saveini is called once, after every slot has gone through SetIndexScrip.
                        frmchartSettings.Saveini();
                    }
                    else
                    {
                        // Without key 30944, LoadDefaultIndices supplies the index settings and
                        // none of the per-index keys are read.
                        LoadDefaultIndices();
                    }
                    if (iFile.KeyExists(StringResources.Strings.Get(30506), StringResources.Strings.Get(30982)))
                    {
                        // Only the first start-time key (30982) is checked before all the session
                        // keys are read. Each value is a count of seconds after midnight added to
                        // today's date. For example, 33300 gives today at 09:15:00 and 55800 gives
                        // 15:30:00.
                        try
                        {
                            // Any session value that Convert.ToInt32 rejects throws inside this
                            // inner try. Slots assigned before the throw are not reverted here.
                            int value = Convert.ToInt32(iFile.IniReadValue(StringResources.Strings.Get(30506), StringResources.Strings.Get(30982)));
                            int value2 = Convert.ToInt32(iFile.IniReadValue(StringResources.Strings.Get(30506), StringResources.Strings.Get(31012)));
                            Constants.ExchStartEndTime[0].StartTime = DateTime.Today.Add(TimeSpan.FromSeconds(value));
                            Constants.ExchStartEndTime[0].EndTime = DateTime.Today.Add(TimeSpan.FromSeconds(value2));
                            value = Convert.ToInt32(iFile.IniReadValue(StringResources.Strings.Get(30506), StringResources.Strings.Get(31038)));
                            value2 = Convert.ToInt32(iFile.IniReadValue(StringResources.Strings.Get(30506), StringResources.Strings.Get(31072)));
                            Constants.ExchStartEndTime[1].StartTime = DateTime.Today.Add(TimeSpan.FromSeconds(value));
                            Constants.ExchStartEndTime[1].EndTime = DateTime.Today.Add(TimeSpan.FromSeconds(value2));
                            value = Convert.ToInt32(iFile.IniReadValue(StringResources.Strings.Get(30506), StringResources.Strings.Get(31102)));
                            value2 = Convert.ToInt32(iFile.IniReadValue(StringResources.Strings.Get(30506), StringResources.Strings.Get(31132)));
                            Constants.ExchStartEndTime[2].StartTime = DateTime.Today.Add(TimeSpan.FromSeconds(value));
                            Constants.ExchStartEndTime[2].EndTime = DateTime.Today.Add(TimeSpan.FromSeconds(value2));
                            value = Convert.ToInt32(iFile.IniReadValue(StringResources.Strings.Get(30506), StringResources.Strings.Get(31158)));
                            value2 = Convert.ToInt32(iFile.IniReadValue(StringResources.Strings.Get(30506), StringResources.Strings.Get(31192)));
                            Constants.ExchStartEndTime[3].StartTime = DateTime.Today.Add(TimeSpan.FromSeconds(value));
                            Constants.ExchStartEndTime[3].EndTime = DateTime.Today.Add(TimeSpan.FromSeconds(value2));
                            value = Convert.ToInt32(iFile.IniReadValue(StringResources.Strings.Get(30506), StringResources.Strings.Get(31222)));
                            value2 = Convert.ToInt32(iFile.IniReadValue(StringResources.Strings.Get(30506), StringResources.Strings.Get(31256)));
                            Constants.ExchStartEndTime[4].StartTime = DateTime.Today.Add(TimeSpan.FromSeconds(value));
                            Constants.ExchStartEndTime[4].EndTime = DateTime.Today.Add(TimeSpan.FromSeconds(value2));
                            value = Convert.ToInt32(iFile.IniReadValue(StringResources.Strings.Get(30506), StringResources.Strings.Get(31286)));
                            value2 = Convert.ToInt32(iFile.IniReadValue(StringResources.Strings.Get(30506), StringResources.Strings.Get(31316)));
                            Constants.ExchStartEndTime[5].StartTime = DateTime.Today.Add(TimeSpan.FromSeconds(value));
                            Constants.ExchStartEndTime[5].EndTime = DateTime.Today.Add(TimeSpan.FromSeconds(value2));
                            // This block reads slots 0 to 5, 7, 8, 10 and 11. Slots 6 and 9 are
                            // not assigned by it.
                            value = Convert.ToInt32(iFile.IniReadValue(StringResources.Strings.Get(30506), StringResources.Strings.Get(31342)));
                            value2 = Convert.ToInt32(iFile.IniReadValue(StringResources.Strings.Get(30506), StringResources.Strings.Get(31376)));
                            Constants.ExchStartEndTime[7].StartTime = DateTime.Today.Add(TimeSpan.FromSeconds(value));
                            Constants.ExchStartEndTime[7].EndTime = DateTime.Today.Add(TimeSpan.FromSeconds(value2));
                            value = Convert.ToInt32(iFile.IniReadValue(StringResources.Strings.Get(30506), StringResources.Strings.Get(31406)));
                            value2 = Convert.ToInt32(iFile.IniReadValue(StringResources.Strings.Get(30506), StringResources.Strings.Get(31440)));
                            Constants.ExchStartEndTime[8].StartTime = DateTime.Today.Add(TimeSpan.FromSeconds(value));
                            Constants.ExchStartEndTime[8].EndTime = DateTime.Today.Add(TimeSpan.FromSeconds(value2));
                            value = Convert.ToInt32(iFile.IniReadValue(StringResources.Strings.Get(30506), StringResources.Strings.Get(31470)));
                            value2 = Convert.ToInt32(iFile.IniReadValue(StringResources.Strings.Get(30506), StringResources.Strings.Get(31504)));
                            Constants.ExchStartEndTime[10].StartTime = DateTime.Today.Add(TimeSpan.FromSeconds(value));
                            Constants.ExchStartEndTime[10].EndTime = DateTime.Today.Add(TimeSpan.FromSeconds(value2));
                            value = Convert.ToInt32(iFile.IniReadValue(StringResources.Strings.Get(30506), StringResources.Strings.Get(31534)));
                            value2 = Convert.ToInt32(iFile.IniReadValue(StringResources.Strings.Get(30506), StringResources.Strings.Get(31568)));
                            Constants.ExchStartEndTime[11].StartTime = DateTime.Today.Add(TimeSpan.FromSeconds(value));
                            Constants.ExchStartEndTime[11].EndTime = DateTime.Today.Add(TimeSpan.FromSeconds(value2));
                            // ValidateSessionTimes runs only after every slot in this block has
                            // been assigned. It does not run if a read throws first.
                            ValidateSessionTimes();
                        }
                        catch (Exception ex)
                        {
                            IntellectExtensions.Log(ex);
                            // A failure in the session block is logged and handled here with
                            // InitExchangeSessions. It does not reach the outer catch, so the rest
                            // of the load continues.
                            InitExchangeSessions();
                        }
                    }
                    else
                    {
                        // Without key 30982, InitExchangeSessions sets the sessions instead.
                        InitExchangeSessions();
                    }
                    //For loading previous day lines on graph from users ini file
                    if (iFile.KeyExists(StringResources.Strings.Get(28352), StringResources.Strings.Get(30586)))
                    {
                        // The previous-day low, high and open lines each use KeyExists plus
                        // ConvertToBoolDef with a default of false.
                        boolValue = IntellectExtensions.ConvertToBoolDef(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(30586)), defaultValue: false);
                        ShowPrevLowLine = boolValue;
                    }
                    else
                    {
                        ShowPrevLowLine = false;
                    }
                    if (iFile.KeyExists(StringResources.Strings.Get(28352), StringResources.Strings.Get(30624)))
                    {
                        boolValue = IntellectExtensions.ConvertToBoolDef(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(30624)), defaultValue: false);
                        ShowPrevHighLine = boolValue;
                    }
                    else
                    {
                        ShowPrevHighLine = false;
                    }
                    if (iFile.KeyExists(StringResources.Strings.Get(28352), StringResources.Strings.Get(30664)))
                    {
                        boolValue = IntellectExtensions.ConvertToBoolDef(iFile.IniReadValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(30664)), defaultValue: false);
                        ShowPrevOpenLine = boolValue;
                    }
                    else
                    {
                        ShowPrevOpenLine = false;
                    }
                    if (iFile.KeyExists(StringResources.Strings.Get(30704), StringResources.Strings.Get(30736)))
                    {
                        // When the pivot section has key 30736, ShowPivot is replaced by this
                        // value, whatever the main section set earlier. Each level R1 to S4 then
                        // comes from its own key and is false when that key is missing.
                        boolValue = IntellectExtensions.ConvertToBoolDef(iFile.IniReadValue(StringResources.Strings.Get(30704), StringResources.Strings.Get(30736)), defaultValue: false);
                        ShowPivot = boolValue;
                        if (iFile.KeyExists(StringResources.Strings.Get(30704), StringResources.Strings.Get(30760)))
                        {
                            boolValue = IntellectExtensions.ConvertToBoolDef(iFile.IniReadValue(StringResources.Strings.Get(30704), StringResources.Strings.Get(30760)), defaultValue: false);
                            ShowR1 = boolValue;
                        }
                        else
                        {
                            ShowR1 = false;
                        }
                        if (iFile.KeyExists(StringResources.Strings.Get(30704), StringResources.Strings.Get(30778)))
                        {
                            boolValue = IntellectExtensions.ConvertToBoolDef(iFile.IniReadValue(StringResources.Strings.Get(30704), StringResources.Strings.Get(30778)), defaultValue: false);
                            ShowS1 = boolValue;
                        }
                        else
                        {
                            ShowS1 = false;
                        }
                        if (iFile.KeyExists(StringResources.Strings.Get(30704), StringResources.Strings.Get(30796)))
                        {
                            boolValue = IntellectExtensions.ConvertToBoolDef(iFile.IniReadValue(StringResources.Strings.Get(30704), StringResources.Strings.Get(30796)), defaultValue: false);
                            ShowR2 = boolValue;
                        }
                        else
                        {
                            ShowR2 = false;
                        }
                        if (iFile.KeyExists(StringResources.Strings.Get(30704), StringResources.Strings.Get(30814)))
                        {
                            boolValue = IntellectExtensions.ConvertToBoolDef(iFile.IniReadValue(StringResources.Strings.Get(30704), StringResources.Strings.Get(30814)), defaultValue: false);
                            ShowS2 = boolValue;
                        }
                        else
                        {
                            ShowS2 = false;
                        }
                        if (iFile.KeyExists(StringResources.Strings.Get(30704), StringResources.Strings.Get(30832)))
                        {
                            boolValue = IntellectExtensions.ConvertToBoolDef(iFile.IniReadValue(StringResources.Strings.Get(30704), StringResources.Strings.Get(30832)), defaultValue: false);
                            ShowR3 = boolValue;
                        }
                        else
                        {
                            ShowR3 = false;
                        }
                        if (iFile.KeyExists(StringResources.Strings.Get(30704), StringResources.Strings.Get(30850)))
                        {
                            boolValue = IntellectExtensions.ConvertToBoolDef(iFile.IniReadValue(StringResources.Strings.Get(30704), StringResources.Strings.Get(30850)), defaultValue: false);
                            ShowS3 = boolValue;
                        }
                        else
                        {
                            ShowS3 = false;
                        }
                        if (iFile.KeyExists(StringResources.Strings.Get(30704), StringResources.Strings.Get(30868)))
                        {
                            boolValue = IntellectExtensions.ConvertToBoolDef(iFile.IniReadValue(StringResources.Strings.Get(30704), StringResources.Strings.Get(30868)), defaultValue: false);
                            ShowR4 = boolValue;
                        }
                        else
                        {
                            ShowR4 = false;
                        }
                        if (iFile.KeyExists(StringResources.Strings.Get(30704), StringResources.Strings.Get(30886)))
                        {
                            boolValue = IntellectExtensions.ConvertToBoolDef(iFile.IniReadValue(StringResources.Strings.Get(30704), StringResources.Strings.Get(30886)), defaultValue: false);
                            ShowS4 = boolValue;
                        }
                        else
                        {
                            ShowS4 = false;
                        }
                    }
                    else
                    {
                        // Without the pivot section key, R1, S1, R2 and S2 all follow the
                        // ShowPivot value read from the main section, and R3 and S3 are off.
                        // ShowR4 and ShowS4 are not assigned in this branch.
                        ShowR1 = ShowPivot;
                        ShowS1 = ShowPivot;
                        ShowR2 = ShowPivot;
                        ShowS2 = ShowPivot;
                        ShowR3 = false;
                        ShowS3 = false;
                    }
                }
                else
                {
                    // When there is no settings file, defaults are applied and then
                    // frmchartSettings.Saveini is called.
                    ApplyDefaultChartSettings();
                    frmchartSettings.Saveini();
                }
            }
            catch (Exception ex)
            {
                // Any exception from the load is logged first. Defaults are then applied, the
                // settings file is deleted, and Saveini is called. Because the file is removed,
                // the value that failed is not read again from it on the next load.
                IntellectExtensions.Log(ex);
                ApplyDefaultChartSettings();
                if (System.IO.File.Exists(BroadCastConverterObj.SettingPath + StringResources.Strings.Get(28316)))
                {
                    System.IO.File.Delete(BroadCastConverterObj.SettingPath + StringResources.Strings.Get(28316));
                }
                frmchartSettings.Saveini();
            }
        }
    }
}
