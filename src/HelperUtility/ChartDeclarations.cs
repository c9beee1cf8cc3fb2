using System;

namespace HelperUtility
{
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
    /// list (a study's own output is numbered from its study number plus four).
    /// </summary>
    internal enum TOrionDataSources
    {
        odsNone,
        odsClosePrice,
        odsOpenPrice,
        odsHighPrice,
        odsLowPrice,
        odsMedianPrice,
        odsOHLC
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
}
