/*
 * Builds the caption shown for one study on the chart from the study's numeric kind and its slot
 * in the Studies collection. The number is cast to TNewStudies and a single switch picks the
 * caption. When the shared ShowStudyParam flag is set, most branches append a comma-separated list
 * of that study's settings. These are read from the sub-records of Studies[StudyNo] and turned
 * into text by GetSubgraphLabel, GetScaleLabel, GetLineStyleLabel, GetTimeframeLabel,
 * MakeStudyDesc or Convert.ToString. Some names are literals and others are fetched by numeric key
 * from StringResources.Strings.Get. A kind with no matching case yields null.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing;

namespace HelperUtility
{
    partial class FrmChartNew : DockContent
    {

        /// <summary>
        /// NoInlining stops the JIT from folding this method into its callers, so it always runs as
        /// its own call frame. The method assigns no fields itself. It only reads ShowStudyParam
        /// and the Studies collection and passes values on to the label helpers, so its output
        /// changes only when those fields, the helper results or the current culture change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetLockedstudyDesc(int UID, int StudyNo)
        {
            // Result stays null unless a case assigns it. A UID that matches no listed name, or a
            // Trend_Breakout or Trend_Breakdown study with an InputCount outside 0 to 10, returns
            // null. Callers that concatenate, measure or compare the caption must allow for that.
            string Result = null;
            // s is scratch text used by a few cases (Spread, Non_Directional_Price_Range,
            // Two_Day_Fade, Z_Score, Ratio, Product, Covariance, the three Fibonacci tools and
            // RSquared) to build the inner list before wrapping it. Each of those cases assigns s
            // before reading it, so nothing carries over between branches or calls.
            string s = null;

            // Casting an int to the enum never throws. Any integer becomes a TNewStudies value,
            // named or not, and only values equal to a listed member reach a branch. Every other
            // value falls through the switch without a default.
            switch ((TNewStudies)UID)
            {
                // Most cases follow one shape: with the flag on, a name, an opening bracket,
                // settings joined by bare commas with no spaces, and a closing bracket; with it
                // off, the plain name. Whether a space comes before the bracket depends on each
                // literal, so the caption format is not uniform.
                case TNewStudies.Stochastic:
                    // The settings are listed as input label, KPeriod, DPeriod, KSlow in that
                    // order. Example: if GetSubgraphLabel returns "L1" and the periods are 14, 3
                    // and 3, Result is "Stochastic (L1,14,3,3)", with a space before the bracket
                    // because the first literal ends in one.
                    if (ShowStudyParam) { Result = "Stochastic " + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].Stoch.KPeriod) + "," + Convert.ToString(Studies[StudyNo].Stoch.DPeriod) + "," + Convert.ToString(Studies[StudyNo].Stoch.KSlow) + ")"; } else { Result = "Stochastic"; }
                    break;
                case TNewStudies.Average_True_Range:
                    // The smoothing kind in SMA.AvgPeriodType is turned into text by GetScaleLabel
                    // before the numeric period. Example: label "L1", scale text "T" and period 10
                    // give "Average True Range (L1,T,10)".
                    if (ShowStudyParam) { Result = "Average True Range " + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].SMA.AvgPeriodType) + "," + Convert.ToString(Studies[StudyNo].SMA.AvgPeriod) + ")"; } else { Result = "Average True Range"; }
                    break;
                case TNewStudies.Disparity:
                    // Only the SMA period follows the label, and there is no space before the
                    // bracket. Example: period 20 gives "Disparity(L1,20)".
                    if (ShowStudyParam) { Result = "Disparity" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].SMA.AvgPeriod) + ")"; } else { Result = "Disparity"; }
                    break;
                case TNewStudies.True_Range:
                    // The period comes from Per.Value2 rather than from the SMA record, so for
                    // this kind the second Per slot holds the look-back length.
                    if (ShowStudyParam) { Result = "True Range" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].Per.Value2) + ")"; } else { Result = "True Range"; }
                    break;
                case TNewStudies.NATR:
                    // Same layout as True_Range, with the period read from Per.Value2. Example:
                    // period 14 gives "Normalized Average True Range(L1,14)".
                    if (ShowStudyParam) { Result = "Normalized Average True Range" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].Per.Value2) + ")"; } else { Result = "Normalized Average True Range"; }
                    break;
                case TNewStudies.VMA:
                    // No flag check: the plain name is returned even when ShowStudyParam is true,
                    // and Studies is not read.
                    Result = "Variable Moving Average";
                    break;
                case TNewStudies.MACD:
                    // Five items: the input label, the short period's scale text and length, then
                    // the long period's scale text and length. The signal average is not shown
                    // here. Example: "MACD(L1,S,12,S,26)".
                    if (ShowStudyParam) { Result = "MACD" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].MACD.ShortPeriodType) + "," + Convert.ToString(Studies[StudyNo].MACD.ShortPeriod) + "," + GetScaleLabel(Studies[StudyNo].MACD.LongPeriodType) + "," + Convert.ToString(Studies[StudyNo].MACD.LongPeriod) + ")"; } else { Result = "MACD"; }
                    break;
                case TNewStudies.MACD_Histogram:
                    // Seven items: the five MACD items plus the average's scale text and length
                    // from AvgPeriodType and AvgPeriod. Example: "MacD
                    // Histogram(L1,S,12,S,26,S,9)".
                    if (ShowStudyParam) { Result = "MacD Histogram" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].MACD.ShortPeriodType) + "," + Convert.ToString(Studies[StudyNo].MACD.ShortPeriod) + "," + GetScaleLabel(Studies[StudyNo].MACD.LongPeriodType) + "," + Convert.ToString(Studies[StudyNo].MACD.LongPeriod) + "," + GetScaleLabel(Studies[StudyNo].MACD.AvgPeriodType) + "," + Convert.ToString(Studies[StudyNo].MACD.AvgPeriod) + ")"; } else { Result = "MacD Histogram"; }
                    break;
                case TNewStudies.SMI:
                    // Only SMA.AvgPeriod follows the label, as in Disparity.
                    if (ShowStudyParam) { Result = "Stochastic Momentum Index" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].SMA.AvgPeriod) + ")"; } else { Result = "Stochastic Momentum Index"; }
                    break;
                case TNewStudies.Stochastic_Full:
                    // The order here is DType text, DPeriod, KPeriod, then the OB2 value. D comes
                    // before K, which is the reverse of the plain Stochastic case. Example:
                    // "Stochastic Full(L1,T,3,14,80)" when OB2 is 80.
                    if (ShowStudyParam) { Result = "Stochastic Full" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].Stoch.DType) + "," + Convert.ToString(Studies[StudyNo].Stoch.DPeriod) + "," + Convert.ToString(Studies[StudyNo].Stoch.KPeriod) + "," + Convert.ToString(Studies[StudyNo].Stoch.OB2) + ")"; } else { Result = "Stochastic Full"; }
                    break;
                case TNewStudies.Stochastic_Slow:
                    // Shares its first four items with Stochastic_Full but ends with KSlow instead
                    // of OB2.
                    if (ShowStudyParam) { Result = "Stochastic Slow" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].Stoch.DType) + "," + Convert.ToString(Studies[StudyNo].Stoch.DPeriod) + "," + Convert.ToString(Studies[StudyNo].Stoch.KPeriod) + "," + Convert.ToString(Studies[StudyNo].Stoch.KSlow) + ")"; } else { Result = "Stochastic Slow"; }
                    break;
                case TNewStudies.Stochastic_Fast:
                    // Stops after KPeriod, so the caption holds four items: label, DType text,
                    // DPeriod and KPeriod.
                    if (ShowStudyParam) { Result = "Stochastic Fast" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].Stoch.DType) + "," + Convert.ToString(Studies[StudyNo].Stoch.DPeriod) + "," + Convert.ToString(Studies[StudyNo].Stoch.KPeriod) + ")"; } else { Result = "Stochastic Fast"; }
                    break;
                case TNewStudies.Bollinger_Bands:
                    // Average type text, period and StdDev follow the label. Convert.ToString
                    // formats numbers with the current culture, so the digits of a fractional
                    // StdDev use that culture's decimal mark. Example: "Bollinger
                    // Bands(L1,T,20,2)".
                    if (ShowStudyParam) { Result = "Bollinger Bands" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].BBand.AvgPeriodType) + "," + Convert.ToString(Studies[StudyNo].BBand.AvgPeriod) + "," + Convert.ToString(Studies[StudyNo].BBand.StdDev) + ")"; } else { Result = "Bollinger Bands"; }
                    break;
                case TNewStudies.Bollinger_Bands_Width:
                    // Two input labels and the numeric Gen.Value3 form the list, with no period
                    // taken from the BBand record.
                    if (ShowStudyParam) { Result = "Bollinger Bands Width" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Convert.ToString(Studies[StudyNo].Gen.Value3) + ")"; } else { Result = "Bollinger Bands Width"; }
                    break;
                case TNewStudies.ROC:
                    // Seven items: three input labels, Gen.Period turned into text by
                    // GetScaleLabel, then Gen.Value1, Value2 and Value3 as numbers.
                    if (ShowStudyParam) { Result = "Rate of Change" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetScaleLabel(Studies[StudyNo].Gen.Period) + "," + Convert.ToString(Studies[StudyNo].Gen.Value1) + "," + Convert.ToString(Studies[StudyNo].Gen.Value2) + "," + Convert.ToString(Studies[StudyNo].Gen.Value3) + ")"; } else { Result = "Rate of Change"; }
                    break;
                case TNewStudies.Bollinger_Bands_Ratio:
                    // Unlike Bollinger_Bands, no average-type text is shown: just label, AvgPeriod
                    // and StdDev.
                    if (ShowStudyParam) { Result = "Bollinger Bands %B" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].BBand.AvgPeriod) + "," + Convert.ToString(Studies[StudyNo].BBand.StdDev) + ")"; } else { Result = "Bollinger Bands %B"; }
                    break;
                case TNewStudies.Chande_Momentum_Oscillator:
                    // The literal ends with a space, so the result reads "Chande Momentum
                    // Oscillator (L1,14)" for a period of 14.
                    if (ShowStudyParam) { Result = "Chande Momentum Oscillator " + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].SMA.AvgPeriod) + ")"; } else { Result = "Chande Momentum Oscillator"; }
                    break;
                case TNewStudies.Trend_Strength:
                    // The caption comes from the resource table by key and ignores the flag, so
                    // Studies is not read.
                    Result = StringResources.Strings.Get(80474);
                    break;
                case TNewStudies.Spread:
                    // The code adds only the closing bracket after s ("L1,L2"), so any opening
                    // bracket must be part of the looked-up prefix. The plain name uses a
                    // different key from the prefix.
                    if (ShowStudyParam) { s = GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2); Result = StringResources.Strings.Get(70614) + s + ")"; } else { Result = StringResources.Strings.Get(70586); }
                    break;
                case TNewStudies.Accumulation_Distribution_Line:
                    // Gen.Price is printed as a number and Gen.Value3 is passed through
                    // GetLineStyleLabel. Both branches return the literal exactly as written, so
                    // any code comparing against this caption must match it character for
                    // character.
                    if (ShowStudyParam) { Result = "AccumulatioN Distribution Line" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].Gen.Price) + "," + GetLineStyleLabel(Studies[StudyNo].Gen.Value3) + ")"; } else { Result = "AccumulatioN Distribution Line"; }
                    break;
                case TNewStudies.Chaikin_Money_Flow:
                    // Same tail as the Accumulation case (price, then line-style text), preceded
                    // by two input labels.
                    if (ShowStudyParam) { Result = "Chaikin MonEy FloW" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Convert.ToString(Studies[StudyNo].Gen.Price) + "," + GetLineStyleLabel(Studies[StudyNo].Gen.Value3) + ")"; } else { Result = "Chaikin MonEy FloW"; }
                    break;
                case TNewStudies.Price_Channel:
                    // A resource prefix is followed directly by the label, Gen.Price and the
                    // line-style text of Gen.Value3, with no comma or bracket added before the
                    // first label.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(70748) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].Gen.Price) + "," + GetLineStyleLabel(Studies[StudyNo].Gen.Value3) + ")"; } else { Result = StringResources.Strings.Get(70724); }
                    break;
                case TNewStudies.Ratio_Channel:
                    // Same as Price_Channel with a second input label inserted after the first.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(70796) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Convert.ToString(Studies[StudyNo].Gen.Price) + "," + GetLineStyleLabel(Studies[StudyNo].Gen.Value3) + ")"; } else { Result = StringResources.Strings.Get(70774); }
                    break;
                case TNewStudies.Price_Envelope:
                    // Like Price_Channel but with Gen.Value2 printed between the price and the
                    // line-style text, making four items.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(70844) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].Gen.Price) + "," + Convert.ToString(Studies[StudyNo].Gen.Value2) + "," + GetLineStyleLabel(Studies[StudyNo].Gen.Value3) + ")"; } else { Result = StringResources.Strings.Get(70820); }
                    break;
                case TNewStudies.Relative_Strength_Comparison:
                    // Two input labels only, between a resource prefix and a literal closing
                    // bracket.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(70892) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + ")"; } else { Result = StringResources.Strings.Get(70870); }
                    break;
                case TNewStudies.RSI:
                    // The period is read from Per.Value2, as in True_Range and Linear_Regression.
                    if (ShowStudyParam) { Result = "Relative Strength Index" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].Per.Value2) + ")"; } else { Result = "Relative Strength Index"; }
                    break;
                case TNewStudies.Correlation:
                    // Two labels between a resource prefix and ")"; the plain name comes from a
                    // separate key.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(70992) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + ")"; } else { Result = StringResources.Strings.Get(70966); }
                    break;
                case TNewStudies.Linear_Regression:
                    // Label and Per.Value2, e.g. "Linear Regression(L1,20)".
                    if (ShowStudyParam) { Result = "Linear Regression" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].Per.Value2) + ")"; } else { Result = "Linear Regression"; }
                    break;
                case TNewStudies.Linear_Regression_Crossover:
                    // Here the first item is Per.Value1 passed to GetSubgraphLabel instead of
                    // InputRec.Input1. The first Per slot is treated as an input reference for
                    // this kind, while Per.Value2 stays a number.
                    if (ShowStudyParam) { Result = "Linear Regression Crossover" + "(" + GetSubgraphLabel(Studies[StudyNo].Per.Value1) + "," + Convert.ToString(Studies[StudyNo].Per.Value2) + ")"; } else { Result = "Linear Regression Crossover"; }
                    break;
                case TNewStudies.Linear_Regression_Slope:
                    // Same fields as Linear_Regression_Crossover: Per.Value1 as a label and
                    // Per.Value2 as a number, after a resource prefix.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(71132) + GetSubgraphLabel(Studies[StudyNo].Per.Value1) + "," + Convert.ToString(Studies[StudyNo].Per.Value2) + ")"; } else { Result = StringResources.Strings.Get(71112); }
                    break;
                case TNewStudies.Chaikin_Oscillator:
                    // This case and the next five show only the first input label, e.g. "Chaikin
                    // Oscillator(L1)".
                    if (ShowStudyParam) { Result = "Chaikin Oscillator" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ")"; } else { Result = "Chaikin Oscillator"; }
                    break;
                case TNewStudies.Price_Oscillator:
                    if (ShowStudyParam) { Result = "Price Oscillator" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ")"; } else { Result = "Price Oscillator"; }
                    break;
                case TNewStudies.Known_Probabilities:
                    if (ShowStudyParam) { Result = "Known Probabilities" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ")"; } else { Result = "Known Probabilities"; }
                    break;
                case TNewStudies.CRaBS:
                    if (ShowStudyParam) { Result = "CRaBS" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ")"; } else { Result = "CRaBS"; }
                    break;
                case TNewStudies.Dispersion_Trading:
                    if (ShowStudyParam) { Result = "Dispersion Trading" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ")"; } else { Result = "Dispersion Trading"; }
                    break;
                case TNewStudies.External_Index:
                    if (ShowStudyParam) { Result = "External Index" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ")"; } else { Result = "External Index"; }
                    break;
                case TNewStudies.Pair_Channel:
                    // Same four-item layout as Ratio_Channel: two labels, Gen.Price, then the
                    // line-style text of Gen.Value3.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(71674) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Convert.ToString(Studies[StudyNo].Gen.Price) + "," + GetLineStyleLabel(Studies[StudyNo].Gen.Value3) + ")"; } else { Result = StringResources.Strings.Get(71640); }
                    break;
                case TNewStudies.Pair_Envelope:
                    // Identical field list to Pair_Channel; only the resource keys differ.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(71744) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Convert.ToString(Studies[StudyNo].Gen.Price) + "," + GetLineStyleLabel(Studies[StudyNo].Gen.Value3) + ")"; } else { Result = StringResources.Strings.Get(71710); }
                    break;
                case TNewStudies.Entry_Probabilities:
                    if (ShowStudyParam) { Result = "Entry Probabilities" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ")"; } else { Result = "Entry Probabilities"; }
                    break;
                case TNewStudies.Exit_Probabilities:
                    // Single label after a resource prefix. The plain name uses its own key.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(71270) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ")"; } else { Result = StringResources.Strings.Get(71252); }
                    break;
                case TNewStudies.Open_Price:
                    // The Open_Price and High_Low_Price captions are fixed resource strings
                    // returned whatever the flag says.
                    Result = StringResources.Strings.Get(40712);
                    break;
                case TNewStudies.High_Low_Price:
                    Result = StringResources.Strings.Get(40738);
                    break;
                case TNewStudies.Difference:
                    // Two labels after a resource prefix, closed with a literal bracket.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(71804) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + ")"; } else { Result = StringResources.Strings.Get(71780); }
                    break;
                case TNewStudies.Known_Regressions:
                    if (ShowStudyParam) { Result = "Known Regressions" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ")"; } else { Result = "Known Regressions"; }
                    break;
                case TNewStudies.Relative_Value_Probabilities:
                    if (ShowStudyParam) { Result = "Relative Value Probabilities" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ")"; } else { Result = "Relative Value Probabilities"; }
                    break;
                case TNewStudies.Non_Directional_Price_Range:
                    // s holds "L1,L2" and is wrapped after a literal that ends in a space, giving
                    // "Non-Directional Price Range (L1,L2)".
                    if (ShowStudyParam) { s = GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2); Result = "Non-Directional Price Range " + "(" + s + ")"; } else { Result = "Non-Directional Price Range"; }
                    break;
                case TNewStudies.Two_Day_Fade:
                    // Built the same way as the previous case: "Two Day Fade (L1,L2)".
                    if (ShowStudyParam) { s = GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2); Result = "Two Day Fade " + "(" + s + ")"; } else { Result = "Two Day Fade"; }
                    break;
                case TNewStudies.Relative_Performance:
                    // Two labels between a resource prefix and ")".
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(72066) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + ")"; } else { Result = StringResources.Strings.Get(72038); }
                    break;
                case TNewStudies.Volume_Money_Flow_Index:
                    // This case, Chande_Proportioned_Distribution and Pivot share the
                    // label-plus-SMA.AvgPeriod layout, e.g. "Pivot Point(L1,5)".
                    if (ShowStudyParam) { Result = "Volume Money Flow Index" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].SMA.AvgPeriod) + ")"; } else { Result = "Volume Money Flow Index"; }
                    break;
                case TNewStudies.Chande_Proportioned_Distribution:
                    if (ShowStudyParam) { Result = "Chande Proportioned Distribution" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].SMA.AvgPeriod) + ")"; } else { Result = "Chande Proportioned Distribution"; }
                    break;
                case TNewStudies.Pivot:
                    if (ShowStudyParam) { Result = "Pivot Point" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].SMA.AvgPeriod) + ")"; } else { Result = "Pivot Point"; }
                    break;
                case TNewStudies.Percentile_Range:
                    // Per.Value1 and Per.Value2 are both printed as numbers here. This differs
                    // from Linear_Regression_Crossover, where Per.Value1 goes through
                    // GetSubgraphLabel.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(72256) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].Per.Value1) + "," + Convert.ToString(Studies[StudyNo].Per.Value2) + ")"; } else { Result = StringResources.Strings.Get(72234); }
                    break;
                case TNewStudies.Standard_Deviation:
                    // Label and SMA.AvgPeriod after a resource prefix.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(72298) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].SMA.AvgPeriod) + ")"; } else { Result = StringResources.Strings.Get(72280); }
                    break;
                case TNewStudies.Z_Score:
                    // s is built from two labels and wrapped after "Z-Score ", giving "Z-Score
                    // (L1,L2)".
                    if (ShowStudyParam) { s = GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2); Result = "Z-Score " + "(" + s + ")"; } else { Result = "Z-Score"; }
                    break;
                case TNewStudies.Cointegration:
                    // Two labels after resource key 72384. Cointegration_Ratio below reuses that
                    // same prefix key.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(72384) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + ")"; } else { Result = StringResources.Strings.Get(72360); }
                    break;
                case TNewStudies.Pair_Regression:
                    // Each input is followed by its own period: Input1, Per.Value2, Input2,
                    // Per.Value4. Example: prefix + "L1,20,L2,30)".
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(72516) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].Per.Value2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Convert.ToString(Studies[StudyNo].Per.Value4) + ")"; } else { Result = StringResources.Strings.Get(72486); }
                    break;
                case TNewStudies.Ratio:
                    // Ratio and Product build s from two labels and append it to a resource
                    // prefix, followed by ")".
                    if (ShowStudyParam) { s = GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2); Result = StringResources.Strings.Get(72578) + s + ")"; } else { Result = StringResources.Strings.Get(72550); }
                    break;
                case TNewStudies.Product:
                    if (ShowStudyParam) { s = GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2); Result = StringResources.Strings.Get(72632) + s + ")"; } else { Result = StringResources.Strings.Get(72608); }
                    break;
                case TNewStudies.Cumulative_Sum:
                    // Cumulative_Sum, Log_Return and Normalized_Price each show one label between
                    // a resource prefix and ")".
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(72686) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ")"; } else { Result = StringResources.Strings.Get(72658); }
                    break;
                case TNewStudies.Log_Return:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(72746) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ")"; } else { Result = StringResources.Strings.Get(72716); }
                    break;
                case TNewStudies.Normalized_Price:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(72812) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ")"; } else { Result = StringResources.Strings.Get(72778); }
                    break;
                case TNewStudies.Sum:
                    // Both branches use key 72878, so with the flag on the caption is the same
                    // text as the plain name followed by the two labels and ")".
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(72878) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + ")"; } else { Result = StringResources.Strings.Get(72878); }
                    break;
                case TNewStudies.Rank:
                    // Label then Per.Value2, with a different key for the plain name.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(72862) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].Per.Value2) + ")"; } else { Result = StringResources.Strings.Get(72848); }
                    break;
                case TNewStudies.Covariance:
                    // Same s-based two-label layout as Ratio and Product.
                    if (ShowStudyParam) { s = GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2); Result = StringResources.Strings.Get(72918) + s + ")"; } else { Result = StringResources.Strings.Get(72898); }
                    break;
                case TNewStudies.Price_Cloud:
                    // Ten items, Per.Value1 through Per.Value10, each passed to GetSubgraphLabel.
                    // For this kind all ten Per slots are treated like input references rather
                    // than numbers.
                    if (ShowStudyParam) { Result = "Price Cloud " + "(" + GetSubgraphLabel(Studies[StudyNo].Per.Value1) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value2) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value3) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value4) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value5) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value6) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value7) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value8) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value9) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value10) + ")"; } else { Result = "Price Cloud"; }
                    break;
                case TNewStudies.Linear_Regression_Channels:
                    // No input label: six Gen.Single values printed as numbers, e.g. "Linear
                    // Regression Channels (1,2,3,4,5,6)".
                    if (ShowStudyParam) { Result = "Linear Regression Channels " + "(" + Convert.ToString(Studies[StudyNo].Gen.Single1) + "," + Convert.ToString(Studies[StudyNo].Gen.Single2) + "," + Convert.ToString(Studies[StudyNo].Gen.Single3) + "," + Convert.ToString(Studies[StudyNo].Gen.Single4) + "," + Convert.ToString(Studies[StudyNo].Gen.Single5) + "," + Convert.ToString(Studies[StudyNo].Gen.Single6) + ")"; } else { Result = "Linear Regression Channels"; }
                    break;
                case TNewStudies.Financial_Functions:
                    // Same ten-slot layout as Price_Cloud, and Composite_Index below repeats it
                    // after a resource prefix.
                    if (ShowStudyParam) { Result = "Financial Functions" + "(" + GetSubgraphLabel(Studies[StudyNo].Per.Value1) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value2) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value3) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value4) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value5) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value6) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value7) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value8) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value9) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value10) + ")"; } else { Result = "Financial Functions"; }
                    break;
                case TNewStudies.Composite_Index:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(73088) + GetSubgraphLabel(Studies[StudyNo].Per.Value1) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value2) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value3) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value4) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value5) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value6) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value7) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value8) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value9) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value10) + ")"; } else { Result = StringResources.Strings.Get(73070); }
                    break;
                case TNewStudies.Shift:
                    // ShiftBy is read directly from the study entry rather than from a sub-record,
                    // and printed after the label.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(73134) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].ShiftBy) + ")"; } else { Result = StringResources.Strings.Get(73108); }
                    break;
                case TNewStudies.Pivot_Simple:
                    // No input label; the prefix is followed straight by SMA.AvgPeriod. With the
                    // flag off the literal "Pivot Point" is returned, the same text as the Pivot
                    // case, so the two kinds share a plain caption.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(72210) + Convert.ToString(Studies[StudyNo].SMA.AvgPeriod) + ")"; } else { Result = "Pivot Point"; }
                    break;
                case TNewStudies.Cointegration_Ratio:
                    // Reuses the Cointegration prefix key. After the label a second lookup, key
                    // 72472, ends the caption instead of a literal ")".
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(72384) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + StringResources.Strings.Get(72472); } else { Result = StringResources.Strings.Get(72410); }
                    break;
                case TNewStudies.Historical_Volatility:
                    // Historical_Volatility and Corr_Coef_r both show the label and SMA.AvgPeriod
                    // after a literal name with no space before the bracket.
                    if (ShowStudyParam) { Result = "Historical Volatility" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].SMA.AvgPeriod) + ")"; } else { Result = "Historical Volatility"; }
                    break;
                case TNewStudies.Corr_Coef_r:
                    if (ShowStudyParam) { Result = "Correlation Coefficient r" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].SMA.AvgPeriod) + ")"; } else { Result = "Correlation Coefficient r"; }
                    break;
                case TNewStudies.Parkinson_Volatility:
                    // This case and the four volatility cases after it share one layout: resource
                    // prefix, label, SMA.AvgPeriod, ")". Each uses its own pair of keys for the
                    // two branches.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(73462) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].SMA.AvgPeriod) + ")"; } else { Result = StringResources.Strings.Get(73434); }
                    break;
                case TNewStudies.Garman_Klass_Volatility:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(73524) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].SMA.AvgPeriod) + ")"; } else { Result = StringResources.Strings.Get(73492); }
                    break;
                case TNewStudies.Rogers_Satchell_Volatility:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(73592) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].SMA.AvgPeriod) + ")"; } else { Result = StringResources.Strings.Get(73558); }
                    break;
                case TNewStudies.Yang_Zhang_Volatility:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(73668) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].SMA.AvgPeriod) + ")"; } else { Result = StringResources.Strings.Get(73628); }
                    break;
                case TNewStudies.Close_To_Close_Volatility:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(73746) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].SMA.AvgPeriod) + ")"; } else { Result = StringResources.Strings.Get(73710); }
                    break;
                case TNewStudies.Fibonacci_Tool:
                    // Gen.Value2 and Gen.Value3 are OLE Automation date numbers converted by
                    // DateTime.FromOADate, which throws ArgumentException for values outside its
                    // valid range. In the "dd/MM/yyyy" custom format the "/" is replaced by the
                    // current culture's date separator.
                    if (ShowStudyParam) { s = GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + DateTime.FromOADate(Studies[StudyNo].Gen.Value2).ToString("dd/MM/yyyy") + "," + DateTime.FromOADate(Studies[StudyNo].Gen.Value3).ToString("dd/MM/yyyy"); Result = "Fibonacci Tool" + "(" + s + ")"; } else { Result = "Fibonacci Tool"; }
                    break;
                case TNewStudies.Flibonacci_Arc_Tool:
                    // Same two-date layout as Fibonacci_Tool. The caption text spells the tool
                    // name regardless of the enum member's spelling.
                    if (ShowStudyParam) { s = GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + DateTime.FromOADate(Studies[StudyNo].Gen.Value2).ToString("dd/MM/yyyy") + "," + DateTime.FromOADate(Studies[StudyNo].Gen.Value3).ToString("dd/MM/yyyy"); Result = "Fibonacci Arc Tool" + "(" + s + ")"; } else { Result = "Fibonacci Arc Tool"; }
                    break;
                case TNewStudies.Fibonacci_Retracement_Tool:
                    // Same label-and-two-dates layout as the two previous Fibonacci cases.
                    if (ShowStudyParam) { s = GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + DateTime.FromOADate(Studies[StudyNo].Gen.Value2).ToString("dd/MM/yyyy") + "," + DateTime.FromOADate(Studies[StudyNo].Gen.Value3).ToString("dd/MM/yyyy"); Result = "Fibonacci Retracement Tool" + "(" + s + ")"; } else { Result = "Fibonacci Retracement Tool"; }
                    break;
                case TNewStudies.Beta:
                    // Beta shows only SMA.AvgPeriod with no input label, e.g. "Beta(60)"; Alpha
                    // below does the same after a resource prefix.
                    if (ShowStudyParam) { Result = "Beta" + "(" + Convert.ToString(Studies[StudyNo].SMA.AvgPeriod) + ")"; } else { Result = "Beta"; }
                    break;
                case TNewStudies.Alpha:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(73396) + Convert.ToString(Studies[StudyNo].SMA.AvgPeriod) + ")"; } else { Result = StringResources.Strings.Get(73360); }
                    break;
                case TNewStudies.Ultimate_Oscillator:
                    // Three input labels and Per.Value4. Aroon, Commodity_Channel_Index and
                    // Directional_Movement below share this exact shape with their own keys.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(73896) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Convert.ToString(Studies[StudyNo].Per.Value4) + ")"; } else { Result = StringResources.Strings.Get(73886); }
                    break;
                case TNewStudies.Aroon:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(73920) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Convert.ToString(Studies[StudyNo].Per.Value4) + ")"; } else { Result = StringResources.Strings.Get(73908); }
                    break;
                case TNewStudies.Percentage_Price_Oscillator:
                    // Same five items as the MACD case (label, short scale and length, long scale
                    // and length) after a resource prefix.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(73946) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].MACD.ShortPeriodType) + "," + Convert.ToString(Studies[StudyNo].MACD.ShortPeriod) + "," + GetScaleLabel(Studies[StudyNo].MACD.LongPeriodType) + "," + Convert.ToString(Studies[StudyNo].MACD.LongPeriod) + ")"; } else { Result = StringResources.Strings.Get(73934); }
                    break;
                case TNewStudies.Price_ROC:
                    // ROC record layout: label, ROCPeriod, AvgPeriodType text, AvgPeriod.
                    // Momentum_Average and ROC_Smoothed repeat it with their own keys.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(73970) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].ROC.ROCPeriod) + "," + GetScaleLabel(Studies[StudyNo].ROC.AvgPeriodType) + "," + Convert.ToString(Studies[StudyNo].ROC.AvgPeriod) + ")"; } else { Result = StringResources.Strings.Get(73960); }
                    break;
                case TNewStudies.Commodity_Channel_Index:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(73992) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Convert.ToString(Studies[StudyNo].Per.Value4) + ")"; } else { Result = StringResources.Strings.Get(73982); }
                    break;
                case TNewStudies.Volume_Oscillator:
                    // Two labels, then only the long and average scale-and-length pairs; the MACD
                    // short fields are skipped.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(74020) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetScaleLabel(Studies[StudyNo].MACD.LongPeriodType) + "," + Convert.ToString(Studies[StudyNo].MACD.LongPeriod) + "," + GetScaleLabel(Studies[StudyNo].MACD.AvgPeriodType) + "," + Convert.ToString(Studies[StudyNo].MACD.AvgPeriod) + ")"; } else { Result = StringResources.Strings.Get(74004); }
                    break;
                case TNewStudies.Momentum_Average:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(74050) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].ROC.ROCPeriod) + "," + GetScaleLabel(Studies[StudyNo].ROC.AvgPeriodType) + "," + Convert.ToString(Studies[StudyNo].ROC.AvgPeriod) + ")"; } else { Result = StringResources.Strings.Get(74038); }
                    break;
                case TNewStudies.ROC_Smoothed:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(74076) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].ROC.ROCPeriod) + "," + GetScaleLabel(Studies[StudyNo].ROC.AvgPeriodType) + "," + Convert.ToString(Studies[StudyNo].ROC.AvgPeriod) + ")"; } else { Result = StringResources.Strings.Get(74064); }
                    break;
                case TNewStudies.Coppock_Curve:
                    // Prints MACD.AvgPeriod before MACD.LongPeriod, the reverse of the other
                    // MACD-based cases.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(74090) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].MACD.AvgPeriod) + "," + Convert.ToString(Studies[StudyNo].MACD.LongPeriod) + ")"; } else { Result = StringResources.Strings.Get(23230); }
                    break;
                case TNewStudies.Directional_Movement:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(74126) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Convert.ToString(Studies[StudyNo].Per.Value4) + ")"; } else { Result = StringResources.Strings.Get(74104); }
                    break;
                case TNewStudies.Relative_Momentum_Index:
                    // Same ROC record layout as Price_ROC.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(74160) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].ROC.ROCPeriod) + "," + GetScaleLabel(Studies[StudyNo].ROC.AvgPeriodType) + "," + Convert.ToString(Studies[StudyNo].ROC.AvgPeriod) + ")"; } else { Result = StringResources.Strings.Get(74150); }
                    break;
                case TNewStudies.Stochastic_RSI:
                    // No input label: KPeriod, KSlow, DType text, DPeriod, in that order.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(74186) + Convert.ToString(Studies[StudyNo].Stoch.KPeriod) + "," + Convert.ToString(Studies[StudyNo].Stoch.KSlow) + "," + GetScaleLabel(Studies[StudyNo].Stoch.DType) + "," + Convert.ToString(Studies[StudyNo].Stoch.DPeriod) + ")"; } else { Result = StringResources.Strings.Get(74172); }
                    break;
                case TNewStudies.Connors_RSI:
                    // No input label: ROCPeriod, RSIPeriod, AvgPeriodType text, AvgPeriod.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(74202) + Convert.ToString(Studies[StudyNo].ROC.ROCPeriod) + "," + Convert.ToString(Studies[StudyNo].ROC.RSIPeriod) + "," + GetScaleLabel(Studies[StudyNo].ROC.AvgPeriodType) + "," + Convert.ToString(Studies[StudyNo].ROC.AvgPeriod) + ")"; } else { Result = StringResources.Strings.Get(23354); }
                    break;
                case TNewStudies.RSI_Smoothed:
                    // Three items with no label: ROCPeriod, average scale text, AvgPeriod.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(74236) + Convert.ToString(Studies[StudyNo].ROC.ROCPeriod) + "," + GetScaleLabel(Studies[StudyNo].ROC.AvgPeriodType) + "," + Convert.ToString(Studies[StudyNo].ROC.AvgPeriod) + ")"; } else { Result = StringResources.Strings.Get(74214); }
                    break;
                case TNewStudies.Money_Flow_Index:
                    // Label and ROCPeriod only.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(74288) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].ROC.ROCPeriod) + ")"; } else { Result = StringResources.Strings.Get(74260); }
                    break;
                case TNewStudies.Keltner_Channel:
                    // Four input labels followed by Per.Value5 as a number.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(74328) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + Convert.ToString(Studies[StudyNo].Per.Value5) + ")"; } else { Result = StringResources.Strings.Get(74318); }
                    break;
                case TNewStudies.On_Balance_Volume:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(74350) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ")"; } else { Result = StringResources.Strings.Get(74340); }
                    break;
                case TNewStudies.Williams_Stochastic:
                    // No label: KPeriod, KSlow, DPeriod.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(74372) + Convert.ToString(Studies[StudyNo].Stoch.KPeriod) + "," + Convert.ToString(Studies[StudyNo].Stoch.KSlow) + "," + Convert.ToString(Studies[StudyNo].Stoch.DPeriod) + ")"; } else { Result = StringResources.Strings.Get(74362); }
                    break;
                case TNewStudies.Volume_MACD:
                    // Volume_MACD and Volume_MACD_Histogram print the same seven items as
                    // MACD_Histogram after their own resource prefixes.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(74398) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].MACD.ShortPeriodType) + "," + Convert.ToString(Studies[StudyNo].MACD.ShortPeriod) + "," + GetScaleLabel(Studies[StudyNo].MACD.LongPeriodType) + "," + Convert.ToString(Studies[StudyNo].MACD.LongPeriod) + "," + GetScaleLabel(Studies[StudyNo].MACD.AvgPeriodType) + "," + Convert.ToString(Studies[StudyNo].MACD.AvgPeriod) + ")"; } else { Result = StringResources.Strings.Get(74384); }
                    break;
                case TNewStudies.Volume_MACD_Histogram:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(74426) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].MACD.ShortPeriodType) + "," + Convert.ToString(Studies[StudyNo].MACD.ShortPeriod) + "," + GetScaleLabel(Studies[StudyNo].MACD.LongPeriodType) + "," + Convert.ToString(Studies[StudyNo].MACD.LongPeriod) + "," + GetScaleLabel(Studies[StudyNo].MACD.AvgPeriodType) + "," + Convert.ToString(Studies[StudyNo].MACD.AvgPeriod) + ")"; } else { Result = StringResources.Strings.Get(74414); }
                    break;
                case TNewStudies.VROC:
                    // Volume_Rate of change and Volume_Chart both print two labels and Gen.Value3.
                    if (ShowStudyParam) { Result = "Volume Rate of Change" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Convert.ToString(Studies[StudyNo].Gen.Value3) + ")"; } else { Result = "Volume Rate of Change"; }
                    break;
                case TNewStudies.Volume_Chart:
                    if (ShowStudyParam) { Result = "Volume Chart" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Convert.ToString(Studies[StudyNo].Gen.Value3) + ")"; } else { Result = "Volume Chart"; }
                    break;
                case TNewStudies.Volume_MA:
                    // The average scale text comes last, after ShortPeriod and LongPeriod, and the
                    // short and long periods have no scale text of their own.
                    if (ShowStudyParam) { Result = "Volume Moving Average" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Convert.ToString(Studies[StudyNo].MACD.ShortPeriod) + "," + Convert.ToString(Studies[StudyNo].MACD.LongPeriod) + "," + GetScaleLabel(Studies[StudyNo].MACD.AvgPeriodType) + ")"; } else { Result = "Volume Moving Average"; }
                    break;
                case TNewStudies.Trix:
                    // Three labels plus BBand.AvgPeriod and StdDev. Median_Absolute_Deviation
                    // below uses the same fields.
                    if (ShowStudyParam) { Result = "Trix" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Convert.ToString(Studies[StudyNo].BBand.AvgPeriod) + "," + Convert.ToString(Studies[StudyNo].BBand.StdDev) + ")"; } else { Result = "Trix"; }
                    break;
                case TNewStudies.Support_Resistance:
                    // Support_Resistance and Trend_Lines return fixed resource captions with no
                    // settings.
                    Result = StringResources.Strings.Get(74606);
                    break;
                case TNewStudies.Trend_Lines:
                    Result = StringResources.Strings.Get(74632);
                    break;
                case TNewStudies.Intraday_Intensity_Index:
                    // Gen.Value1 is passed to GetSubgraphLabel as a second input reference,
                    // Gen.Price is printed as a number and Gen.Value2 goes through
                    // GetTimeframeLabel. Vwap below reads the same four fields.
                    if (ShowStudyParam) { Result = "Intraday Intensity Index" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].Gen.Value1) + "," + Convert.ToString(Studies[StudyNo].Gen.Price) + "," + GetTimeframeLabel(Studies[StudyNo].Gen.Value2) + ")"; } else { Result = "Intraday Intensity Index"; }
                    break;
                case TNewStudies.Regression_Bands:
                    // Seven items: three labels, then Gen.Value1, Gen.Single1, Gen.Single2 and
                    // Gen.Value2.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(74810) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Convert.ToString(Studies[StudyNo].Gen.Value1) + "," + Convert.ToString(Studies[StudyNo].Gen.Single1) + "," + Convert.ToString(Studies[StudyNo].Gen.Single2) + "," + Convert.ToString(Studies[StudyNo].Gen.Value2) + ")"; } else { Result = StringResources.Strings.Get(74780); }
                    break;
                case TNewStudies.Vwap:
                    if (ShowStudyParam) { Result = "Volume Weighted Moving Average" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].Gen.Value1) + "," + Convert.ToString(Studies[StudyNo].Gen.Price) + "," + GetTimeframeLabel(Studies[StudyNo].Gen.Value2) + ")"; } else { Result = "Volume Weighted Moving Average"; }
                    break;
                case TNewStudies.Median_Absolute_Deviation:
                    if (ShowStudyParam) { Result = "Median Absolute Deviation" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Convert.ToString(Studies[StudyNo].BBand.AvgPeriod) + "," + Convert.ToString(Studies[StudyNo].BBand.StdDev) + ")"; } else { Result = "Median Absolute Deviation"; }
                    break;
                case TNewStudies.Seasonality:
                    // Between the label and AvgPeriod a second lookup, key 10418, is inserted in
                    // place of a literal comma.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(74854) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + StringResources.Strings.Get(10418) + Convert.ToString(Studies[StudyNo].SMA.AvgPeriod) + ")"; } else { Result = StringResources.Strings.Get(74842); }
                    break;
                case TNewStudies.Ichimoku_Cloud:
                    // Fixed literal, returned regardless of the flag.
                    Result = "IchimokU Cloud";
                    break;
                case TNewStudies.Crossover:
                    // Crossover and the three comparison cases after it share one layout: two
                    // labels and the threshold Gen.Single1.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(74902) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Convert.ToString(Studies[StudyNo].Gen.Single1) + ")"; } else { Result = StringResources.Strings.Get(74888); }
                    break;
                case TNewStudies.Crossunder:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(74940) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Convert.ToString(Studies[StudyNo].Gen.Single1) + ")"; } else { Result = StringResources.Strings.Get(74918); }
                    break;
                case TNewStudies.Greater_Than:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(74986) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Convert.ToString(Studies[StudyNo].Gen.Single1) + ")"; } else { Result = StringResources.Strings.Get(74964); }
                    break;
                case TNewStudies.Less_Than:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(75032) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Convert.ToString(Studies[StudyNo].Gen.Single1) + ")"; } else { Result = StringResources.Strings.Get(75010); }
                    break;
                case TNewStudies.Equal_To:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(75078) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Convert.ToString(Studies[StudyNo].Gen.Single1) + ")"; } else { Result = StringResources.Strings.Get(75056); }
                    break;
                case TNewStudies.Between:
                    // Between adds Gen.Single2 after Gen.Single1, giving two bounds.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(75112) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Convert.ToString(Studies[StudyNo].Gen.Single1) + "," + Convert.ToString(Studies[StudyNo].Gen.Single2) + ")"; } else { Result = StringResources.Strings.Get(75102); }
                    break;
                case TNewStudies.Trend_Breakout:
                    // The flag is tested first and the case breaks out early, so the inner switch
                    // on InputCount runs only when settings are to be shown.
                    if (!ShowStudyParam) { Result = StringResources.Strings.Get(50608); break; }
                    // InputCount n from 1 to 10 lists Input1 through Inputn. A count of 0 gives
                    // the same text as 1, and any other count matches nothing and leaves Result
                    // null. Example: InputCount 3 gives "Trend Breakout(L1,L2,L3)".
                    switch (Studies[StudyNo].InputCount)
                    {
                        // With no inputs counted, Input1 is still read and shown.
                        case 0:
                            Result = "Trend Breakout" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ")";
                            break;
                        case 1:
                            Result = "Trend Breakout" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ")";
                            break;
                        case 2:
                            Result = "Trend Breakout" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + ")";
                            break;
                        case 3:
                            Result = "Trend Breakout" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + ")";
                            break;
                        case 4:
                            Result = "Trend Breakout" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + ")";
                            break;
                        case 5:
                            Result = "Trend Breakout" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + ")";
                            break;
                        case 6:
                            Result = "Trend Breakout" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input6) + ")";
                            break;
                        case 7:
                            Result = "Trend Breakout" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input6) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input7) + ")";
                            break;
                        case 8:
                            Result = "Trend Breakout" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input6) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input7) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input8) + ")";
                            break;
                        case 9:
                            Result = "Trend Breakout" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input6) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input7) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input8) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input9) + ")";
                            break;
                        case 10:
                            Result = "Trend Breakout" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input6) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input7) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input8) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input9) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input10) + ")";
                            break;
                    }
                    // The inner break only leaves the InputCount switch; this one ends the
                    // Trend_Breakout case.
                    break;
                case TNewStudies.Trend_Breakdown:
                    // Same early exit as Trend_Breakout, using key 50568 for the plain name.
                    if (!ShowStudyParam) { Result = StringResources.Strings.Get(50568); break; }
                    // Same InputCount rule as Trend_Breakout: 0 and 1 both show Input1, and counts
                    // outside 0 to 10 leave Result null.
                    switch (Studies[StudyNo].InputCount)
                    {
                        case 0:
                            Result = "Trend Breakdown" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ")";
                            break;
                        case 1:
                            Result = "Trend Breakdown" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ")";
                            break;
                        case 2:
                            Result = "Trend Breakdown" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + ")";
                            break;
                        case 3:
                            Result = "Trend Breakdown" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + ")";
                            break;
                        case 4:
                            Result = "Trend Breakdown" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + ")";
                            break;
                        case 5:
                            Result = "Trend Breakdown" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + ")";
                            break;
                        case 6:
                            Result = "Trend Breakdown" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input6) + ")";
                            break;
                        case 7:
                            Result = "Trend Breakdown" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input6) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input7) + ")";
                            break;
                        case 8:
                            Result = "Trend Breakdown" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input6) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input7) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input8) + ")";
                            break;
                        case 9:
                            Result = "Trend Breakdown" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input6) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input7) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input8) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input9) + ")";
                            break;
                        case 10:
                            Result = "Trend Breakdown" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input6) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input7) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input8) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input9) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input10) + ")";
                            break;
                    }
                    // Ends the Trend_Breakdown case after the inner switch.
                    break;
                case TNewStudies.Momentum_Breakout:
                    // Includes Gen.Single1 after the two labels. Momentum_Breakdown below shows
                    // the two labels only.
                    if (ShowStudyParam) { Result = "Momentum Breakout" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Convert.ToString(Studies[StudyNo].Gen.Single1) + ")"; } else { Result = "Momentum Breakout"; }
                    break;
                case TNewStudies.Momentum_Breakdown:
                    if (ShowStudyParam) { Result = "Momentum Breakdown" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + ")"; } else { Result = "Momentum Breakdown"; }
                    break;
                case TNewStudies.Signal_Combiner:
                    // Five input labels followed by Gen.Single1 and Gen.Single2.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(75360) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + Convert.ToString(Studies[StudyNo].Gen.Single1) + "," + Convert.ToString(Studies[StudyNo].Gen.Single2) + ")"; } else { Result = StringResources.Strings.Get(75344); }
                    break;
                case TNewStudies.Buy_Signal:
                    // Buy_Signal, Sell_Signal and Exit_Signal return fixed resource captions with
                    // no settings.
                    Result = StringResources.Strings.Get(75378);
                    break;
                case TNewStudies.Threshold_Cross:
                    // Two labels and Gen.Single1, like the comparison cases.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(80536) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Convert.ToString(Studies[StudyNo].Gen.Single1) + ")"; } else { Result = StringResources.Strings.Get(80514); }
                    break;
                case TNewStudies.Sell_Signal:
                    Result = StringResources.Strings.Get(24612);
                    break;
                case TNewStudies.Exit_Signal:
                    Result = StringResources.Strings.Get(75400);
                    break;
                case TNewStudies.Bollinger_Percent:
                    // Bollinger_Percent and Bollinger_Squeeze show the same four items as
                    // Bollinger_Bands: label, type text, AvgPeriod, StdDev.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(75442) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].BBand.AvgPeriodType) + "," + Convert.ToString(Studies[StudyNo].BBand.AvgPeriod) + "," + Convert.ToString(Studies[StudyNo].BBand.StdDev) + ")"; } else { Result = StringResources.Strings.Get(75422); }
                    break;
                case TNewStudies.Bollinger_Squeeze:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(75484) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].BBand.AvgPeriodType) + "," + Convert.ToString(Studies[StudyNo].BBand.AvgPeriod) + "," + Convert.ToString(Studies[StudyNo].BBand.StdDev) + ")"; } else { Result = StringResources.Strings.Get(75464); }
                    break;
                case TNewStudies.Heikin_Ashi:
                    Result = StringResources.Strings.Get(75506);
                    break;
                case TNewStudies.Moving_Average_Envelope:
                    // Reads the MACD record's average fields plus MACD.Percent, e.g. prefix +
                    // "L1,T,20,2.5)".
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(75548) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].MACD.AvgPeriodType) + "," + Convert.ToString(Studies[StudyNo].MACD.AvgPeriod) + "," + Convert.ToString(Studies[StudyNo].MACD.Percent) + ")"; } else { Result = StringResources.Strings.Get(75528); }
                    break;
                case TNewStudies.MACD_Percent:
                    // Eight items: the seven MACD_Histogram items followed by MACD.Percent.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(75592) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].MACD.ShortPeriodType) + "," + Convert.ToString(Studies[StudyNo].MACD.ShortPeriod) + "," + GetScaleLabel(Studies[StudyNo].MACD.LongPeriodType) + "," + Convert.ToString(Studies[StudyNo].MACD.LongPeriod) + "," + GetScaleLabel(Studies[StudyNo].MACD.AvgPeriodType) + "," + Convert.ToString(Studies[StudyNo].MACD.AvgPeriod) + "," + Convert.ToString(Studies[StudyNo].MACD.Percent) + ")"; } else { Result = StringResources.Strings.Get(75570); }
                    break;
                case TNewStudies.MACD_Signal:
                    // Five items, the same as the MACD case.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(75646) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].MACD.ShortPeriodType) + "," + Convert.ToString(Studies[StudyNo].MACD.ShortPeriod) + "," + GetScaleLabel(Studies[StudyNo].MACD.LongPeriodType) + "," + Convert.ToString(Studies[StudyNo].MACD.LongPeriod) + ")"; } else { Result = StringResources.Strings.Get(75616); }
                    break;
                case TNewStudies.Percentage_Volume_Oscillator:
                    // Short scale text and ShortPeriod, then LongPeriod with no scale text of its
                    // own, then Percent.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(76164) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].MACD.ShortPeriodType) + "," + Convert.ToString(Studies[StudyNo].MACD.ShortPeriod) + "," + Convert.ToString(Studies[StudyNo].MACD.LongPeriod) + "," + Convert.ToString(Studies[StudyNo].MACD.Percent) + ")"; } else { Result = StringResources.Strings.Get(76136); }
                    break;
                case TNewStudies.R_Square_Trending:
                    // Fixed literal, returned regardless of the flag.
                    Result = "R Squared Trending";
                    break;
                case TNewStudies.JD:
                    // Only SMA.AvgPeriod is shown, with no input label.
                    if (ShowStudyParam) { Result = "Julian Date" + "(" + Convert.ToString(Studies[StudyNo].SMA.AvgPeriod) + ")"; } else { Result = "Julian Date"; }
                    break;
                case TNewStudies.Spread_Bands:
                    // Two labels and two Gen.Single values, like Between.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(75764) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Convert.ToString(Studies[StudyNo].Gen.Single1) + "," + Convert.ToString(Studies[StudyNo].Gen.Single2) + ")"; } else { Result = StringResources.Strings.Get(75748); }
                    break;
                case TNewStudies.RW_Vol__Ratio:
                    if (ShowStudyParam) { Result = "Relative Weighted Volume Ratio" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].SMA.AvgPeriod) + ")"; } else { Result = "Relative Weighted Volume Ratio"; }
                    break;
                case TNewStudies.ROC_Percent:
                    // ROC record layout as in Price_ROC, with ROC.Percent appended as a fifth
                    // item.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(75804) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].ROC.ROCPeriod) + "," + GetScaleLabel(Studies[StudyNo].ROC.AvgPeriodType) + "," + Convert.ToString(Studies[StudyNo].ROC.AvgPeriod) + "," + Convert.ToString(Studies[StudyNo].ROC.Percent) + ")"; } else { Result = StringResources.Strings.Get(75782); }
                    break;
                case TNewStudies.RSI_Bands:
                    // OB and OS are read directly from the study entry, after the label and
                    // ROCPeriod.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(75850) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].ROC.ROCPeriod) + "," + Convert.ToString(Studies[StudyNo].OB) + "," + Convert.ToString(Studies[StudyNo].OS) + ")"; } else { Result = StringResources.Strings.Get(75828); }
                    break;
                case TNewStudies.Regression_Forecast:
                    // Three labels, then Gen.Value1, Gen.Single1 and Gen.Value2. Regression_Slope
                    // and Regression_Intercept below drop the final Gen.Value2.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(75882) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Convert.ToString(Studies[StudyNo].Gen.Value1) + "," + Convert.ToString(Studies[StudyNo].Gen.Single1) + "," + Convert.ToString(Studies[StudyNo].Gen.Value2) + ")"; } else { Result = StringResources.Strings.Get(75874); }
                    break;
                case TNewStudies.Regression_Slope:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(75914) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Convert.ToString(Studies[StudyNo].Gen.Value1) + "," + Convert.ToString(Studies[StudyNo].Gen.Single1) + ")"; } else { Result = StringResources.Strings.Get(75892); }
                    break;
                case TNewStudies.Regression_Intercept:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(75954) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Convert.ToString(Studies[StudyNo].Gen.Value1) + "," + Convert.ToString(Studies[StudyNo].Gen.Single1) + ")"; } else { Result = StringResources.Strings.Get(75938); }
                    break;
                case TNewStudies.Typical_Price:
                    // Typical_Price and Close_Price return fixed literals with no settings.
                    Result = "Typical Price";
                    break;
                case TNewStudies.Close_Price:
                    Result = "Close Price";
                    break;
                case TNewStudies.Cycle_Finder:
                    // No input label: Gen.Period as scale text, then Gen.Value1 to Gen.Value4 as
                    // numbers.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(76000) + GetScaleLabel(Studies[StudyNo].Gen.Period) + "," + Convert.ToString(Studies[StudyNo].Gen.Value1) + "," + Convert.ToString(Studies[StudyNo].Gen.Value2) + "," + Convert.ToString(Studies[StudyNo].Gen.Value3) + "," + Convert.ToString(Studies[StudyNo].Gen.Value4) + ")"; } else { Result = StringResources.Strings.Get(75972); }
                    break;
                case TNewStudies.Overbought_Oversold:
                    // No input label: Gen.Value2, Gen.Value3, then the study's OB and OS fields.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(76050) + Convert.ToString(Studies[StudyNo].Gen.Value2) + "," + Convert.ToString(Studies[StudyNo].Gen.Value3) + "," + Convert.ToString(Studies[StudyNo].OB) + "," + Convert.ToString(Studies[StudyNo].OS) + ")"; } else { Result = StringResources.Strings.Get(76030); }
                    break;
                case TNewStudies.Negative_Volume_Index:
                    if (ShowStudyParam) { Result = "Negative Volume Index" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ")"; } else { Result = "Negative Volume Index"; }
                    break;
                case TNewStudies.RSquared:
                    // s is grown in two steps (prefix plus Input1, then ",Input2") before KSlow
                    // and ")" are appended. Example: KSlow 5 gives prefix + "L1,L2,5)".
                    if (ShowStudyParam) { s = StringResources.Strings.Get(76204) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1); s = s + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2); Result = s + "," + Convert.ToString(Studies[StudyNo].Stoch.KSlow) + ")"; } else { Result = StringResources.Strings.Get(76194); }
                    break;
                case TNewStudies.Noise_Percent_Free_Rate:
                    // Shows the label and BBand.StdDev after a resource prefix. The plain name is
                    // a literal, not a resource lookup.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(76248) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].BBand.StdDev) + ")"; } else { Result = "Noise %Free Rate"; }
                    break;
                case TNewStudies.Position_Sizing:
                    // Input2 is passed to GetLineStyleLabel rather than GetSubgraphLabel, so that
                    // slot holds a line-style value here. It is listed after Input1's label and
                    // Gen.Value1.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(80656) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].Gen.Value1) + "," + GetLineStyleLabel(Studies[StudyNo].InputRec.Input2) + "," + Convert.ToString(Studies[StudyNo].Gen.Single1) + ")"; } else { Result = StringResources.Strings.Get(80630); }
                    break;
                case TNewStudies.Stop_Loss:
                    // Lists Input2 and Input4, then Gen.Value1, then Input6, then Gen.Single1.
                    // Input1, Input3 and Input5 are not shown.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(80722) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + Convert.ToString(Studies[StudyNo].Gen.Value1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input6) + "," + Convert.ToString(Studies[StudyNo].Gen.Single1) + ")"; } else { Result = StringResources.Strings.Get(80684); }
                    break;
                case TNewStudies.Take_Profit:
                    // Take_Profit and Trailing_Stop both list Input2, Input4 and Input5.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(76446) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + ")"; } else { Result = StringResources.Strings.Get(76414); }
                    break;
                case TNewStudies.Trailing_Stop:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(76510) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + ")"; } else { Result = StringResources.Strings.Get(76480); }
                    break;
                case TNewStudies.Risk_Reward:
                    // The four inputs go through MakeStudyDesc instead of GetSubgraphLabel,
                    // followed by Gen.Single1.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(76556) + MakeStudyDesc(Studies[StudyNo].InputRec.Input2) + "," + MakeStudyDesc(Studies[StudyNo].InputRec.Input4) + "," + MakeStudyDesc(Studies[StudyNo].InputRec.Input5) + "," + MakeStudyDesc(Studies[StudyNo].InputRec.Input6) + "," + Convert.ToString(Studies[StudyNo].Gen.Single1) + ")"; } else { Result = StringResources.Strings.Get(76542); }
                    break;
                case TNewStudies.Portfolio_Allocation:
                    // Input2, Input4, Input5 and Input6 are comma-separated. Between Input6 and
                    // Input7, and again between Input7 and Input8, lookup 76606 is inserted in
                    // place of a comma, and Gen.Single1 ends the list.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(76588) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input6) + StringResources.Strings.Get(76606) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input7) + StringResources.Strings.Get(76606) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input8) + "," + Convert.ToString(Studies[StudyNo].Gen.Single1) + ")"; } else { Result = StringResources.Strings.Get(76572); }
                    break;
                case TNewStudies.Strategy_Basic:
                    // Strategy_Basic and Strategy_Pro return fixed literals.
                    Result = "Strategy (Basic Entry)";
                    break;
                case TNewStudies.Strategy_Pro:
                    Result = "Strategy (Pro)";
                    break;
                case TNewStudies.Custom_Historical_Volatility:
                    // Same layout as Ultimate_Oscillator (three labels and Per.Value4). The plain
                    // name is a literal.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(76684) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Convert.ToString(Studies[StudyNo].Per.Value4) + ")"; } else { Result = "Custom Historical VolatilitY"; }
                    break;
                case TNewStudies.Pro_Custom_Historical_Volatility:
                    // Identical fields to the previous case, with a different resource prefix and
                    // literal.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(76708) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Convert.ToString(Studies[StudyNo].Per.Value4) + ")"; } else { Result = "PrO Custom Historical VolatilitY"; }
                    break;
                case TNewStudies.Historical_Volatility_Ig:
                    // Label and SMA.AvgPeriod, with the same literal in both branches.
                    if (ShowStudyParam) { Result = "Historical VolatilitY IG" + "(" + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Convert.ToString(Studies[StudyNo].SMA.AvgPeriod) + ")"; } else { Result = "Historical VolatilitY IG"; }
                    break;
                case TNewStudies.Implied_Volatility:
                    // Implied_Volatility and Volatility_Skew return fixed resource captions.
                    Result = StringResources.Strings.Get(76740);
                    break;
                case TNewStudies.Volatility_Skew:
                    Result = StringResources.Strings.Get(76768);
                    break;
                case TNewStudies.Volatility_Cone:
                    // Volatility_Cone and Volatility_Ratio each show one label after a resource
                    // prefix.
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(76788) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ")"; } else { Result = StringResources.Strings.Get(76778); }
                    break;
                case TNewStudies.Volatility_Ratio:
                    if (ShowStudyParam) { Result = StringResources.Strings.Get(76810) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ")"; } else { Result = StringResources.Strings.Get(76800); }
                    break;
            }
            // Result may still be null here, for a kind with no case or for a trend study whose
            // InputCount matched no inner case.
            return Result;
        }
    }
}
