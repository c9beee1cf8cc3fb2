using System;
using System.Collections.Generic;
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
    /// The drawing tools. A tool's value is the one-character id saved as DrawingTools.ToolId.
    /// </summary>
    internal enum TnewToolsValues
    {
        None = 0,
        AndrewPitchFork, Andrew_Pitch, Andrew_Pitchfork, Arrow, ArrowHeadingTool, ArrowLine, Arrow_Down, Arrow_Line,
        Arrow_Line2, Arrow_Line_Down, Arrow_Up, Box, BoxRetracement, Buy_Zone, Channel, ChannelLine, ChannelType, Circle,
        Cycle_Lines, DateRange, Date_Range, Delete, Diff_Lines, DifferenceTool, Difference_Line, Difference_Tool, DrawText,
        Ellipse, EqudisChannel, ExtendedLine, Extended_Ray, Extension, Fair_Band, FibExpansion, FibRetracement,
        Fib_Expansion, Fib_Retracement, Fibo_Arc, Fibo_Fan, Fibo_Retracement, Fibonacci_Channel, Fibonacci_Time_Cycle,
        Fibonacci_Timezone, FibonnaciFan, FreeHandDrawCurve, FreeHandDrawLine, GannAngle, GannLine, Gann_Box, Gann_Fan, HLS,
        HorizontalLine, Horizontal_Line, HorzLineType, IntelAndPitchforkTool, Line, LongPriority_Arrow, Normal_Line,
        OpenHighLow, PExt, Parallel_Line, Path, PriceLabel, Price_Extension, Price_Retracement, Profit, PtoPExt, Quad_Lines,
        RaffRegression, Raff_First, Raff_Regression, Ray, Rectangle, Regression_Line, Resistance_Band, Resistance_Line,
        Ret_Line, Retracement, Retracement_Line, Retracements, Risk_Rew_Long, Risk_Rew_Short, Risk_Reward_Long, Segment_Line,
        Sell_Zone, ShortPriority_arrow, SimpleLineType, SimpleLine_Type, Speed_Lines, Speed_LinesP, Super_Bands,
        Support_Band, Support_Line, Text_Box, TimeCycles, TimePeriodsRatio, TimeSquare, Tline, TrendLine, TrendLines,
        Trend_Line, Trendline, Triangle, UserDefChannel, VertLineType, Vert_Line, Vertical, Vertical_Line, Vertical_line,
        andrewspitchfork, fan, fibpitchfork, fibretracement, off, pitchfork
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
