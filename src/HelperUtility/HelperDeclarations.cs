using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace HelperUtility
{
    #region Drawing tools
    /// <summary>
    /// A point of a drawing tool: XCo is the bar's date or time (or a pixel), YCo the price.
    /// Eight bytes, packed, as the tool records that hold it are saved as they lie in memory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct XYLocation
    {
        public int XCo;
        public float YCo;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TrendLine
    {
        public XYLocation Points1;
        public XYLocation Points2;
    }

    /// <summary>
    /// Default look of one drawing tool, kept in Constants.ToolDefaults and in the chart settings
    /// file. Point_Percentage 0 shows points, 1 shows percentages.
    /// </summary>
    internal struct ToolsDefaultSetting
    {
        public int ToolID;
        public Color TCOLOR;
        public DashStyle TStyle;
        public float TThickness;
        public int Point_Percentage;
    }

    internal struct TrendLineDefaultSetting
    {
        public bool TrendLineExtendForward;
        public bool TrendLineExtendBackward;
    }

    /// <summary>
    /// The drawing tools. A tool's value is its one-character id, saved as DrawingTools.ToolId
    /// (a byte) and carried by the tool buttons and menu items as their AccessibleDescription; the
    /// ids of the twenty tools of the chart settings are the characters GiveCharfromTool gives
    /// them, and the names the windows' files give one tool share its id. The other tools take
    /// ids from 128 on. GetDescription shows a tool by its description, the member's own name.
    /// </summary>
    internal enum TnewToolsValues
    {
        [Description("None")] None = 0,
        [Description("TrendLines")] TrendLines = 'T', [Description("Trendline")] Trendline = 'T', [Description("Trend_Line")] Trend_Line = 'T', [Description("TrendLine")] TrendLine = 'T', [Description("Tline")] Tline = 'T',
        [Description("Normal_Line")] Normal_Line = 'N',
        [Description("HorizontalLine")] HorizontalLine = 'S', [Description("Horizontal_Line")] Horizontal_Line = 'S',
        [Description("FibExpansion")] FibExpansion = 'E', [Description("Fib_Expansion")] Fib_Expansion = 'E', [Description("Price_Extension")] Price_Extension = 'E', [Description("Extension")] Extension = 'E',
        [Description("Retracements")] Retracements = 'R', [Description("Price_Retracement")] Price_Retracement = 'R', [Description("Fib_Retracement")] Fib_Retracement = 'R', [Description("FibRetracement")] FibRetracement = 'R', [Description("fibretracement")] fibretracement = 'R',
        [Description("TimeCycles")] TimeCycles = 'F', [Description("Fibonacci_Time_Cycle")] Fibonacci_Time_Cycle = 'F',
        [Description("Andrew_Pitchfork")] Andrew_Pitchfork = 'A', [Description("Andrew_Pitch")] Andrew_Pitch = 'A', [Description("AndrewPitchFork")] AndrewPitchFork = 'A', [Description("andrewspitchfork")] andrewspitchfork = 'A',
        [Description("ChannelLine")] ChannelLine = 'C', [Description("Channel")] Channel = 'C',
        [Description("Gann_Fan")] Gann_Fan = 'G',
        [Description("Speed_Lines")] Speed_Lines = 's',
        [Description("Diff_Lines")] Diff_Lines = 'd', [Description("Difference_Line")] Difference_Line = 'd',
        [Description("Fair_Band")] Fair_Band = 'B',
        [Description("Arrow_Line")] Arrow_Line = 'a',
        [Description("Vertical_Line")] Vertical_Line = 'V', [Description("Vertical_line")] Vertical_line = 'V', [Description("Vert_Line")] Vert_Line = 'V', [Description("Vertical")] Vertical = 'V',
        [Description("Ellipse")] Ellipse = 'c', [Description("Circle")] Circle = 'c',
        [Description("Rectangle")] Rectangle = 'r',
        [Description("Support_Band")] Support_Band = '$',
        [Description("Resistance_Band")] Resistance_Band = '#',
        [Description("Risk_Rew_Long")] Risk_Rew_Long = 'L', [Description("Risk_Reward_Long")] Risk_Reward_Long = 'L',
        [Description("Risk_Rew_Short")] Risk_Rew_Short = 'l',
        [Description("Arrow")] Arrow = 128, [Description("ArrowHeadingTool")] ArrowHeadingTool = 129, [Description("ArrowLine")] ArrowLine = 130,
        [Description("Arrow_Down")] Arrow_Down = 131, [Description("Arrow_Line2")] Arrow_Line2 = 132, [Description("Arrow_Line_Down")] Arrow_Line_Down = 133,
        [Description("Arrow_Up")] Arrow_Up = 134, [Description("Box")] Box = 135, [Description("BoxRetracement")] BoxRetracement = 136,
        [Description("Buy_Zone")] Buy_Zone = 137, [Description("ChannelType")] ChannelType = 138, [Description("Cycle_Lines")] Cycle_Lines = 139,
        [Description("DateRange")] DateRange = 140, [Description("Date_Range")] Date_Range = 141, [Description("Delete")] Delete = 142,
        [Description("DifferenceTool")] DifferenceTool = 143, [Description("Difference_Tool")] Difference_Tool = 144, [Description("DrawText")] DrawText = 145,
        [Description("EqudisChannel")] EqudisChannel = 146, [Description("ExtendedLine")] ExtendedLine = 147, [Description("Extended_Ray")] Extended_Ray = 148,
        [Description("Fibo_Arc")] Fibo_Arc = 149, [Description("Fibo_Fan")] Fibo_Fan = 150, [Description("Fibo_Retracement")] Fibo_Retracement = 151,
        [Description("Fibonacci_Channel")] Fibonacci_Channel = 152, [Description("Fibonacci_Timezone")] Fibonacci_Timezone = 153, [Description("FibonnaciFan")] FibonnaciFan = 154,
        [Description("FreeHandDrawCurve")] FreeHandDrawCurve = 155, [Description("FreeHandDrawLine")] FreeHandDrawLine = 156, [Description("GannAngle")] GannAngle = 157,
        [Description("GannLine")] GannLine = 158, [Description("Gann_Box")] Gann_Box = 159, [Description("HLS")] HLS = 160,
        [Description("HorzLineType")] HorzLineType = 161, [Description("IntelAndPitchforkTool")] IntelAndPitchforkTool = 162, [Description("Line")] Line = 163,
        [Description("LongPriority_Arrow")] LongPriority_Arrow = 164, [Description("OpenHighLow")] OpenHighLow = 165, [Description("PExt")] PExt = 166,
        [Description("Parallel_Line")] Parallel_Line = 167, [Description("Path")] Path = 168, [Description("PriceLabel")] PriceLabel = 169,
        [Description("Profit")] Profit = 170, [Description("PtoPExt")] PtoPExt = 171, [Description("Quad_Lines")] Quad_Lines = 172,
        [Description("RaffRegression")] RaffRegression = 173, [Description("Raff_First")] Raff_First = 174, [Description("Raff_Regression")] Raff_Regression = 175,
        [Description("Ray")] Ray = 176, [Description("Regression_Line")] Regression_Line = 177, [Description("Resistance_Line")] Resistance_Line = 178,
        [Description("Ret_Line")] Ret_Line = 179, [Description("Retracement")] Retracement = 180, [Description("Retracement_Line")] Retracement_Line = 181,
        [Description("Segment_Line")] Segment_Line = 182, [Description("Sell_Zone")] Sell_Zone = 183, [Description("ShortPriority_arrow")] ShortPriority_arrow = 184,
        [Description("SimpleLineType")] SimpleLineType = 185, [Description("SimpleLine_Type")] SimpleLine_Type = 186, [Description("Speed_LinesP")] Speed_LinesP = 187,
        [Description("Super_Bands")] Super_Bands = 188, [Description("Support_Line")] Support_Line = 189, [Description("Text_Box")] Text_Box = 190,
        [Description("TimePeriodsRatio")] TimePeriodsRatio = 191, [Description("TimeSquare")] TimeSquare = 192, [Description("Triangle")] Triangle = 193,
        [Description("UserDefChannel")] UserDefChannel = 194, [Description("VertLineType")] VertLineType = 195, [Description("fan")] fan = 196,
        [Description("fibpitchfork")] fibpitchfork = 197, [Description("off")] off = 198, [Description("pitchfork")] pitchfork = 199
    }
    #endregion

    #region Studies and charts
    /// <summary>
    /// How a study's output is drawn (TStudyDefinitionRecord.OutputType). None (0) marks "no type
    /// chosen", as the study dialog reads a stored 0; Line (1) is the dialog's default choice, and
    /// HighLow is 10, the type Parabolic SAR is given.
    /// </summary>
    internal enum chartTypes1
    {
        None = 0,
        Line,
        StepLine,
        Bar,
        CandleStick,
        BarCandles,
        BarLine,
        BarStepLine,
        BarClose,
        BarTriangle,
        HighLow,
        Tick,
        ColoredVolumeChart,
        VolumeIndicator
    }

    /// <summary>
    /// One sub-study of a loaded strategy file; isComputed is set once its output is worked out.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TSubStudyDefinitionRecord
    {
        public TStudyDefinitionRecord SubStudy;
        public bool isComputed;
    }

    /// <summary>
    /// One pane of a chart: the plot area, its vertical scale and the studies drawn in it.
    /// </summary>
    internal class Subgraph
    {
        public Rectangle PlotArea;
        public int Top;
        public int LabelLength;
        public float VerticalScaleTop;
        public float VerticalScaleBottom;
        public float ScaleDivision;
        public float YSpace;
        public int StudyCnt;
        public List<int> SubgraphSNo = new List<int>();
        public bool isAssigned;
        public bool isVisible;
    }

    /// <summary>
    /// The chart's drawing surface: a panel painted through a back buffer, so it does not flicker.
    /// </summary>
    public class DoubleBufferPanel : Panel
    {
        public DoubleBufferPanel()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }
    }
    #endregion

    #region Strategies
    /// <summary>
    /// A revision of a trade's stop loss: the bar, its date and the stop.
    /// </summary>
    public struct StopLossRevisedRec
    {
        public int Bar;
        public int Dtm;
        public float SLValue;

        public StopLossRevisedRec(int bar, int dtm, float slValue)
        {
            Bar = bar;
            Dtm = dtm;
            SLValue = slValue;
        }
    }

    /// <summary>
    /// One trade of a strategy back-test. TradeType 0 is long, 1 short; Reason holds
    /// ReasonLength characters. Setting StopLoss adds the revision to SLRevisedHistory (a second
    /// revision on the same bar replaces the first) and makes its stop the current one
    /// (CurrStopLoss).
    /// </summary>
    public struct StrategySignalRecords
    {
        public int TradeNo;
        public byte TradeType;
        public int EntryDate;
        public int ExitDate;
        public float EntryRate;
        public float ExitRate;
        public float EntryStop;
        public float CurrStopLoss;
        public float HighOfTrade;
        public float LowOfTrade;
        public int Qty;
        public byte ReasonLength;
        public char[] Reason;
        public int StartBarofTrade;
        public int EndBarofTrade;
        public StopLossRevisedRec[] SLRevisedHistory;

        public StopLossRevisedRec StopLoss
        {
            get { return SLRevisedHistory == null ? default(StopLossRevisedRec) : SLRevisedHistory[SLRevisedHistory.Length - 1]; }
            set
            {
                if (SLRevisedHistory == null)
                    SLRevisedHistory = new StopLossRevisedRec[0];
                int count = SLRevisedHistory.Length;
                if (count == 0 || SLRevisedHistory[count - 1].Bar != value.Bar)
                    Array.Resize(ref SLRevisedHistory, count + 1);
                SLRevisedHistory[SLRevisedHistory.Length - 1] = value;
                CurrStopLoss = value.SLValue;
            }
        }
    }

    internal enum TThreadStates
    {
        Suspended,
        Running
    }

    /// <summary>
    /// Hands an optimisation pool's result back to the form that runs it.
    /// </summary>
    internal delegate void ThreadTerminationReplyDelegate(ProSummaryRec Result, ThreadingForOptimisation Sender);

    /// <summary>
    /// Which list a trade guide signal is checked against: the end-of-day one or the shifting one.
    /// </summary>
    internal enum StudyCheckMode
    {
        EOD,
        Shifting
    }
    #endregion

    #region Network
    /// <summary>
    /// Settings shared by the network links.
    /// </summary>
    internal static class CommonHelper
    {
        /// <summary>
        /// The runtime licence the IP-port components are given. No key is held: a component
        /// then looks for a saved licence of its own, and refuses to work without one.
        /// </summary>
        internal static readonly string OneIpLiteKey = string.Empty;
    }
    #endregion
}
