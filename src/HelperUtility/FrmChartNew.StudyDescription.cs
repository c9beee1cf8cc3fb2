/*
 * Builds the caption text for one entry of the Studies collection, choosing it by the entry's UID
 * and by the ShowStudyParam flag. MakeStudyDesc reads the study record and picks a resource string
 * through StringResources.Strings.GetString. When parameters are shown, it appends the study's
 * inputs and settings as comma-separated text, rendered by GetSubgraphLabel, GetScaleLabel,
 * GetLineStyleLabel and GetTimeframeLabel. After the switch, entries from index 2 upward can have
 * the caption replaced by their stored Codename or by GetLockedstudyDesc, which runs only after
 * bcObj.StudyTag is set to the study's UID. One case calls MakeStudyDesc again for other studies,
 * so the method can recurse into itself.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    internal partial class FrmChartNew : DockContent
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its callers. The method returns
        /// the caption for Studies[StudyNo]. StudyNo must be a valid index, because the first SName
        /// check reads Studies[StudyNo] before anything else and an out-of-range index fails there.
        /// The result can be null when neither SName check, nor any switch case, nor the tail block
        /// for indexes 2 and up assigns a caption.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string MakeStudyDesc(int StudyNo)
        {
            // Starts as null and stays null through the switch when the SName is neither 0x56 nor
            // 80 and the UID matches no case label. After that, only the lock and codename block
            // at the end can still give it a value.
            string makeStudyDesc = null;
            // The two SName checks run before the switch, so their literal captions survive only
            // when the UID matches no case. Any matching case overwrites them, whatever
            // ShowStudyParam is. 0x56 is 86 in decimal, and the two checks test different values,
            // so at most one of them applies to a study.
            if (Studies[StudyNo].SName == 0x56)
            {
                makeStudyDesc = "CLOSE COMPARE";
            }
            // Same pattern as the check above. A study with SName 80 and a UID listed in the
            // switch ends up with that case's caption, not this literal text.
            if (Studies[StudyNo].SName == 80)
            {
                makeStudyDesc = "ADV/DEC RATIO";
            }
            // Scratch string, read only by the cases that join two input labels before wrapping
            // them (13001, 14004, 14005, 14012, 14015, 14016, 14022) and by the RSquared case,
            // which builds its whole caption in it. It is declared without a value, which C#
            // definite assignment accepts because each of those cases assigns it before reading
            // it.
            string inputList;
            // UID is cast to int so that both the numeric labels and the (int)TNewStudies labels
            // can match it. Inside a case, a break in the if block leaves the whole switch, not
            // just the if, so the parameter line under it runs only when ShowStudyParam is true.
            // Each case builds its text on its own, so changing one format leaves the others
            // untouched.
            switch ((int)Studies[StudyNo].UID)
            {
                // Typical case layout. With ShowStudyParam false the caption is a single short
                // resource string. With it true the caption is a different resource string,
                // followed by the input's label, the settings separated by literal commas, and a
                // closing ">" literal.
                case 10001:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70102);
                        // Ends the switch for the short form. Without this break, control would
                        // reach the parameter line below and overwrite the short caption.
                        break;
                    }
                    // Settings follow the input label in the order Stoch.KPeriod, Stoch.DPeriod,
                    // Stoch.KSlow. For example, with Input1 rendered as L, KPeriod 14, DPeriod 3
                    // and KSlow 3, the text after the header is "L,14,3,3>".
                    makeStudyDesc = StringResources.Strings.GetString(70120) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].Stoch.KPeriod.ToString() + "," + Studies[StudyNo].Stoch.DPeriod.ToString() + "," + Studies[StudyNo].Stoch.KSlow.ToString() + ">";
                    break;

                case 10002:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70140);
                        break;
                    }
                    // GetScaleLabel renders SMA.AvgPeriodType, and that text is placed between the
                    // input label and the period number. If the type renders as T and AvgPeriod is
                    // 20, the tail reads "L,T,20>".
                    makeStudyDesc = StringResources.Strings.GetString(70150) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].SMA.AvgPeriodType) + "," + Studies[StudyNo].SMA.AvgPeriod.ToString() + ">";
                    break;

                case 10003:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70162);
                        break;
                    }
                    // Reads the same SMA record as 10002 but leaves out the period-type label, so
                    // only the input label and SMA.AvgPeriod appear, e.g. "L,10>".
                    makeStudyDesc = StringResources.Strings.GetString(70176) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].SMA.AvgPeriod.ToString() + ">";
                    break;

                case 10004:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70192);
                        break;
                    }
                    // Per.Value2 is printed as a raw number after the input label, e.g. "L,5>".
                    // Case 10005 below builds the same tail after its own header resource.
                    makeStudyDesc = StringResources.Strings.GetString(70204) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].Per.Value2.ToString() + ">";
                    break;

                case 10005:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70218);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(70230) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].Per.Value2.ToString() + ">";
                    break;

                // UID 10007 ignores ShowStudyParam and always shows its one resource string.
                // Toggling parameter display therefore never changes this caption; 12009, 13023,
                // 13024 and the other unconditional cases behave the same way.
                case 10007:
                    makeStudyDesc = StringResources.Strings.GetString(70244);
                    break;

                case 11001:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70258);
                        break;
                    }
                    // Two period-type and period pairs follow the input: MACD.ShortPeriodType with
                    // ShortPeriod, then LongPeriodType with LongPeriod. With ShortPeriod 12 and
                    // LongPeriod 26, and types rendered as S and G, the tail is "L,S,12,G,26>".
                    makeStudyDesc = StringResources.Strings.GetString(70276) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].MACD.ShortPeriodType) + "," + Studies[StudyNo].MACD.ShortPeriod.ToString() + "," + GetScaleLabel(Studies[StudyNo].MACD.LongPeriodType) + "," + Studies[StudyNo].MACD.LongPeriod.ToString() + ">";
                    break;

                case 11002:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70296);
                        break;
                    }
                    // Extends the 11001 layout with a third pair, MACD.AvgPeriodType and
                    // AvgPeriod, giving seven comma-joined fields in all. For example, the tail
                    // could read "L,S,12,G,26,A,9>".
                    makeStudyDesc = StringResources.Strings.GetString(70308) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].MACD.ShortPeriodType) + "," + Studies[StudyNo].MACD.ShortPeriod.ToString() + "," + GetScaleLabel(Studies[StudyNo].MACD.LongPeriodType) + "," + Studies[StudyNo].MACD.LongPeriod.ToString() + "," + GetScaleLabel(Studies[StudyNo].MACD.AvgPeriodType) + "," + Studies[StudyNo].MACD.AvgPeriod.ToString() + ">";
                    break;

                case 11003:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70322);
                        break;
                    }
                    // Takes its number from SMA.AvgPeriod rather than from the MACD record, so
                    // this caption shows whatever the study's SMA record holds.
                    makeStudyDesc = StringResources.Strings.GetString(70334) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].SMA.AvgPeriod.ToString() + ">";
                    break;

                case 12001:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70348);
                        break;
                    }
                    // Field order here is the input label, the Stoch.DType label, DPeriod,
                    // KPeriod, then Stoch.OB2. This differs from 10001, which starts with KPeriod,
                    // so anyone matching a position in the caption to a field must follow this
                    // line, not the other cases.
                    makeStudyDesc = StringResources.Strings.GetString(70366) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].Stoch.DType) + "," + Studies[StudyNo].Stoch.DPeriod.ToString() + "," + Studies[StudyNo].Stoch.KPeriod.ToString() + "," + Studies[StudyNo].Stoch.OB2.ToString() + ">";
                    break;

                case 12002:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70386);
                        break;
                    }
                    // Same layout as 12001 except that the last field is Stoch.KSlow instead of
                    // Stoch.OB2. With DPeriod 3, KPeriod 14 and KSlow 3, the tail is
                    // "L,T,3,14,3>".
                    makeStudyDesc = StringResources.Strings.GetString(70404) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].Stoch.DType) + "," + Studies[StudyNo].Stoch.DPeriod.ToString() + "," + Studies[StudyNo].Stoch.KPeriod.ToString() + "," + Studies[StudyNo].Stoch.KSlow.ToString() + ">";
                    break;

                case 12003:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70424);
                        break;
                    }
                    // Uses the BBand record: the period-type label, AvgPeriod, then StdDev. With
                    // AvgPeriod 20 and StdDev 2, the tail is "L,T,20,2>". The parameterless
                    // ToString calls format numbers by the current culture.
                    makeStudyDesc = StringResources.Strings.GetString(70436) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].BBand.AvgPeriodType) + "," + Studies[StudyNo].BBand.AvgPeriod.ToString() + "," + Studies[StudyNo].BBand.StdDev.ToString() + ">";
                    break;

                case 12004:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70450);
                        break;
                    }
                    // Same field layout as 12003; only the header and short resources differ, so
                    // both captions change together when the BBand record changes.
                    makeStudyDesc = StringResources.Strings.GetString(70458) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].BBand.AvgPeriodType) + "," + Studies[StudyNo].BBand.AvgPeriod.ToString() + "," + Studies[StudyNo].BBand.StdDev.ToString() + ">";
                    break;

                case 12005:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70468);
                        break;
                    }
                    // Two input labels followed by Gen.Value3, e.g. "L1,L2,5>". Input2 is rendered
                    // with GetSubgraphLabel just like Input1.
                    makeStudyDesc = StringResources.Strings.GetString(70476) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Studies[StudyNo].Gen.Value3.ToString() + ">";
                    break;

                case 12006:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70486);
                        break;
                    }
                    // The longest Gen-based form: three input labels, the GetScaleLabel text of
                    // Gen.Period, then Gen.Value1, Value2 and Value3, giving seven fields
                    // separated by six commas before the ">".
                    makeStudyDesc = StringResources.Strings.GetString(70506) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetScaleLabel(Studies[StudyNo].Gen.Period) + "," + Studies[StudyNo].Gen.Value1.ToString() + "," + Studies[StudyNo].Gen.Value2.ToString() + "," + Studies[StudyNo].Gen.Value3.ToString() + ">";
                    break;

                case 12007:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70528);
                        break;
                    }
                    // Like 12003 but with no period-type label, so the tail is only AvgPeriod and
                    // StdDev, e.g. "L,20,2>".
                    makeStudyDesc = StringResources.Strings.GetString(70536) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].BBand.AvgPeriod.ToString() + "," + Studies[StudyNo].BBand.StdDev.ToString() + ">";
                    break;

                case 12008:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70546);
                        break;
                    }
                    // Input label and SMA.AvgPeriod, the same two-field tail that 14007 to 14009,
                    // 14011 and 15001 to 15007 build.
                    makeStudyDesc = StringResources.Strings.GetString(70554) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].SMA.AvgPeriod.ToString() + ">";
                    break;

                case 12009:
                    makeStudyDesc = StringResources.Strings.GetString(70564);
                    break;

                case 13001:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70586);
                        break;
                    }
                    // The two input labels are joined into inputList first and then wrapped with
                    // the header resource and ">". The result is the header followed by "L1,L2>",
                    // the same text as writing the concatenation inline.
                    inputList = GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2);
                    makeStudyDesc = StringResources.Strings.GetString(70614) + inputList + ">";
                    break;

                case 13002:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70644);
                        break;
                    }
                    // GetLineStyleLabel renders Gen.Value3 after the input label and Gen.Price.
                    // With Price 100 and a style rendered as S, the tail reads "L,100,S>".
                    makeStudyDesc = StringResources.Strings.GetString(70660) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].Gen.Price.ToString() + "," + GetLineStyleLabel(Studies[StudyNo].Gen.Value3) + ">";
                    break;

                case 13003:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70678);
                        break;
                    }
                    // Two-input form of 13002: both input labels, then Gen.Price, then the line
                    // style label of Gen.Value3, e.g. "L1,L2,100,S>".
                    makeStudyDesc = StringResources.Strings.GetString(70700) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Studies[StudyNo].Gen.Price.ToString() + "," + GetLineStyleLabel(Studies[StudyNo].Gen.Value3) + ">";
                    break;

                case 13004:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70724);
                        break;
                    }
                    // Repeats the 13002 layout under its own header; 13005 below likewise repeats
                    // 13003's two-input layout.
                    makeStudyDesc = StringResources.Strings.GetString(70748) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].Gen.Price.ToString() + "," + GetLineStyleLabel(Studies[StudyNo].Gen.Value3) + ">";
                    break;

                case 13005:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70774);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(70796) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Studies[StudyNo].Gen.Price.ToString() + "," + GetLineStyleLabel(Studies[StudyNo].Gen.Value3) + ">";
                    break;

                case 13006:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70820);
                        break;
                    }
                    // Adds Gen.Value2 between Gen.Price and the line style label. With Price 100,
                    // Value2 3 and style S, the tail is "L,100,3,S>".
                    makeStudyDesc = StringResources.Strings.GetString(70844) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].Gen.Price.ToString() + "," + Studies[StudyNo].Gen.Value2.ToString() + "," + GetLineStyleLabel(Studies[StudyNo].Gen.Value3) + ">";
                    break;

                case 13007:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70870);
                        break;
                    }
                    // Shows just the two input labels; 13009, 14001 and 14006 build the same tail
                    // inline.
                    makeStudyDesc = StringResources.Strings.GetString(70892) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + ">";
                    break;

                case 13008:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70916);
                        break;
                    }
                    // Input label and Per.Value2; 13010 below uses the same fields.
                    makeStudyDesc = StringResources.Strings.GetString(70940) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].Per.Value2.ToString() + ">";
                    break;

                case 13009:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(70966);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(70992) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + ">";
                    break;

                case 13010:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(71020);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(71048) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].Per.Value2.ToString() + ">";
                    break;

                case 13011:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(71078);
                        break;
                    }
                    // Passes Per.Value1 to GetSubgraphLabel instead of InputRec.Input1, so in this
                    // case Per.Value1 selects the subgraph that is named and Per.Value2 is printed
                    // as a plain number. 13012 below does the same.
                    makeStudyDesc = StringResources.Strings.GetString(71094) + GetSubgraphLabel(Studies[StudyNo].Per.Value1) + "," + Studies[StudyNo].Per.Value2.ToString() + ">";
                    break;

                case 13012:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(71112);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(71132) + GetSubgraphLabel(Studies[StudyNo].Per.Value1) + "," + Studies[StudyNo].Per.Value2.ToString() + ">";
                    break;

                case 13013:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(71154);
                        break;
                    }
                    // Only the input label appears inside the parameter form; 13014, 13021, 13022
                    // and several later cases share this one-field tail.
                    makeStudyDesc = StringResources.Strings.GetString(71168) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ">";
                    break;

                case 13014:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(71184);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(71196) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ">";
                    break;

                case 13015:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(71290);
                        break;
                    }
                    // Gen.Value2 and Gen.Value3 are turned into dates by
                    // IntellectExtensions.ToDateTime, while 13016 to 13018 use
                    // DateTime.FromOADate. All four cases format the date with the pattern held in
                    // resource 71364, so editing that resource changes the date text of all of
                    // them at once.
                    makeStudyDesc = StringResources.Strings.GetString(71326) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + IntellectExtensions.ToDateTime(Studies[StudyNo].Gen.Value2).ToString(StringResources.Strings.GetString(71364)) + "," + IntellectExtensions.ToDateTime(Studies[StudyNo].Gen.Value3).ToString(StringResources.Strings.GetString(71364)) + ">";
                    break;

                case 13016:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(71378);
                        break;
                    }
                    // DateTime.FromOADate reads each value as an OLE Automation date: whole days
                    // counted from 30 December 1899, with the fractional part as the time of day.
                    // For example, 2.5 becomes 1 January 1900 at 12:00. A value outside the range
                    // FromOADate accepts throws ArgumentException, which propagates out of
                    // MakeStudyDesc with no caption returned.
                    makeStudyDesc = StringResources.Strings.GetString(71418) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + DateTime.FromOADate(Studies[StudyNo].Gen.Value2).ToString(StringResources.Strings.GetString(71364)) + "," + DateTime.FromOADate(Studies[StudyNo].Gen.Value3).ToString(StringResources.Strings.GetString(71364)) + ">";
                    break;

                case 13017:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(71460);
                        break;
                    }
                    // Same two-date conversion and format resource as 13016, under a different
                    // header.
                    makeStudyDesc = StringResources.Strings.GetString(71502) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + DateTime.FromOADate(Studies[StudyNo].Gen.Value2).ToString(StringResources.Strings.GetString(71364)) + "," + DateTime.FromOADate(Studies[StudyNo].Gen.Value3).ToString(StringResources.Strings.GetString(71364)) + ">";
                    break;

                case 13018:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(71546);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(71592) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + DateTime.FromOADate(Studies[StudyNo].Gen.Value2).ToString(StringResources.Strings.GetString(71364)) + "," + DateTime.FromOADate(Studies[StudyNo].Gen.Value3).ToString(StringResources.Strings.GetString(71364)) + ">";
                    break;

                case 13019:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(71640);
                        break;
                    }
                    // Same four-field layout as 13003: two input labels, Gen.Price, then the line
                    // style of Gen.Value3. 13020 below repeats it.
                    makeStudyDesc = StringResources.Strings.GetString(71674) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Studies[StudyNo].Gen.Price.ToString() + "," + GetLineStyleLabel(Studies[StudyNo].Gen.Value3) + ">";
                    break;

                case 13020:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(71710);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(71744) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Studies[StudyNo].Gen.Price.ToString() + "," + GetLineStyleLabel(Studies[StudyNo].Gen.Value3) + ">";
                    break;

                case 13021:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(71210);
                        break;
                    }
                    // Only the input label follows the header. The resources for 13021 and 13022
                    // are numbered below those of 13015, so resource numbers do not follow UID
                    // order.
                    makeStudyDesc = StringResources.Strings.GetString(71230) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ">";
                    break;

                case 13022:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(71252);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(71270) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ">";
                    break;

                case 13023:
                    // 13023 and 13024 always use fixed captions and never read the study's inputs
                    // or settings.
                    makeStudyDesc = StringResources.Strings.GetString(40712);
                    break;

                case 13024:
                    makeStudyDesc = StringResources.Strings.GetString(40738);
                    break;

                case 14001:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(71780);
                        break;
                    }
                    // Two input labels built inline, with the same resulting text as the inputList
                    // form used in 14004.
                    makeStudyDesc = StringResources.Strings.GetString(71804) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + ">";
                    break;

                case 14002:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(71830);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(71860) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ">";
                    break;

                case 14003:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(71892);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(71922) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ">";
                    break;

                case 14004:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(71954);
                        break;
                    }
                    // Same two-label join through inputList as 13001; 14005, 14012, 14015, 14016
                    // and 14022 repeat it with their own resources.
                    inputList = GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2);
                    makeStudyDesc = StringResources.Strings.GetString(71974) + inputList + ">";
                    break;

                case 14005:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(71996);
                        break;
                    }
                    inputList = GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2);
                    makeStudyDesc = StringResources.Strings.GetString(72016) + inputList + ">";
                    break;

                case 14006:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(72038);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(72066) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + ">";
                    break;

                case 14007:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(72096);
                        break;
                    }
                    // Input label, then SMA.AvgPeriod. With AvgPeriod 10, the tail is "L,10>".
                    makeStudyDesc = StringResources.Strings.GetString(72114) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].SMA.AvgPeriod.ToString() + ">";
                    break;

                case 14008:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(72134);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(72152) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].SMA.AvgPeriod.ToString() + ">";
                    break;

                case 14009:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(72172);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(72190) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].SMA.AvgPeriod.ToString() + ">";
                    break;

                case 14010:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(72234);
                        break;
                    }
                    // Both Per.Value1 and Per.Value2 are printed as numbers here, unlike 13011,
                    // where Value1 went through GetSubgraphLabel. With 5 and 10, the tail is
                    // "L,5,10>".
                    makeStudyDesc = StringResources.Strings.GetString(72256) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].Per.Value1.ToString() + "," + Studies[StudyNo].Per.Value2.ToString() + ">";
                    break;

                case 14011:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(72280);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(72298) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].SMA.AvgPeriod.ToString() + ">";
                    break;

                case 14012:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(72318);
                        break;
                    }
                    inputList = GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2);
                    makeStudyDesc = StringResources.Strings.GetString(72338) + inputList + ">";
                    break;

                case 14013:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(72360);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(72384) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + ">";
                    break;

                case 14014:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(72486);
                        break;
                    }
                    // Fields alternate between labels and numbers: the Input1 label, Per.Value2,
                    // the Input2 label, then Per.Value4, e.g. "L1,10,L2,20>".
                    makeStudyDesc = StringResources.Strings.GetString(72516) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].Per.Value2.ToString() + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Studies[StudyNo].Per.Value4.ToString() + ">";
                    break;

                case 14015:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(72550);
                        break;
                    }
                    inputList = GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2);
                    makeStudyDesc = StringResources.Strings.GetString(72578) + inputList + ">";
                    break;

                case 14016:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(72608);
                        break;
                    }
                    inputList = GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2);
                    makeStudyDesc = StringResources.Strings.GetString(72632) + inputList + ">";
                    break;

                case 14017:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(72658);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(72686) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ">";
                    break;

                case 14018:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(72716);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(72746) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ">";
                    break;

                case 14019:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(72778);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(72812) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ">";
                    break;

                case 14020:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(72878);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(72878) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + ">";
                    break;

                case 14021:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(72848);
                        break;
                    }
                    // Input label and Per.Value2, e.g. "L,14>".
                    makeStudyDesc = StringResources.Strings.GetString(72862) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].Per.Value2.ToString() + ">";
                    break;

                case 14022:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(72898);
                        break;
                    }
                    inputList = GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2);
                    makeStudyDesc = StringResources.Strings.GetString(72918) + inputList + ">";
                    break;

                case 14023:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(72940);
                        break;
                    }
                    // Ten subgraph labels, from Per.Value1 through Per.Value10. All ten are
                    // printed whatever their values, because unlike 28001 no count limits the
                    // list; 14025 and 14026 build the same ten-label list.
                    makeStudyDesc = StringResources.Strings.GetString(72960) + GetSubgraphLabel(Studies[StudyNo].Per.Value1) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value2) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value3) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value4) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value5) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value6) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value7) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value8) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value9) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value10) + ">";
                    break;

                case 14024:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(72982);
                        break;
                    }
                    // No input label; six Gen.Single values separated by the text of resource 1324
                    // rather than by literal commas. Changing that resource changes every
                    // separator in this caption.
                    makeStudyDesc = StringResources.Strings.GetString(73006) + Studies[StudyNo].Gen.Single1.ToString() + StringResources.Strings.GetString(1324) + Studies[StudyNo].Gen.Single2.ToString() + StringResources.Strings.GetString(1324) + Studies[StudyNo].Gen.Single3.ToString() + StringResources.Strings.GetString(1324) + Studies[StudyNo].Gen.Single4.ToString() + StringResources.Strings.GetString(1324) + Studies[StudyNo].Gen.Single5.ToString() + StringResources.Strings.GetString(1324) + Studies[StudyNo].Gen.Single6.ToString() + ">";
                    break;

                case 14025:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(73032);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(73050) + GetSubgraphLabel(Studies[StudyNo].Per.Value1) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value2) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value3) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value4) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value5) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value6) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value7) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value8) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value9) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value10) + ">";
                    break;

                case 14026:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(73070);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(73088) + GetSubgraphLabel(Studies[StudyNo].Per.Value1) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value2) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value3) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value4) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value5) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value6) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value7) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value8) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value9) + "," + GetSubgraphLabel(Studies[StudyNo].Per.Value10) + ">";
                    break;

                case 14027:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(73108);
                        break;
                    }
                    // ShiftBy is read directly from the study record, not from one of its
                    // sub-records, and is printed after the input label, e.g. "L,3>".
                    makeStudyDesc = StringResources.Strings.GetString(73134) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].ShiftBy.ToString() + ">";
                    break;

                case 14028:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(72172);
                        break;
                    }
                    // No input label is shown; only SMA.AvgPeriod follows the header, e.g. "14>".
                    makeStudyDesc = StringResources.Strings.GetString(72210) + Studies[StudyNo].SMA.AvgPeriod.ToString() + ">";
                    break;

                case 14029:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(72410);
                        break;
                    }
                    // The text after the input label comes from resource 72472 instead of a
                    // literal ">", so this caption's closing text is set in the resource table.
                    makeStudyDesc = StringResources.Strings.GetString(72440) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + StringResources.Strings.GetString(72472);
                    break;

                case 15001:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(73162);
                        break;
                    }
                    // 15001 through 15007 share this layout, the input label then SMA.AvgPeriod,
                    // and differ only in their resources.
                    makeStudyDesc = StringResources.Strings.GetString(73192) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].SMA.AvgPeriod.ToString() + ">";
                    break;

                case 15002:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(73224);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(73252) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].SMA.AvgPeriod.ToString() + ">";
                    break;

                case 15003:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(73434);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(73462) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].SMA.AvgPeriod.ToString() + ">";
                    break;

                case 15004:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(73492);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(73524) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].SMA.AvgPeriod.ToString() + ">";
                    break;

                case 15005:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(73558);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(73592) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].SMA.AvgPeriod.ToString() + ">";
                    break;

                case 15006:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(73628);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(73668) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].SMA.AvgPeriod.ToString() + ">";
                    break;

                case 15007:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(73710);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(73746) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].SMA.AvgPeriod.ToString() + ">";
                    break;

                case 15008:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(73784);
                        break;
                    }
                    // 15008 to 15010 format their two FromOADate dates with the pattern in
                    // resource 59366, not the 71364 pattern used by 13015 to 13018. The same
                    // ArgumentException applies to out-of-range values.
                    makeStudyDesc = StringResources.Strings.GetString(73800) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + DateTime.FromOADate(Studies[StudyNo].Gen.Value2).ToString(StringResources.Strings.GetString(59366)) + "," + DateTime.FromOADate(Studies[StudyNo].Gen.Value3).ToString(StringResources.Strings.GetString(59366)) + ">";
                    break;

                case 15009:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(73818);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(73834) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + DateTime.FromOADate(Studies[StudyNo].Gen.Value2).ToString(StringResources.Strings.GetString(59366)) + "," + DateTime.FromOADate(Studies[StudyNo].Gen.Value3).ToString(StringResources.Strings.GetString(59366)) + ">";
                    break;

                case 15010:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(73852);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(73868) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + DateTime.FromOADate(Studies[StudyNo].Gen.Value2).ToString(StringResources.Strings.GetString(59366)) + "," + DateTime.FromOADate(Studies[StudyNo].Gen.Value3).ToString(StringResources.Strings.GetString(59366)) + ">";
                    break;

                case 15011:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(73282);
                        break;
                    }
                    // 15011 and 15012 show no input label, only SMA.AvgPeriod.
                    makeStudyDesc = StringResources.Strings.GetString(73320) + Studies[StudyNo].SMA.AvgPeriod.ToString() + ">";
                    break;

                case 15012:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(73360);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(73396) + Studies[StudyNo].SMA.AvgPeriod.ToString() + ">";
                    break;

                case 16001:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(73886);
                        break;
                    }
                    // Three input labels then Per.Value4, e.g. "L1,L2,L3,14>". 16002, 20002,
                    // 21001, 33001 and 33002 build the same tail.
                    makeStudyDesc = StringResources.Strings.GetString(73896) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Studies[StudyNo].Per.Value4.ToString() + ">";
                    break;

                case 16002:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(73908);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(73920) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Studies[StudyNo].Per.Value4.ToString() + ">";
                    break;

                case 16003:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(73934);
                        break;
                    }
                    // Same five-field MACD layout as 11001: the input label, then the short and
                    // long type/period pairs.
                    makeStudyDesc = StringResources.Strings.GetString(73946) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].MACD.ShortPeriodType) + "," + Studies[StudyNo].MACD.ShortPeriod.ToString() + "," + GetScaleLabel(Studies[StudyNo].MACD.LongPeriodType) + "," + Studies[StudyNo].MACD.LongPeriod.ToString() + ">";
                    break;

                case 20001:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(73960);
                        break;
                    }
                    // Uses the ROC record: ROCPeriod, then the AvgPeriodType label and AvgPeriod.
                    // With ROCPeriod 12 and AvgPeriod 9, the tail is "L,12,T,9>"; 20004, 20005 and
                    // 21002 repeat this layout.
                    makeStudyDesc = StringResources.Strings.GetString(73970) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].ROC.ROCPeriod.ToString() + "," + GetScaleLabel(Studies[StudyNo].ROC.AvgPeriodType) + "," + Studies[StudyNo].ROC.AvgPeriod.ToString() + ">";
                    break;

                case 20002:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(73982);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(73992) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Studies[StudyNo].Per.Value4.ToString() + ">";
                    break;

                case 20003:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(74004);
                        break;
                    }
                    // Two input labels, then the long and average type/period pairs of the MACD
                    // record. MACD.ShortPeriod is not part of this caption.
                    makeStudyDesc = StringResources.Strings.GetString(74020) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetScaleLabel(Studies[StudyNo].MACD.LongPeriodType) + "," + Studies[StudyNo].MACD.LongPeriod.ToString() + "," + GetScaleLabel(Studies[StudyNo].MACD.AvgPeriodType) + "," + Studies[StudyNo].MACD.AvgPeriod.ToString() + ">";
                    break;

                case 20004:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(74038);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(74050) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].ROC.ROCPeriod.ToString() + "," + GetScaleLabel(Studies[StudyNo].ROC.AvgPeriodType) + "," + Studies[StudyNo].ROC.AvgPeriod.ToString() + ">";
                    break;

                case 20005:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(74064);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(74076) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].ROC.ROCPeriod.ToString() + "," + GetScaleLabel(Studies[StudyNo].ROC.AvgPeriodType) + "," + Studies[StudyNo].ROC.AvgPeriod.ToString() + ">";
                    break;

                case 20006:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(23230);
                        break;
                    }
                    // MACD.AvgPeriod is printed before LongPeriod, the reverse of the other MACD
                    // cases, and neither number has a period-type label, e.g. "L,9,26>".
                    makeStudyDesc = StringResources.Strings.GetString(74090) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].MACD.AvgPeriod.ToString() + "," + Studies[StudyNo].MACD.LongPeriod.ToString() + ">";
                    break;

                case 21001:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(74104);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(74126) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Studies[StudyNo].Per.Value4.ToString() + ">";
                    break;

                case 21002:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(74150);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(74160) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].ROC.ROCPeriod.ToString() + "," + GetScaleLabel(Studies[StudyNo].ROC.AvgPeriodType) + "," + Studies[StudyNo].ROC.AvgPeriod.ToString() + ">";
                    break;

                case 21003:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(74172);
                        break;
                    }
                    // No input label. The fields are Stoch.KPeriod, KSlow, the DType label, then
                    // DPeriod, e.g. "14,3,T,3>".
                    makeStudyDesc = StringResources.Strings.GetString(74186) + Studies[StudyNo].Stoch.KPeriod.ToString() + "," + Studies[StudyNo].Stoch.KSlow.ToString() + "," + GetScaleLabel(Studies[StudyNo].Stoch.DType) + "," + Studies[StudyNo].Stoch.DPeriod.ToString() + ">";
                    break;

                case 21004:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(23354);
                        break;
                    }
                    // No input label. The fields are ROCPeriod, RSIPeriod, the ROC average type
                    // label and AvgPeriod, e.g. "12,14,T,9>".
                    makeStudyDesc = StringResources.Strings.GetString(74202) + Studies[StudyNo].ROC.ROCPeriod.ToString() + "," + Studies[StudyNo].ROC.RSIPeriod.ToString() + "," + GetScaleLabel(Studies[StudyNo].ROC.AvgPeriodType) + "," + Studies[StudyNo].ROC.AvgPeriod.ToString() + ">";
                    break;

                case 21005:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(74214);
                        break;
                    }
                    // Like 21004 but without RSIPeriod: ROCPeriod, the average type label, then
                    // AvgPeriod.
                    makeStudyDesc = StringResources.Strings.GetString(74236) + Studies[StudyNo].ROC.ROCPeriod.ToString() + "," + GetScaleLabel(Studies[StudyNo].ROC.AvgPeriodType) + "," + Studies[StudyNo].ROC.AvgPeriod.ToString() + ">";
                    break;

                case 21006:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(74260);
                        break;
                    }
                    // Input label and ROC.ROCPeriod only, e.g. "L,12>".
                    makeStudyDesc = StringResources.Strings.GetString(74288) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].ROC.ROCPeriod.ToString() + ">";
                    break;

                case 21007:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(74318);
                        break;
                    }
                    // Four input labels followed by Per.Value5, e.g. "L1,L2,L3,L4,10>".
                    makeStudyDesc = StringResources.Strings.GetString(74328) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + Studies[StudyNo].Per.Value5.ToString() + ">";
                    break;

                case 21008:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(74340);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(74350) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ">";
                    break;

                case 21009:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(74362);
                        break;
                    }
                    // Three plain Stoch numbers in the order KPeriod, KSlow, DPeriod, with no
                    // input label and no type label.
                    makeStudyDesc = StringResources.Strings.GetString(74372) + Studies[StudyNo].Stoch.KPeriod.ToString() + "," + Studies[StudyNo].Stoch.KSlow.ToString() + "," + Studies[StudyNo].Stoch.DPeriod.ToString() + ">";
                    break;

                case 23001:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(74384);
                        break;
                    }
                    // 23001 and 23002 use the full seven-field MACD layout of 11002 under their
                    // own headers.
                    makeStudyDesc = StringResources.Strings.GetString(74398) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].MACD.ShortPeriodType) + "," + Studies[StudyNo].MACD.ShortPeriod.ToString() + "," + GetScaleLabel(Studies[StudyNo].MACD.LongPeriodType) + "," + Studies[StudyNo].MACD.LongPeriod.ToString() + "," + GetScaleLabel(Studies[StudyNo].MACD.AvgPeriodType) + "," + Studies[StudyNo].MACD.AvgPeriod.ToString() + ">";
                    break;

                case 23002:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(74414);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(74426) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].MACD.ShortPeriodType) + "," + Studies[StudyNo].MACD.ShortPeriod.ToString() + "," + GetScaleLabel(Studies[StudyNo].MACD.LongPeriodType) + "," + Studies[StudyNo].MACD.LongPeriod.ToString() + "," + GetScaleLabel(Studies[StudyNo].MACD.AvgPeriodType) + "," + Studies[StudyNo].MACD.AvgPeriod.ToString() + ">";
                    break;

                case 23003:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(74456);
                        break;
                    }
                    // Two input labels then Gen.Value3; 23004 below has the same layout, with its
                    // short caption taken from resource 23670.
                    makeStudyDesc = StringResources.Strings.GetString(74472) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Studies[StudyNo].Gen.Value3.ToString() + ">";
                    break;

                case 23004:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(23670);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(74440) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Studies[StudyNo].Gen.Value3.ToString() + ">";
                    break;

                case 23005:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(74490);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(74498) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].MACD.ShortPeriod.ToString() + "," + Studies[StudyNo].MACD.LongPeriod.ToString() + "," + GetScaleLabel(Studies[StudyNo].MACD.AvgPeriodType) + ">";
                    break;

                case 24001:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(23734);
                        break;
                    }
                    // Three input labels, then BBand.AvgPeriod and StdDev with no period-type
                    // label, e.g. "L1,L2,L3,20,2>". 24007 repeats this layout.
                    makeStudyDesc = StringResources.Strings.GetString(74508) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Studies[StudyNo].BBand.AvgPeriod.ToString() + "," + Studies[StudyNo].BBand.StdDev.ToString() + ">";
                    break;

                case 24002:
                    // 24002 and 24003 always show fixed captions.
                    makeStudyDesc = StringResources.Strings.GetString(74606);
                    break;

                case 24003:
                    makeStudyDesc = StringResources.Strings.GetString(74632);
                    break;

                case 24004:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(74644);
                        break;
                    }
                    // Gen.Value1 goes through GetSubgraphLabel as a second subgraph selector, and
                    // Gen.Value2 goes through GetTimeframeLabel; Gen.Price sits between them.
                    // 24006 uses the same layout with its own resources.
                    makeStudyDesc = StringResources.Strings.GetString(74680) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].Gen.Value1) + "," + Studies[StudyNo].Gen.Price.ToString() + "," + GetTimeframeLabel(Studies[StudyNo].Gen.Value2) + ">";
                    break;

                case 24005:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(74780);
                        break;
                    }
                    // Three input labels, then Gen.Value1, Gen.Single1, Gen.Single2 and
                    // Gen.Value2, giving seven fields in all.
                    makeStudyDesc = StringResources.Strings.GetString(74810) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Studies[StudyNo].Gen.Value1.ToString() + "," + Studies[StudyNo].Gen.Single1.ToString() + "," + Studies[StudyNo].Gen.Single2.ToString() + "," + Studies[StudyNo].Gen.Value2.ToString() + ">";
                    break;

                case 24006:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(74718);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(74748) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].Gen.Value1) + "," + Studies[StudyNo].Gen.Price.ToString() + "," + GetTimeframeLabel(Studies[StudyNo].Gen.Value2) + ">";
                    break;

                case 24007:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(74536);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(74570) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Studies[StudyNo].BBand.AvgPeriod.ToString() + "," + Studies[StudyNo].BBand.StdDev.ToString() + ">";
                    break;

                case 24008:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(74842);
                        break;
                    }
                    // Input label and SMA.AvgPeriod, e.g. "L,20>".
                    makeStudyDesc = StringResources.Strings.GetString(74854) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].SMA.AvgPeriod.ToString() + ">";
                    break;

                // This label is a TNewStudies member cast to int. C# rejects duplicate case
                // labels, so its value has to differ from every numeric label in this switch; the
                // same holds for the other enum-based cases.
                case (int)TNewStudies.Ichimoku_Cloud:
                    makeStudyDesc = StringResources.Strings.GetString(74868);
                    break;

                case 27001:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(74888);
                        break;
                    }
                    // 27001 to 27005 share this layout, two input labels then Gen.Single1, e.g.
                    // "L1,L2,0.5>". 27006 adds Gen.Single2 after it.
                    makeStudyDesc = StringResources.Strings.GetString(74902) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Studies[StudyNo].Gen.Single1.ToString() + ">";
                    break;

                case 27002:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(74918);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(74940) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Studies[StudyNo].Gen.Single1.ToString() + ">";
                    break;

                case 27003:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(74964);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(74986) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Studies[StudyNo].Gen.Single1.ToString() + ">";
                    break;

                case 27004:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75010);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(75032) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Studies[StudyNo].Gen.Single1.ToString() + ">";
                    break;

                case 27005:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75056);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(75078) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Studies[StudyNo].Gen.Single1.ToString() + ">";
                    break;

                case 27006:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75102);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(75112) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Studies[StudyNo].Gen.Single1.ToString() + "," + Studies[StudyNo].Gen.Single2.ToString() + ">";
                    break;

                case 28001:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75124);
                        break;
                    }
                    // The parameter form lists exactly InputCount input labels, starting at
                    // Input1. With InputCount 3 the tail is "L1,L2,L3>". An InputCount outside 1
                    // to 10, such as 0 or 11, matches none of these tests, and the case ends with
                    // the caption as it was before the switch: null, or the SName text.
                    if (Studies[StudyNo].InputCount == 1)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75162) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ">";
                        break;
                    }
                    if (Studies[StudyNo].InputCount == 2)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75162) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + ">";
                        break;
                    }
                    if (Studies[StudyNo].InputCount == 3)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75162) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + ">";
                        break;
                    }
                    if (Studies[StudyNo].InputCount == 4)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75162) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + ">";
                        break;
                    }
                    if (Studies[StudyNo].InputCount == 5)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75162) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + ">";
                        break;
                    }
                    if (Studies[StudyNo].InputCount == 6)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75162) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input6) + ">";
                        break;
                    }
                    if (Studies[StudyNo].InputCount == 7)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75162) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input6) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input7) + ">";
                        break;
                    }
                    if (Studies[StudyNo].InputCount == 8)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75162) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input6) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input7) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input8) + ">";
                        break;
                    }
                    if (Studies[StudyNo].InputCount == 9)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75162) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input6) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input7) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input8) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input9) + ">";
                        break;
                    }
                    if (Studies[StudyNo].InputCount == 10)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75162) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input6) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input7) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input8) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input9) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input10) + ">";
                    }
                    // This single break ends both the InputCount 10 branch, which has no break of
                    // its own, and any InputCount that matched no test.
                    break;

                case 28002:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75174);
                        break;
                    }
                    // Same InputCount chain as 28001, built on resource 75204; the same rule
                    // applies, so counts outside 1 to 10 leave the caption as it was before the
                    // switch.
                    if (Studies[StudyNo].InputCount == 1)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75204) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ">";
                        break;
                    }
                    if (Studies[StudyNo].InputCount == 2)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75204) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + ">";
                        break;
                    }
                    if (Studies[StudyNo].InputCount == 3)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75204) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + ">";
                        break;
                    }
                    if (Studies[StudyNo].InputCount == 4)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75204) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + ">";
                        break;
                    }
                    if (Studies[StudyNo].InputCount == 5)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75204) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + ">";
                        break;
                    }
                    if (Studies[StudyNo].InputCount == 6)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75204) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input6) + ">";
                        break;
                    }
                    if (Studies[StudyNo].InputCount == 7)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75204) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input6) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input7) + ">";
                        break;
                    }
                    if (Studies[StudyNo].InputCount == 8)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75204) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input6) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input7) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input8) + ">";
                        break;
                    }
                    if (Studies[StudyNo].InputCount == 9)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75204) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input6) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input7) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input8) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input9) + ">";
                        break;
                    }
                    if (Studies[StudyNo].InputCount == 10)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75204) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input6) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input7) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input8) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input9) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input10) + ">";
                    }
                    break;

                case 28003:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75214);
                        break;
                    }
                    // Two input labels and Gen.Single1; 28007 below has the same layout.
                    makeStudyDesc = StringResources.Strings.GetString(75234) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Studies[StudyNo].Gen.Single1.ToString() + ">";
                    break;

                case 28004:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75256);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(75274) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + ">";
                    break;

                case 28005:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75344);
                        break;
                    }
                    // Five input labels then Gen.Single1 and Gen.Single2, giving seven fields.
                    makeStudyDesc = StringResources.Strings.GetString(75360) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + Studies[StudyNo].Gen.Single1.ToString() + "," + Studies[StudyNo].Gen.Single2.ToString() + ">";
                    break;

                case 28006:
                    // 28006, 28008 and 28009 always show fixed captions.
                    makeStudyDesc = StringResources.Strings.GetString(75378);
                    break;

                case 28007:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75294);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(75322) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Studies[StudyNo].Gen.Single1.ToString() + ">";
                    break;

                case 28008:
                    makeStudyDesc = StringResources.Strings.GetString(24612);
                    break;

                case 28009:
                    makeStudyDesc = StringResources.Strings.GetString(75400);
                    break;

                case 29001:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75422);
                        break;
                    }
                    // Same BBand layout as 12003: the input label, the type label, AvgPeriod and
                    // StdDev. 29002 repeats it.
                    makeStudyDesc = StringResources.Strings.GetString(75442) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].BBand.AvgPeriodType) + "," + Studies[StudyNo].BBand.AvgPeriod.ToString() + "," + Studies[StudyNo].BBand.StdDev.ToString() + ">";
                    break;

                case 29002:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75464);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(75484) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].BBand.AvgPeriodType) + "," + Studies[StudyNo].BBand.AvgPeriod.ToString() + "," + Studies[StudyNo].BBand.StdDev.ToString() + ">";
                    break;

                case 29003:
                    // 29003 always shows its fixed caption.
                    makeStudyDesc = StringResources.Strings.GetString(75506);
                    break;

                case 29004:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75528);
                        break;
                    }
                    // The MACD.AvgPeriodType label and AvgPeriod, then MACD.Percent printed as a
                    // number, e.g. "L,T,20,5>".
                    makeStudyDesc = StringResources.Strings.GetString(75548) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].MACD.AvgPeriodType) + "," + Studies[StudyNo].MACD.AvgPeriod.ToString() + "," + Studies[StudyNo].MACD.Percent.ToString() + ">";
                    break;

                case 29005:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75570);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(75592) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].MACD.ShortPeriodType) + "," + Studies[StudyNo].MACD.ShortPeriod.ToString() + "," + GetScaleLabel(Studies[StudyNo].MACD.LongPeriodType) + "," + Studies[StudyNo].MACD.LongPeriod.ToString() + GetScaleLabel(Studies[StudyNo].MACD.AvgPeriodType) + "," + Studies[StudyNo].MACD.AvgPeriod.ToString() + ((char)Studies[StudyNo].MACD.Percent).ToString() + ">";
                    break;

                case 29006:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75616);
                        break;
                    }
                    // Same five-field layout as 11001, under its own resources.
                    makeStudyDesc = StringResources.Strings.GetString(75646) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].MACD.ShortPeriodType) + "," + Studies[StudyNo].MACD.ShortPeriod.ToString() + "," + GetScaleLabel(Studies[StudyNo].MACD.LongPeriodType) + "," + Studies[StudyNo].MACD.LongPeriod.ToString() + ">";
                    break;

                case 29007:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(76136);
                        break;
                    }
                    // The ShortPeriodType label with ShortPeriod, then LongPeriod with no type
                    // label, then MACD.Percent, e.g. "L,S,12,26,5>".
                    makeStudyDesc = StringResources.Strings.GetString(76164) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetScaleLabel(Studies[StudyNo].MACD.ShortPeriodType) + "," + Studies[StudyNo].MACD.ShortPeriod.ToString() + "," + Studies[StudyNo].MACD.LongPeriod.ToString() + "," + Studies[StudyNo].MACD.Percent.ToString() + ">";
                    break;

                case 29008:
                    makeStudyDesc = StringResources.Strings.GetString(75678);
                    break;

                case 29009:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75694);
                        break;
                    }
                    // Only SMA.AvgPeriod follows the header, with no input label.
                    makeStudyDesc = StringResources.Strings.GetString(75720) + Studies[StudyNo].SMA.AvgPeriod.ToString() + ">";
                    break;

                case 29010:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75748);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(75764) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Studies[StudyNo].Gen.Single1.ToString() + "," + Studies[StudyNo].Gen.Single2.ToString() + ">";
                    break;

                case 29011:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75748);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(75764) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].SMA.AvgPeriod.ToString() + ">";
                    break;

                case 29012:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75782);
                        break;
                    }
                    // ROC layout of 20001 with ROC.Percent appended as a fifth field, e.g.
                    // "L,12,T,9,5>".
                    makeStudyDesc = StringResources.Strings.GetString(75804) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].ROC.ROCPeriod.ToString() + "," + GetScaleLabel(Studies[StudyNo].ROC.AvgPeriodType) + "," + Studies[StudyNo].ROC.AvgPeriod.ToString() + "," + Studies[StudyNo].ROC.Percent.ToString() + ">";
                    break;

                case 29013:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75828);
                        break;
                    }
                    // OB and OS are read from the study record itself and printed after ROCPeriod,
                    // e.g. "L,14,70,30>".
                    makeStudyDesc = StringResources.Strings.GetString(75850) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].ROC.ROCPeriod.ToString() + "," + Studies[StudyNo].OB.ToString() + "," + Studies[StudyNo].OS.ToString() + ">";
                    break;

                case 29014:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75874);
                        break;
                    }
                    // Three input labels, then Gen.Value1, Gen.Single1 and Gen.Value2. 29015 and
                    // 29016 below end after Single1.
                    makeStudyDesc = StringResources.Strings.GetString(75882) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Studies[StudyNo].Gen.Value1.ToString() + "," + Studies[StudyNo].Gen.Single1.ToString() + "," + Studies[StudyNo].Gen.Value2.ToString() + ">";
                    break;

                case 29015:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75892);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(75914) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Studies[StudyNo].Gen.Value1.ToString() + "," + Studies[StudyNo].Gen.Single1.ToString() + ">";
                    break;

                case 29016:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75938);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(75954) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Studies[StudyNo].Gen.Value1.ToString() + "," + Studies[StudyNo].Gen.Single1.ToString() + ">";
                    break;

                case 29017:
                    // 29017 and 29018 always show fixed captions.
                    makeStudyDesc = StringResources.Strings.GetString(25634);
                    break;

                case 29018:
                    makeStudyDesc = StringResources.Strings.GetString(76072);
                    break;

                case 29019:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(75972);
                        break;
                    }
                    // No input label. The Gen.Period scale label is followed by Gen.Value1 through
                    // Value4, giving five fields.
                    makeStudyDesc = StringResources.Strings.GetString(76000) + GetScaleLabel(Studies[StudyNo].Gen.Period) + "," + Studies[StudyNo].Gen.Value1.ToString() + "," + Studies[StudyNo].Gen.Value2.ToString() + "," + Studies[StudyNo].Gen.Value3.ToString() + "," + Studies[StudyNo].Gen.Value4.ToString() + ">";
                    break;

                case 29020:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(76030);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(76050) + Studies[StudyNo].Gen.Value2.ToString() + Studies[StudyNo].Gen.Value3.ToString() + Studies[StudyNo].OB.ToString() + Studies[StudyNo].OS.ToString() + ">";
                    break;

                case 29021:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(76094);
                        break;
                    }
                    // Only the input label follows the header.
                    makeStudyDesc = StringResources.Strings.GetString(76114) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ">";
                    break;

                case (int)TNewStudies.RSquared:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(76194);
                        break;
                    }
                    // Builds the whole caption in inputList: the header plus the Input1 label,
                    // then a comma and the Input2 label. The next line appends Stoch.KSlow and ">"
                    // while copying the text into makeStudyDesc, so the result is the header
                    // followed by "L1,L2,14>" when KSlow is 14.
                    inputList = StringResources.Strings.GetString(76204) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1);
                    inputList = inputList + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2);
                    makeStudyDesc = inputList + "," + Studies[StudyNo].Stoch.KSlow.ToString() + ">";
                    break;

                case (int)TNewStudies.Noise_Percent_Free_Rate:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(76216);
                        break;
                    }
                    // Input label and BBand.StdDev, with no period fields, e.g. "L,2>".
                    makeStudyDesc = StringResources.Strings.GetString(76248) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].BBand.StdDev.ToString() + ">";
                    break;

                case 31001:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(76282);
                        break;
                    }
                    // Input2 is rendered with GetLineStyleLabel rather than GetSubgraphLabel.
                    // Field order is the Input1 label, Gen.Value1, the style label, then
                    // Gen.Single1.
                    makeStudyDesc = StringResources.Strings.GetString(76318) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].Gen.Value1.ToString() + "," + GetLineStyleLabel(Studies[StudyNo].InputRec.Input2) + "," + Studies[StudyNo].Gen.Single1.ToString() + ">";
                    break;

                case 31002:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(76356);
                        break;
                    }
                    // Two input labels, Gen.Value1, the line style label of Input4, then
                    // Gen.Single1. Input3 is not shown.
                    makeStudyDesc = StringResources.Strings.GetString(76384) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + Studies[StudyNo].Gen.Value1.ToString() + "," + GetLineStyleLabel(Studies[StudyNo].InputRec.Input4) + "," + Studies[StudyNo].Gen.Single1.ToString() + ">";
                    break;

                case 31003:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(76414);
                        break;
                    }
                    // 31003 and 31004 list the labels of Input2, Input4 and Input5 only; Input1
                    // and Input3 do not appear.
                    makeStudyDesc = StringResources.Strings.GetString(76446) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + ">";
                    break;

                case 31004:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(76480);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(76510) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + ">";
                    break;

                case 31005:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(76542);
                        break;
                    }
                    // Input2, Input4, Input5 and Input6 are used as indexes into Studies, and each
                    // one's caption is built by a full nested call to MakeStudyDesc, including the
                    // tail block at the end. Each of those inputs must refer to a different study
                    // from this one, since a self-reference would make the calls recurse without
                    // end.
                    makeStudyDesc = StringResources.Strings.GetString(76556) + MakeStudyDesc(Studies[StudyNo].InputRec.Input2) + "," + MakeStudyDesc(Studies[StudyNo].InputRec.Input4) + "," + MakeStudyDesc(Studies[StudyNo].InputRec.Input5) + "," + MakeStudyDesc(Studies[StudyNo].InputRec.Input6) + "," + Studies[StudyNo].Gen.Single1.ToString() + ">";
                    break;

                case 31006:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(76572);
                        break;
                    }
                    // The Input6, Input7 and Input8 labels are separated by the text of resource
                    // 76606, while the earlier labels and Gen.Single1 use literal commas.
                    makeStudyDesc = StringResources.Strings.GetString(76588) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input4) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input5) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input6) + StringResources.Strings.GetString(76606) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input7) + StringResources.Strings.GetString(76606) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input8) + "," + Studies[StudyNo].Gen.Single1.ToString() + ">";
                    break;

                case (int)TNewStudies.Strategy_Basic:
                    // Strategy_Basic and Strategy_Pro always show fixed captions.
                    makeStudyDesc = StringResources.Strings.GetString(76614);
                    break;

                case (int)TNewStudies.Strategy_Pro:
                    makeStudyDesc = StringResources.Strings.GetString(76646);
                    break;

                case 33001:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(76674);
                        break;
                    }
                    // Three input labels then Per.Value4; 33002 below matches this layout.
                    makeStudyDesc = StringResources.Strings.GetString(76684) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Studies[StudyNo].Per.Value4.ToString() + ">";
                    break;

                case 33002:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(76696);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(76708) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input2) + "," + GetSubgraphLabel(Studies[StudyNo].InputRec.Input3) + "," + Studies[StudyNo].Per.Value4.ToString() + ">";
                    break;

                case 33003:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(76722);
                        break;
                    }
                    // Input label and SMA.AvgPeriod.
                    makeStudyDesc = StringResources.Strings.GetString(76730) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + "," + Studies[StudyNo].SMA.AvgPeriod.ToString() + ">";
                    break;

                case 34002:
                    // 34002 and 34003 always show fixed captions.
                    makeStudyDesc = StringResources.Strings.GetString(76740);
                    break;

                case 34003:
                    makeStudyDesc = StringResources.Strings.GetString(76768);
                    break;

                case 34004:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(76778);
                        break;
                    }
                    // 34004 and 34005 show only the input label after the header.
                    makeStudyDesc = StringResources.Strings.GetString(76788) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ">";
                    break;

                case 34005:
                    if (!ShowStudyParam)
                    {
                        makeStudyDesc = StringResources.Strings.GetString(76800);
                        break;
                    }
                    makeStudyDesc = StringResources.Strings.GetString(76810) + GetSubgraphLabel(Studies[StudyNo].InputRec.Input1) + ">";
                    break;
            }
            // The lock and codename handling applies only from index 2 upward. Indexes 0 and 1
            // return the switch caption whatever their IsLocked and Codename hold.
            if (StudyNo >= 2)
            {
                // A locked study discards the switch caption and shows the first CodeNameLength
                // characters of Codename plus the literal " (Locked)". With Codename "ABCD" and
                // CodeNameLength 3 the result is "ABC (Locked)". A length of 0 gives just "
                // (Locked)", and a length larger than Codename makes the string constructor throw.
                if (Studies[StudyNo].IsLocked == 1)
                {
                    makeStudyDesc = new string(Studies[StudyNo].Codename, 0, Studies[StudyNo].CodeNameLength) + " (Locked)";
                }
                else if ((Studies[StudyNo].IsLocked == 0) && (Studies[StudyNo].CodeNameLength == 0))
                {
                    // StudyTag is set to this study's UID before GetLockedstudyDesc is called, and
                    // this method does not reset it afterwards.
                    bcObj.StudyTag = Studies[StudyNo].UID;
                    // An unlocked study with no stored name gets its caption from
                    // GetLockedstudyDesc where that names it, else keeps the switch's caption (the
                    // study dialog's input lists take no null caption).
                    makeStudyDesc = GetLockedstudyDesc(Studies[StudyNo].UID, StudyNo) ?? makeStudyDesc;
                }
                else if (Studies[StudyNo].IsLocked == 0)
                {
                    // An unlocked study with a stored name shows that name alone, with no suffix,
                    // replacing the switch caption. Returning here gives the same value as falling
                    // through to the final return.
                    makeStudyDesc = new string(Studies[StudyNo].Codename, 0, Studies[StudyNo].CodeNameLength);
                    return makeStudyDesc;
                }
            }
            // Reached by every path except the early return above. IsLocked values other than 0
            // and 1 skip all three branches, so such studies keep the switch caption.
            return makeStudyDesc;
        }

    }

}
