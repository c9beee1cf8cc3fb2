using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace HelperUtility
{
    /// <summary>
    /// The studies of TNewStudies, one a number, under the name declared first for that number.
    /// A study the code also names otherwise (Band_Boll, Bollinger_Bands for Band_Bollinger)
    /// carries the same number, and Enum.GetValues lists it once a name while ToString picks any.
    /// </summary>
    internal static class StudyList
    {
        private static readonly Dictionary<TNewStudies, string> names = new Dictionary<TNewStudies, string>();
        internal static readonly TNewStudies[] Values;

        static StudyList()
        {
            foreach (FieldInfo field in typeof(TNewStudies).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (!names.ContainsKey((TNewStudies)field.GetValue(null)))
                    names.Add((TNewStudies)field.GetValue(null), field.Name);
            }
            Values = names.Keys.ToArray();
        }

        internal static string Name(TNewStudies study)
        {
            string name;
            return names.TryGetValue(study, out name) ? name : study.ToString();
        }
    }

    /// <summary>
    /// Texts of the chart's data window. The sources ship no resources for them: as with the other
    /// resources, each reads as its own name.
    /// </summary>
    internal static class StrRes
    {
        internal const string Avg = "Avg";
        internal const string CC = "CC";
        internal const string Colon = "Colon";
        internal const string HC = "HC";
        internal const string HH_mm_ss = "HH_mm_ss";
        internal const string LC = "LC";
        internal const string NdNa = "NdNa";
        internal const string OC = "OC";
        internal const string OutputSeparator = "OutputSeparator";
        internal const string Qty = "Qty";
        internal const string RecordSuffix = "RecordSuffix";
        internal const string S1 = "S1";
        internal const string S2 = "S2";
        internal const string Sharpe = "Sharpe";
        internal const string Slash = "Slash";
        internal const string Sortino = "Sortino";
        internal const string Target = "Target";
        internal const string TargetMeasure = "TargetMeasure";
        internal const string Underline2 = "Underline2";
        internal const string _Signal1 = "_Signal1";
        internal const string _dd_MMM_yyyy = "_dd_MMM_yyyy";
        internal const string _dd_MMM_yyyy_HH_mm = "_dd_MMM_yyyy_HH_mm";
        internal const string minus = "minus";
        internal const string plus = "plus";
    }

    /// <summary>
    /// The chart's settings file, its keys and its date formats; each reads as its own name.
    /// </summary>
    internal static class ChartNewResources
    {
        internal const string Chart = "Chart";
        internal const string ChartType = "ChartType";
        internal const string MMM = "MMM";
        internal const string Settings = "Settings";
        internal const string VolumeType = "VolumeType";
        internal const string ddMMMyyyy = "ddMMMyyyy";
    }

    /// <summary>
    /// The separator between the parts of a date label, and the two-digit day format.
    /// </summary>
    internal static class ChartConstants
    {
        internal const string space = " ";
        internal const string d2 = "d2";
    }

    internal static class AnalysisConstants
    {
        /// <summary>
        /// The average types of Studies.CalculateAvg, in the order of the study dialog's average
        /// type list.
        /// </summary>
        internal enum AverageType : byte
        {
            SMA,
            EMA,
            WMA,
            Vidya,
            Wilders
        }
    }

    /// <summary>
    /// Which signals a signal-to-rate study follows, in the order of the dialog's list.
    /// </summary>
    internal enum Actions : ushort
    {
        Buy,
        Sell,
        Both
    }

    /// <summary>
    /// Long raises the rate by the slippage, Short lowers it (as SlipType 1 and 2 do).
    /// </summary>
    internal enum SlippageTypes : ushort
    {
        Long = 1,
        Short = 2
    }

    /// <summary>
    /// The price inputs of a study, numbered as the first entries of the study dialog's input
    /// list (from 5 on, an input is the output of study input - 4).
    /// </summary>
    internal enum TOrionDataSources
    {
        odsNone,
        odsClosePrice,
        odsOpenPrice,
        odsHighPrice,
        odsLowPrice,
        // Not in the dialog's list: numbered below it, so never taken for a study's output.
        odsMedianPrice = -1,
        odsOHLC = -2
    }

    /// <summary>
    /// The calendar distance from an earlier date to a later one, in whole years and the months
    /// left over (a later second date gives negative values).
    /// </summary>
    internal class DateDifference
    {
        internal int Years { get; private set; }
        internal int Months { get; private set; }

        internal DateDifference(DateTime later, DateTime earlier)
        {
            int months = (later.Year - earlier.Year) * 12 + later.Month - earlier.Month;
            if (months > 0 && later.Day < earlier.Day)
                months--;
            else if (months < 0 && later.Day > earlier.Day)
                months++;
            Years = months / 12;
            Months = months % 12;
        }
    }

    /// <summary>
    /// The language texts of the chart tool box; as with the other resources, each reads as its
    /// own name.
    /// </summary>
    internal static class Recover_Orion_RecoverPro_Language
    {
        internal const string Mark__WSS_ = "Mark__WSS_";
    }

    /// <summary>
    /// The session's named texts (labels of the study dialog). Their table is not in the sources:
    /// a key reads as itself.
    /// </summary>
    internal static class Session
    {
        internal static string Value(string key)
        {
            return key;
        }
    }

    /// <summary>
    /// A description read through the numbered texts (StringResources.Strings), so that an enum
    /// member can carry the same name the code compares it with.
    /// </summary>
    internal sealed class TextIdDescriptionAttribute : DescriptionAttribute
    {
        internal TextIdDescriptionAttribute(int id) : base(StringResources.Strings.Get(id))
        {
        }
    }

    /// <summary>
    /// The drawing tools of the chart settings, by their slot in Constants.ToolDefaults; each
    /// carries the tool name that ChartSettings.GivePosofTool(string) gives that slot.
    /// </summary>
    internal enum TnewTools
    {
        [TextIdDescription(31648)] Tool31648 = 0,
        [TextIdDescription(31670)] Tool31670 = 1,
        [TextIdDescription(31696)] Tool31696 = 2,
        [TextIdDescription(31738)] Tool31738 = 3,
        [TextIdDescription(31772)] Tool31772 = 4,
        [TextIdDescription(31810)] Tool31810 = 5,
        [TextIdDescription(31852)] Tool31852 = 6,
        [TextIdDescription(31890)] Tool31890 = 7,
        [TextIdDescription(31908)] Tool31908 = 8,
        [TextIdDescription(31928)] Tool31928 = 9,
        [TextIdDescription(31614)] Tool31614 = 10,
        [TextIdDescription(31954)] Tool31954 = 11,
        [TextIdDescription(31976)] Tool31976 = 12,
        [TextIdDescription(32000)] Tool32000 = 13,
        [TextIdDescription(32030)] Tool32030 = 14,
        [TextIdDescription(32046)] Tool32046 = 15,
        [TextIdDescription(32068)] Tool32068 = 16,
        [TextIdDescription(32130)] Tool32130 = 17,
        [TextIdDescription(32160)] Tool32160 = 18,
        [TextIdDescription(32096)] Tool32096 = 19
    }

    // The output types the study dialog offers for each kind of study output
    // (AddOutPutToInputTypeGrid: 1 conditions, 2 signals, 3 signal rates, 4 highest and lowest
    // rates, 5 strategies). Members carry chartTypes1 names, numbered from 1 in the dialog's order.
    // A strategy's lines are drawn as its trades (DrawTradeMarkers, for ColoredVolumeChart).
    internal enum ConditionsType { Line = 1, StepLine, Bar, CandleStick, BarCandles, BarLine, BarStepLine, BarClose, BarTriangle, HighLow, Tick, ColoredVolumeChart, VolumeIndicator }
    internal enum Signals { Line = 1, StepLine, Bar, CandleStick, BarCandles, BarLine, BarStepLine, BarClose, BarTriangle, HighLow, Tick, ColoredVolumeChart, VolumeIndicator }
    internal enum SignalRate { Line = 1, StepLine, Bar, CandleStick, BarCandles, BarLine, BarStepLine, BarClose, BarTriangle, HighLow, Tick, ColoredVolumeChart, VolumeIndicator }
    internal enum Highest { Line = 1, StepLine, Bar, CandleStick, BarCandles, BarLine, BarStepLine, BarClose, BarTriangle, HighLow, Tick, ColoredVolumeChart, VolumeIndicator }
    internal enum Strategy { ColoredVolumeChart = 1 }
}
