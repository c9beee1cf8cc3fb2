using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    /// <summary>
    /// The study pass of the paint (CalculateMinMax, ComputeStudy), the study drawing styles of
    /// DrawStudies, the keyboard and note helpers and the statistics of a system study.
    /// </summary>
    internal partial class FrmChartNew : DockContent
    {
        /// <summary>Cleared when a drag of the active line starts.</summary>
        bool Update_arrowline;

        /// <summary>The most output lines a study fills.</summary>
        const int StudyOutputSlots = 20;

        #region Study pass

        /// <summary>
        /// Fills the price series the studies and their drawing styles read (PriceLevels open,
        /// SmoothedValues high, IndicatorValues low, VolumeLevels median, as SelectPairSeries
        /// maps the price inputs) and computes every assigned study again, which also widens the
        /// scales of their subgraphs.
        /// </summary>
        private void CalculateMinMax()
        {
            PriceLevels = new float[DataArray.Length];
            SmoothedValues = new float[DataArray.Length];
            IndicatorValues = new float[DataArray.Length];
            VolumeLevels = new float[DataArray.Length];
            for (int bar = 0; bar < DataArray.Length; bar++)
            {
                PriceLevels[bar] = DataArray[bar].Open;
                SmoothedValues[bar] = DataArray[bar].High;
                IndicatorValues[bar] = DataArray[bar].Low;
                VolumeLevels[bar] = (DataArray[bar].High + DataArray[bar].Low) / 2f;
            }
            for (int i = 2; i < Studies.Length; i++)
            {
                StudyArrRec[i].isComputed = false;
            }
            for (int i = 2; i < Studies.Length; i++)
            {
                if (Studies[i].isAssigned && !StudyArrRec[i].isComputed)
                {
                    ComputeStudy(i);
                }
            }
        }

        /// <summary>
        /// Computes the output lines of study i from its record, by its UID, with the chart's own
        /// calculations (moving averages by type, Bollinger bands, stochastics, Williams %R, CCI,
        /// VWAP, on-balance volume, MACD and its signal line). A study whose input is another
        /// study has that one computed first. Other UIDs are handed on to the optimiser's study
        /// evaluator (as the strategy window computes its studies) on the chart's own data: the
        /// RSI among them, whose period the study dialog stores as ROC.ROCPeriod (the chart's
        /// CalculateRsi smooths by ROC.RSIPeriod, which only the relative momentum index sets).
        /// </summary>
        private readonly HashSet<int> unknownStudyUids = new HashSet<int>();

        private void ComputeStudy(int i)
        {
            StudyArrRec[i].EndPos = 0;
            StudyArrRec[i].StudyArr2 = new StudyArr2[StudyOutputSlots];
            if (DataArray == null || DataArray.Length == 0)
                return;
            Color up = Color.FromArgb(Studies[i].UpColorR, Studies[i].UpColorG, Studies[i].UpColorB);
            Color down = Color.FromArgb(Studies[i].DownColorR, Studies[i].DownColorG, Studies[i].DownColorB);
            try
            {
                switch (Studies[i].UID)
                {
                    case (int)TNewStudies.Average:
                        CalculateMovingAverageByType(i, 0, Studies[i].SMA.AvgPeriod, Studies[i].SMA.AvgPeriodType, Studies[i].ShiftBy, StudyInput(Studies[i].InputRec.Input1));
                        ApplyStudyStyle(i, 0, "Line", up, down, true);
                        break;
                    case (int)TNewStudies.Band_Bollinger:
                        CalculateBollingerBands(i, 0, StudyInput(Studies[i].InputRec.Input1));
                        ApplyStudyStyle(i, 0, "Line", up, down, true);
                        ApplyStudyStyle(i, 1, "Line", up, down, true);
                        ApplyStudyStyle(i, 2, "Line", up, down, true);
                        break;
                    case (int)TNewStudies.Stochastics:
                        CalculateStochasticOscillator(i, 0);
                        ApplyStudyStyle(i, 0, "Line", up, down, true);
                        break;
                    case (int)TNewStudies.William_PercentR:
                        CalculateWilliamsR(i, 0, SmoothedValues, IndicatorValues, StudyInput((int)TOrionDataSources.odsClosePrice));
                        ApplyStudyStyle(i, 0, "Line", up, down, true);
                        break;
                    case (int)TNewStudies.Commodity_Channel_Index:
                        CalculateCommodityChannelIndex(i, 0, SmoothedValues, IndicatorValues, StudyInput((int)TOrionDataSources.odsClosePrice));
                        ApplyStudyStyle(i, 0, "Line", up, down, true);
                        break;
                    case (int)TNewStudies.Volume_Weighted_Average_Price:
                        CalculateVwap(i, 0);
                        ApplyStudyStyle(i, 0, "Line", up, down, true);
                        break;
                    case (int)TNewStudies.On_Balance_Volume:
                        CalculateOnBalanceVolume(i, 0);
                        ApplyStudyStyle(i, 0, "Line", up, down, true);
                        break;
                    case (int)TNewStudies.MACD:
                        CalculateMACD(i, 0, StudyInput(Studies[i].InputRec.Input1));
                        float[] macd = StudyArrRec[i].StudyArr2[0].Data;
                        if (macd == null)
                            break;
                        CalculateMovingAverageByType(i, 1, Studies[i].MACD.AvgPeriod, Studies[i].MACD.AvgPeriodType, 0, macd);
                        ApplyStudyStyle(i, 0, "Line", up, down, true);
                        ApplyStudyStyle(i, 1, "Line", down, up, true);
                        break;
                    case (int)TNewStudies.Strategy_Pro:
                        ComputeStrategyPro(i, up, down);
                        break;
                    default:
                        // The evaluator names a study it does not know in a message box; the chart
                        // recomputes on every paint, so such a study is asked for once.
                        if (unknownStudyUids.Contains(Studies[i].UID))
                            break;
                        int outLen;
                        float[][] lines = new ThreadingForOptimisation(0, this, null, -1).EvaluateStudy(ChartStudyLoad(), i, 0, out outLen);
                        if (outLen == 0)
                            unknownStudyUids.Add(Studies[i].UID);
                        for (int k = 0; k < outLen && k < StudyOutputSlots; k++)
                        {
                            StudyArrRec[i].StudyArr2[k].Data = lines[k];
                            ApplyStudyStyle(i, k, "Line", up, down, true);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
            StudyArrRec[i].isComputed = true;
        }

        /// <summary>
        /// Back-tests the pro system study i on the chart's bars (SimulateStrategyTrades, which
        /// also lists its trades in StrategySignals): its inputs as the study dialog stores them
        /// (long signal, confirmation and exit lines 2, 4 and 6, stop 7, short side 9, 11, 13 and
        /// 14, end of re-entry 17 and 18, entry and exit rates 15 and 16). Its seven lines are the
        /// exits, entries, stop, target, profit, quantity and stop loss; the profit sets the scale
        /// of the study's subgraph.
        /// </summary>
        private void ComputeStrategyPro(int i, Color up, Color down)
        {
            Input input = Studies[i].InputRec;
            float[][] longStop = StudyLines(input.Input7);
            float[][] shortStop = StudyLines(input.Input14);
            // A stop study named on both sides gives its first line to the long side and its
            // second to the short side.
            float[][] stops = { longStop == null ? null : longStop[0],
                shortStop == null ? null : shortStop[input.Input7 == input.Input14 && shortStop.Length > 1 ? 1 : 0] };
            // A stop's revisions carry the date of their bar (as the strategy engine notes them).
            CandleIndexes = DataArray.Select(bar => bar.TradeDate).ToArray();
            SimulateStrategyTrades(i, 0, StudyLines(input.Input2), StudyLines(input.Input4), StudyLines(input.Input6),
                StudyLines(input.Input9), StudyLines(input.Input11), StudyLines(input.Input13), StudyLines(input.Input17), StudyLines(input.Input18),
                stops, new[] { (float[])StudyInput(input.Input15).Clone(), (float[])StudyInput(input.Input16).Clone() }, SmoothedValues, IndicatorValues);
            for (int k = 0; k < 7; k++)
                ApplyStudyStyle(i, k, "Line", up, down, k == 4);
        }

        /// <summary>
        /// Copies of the computed lines of the study an input names (from 6 on: study input - 4),
        /// or null for a price or no input (the back-test rewrites its signal lines).
        /// </summary>
        private float[][] StudyLines(int input)
        {
            int study = input - 4;
            if (study < 2 || study >= StudyArrRec.Length || !Studies[study].isAssigned)
                return null;
            if (!StudyArrRec[study].isComputed)
                ComputeStudy(study);
            if (StudyArrRec[study].StudyArr2 == null || StudyArrRec[study].EndPos == 0)
                return null;
            return StudyArrRec[study].StudyArr2.Take(StudyArrRec[study].EndPos).Select(line => line.Data == null ? null : (float[])line.Data.Clone()).ToArray();
        }

        /// <summary>
        /// The chart as the optimiser's study evaluator reads a study load: the chart's studies as
        /// its sub-studies (same indexes, so an input above 5 names study input - 4), and one scrip,
        /// slot 0, holding the chart's bars and their day numbers.
        /// </summary>
        private StudyLoadDefRec ChartStudyLoad()
        {
            ScripInfoRec scrip = new ScripInfoRec { CurExch = FExch, CurCode = FCode, DataArray = DataArray };
            scrip.DistinctTradeDate = DataArray.Where(r => r.TradeDate > 0).Select(r => r.TradeDate / 86400).Distinct().ToArray();
            return new StudyLoadDefRec
            {
                ChartPeriod = FChartPeriod,
                IDayBarSize = IDayBarSize,
                SubStudies = Studies.Select(s => new TSubStudyDefinitionRecord { SubStudy = s }).ToArray(),
                ScripInfo = new[] { scrip }
            };
        }

        /// <summary>
        /// The series a study input names: 0 and 1 the close, 2 the open, 3 the high, 4 the low,
        /// and from 5 on the first line of study input - 4.
        /// </summary>
        private float[] StudyInput(int input)
        {
            if (input > 4 && input - 4 < StudyArrRec.Length)
            {
                int study = input - 4;
                if (!StudyArrRec[study].isComputed && study > 1)
                    ComputeStudy(study);
                if (StudyArrRec[study].StudyArr2 != null && StudyArrRec[study].StudyArr2[0].Data != null)
                    return StudyArrRec[study].StudyArr2[0].Data;
            }
            switch (input)
            {
                case (int)TOrionDataSources.odsOpenPrice:
                    return PriceLevels;
                case (int)TOrionDataSources.odsHighPrice:
                    return SmoothedValues;
                case (int)TOrionDataSources.odsLowPrice:
                    return IndicatorValues;
            }
            float[] closes = new float[DataArray.Length];
            for (int bar = 0; bar < closes.Length; bar++)
                closes[bar] = DataArray[bar].Close;
            return closes;
        }

        #endregion

        #region Study drawing styles

        /// <summary>A pen in the study's colour and line width (Reserved3), as DrawStudyLines uses.</summary>
        private Pen StudyPen(int i, Color color)
        {
            return new Pen(color, Convert.ToSingle(Studies[i].Reserved3));
        }

        /// <summary>Whether bar j of data holds a value to draw (zero marks an empty bar).</summary>
        private static bool HasValue(float[] data, int j)
        {
            return data != null && j >= 0 && j < data.Length && data[j] != 0 && !float.IsNaN(data[j]) && !float.IsInfinity(data[j]);
        }

        /// <summary>The pixel row of value 0 in subgraph SGNo, or its bottom when 0 is off the scale.</summary>
        private int BaseLineY(byte SGNo)
        {
            return IsInScaleRange(0f, SGNo) ? ValueToPixelY(0f, SGNo) : subgraph[SGNo].PlotArea.Bottom;
        }

        /// <summary>
        /// Line, Tick, StepLine and Bar outputs: the line through the output's values, a short tick
        /// at each value, steps from value to value, or a bar from the zero line to each value.
        /// </summary>
        private void NormalChart(Graphics a, int i, int XVal, float[] parr, byte SGNo, Color color)
        {
            float[] data = StudyArrRec[i].StudyArr2[XVal].Data;
            chartTypes1 style = (chartTypes1)Studies[i].OutputType;
            a.Clip = new Region(subgraph[SGNo].PlotArea);
            using (Pen pen = StudyPen(i, color))
            {
                int lastX = -1, lastY = 0;
                int half = Math.Max(1, (int)(XSpace / 3));
                for (int j = FirstVisibleRecord; j < LastVisibleRecord && j <= FNextRHSBarTick; j++)
                {
                    if (!HasValue(data, j))
                        continue;
                    int x = GetBarXPosition(j);
                    int y = ValueToPixelY(data[j], SGNo);
                    switch (style)
                    {
                        case chartTypes1.Tick:
                            a.DrawLine(pen, x - half, y, x + half, y);
                            break;
                        case chartTypes1.Bar:
                            a.DrawLine(pen, x, BaseLineY(SGNo), x, y);
                            break;
                        case chartTypes1.StepLine:
                            if (lastX >= 0)
                            {
                                a.DrawLine(pen, lastX, lastY, x, lastY);
                                a.DrawLine(pen, x, lastY, x, y);
                            }
                            break;
                        default:
                            if (lastX >= 0)
                                a.DrawLine(pen, lastX, lastY, x, y);
                            break;
                    }
                    lastX = x;
                    lastY = y;
                }
            }
            a.ResetClip();
        }

        /// <summary>
        /// Candles whose body runs from the companion series (parr, the open) to the output's
        /// value; a body that closes lower is drawn hollow.
        /// </summary>
        private void CandleStick(Graphics a, int i, int XVal, float[] parr, byte SGNo, Color color)
        {
            float[] data = StudyArrRec[i].StudyArr2[XVal].Data;
            float bodyWidth = (float)Math.Truncate(0.3 * XSpace);
            a.Clip = new Region(subgraph[SGNo].PlotArea);
            using (Pen pen = StudyPen(i, color))
            using (Brush brush = new SolidBrush(color))
            {
                for (int j = FirstVisibleRecord; j < LastVisibleRecord && j <= FNextRHSBarTick; j++)
                {
                    if (!HasValue(data, j))
                        continue;
                    float open = HasValue(parr, j) ? parr[j] : (j > 0 && HasValue(data, j - 1) ? data[j - 1] : data[j]);
                    int x = GetBarXPosition(j);
                    int yOpen = ValueToPixelY(open, SGNo);
                    int yClose = ValueToPixelY(data[j], SGNo);
                    RectangleF body = new RectangleF(x - bodyWidth, Math.Min(yOpen, yClose), 2 * bodyWidth, Math.Max(1, Math.Abs(yOpen - yClose)));
                    if (data[j] >= open)
                        a.FillRectangle(brush, body);
                    else
                        a.DrawRectangle(pen, body.X, body.Y, body.Width, body.Height);
                }
            }
            a.ResetClip();
        }

        /// <summary>Bars that join the companion series (parr) to the output's value on each bar.</summary>
        private void DrawBarStyleChart(Graphics a, int i, int XVal, float[] parr, byte SGNo, Color color)
        {
            DrawValueBars(a, i, StudyArrRec[i].StudyArr2[XVal].Data, parr, SGNo, color, false);
        }

        /// <summary>Bars from the companion series (parr) to the output's value, with a close tick on the right.</summary>
        private void BarCloseChart(Graphics a, int i, int XVal, float[] parr, byte SGNo, Color color)
        {
            DrawValueBars(a, i, StudyArrRec[i].StudyArr2[XVal].Data, parr, SGNo, color, true);
        }

        /// <summary>Bars from the zero line (or the companion series, parr, where it has a value) to the output's value.</summary>
        private void NormalBarChart(Graphics a, int i, int XVal, float[] parr, byte SGNo, Color color)
        {
            DrawValueBars(a, i, StudyArrRec[i].StudyArr2[XVal].Data, parr, SGNo, color, false);
        }

        /// <summary>Bars from the second series to the output's data, with a close tick on the right.</summary>
        private void SecondBarClose(Graphics a, int i, int XVal, float[] second, float[] data, byte SGNo, Color color)
        {
            DrawValueBars(a, i, data, second, SGNo, color, true);
        }

        private void DrawValueBars(Graphics a, int i, float[] data, float[] from, byte SGNo, Color color, bool closeTick)
        {
            int tick = Math.Max(1, (int)(XSpace / 3));
            a.Clip = new Region(subgraph[SGNo].PlotArea);
            using (Pen pen = StudyPen(i, color))
            {
                for (int j = FirstVisibleRecord; j < LastVisibleRecord && j <= FNextRHSBarTick; j++)
                {
                    if (!HasValue(data, j))
                        continue;
                    int x = GetBarXPosition(j);
                    int y = ValueToPixelY(data[j], SGNo);
                    int y0 = HasValue(from, j) ? ValueToPixelY(from[j], SGNo) : BaseLineY(SGNo);
                    a.DrawLine(pen, x, y0, x, y);
                    if (closeTick)
                        a.DrawLine(pen, x, y, x + tick, y);
                }
            }
            a.ResetClip();
        }

        /// <summary>The band between the first series and the output's data, filled in a see-through colour.</summary>
        private void iBandChart(Graphics a, int i, int XVal, float[] first, float[] data, byte SGNo, Color color)
        {
            a.Clip = new Region(subgraph[SGNo].PlotArea);
            using (Brush brush = new SolidBrush(Color.FromArgb(Constants.Transparency, color)))
            {
                for (int j = Math.Max(FirstVisibleRecord, 1); j < LastVisibleRecord && j <= FNextRHSBarTick; j++)
                {
                    if (!HasValue(data, j) || !HasValue(data, j - 1))
                        continue;
                    float from0 = HasValue(first, j - 1) ? first[j - 1] : 0f;
                    float from1 = HasValue(first, j) ? first[j] : 0f;
                    PointF[] band =
                    {
                        new PointF(GetBarXPosition(j - 1), ValueToPixelY(data[j - 1], SGNo)),
                        new PointF(GetBarXPosition(j), ValueToPixelY(data[j], SGNo)),
                        new PointF(GetBarXPosition(j), from1 != 0 ? ValueToPixelY(from1, SGNo) : BaseLineY(SGNo)),
                        new PointF(GetBarXPosition(j - 1), from0 != 0 ? ValueToPixelY(from0, SGNo) : BaseLineY(SGNo))
                    };
                    a.FillPolygon(brush, band);
                }
            }
            a.ResetClip();
        }

        /// <summary>The range line of a swing study: rising segments in the up colour, falling ones in the down colour.</summary>
        private void RNGtoSW_CHART(Graphics a, int i, int XVal, float[] data, byte SGNo, Color upColor, Color downColor)
        {
            a.Clip = new Region(subgraph[SGNo].PlotArea);
            using (Pen upPen = StudyPen(i, upColor))
            using (Pen downPen = StudyPen(i, downColor))
            {
                int last = -1;
                for (int j = FirstVisibleRecord; j < LastVisibleRecord && j <= FNextRHSBarTick; j++)
                {
                    if (!HasValue(data, j))
                        continue;
                    if (last >= 0)
                        a.DrawLine(data[j] >= data[last] ? upPen : downPen, GetBarXPosition(last), ValueToPixelY(data[last], SGNo), GetBarXPosition(j), ValueToPixelY(data[j], SGNo));
                    last = j;
                }
            }
            a.ResetClip();
        }

        /// <summary>A histogram of the output's data from the bottom of its subgraph.</summary>
        private void VolumeIndicator(Graphics a, int i, int XVal, float[] data, byte SGNo, Color color)
        {
            float width = Math.Max(1f, (float)Math.Truncate(0.6 * XSpace));
            a.Clip = new Region(subgraph[SGNo].PlotArea);
            using (Brush brush = new SolidBrush(color))
            {
                for (int j = FirstVisibleRecord; j < LastVisibleRecord && j <= FNextRHSBarTick; j++)
                {
                    if (!HasValue(data, j))
                        continue;
                    int x = GetBarXPosition(j);
                    int y = ValueToPixelY(data[j], SGNo);
                    int bottom = subgraph[SGNo].PlotArea.Bottom;
                    a.FillRectangle(brush, x - width / 2, Math.Min(y, bottom), width, Math.Abs(bottom - y));
                }
            }
            a.ResetClip();
        }

        /// <summary>A triangle at each bar that holds a signal value, pointing up from below it.</summary>
        private void DrawTriangleStudy(Graphics a, int i, int XVal, float[] data, byte SGNo, Color color)
        {
            float half = Math.Max(3f, (float)Math.Truncate(0.3 * XSpace));
            a.Clip = new Region(subgraph[SGNo].PlotArea);
            using (Brush brush = new SolidBrush(color))
            {
                for (int j = FirstVisibleRecord; j < LastVisibleRecord && j <= FNextRHSBarTick; j++)
                {
                    if (!HasValue(data, j))
                        continue;
                    int x = GetBarXPosition(j);
                    int y = ValueToPixelY(data[j], SGNo);
                    a.FillPolygon(brush, new[] { new PointF(x, y), new PointF(x - half, y + 2 * half), new PointF(x + half, y + 2 * half) });
                }
            }
            a.ResetClip();
        }

        /// <summary>The value of the last visible bar as a label on the right scale of the subgraph.</summary>
        private void IChartAxis(Graphics a, float[] data, byte SGNo)
        {
            if (data == null)
                return;
            int j = Math.Min(Math.Min(LastVisibleRecord, FNextRHSBarTick + 1), data.Length) - 1;
            while (j >= FirstVisibleRecord && j >= 0 && !HasValue(data, j))
                j--;
            if (j < 0 || j < FirstVisibleRecord || !IsInScaleRange(data[j], SGNo))
                return;
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Scale_Fore);
            a.DrawString(data[j].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, subgraph[SGNo].PlotArea.Right, ValueToPixelY(data[j], SGNo) - 7);
        }

        #endregion

        #region Keys, tools and notes

        /// <summary>Moves the visible window by the given number of bars, within the loaded bars.</summary>
        private void ShiftVisibleBars(int bars)
        {
            if (FirstVisibleRecord + bars < 0 || LastVisibleRecord + bars > DataBarCnt)
                return;
            FirstVisibleRecord += bars;
            LastVisibleRecord += bars;
            BasicsMinMax();
        }

        /// <summary>
        /// Arms the chosen drawing tool: the tool is in progress until it is finished or cancelled
        /// (IsPriceScaleAuto), the cursor becomes a cross and the chart's tip names the tool. The
        /// tool takes the colour, thickness and style the chart settings give its kind
        /// (Constants.ToolDefaults, by tool id), which DrawChartOverlay draws it with.
        /// </summary>
        private void ApplySettings(string toolName)
        {
            IsPriceScaleAuto = true;
            Cursor = Cursors.Cross;
            HoverToolTip.SetToolTip(panelMainForm, toolName);
            foreach (ToolsDefaultSetting look in Constants.ToolDefaults.Where(d => d.ToolID == ToolsArray[CurrToolIndex].ToolId))
            {
                ToolsArray[CurrToolIndex].UpColorR = look.TCOLOR.R;
                ToolsArray[CurrToolIndex].UpColorG = look.TCOLOR.G;
                ToolsArray[CurrToolIndex].UpColorB = look.TCOLOR.B;
                ToolsArray[CurrToolIndex].Size = look.TThickness;
                ToolsArray[CurrToolIndex].Style = (byte)GetPosFromDashStyle(look.TStyle);
                ToolsArray[CurrToolIndex].Point_Percent = (byte)look.Point_Percentage;
            }
        }

        /// <summary>
        /// Opens the note editor on note noteIndex (isNew for a note just placed) at the note's
        /// place on the chart, then repaints.
        /// </summary>
        private void UpdateNote(bool isNew, XYLocation location, int noteIndex)
        {
            NotesSettings.SetControlsOnOpening(isNew, noteIndex);
            NotesSettings.StartPosition = FormStartPosition.Manual;
            NotesSettings.Location = panelMainForm.PointToScreen(new Point(location.XCo, (int)location.YCo));
            NotesSettings.ShowDialog(this);
            ClearPanel();
        }

        /// <summary>
        /// The trade guide signal's stop rate and return beside each bar where a signal starts or
        /// ends (the flags PlotTradeGuideSignals sets).
        /// </summary>
        private void DrawTradeGuideMarkers(Graphics g)
        {
            if (EntryFlags == null || ClosePrices == null)
                return;
            int last = Math.Min(LastVisibleRecord, Math.Min(EntryFlags.Length, ClosePrices.Length));
            for (int i = Math.Max(FirstVisibleRecord, 0); i < last; i++)
            {
                if (EntryFlags[i] == 1 || ClosePrices[i] == 1)
                    DrawStudyValues(g, i);
            }
        }

        #endregion

        #region Statistics of a system study

        private void OnOrderFeedBackClick(object sender, EventArgs e)
        {
            try
            {
                ShowOrderFeedBack();
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        /// <summary>The strategy manager, holding the pro strategy panel of the study dialog.</summary>
        private void OnStrategyManagerClick(object sender, EventArgs e)
        {
            // A closed manager is disposed: a new one, and the panel taken back before it goes.
            if (StrategyManagerForm.IsDisposed)
                StrategyManagerForm = new FormStrategyManager();
            StrategyManagerForm.FormClosing += (s, a) => Selection.StrategyProUC1.Parent = null;
            StrategyManagerForm.show(Selection.StrategyProUC1);
        }

        /// <summary>Empties the statistics window before the trades of study are listed.</summary>
        private void PrepareSignalRecords(int study)
        {
            StatisticsForm.GridSignalReport.Rows.Clear();
            StatisticsForm.GridSummaryReport.Rows.Clear();
            StatisticsForm.ProfReport.Rows.Clear();
        }

        /// <summary>Lists the back-test trades of a daily or longer chart (dates are day numbers).</summary>
        private void LoadMixOfIntraAndDailySignals(int study)
        {
            LoadStrategySignals(study, date => DateTime.FromOADate(date));
        }

        /// <summary>Lists the back-test trades of an intraday chart (dates are seconds).</summary>
        private void LoadSignalFormIntraday(int study)
        {
            LoadStrategySignals(study, date => IntellectExtensions.ToDateTime(date));
        }

        /// <summary>
        /// One row a trade: number, side (0 long, 1 short), entry date and rate, exit date and
        /// rate, stop, quantity and reason; then the summary: trades, winners and the net result.
        /// </summary>
        private void LoadStrategySignals(int study, Func<int, DateTime> toDate)
        {
            int trades = 0, winners = 0;
            float net = 0;
            foreach (StrategySignalRecords trade in StrategySignals)
            {
                if (trade.EntryDate == 0)
                    continue;
                float result = trade.ExitDate == 0 ? 0 : (trade.TradeType == 0 ? trade.ExitRate - trade.EntryRate : trade.EntryRate - trade.ExitRate) * trade.Qty;
                trades++;
                if (result > 0)
                    winners++;
                net += result;
                StatisticsForm.GridSignalReport.Rows.Add(trade.TradeNo, trade.TradeType, toDate(trade.EntryDate), trade.EntryRate,
                    trade.ExitDate == 0 ? (object)string.Empty : toDate(trade.ExitDate), trade.ExitRate, trade.CurrStopLoss, trade.Qty,
                    trade.Reason == null ? string.Empty : new string(trade.Reason, 0, trade.ReasonLength), result);
            }
            StatisticsForm.GridSummaryReport.Rows.Add(MakeStudyDesc(study), trades);
            StatisticsForm.GridSummaryReport.Rows.Add("Winners", winners);
            StatisticsForm.GridSummaryReport.Rows.Add("Net", net);
        }

        #endregion
    }
}
