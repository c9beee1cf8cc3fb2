/*
 * Loads default input values into the study settings selector for one chosen study and reports
 * whether that study belongs to the price or the signal category. SetSettingforStudies switches on
 * the TNewStudies value. Each case calls the matching SettingFor… method on Selection, sets
 * Selection.LblStudyName.Text, and stores the study value in Selection.tag. The arguments are
 * fixed: string ids resolved through StringResources, numeric literals, and the
 * Constants.StudyUpColor and StudyDownColor colours. The sub-graph index comes from a literal 0,
 * from the input panel's sub-graph group box, or from FindFreeSubgraphIndex on this form. Catagory
 * starts as Price, and only some cases change it to Signals.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.VisualBasic;
using System.IO.Compression;
using System.Drawing.Drawing2D;
using WeifenLuo.WinFormsUI.Docking;
using System.Runtime.CompilerServices;

namespace HelperUtility
{
	internal partial class FrmChartNew : DockContent
	{
        /// <summary>
        /// NoInlining stops the JIT from folding this method into its callers. Callers get the
        /// category through the out parameter, and every other effect of the call is the state left
        /// on Selection: its inputs, its label and its tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetSettingforStudies(TNewStudies StudyVal, int Subgraph, out PriceCatagories Catagory)
        {
            // C# requires an out parameter to be assigned on every path, so Price is set before
            // the switch. It stays the result for every case that does not overwrite it, for
            // Premium, and for any TNewStudies value that has no case at all.
            Catagory = PriceCatagories.Price;
            // Declared without a value. Each case that uses it assigns it first, and the
            // compiler's definite-assignment check rejects any read before that. Its value comes
            // from one of three sources: a literal 0, the panel's sub-graph group box, or
            // FindFreeSubgraphIndex.
            int subGraphIndex;
            // There is no default branch. A study value with no matching case leaves the switch
            // without touching Selection's inputs, label or tag, and Catagory stays Price.
            switch (StudyVal)
            {
                // Adaptive average uses a fixed sub-graph 0, the standard up and down study
                // colours, and a -1 after the colours, as many of the calls below do. Its label
                // comes from a resource string rather than from the enum name.
                case TNewStudies.AvgAdaptive:
                    subGraphIndex = 0;
                    // Every text argument is looked up by number through
                    // StringResources.Strings.GetString. The defaults shown in the panel are
                    // therefore whatever the resource table holds for those ids at run time.
                    Selection.SettingForAvgAdaptive(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(20402), StringResources.Strings.GetString(10366),
                        StringResources.Strings.GetString(20410), subGraphIndex, StringResources.Strings.GetString(20418), StringResources.Strings.GetString(20444),
                        StringResources.Strings.GetString(20470), 0, 0, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    // The caption is set after the settings call in this case. Other cases set it
                    // before; the order differs from case to case throughout the switch.
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(20496);
                    // Every case in the switch stores the chosen study in Selection.tag, including
                    // Premium, which configures nothing else. The tag is how the selector records
                    // which study its inputs now describe.
                    Selection.tag = StudyVal;
                    break;
                // Difference of moving averages calls SettingForAvg with sub-graph 0. Unlike
                // AvgAdaptive, it also passes default(TStudyDefinitionRecord) after the -1, a
                // trailing argument that many later calls repeat.
                case TNewStudies.DiffMovAvg:
                    subGraphIndex = 0;
                    Selection.SettingForAvg(StringResources.Strings.GetString(20378), 1, 0, StringResources.Strings.GetString(20532), StringResources.Strings.GetString(20540),
                        StringResources.Strings.GetString(2556), 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(20562);
                    Selection.tag = StudyVal;
                    break;
                // Exponential average reuses SettingForAvgChandeVidya, the same method the
                // AvgChandeVidya case calls further down. Here the first and third strings are ids
                // 20378 and 20402 instead of 24030 and 20532, and the sub-graph is fixed at 0
                // rather than read from the panel.
                case TNewStudies.ExponentialMovAvg:
                    subGraphIndex = 0;
                    Selection.SettingForAvgChandeVidya(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(20402), subGraphIndex,
                        StringResources.Strings.GetString(20418), Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(20580);
                    Selection.tag = StudyVal;
                    break;
                // The label is the enum name with underscores turned into spaces, so
                // Triangular_Moving_Avg is shown as "Triangular Moving Avg". Label and tag are set
                // before the settings call in this case.
                case TNewStudies.Triangular_Moving_Avg:
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    // The argument list (ids 20378, 1, 20624, 20532, 20638, then 0, 0, 1) is the
                    // same one Wilder_Smoothing and PcntLine pass. Double_Exp_Mov_Avg differs from
                    // it only in its fourth string id.
                    Selection.SettingforAvgTri(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        StringResources.Strings.GetString(20638), 0, 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // Same arguments as the triangular case, passed to SettingforAvgWilderSmo instead.
                // The caption becomes "Wilder Smoothing" through the underscore replacement.
                case TNewStudies.Wilder_Smoothing:
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingforAvgWilderSmo(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        StringResources.Strings.GetString(20638), 0, 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // SettingForAvgTP takes no string defaults, only the sub-graph index, two zeros
                // and the colours. AvgTimePeriod and AvgTimePeriod1 make the identical call, so
                // the three studies differ only in label and tag.
                case TNewStudies.Time_Series_Avg:
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForAvgTP(subGraphIndex, 0, 0, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Two averages passes (20378, 1, 0, 20532, 0, 20402). Three_Averages extends this
                // exact list with another 0 and a third string id, 20410, and CRAV passes the same
                // six values to its own method.
                case TNewStudies.Two_Averages:
                    subGraphIndex = 0;
                    Selection.SettingForTwoAverages(StringResources.Strings.GetString(20378), 1, 0, StringResources.Strings.GetString(20532), 0,
                        StringResources.Strings.GetString(20402), subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(20656);
                    Selection.tag = StudyVal;
                    break;
                // Three_Averages shares its first six arguments with Two_Averages and adds the
                // third average's pair before the sub-graph index. Its label is a resource string
                // even though the enum name has underscores.
                case TNewStudies.Three_Averages:
                    subGraphIndex = 0;
                    Selection.SettingForThreeAverages(StringResources.Strings.GetString(20378), 1, 0, StringResources.Strings.GetString(20532), 0,
                        StringResources.Strings.GetString(20402), 0, StringResources.Strings.GetString(20410), subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(20684);
                    Selection.tag = StudyVal;
                    break;
                // Double exponential average takes the triangular argument layout but with id
                // 20402 in fourth place. The caption comes from resource 20716, not from the enum
                // name.
                case TNewStudies.Double_Exp_Mov_Avg:
                    subGraphIndex = 0;
                    Selection.SettingforDoubleExpMovAvg(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20402),
                        StringResources.Strings.GetString(20638), 0, 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(20716);
                    Selection.tag = StudyVal;
                    break;
                // ATR band passes four string pairs around a leading (20378, 1, 0) and ends with
                // default(TStudyDefinitionRecord). The sub-graph is fixed at 0.
                case TNewStudies.ATR_Band:
                    subGraphIndex = 0;
                    Selection.SettingForATRBand(StringResources.Strings.GetString(20378), 1, 0, StringResources.Strings.GetString(20402), StringResources.Strings.GetString(20784),
                        StringResources.Strings.GetString(10366), StringResources.Strings.GetString(20806), StringResources.Strings.GetString(12690),
                        subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(20832);
                    Selection.tag = StudyVal;
                    break;
                // Average_Band uses the same argument shape as ATR_Band: a string, 1, 0, then five
                // strings. It differs in the string ids and has no trailing
                // default(TStudyDefinitionRecord).
                case TNewStudies.Average_Band:
                    subGraphIndex = 0;
                    Selection.SettingForAverageBand(StringResources.Strings.GetString(20852), 1, 0, StringResources.Strings.GetString(20402), StringResources.Strings.GetString(20874),
                        StringResources.Strings.GetString(10366), StringResources.Strings.GetString(20904), StringResources.Strings.GetString(2556),
                        subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(20920);
                    Selection.tag = StudyVal;
                    break;
                // Bollinger bands sets label and tag before the settings call and uses sub-graph
                // 0. Bollinger_Band_Pcnt passes exactly the same strings and numbers but reads its
                // sub-graph from the panel.
                case TNewStudies.Bollinger_Bands:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(20948);
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    // The numbers 0 and 1 after id 20980 differ from the 2 and 1 that
                    // Signal_Bollinger_Fast and Boll pass with the same strings. Those two cases
                    // also report Signals, while this one stays Price.
                    Selection.SettingForBandBoll(StringResources.Strings.GetString(20852), 1, 0, StringResources.Strings.GetString(20402), StringResources.Strings.GetString(20980),
                        0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // The percentage variant keeps every argument of Bollinger_Bands except the
                // sub-graph index, which it reads from the panel instead of fixing at 0.
                case TNewStudies.Bollinger_Band_Pcnt:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(20996);
                    Selection.tag = StudyVal;
                    // The index is read from Selection.InputPanel.groupBoxSubGraph at the moment
                    // of the call through IntellectExtensions.GetSelectedRadioButtonTabIndex. The
                    // result therefore depends on the panel's current state, not on a constant.
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForBandPcnt(StringResources.Strings.GetString(20852), 1, 0, StringResources.Strings.GetString(20402), StringResources.Strings.GetString(20980),
                        0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // HLBand passes only one text default (id 20532). Its list starts with the numbers
                // 3 and 4, the same pair that DMI, ATR, MoneyFlowIndex and the swing studies pass
                // first.
                case TNewStudies.HLBand:
                    subGraphIndex = 0;
                    Selection.SettingForHLBand(3, 4, StringResources.Strings.GetString(20532), 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(21030);
                    Selection.tag = StudyVal;
                    break;
                // Keltner channel interleaves labels with numbers: (21060, 1), (21086, 3), (21110,
                // 4), (21132, 0). SuperTrend passes the first three of these pairs in a different
                // order.
                case TNewStudies.Keltner_Channel:
                    subGraphIndex = 0;
                    Selection.SettingForKeltnerChnl(StringResources.Strings.GetString(21060), 1, StringResources.Strings.GetString(21086), 3, StringResources.Strings.GetString(21110), 4,
                        StringResources.Strings.GetString(21132), 0, StringResources.Strings.GetString(20418), StringResources.Strings.GetString(20402),
                        StringResources.Strings.GetString(20784), StringResources.Strings.GetString(20532), StringResources.Strings.GetString(21154),
                        StringResources.Strings.GetString(10366), subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(21172);
                    Selection.tag = StudyVal;
                    break;
                // Linear regression passes ids 21206, 21222, 21228 and 10366. SuperTrend and
                // SuperTrend_w_State pass these same four ids in the same order within their
                // longer lists.
                case TNewStudies.Linear_Regression:
                    subGraphIndex = 0;
                    Selection.SettingForLinearRegression(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(21206), StringResources.Strings.GetString(21222),
                        StringResources.Strings.GetString(21228), StringResources.Strings.GetString(10366), subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(21252);
                    Selection.tag = StudyVal;
                    break;
                // Percentage band has the same shape as ExponentialMovAvg: a string, 1, a string,
                // the sub-graph index, then a string. Only the middle string id differs, 20532
                // here against 20402.
                case TNewStudies.Pcnt_Band:
                    subGraphIndex = 0;
                    Selection.SettingForPcntBand(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(20532), subGraphIndex,
                        StringResources.Strings.GetString(20418), Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(21290);
                    Selection.tag = StudyVal;
                    break;
                // Peak and trough takes two zeros, the sub-graph index and the colours, with no -1
                // at the end and no text defaults. The caption uses resource 80474.
                case TNewStudies.Peak_Trough:
                    subGraphIndex = 0;
                    Selection.SettingForPeakTrough(0, 0, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(80474);
                    Selection.tag = StudyVal;
                    break;
                // EqualToLines sets the tag before the label, and its settings are all numeric
                // apart from the colours and the trailing default(TStudyDefinitionRecord).
                case TNewStudies.EqualToLines:
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(21344);
                    Selection.SettingForEqualToLines(2, 1, 0, 1, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Binary operations passes only StudyUpColor and no down colour. AboveLine,
                // AboveLevel, BelowLevel, BelowLine, VolumeAboveLine, VolumeBelowLine and the
                // AnoPeriodDataPt cases follow the same single-colour pattern.
                case TNewStudies.Binary_Operations:
                    subGraphIndex = 0;
                    Selection.SettingForBinaryOperations(StringResources.Strings.GetString(21376), 1, StringResources.Strings.GetString(21398), 3,
                        StringResources.Strings.GetString(21424), StringResources.Strings.GetString(21440), StringResources.Strings.GetString(21450),
                        0, 1, 1, subGraphIndex, Constants.StudyUpColor, -1, default(TStudyDefinitionRecord));
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(21466);
                    Selection.tag = StudyVal;
                    break;
                // AboveLine and BelowLine pass identical arguments to their own methods. Their
                // captions come from resources 21552 and 21576 rather than from the enum name.
                case TNewStudies.AboveLine:
                    subGraphIndex = 0;
                    Selection.SettingForAboveLine(StringResources.Strings.GetString(21504), 1, StringResources.Strings.GetString(21528), 2,
                        StringResources.Strings.GetString(20624), StringResources.Strings.GetString(12690), StringResources.Strings.GetString(21450),
                        0, 1, 1, subGraphIndex, Constants.StudyUpColor, -1, default(TStudyDefinitionRecord));
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(21552);
                    Selection.tag = StudyVal;
                    break;
                // AboveLevel and BelowLevel take identical arguments. Their names contain no
                // underscore, so the replacement leaves the captions as "AboveLevel" and
                // "BelowLevel".
                case TNewStudies.AboveLevel:
                    subGraphIndex = 0;
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForAboveLevel(StringResources.Strings.GetString(21504), 1, StringResources.Strings.GetString(21424), StringResources.Strings.GetString(21440),
                        StringResources.Strings.GetString(20624), StringResources.Strings.GetString(12690), StringResources.Strings.GetString(21450),
                        0, 1, 1, subGraphIndex, Constants.StudyUpColor, -1, default(TStudyDefinitionRecord));
                    break;
                // The mirror of AboveLevel: the same strings, the same 0, 1, 1 and the same single
                // up colour, passed to SettingForBelowLevel.
                case TNewStudies.BelowLevel:
                    subGraphIndex = 0;
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForBelowLevel(StringResources.Strings.GetString(21504), 1, StringResources.Strings.GetString(21424), StringResources.Strings.GetString(21440),
                        StringResources.Strings.GetString(20624), StringResources.Strings.GetString(12690), StringResources.Strings.GetString(21450),
                        0, 1, 1, subGraphIndex, Constants.StudyUpColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Same arguments as AboveLine, sent to SettingForBelowLine, with the caption taken
                // from resource 21576.
                case TNewStudies.BelowLine:
                    subGraphIndex = 0;
                    Selection.SettingForBelowLine(StringResources.Strings.GetString(21504), 1, StringResources.Strings.GetString(21528), 2,
                        StringResources.Strings.GetString(20624), StringResources.Strings.GetString(12690), StringResources.Strings.GetString(21450),
                        0, 1, 1, subGraphIndex, Constants.StudyUpColor, -1, default(TStudyDefinitionRecord));
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(21576);
                    Selection.tag = StudyVal;
                    break;
                // CutLevelUp and CutLevelDown pass identical arguments, including both colours and
                // the trailing default record. Each caption is the enum name unchanged, since
                // neither name has an underscore.
                case TNewStudies.CutLevelUp:
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForCutLevelUp(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(21424), StringResources.Strings.GetString(21440),
                        StringResources.Strings.GetString(20638), 0, 1, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // The downward variant of CutLevelUp, with the same argument list passed to
                // SettingForCutLevelDown.
                case TNewStudies.CutLevelDown:
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForCutLevelDown(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(21424), StringResources.Strings.GetString(21440),
                        StringResources.Strings.GetString(20638), 0, 1, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // CutLineDown and CutLineUp share one numeric list, (2, 1, id 12690, 0, 1, 1).
                // Both set the tag before the caption, and each caption has its own resource id.
                case TNewStudies.CutLineDown:
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(21600);
                    Selection.SettingForCutLineDown(2, 1, StringResources.Strings.GetString(12690), 0, 1, 1, subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // The upward twin of CutLineDown: the same arguments passed to
                // SettingForCutLineUp, with the caption from resource 21630.
                case TNewStudies.CutLineUp:
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(21630);
                    Selection.SettingForCutLineUp(2, 1, StringResources.Strings.GetString(12690), 0, 1, 1, subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // MoveUp and MoveDwn pass identical lists. Both put 0 after id 20378, where most
                // neighbouring calls put 1.
                case TNewStudies.MoveUp:
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingforMoveUp(StringResources.Strings.GetString(20378), 0, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(12690),
                        StringResources.Strings.GetString(20638), 0, 1, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Mirror of MoveUp with the same arguments passed to SettingForMoveDwn. The
                // caption is the enum name "MoveDwn".
                case TNewStudies.MoveDwn:
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForMoveDwn(StringResources.Strings.GetString(20378), 0, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(12690),
                        StringResources.Strings.GetString(20638), 0, 1, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // The four day-extreme studies (DaysHigh, DaysHighVolume, DaysLow, DaysLowVolume)
                // all pass (1, id 21678, sub-graph 0) followed by the colours, -1 and the default
                // record.
                case TNewStudies.DaysHigh:
                    subGraphIndex = 0;
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(21656);
                    Selection.tag = StudyVal;
                    Selection.SettingForDaysHigh(1, StringResources.Strings.GetString(21678), subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Volume variant of DaysHigh with the same arguments passed to
                // SettingForDaysHighVolume and its own caption id.
                case TNewStudies.DaysHighVolume:
                    subGraphIndex = 0;
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(21698);
                    Selection.tag = StudyVal;
                    Selection.SettingForDaysHighVolume(1, StringResources.Strings.GetString(21678), subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Same argument list as DaysHigh, passed to SettingForDaysLow.
                case TNewStudies.DaysLow:
                    subGraphIndex = 0;
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(21656);
                    Selection.tag = StudyVal;
                    Selection.SettingForDaysLow(1, StringResources.Strings.GetString(21678), subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Volume variant of DaysLow, with arguments identical to the other three
                // day-extreme studies.
                case TNewStudies.DaysLowVolume:
                    subGraphIndex = 0;
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(21754);
                    Selection.tag = StudyVal;
                    Selection.SettingForDaysLowVolume(1, StringResources.Strings.GetString(21678), subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Identical call to the Time_Series_Avg case. Only the tag and the caption
                // "AvgTimePeriod" tell them apart.
                case TNewStudies.AvgTimePeriod:
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForAvgTP(subGraphIndex, 0, 0, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Third identical SettingForAvgTP call. The caption is the enum name
                // "AvgTimePeriod1".
                case TNewStudies.AvgTimePeriod1:
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForAvgTP(subGraphIndex, 0, 0, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // IsValidTimeRange, IgnoreTime and their _Qty forms report Signals. The non-Qty
                // calls start with a 1 that the _Qty calls drop. IsValidTimeRange pairs id 21678
                // with 81474, and IgnoreTime pairs 21678 with 81494.
                case TNewStudies.IsValidTimeRange:
                    subGraphIndex = 0;
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(21788);
                    Selection.tag = StudyVal;
                    Selection.SettingForIsValidTimeRange(1, StringResources.Strings.GetString(21678), StringResources.Strings.GetString(81474), subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    // This is the first case in the switch to change the out category. Each of the
                    // four time-filter cases sets it after configuring the selector.
                    Catagory = PriceCatagories.Signals;
                    break;
                // IgnoreTime configures the selector through SettingForIgnoreValueBetween. The
                // enum value and the method name do not match, so use the method name when tracing
                // this case.
                case TNewStudies.IgnoreTime:
                    subGraphIndex = 0;
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(21850);
                    Selection.tag = StudyVal;
                    Selection.SettingForIgnoreValueBetween(1, StringResources.Strings.GetString(21678), StringResources.Strings.GetString(81494), subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    Catagory = PriceCatagories.Signals;
                    break;
                // The _Qty form omits the leading 1 and otherwise matches IsValidTimeRange,
                // including the Signals category.
                case TNewStudies.IsValidTimeRange_Qty:
                    subGraphIndex = 0;
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(21894);
                    Selection.tag = StudyVal;
                    Selection.SettingForIsValidTimeRangeQty(StringResources.Strings.GetString(21678), StringResources.Strings.GetString(81474), subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    Catagory = PriceCatagories.Signals;
                    break;
                // The _Qty counterpart of IgnoreTime, calling SettingForIgnoreValueBetweenQty with
                // ids 21678 and 81494.
                case TNewStudies.IgnoreTime_Qty:
                    subGraphIndex = 0;
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(21944);
                    Selection.tag = StudyVal;
                    Selection.SettingForIgnoreValueBetweenQty(StringResources.Strings.GetString(21678), StringResources.Strings.GetString(81494), subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    Catagory = PriceCatagories.Signals;
                    break;
                // Volume lines take AboveLine's list without its leading (21504, 1): they start at
                // (21528, 2) and keep the single up colour and the default record.
                case TNewStudies.VolumeAboveLine:
                    subGraphIndex = 0;
                    Selection.SettingForVolumeAboveLine(StringResources.Strings.GetString(21528), 2, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(12690),
                        StringResources.Strings.GetString(21450), 0, 1, 1, subGraphIndex, Constants.StudyUpColor, -1, default(TStudyDefinitionRecord));
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(21996);
                    Selection.tag = StudyVal;
                    break;
                // Same arguments as VolumeAboveLine, passed to SettingForVolumeBelowLine with
                // caption id 22034.
                case TNewStudies.VolumeBelowLine:
                    subGraphIndex = 0;
                    Selection.SettingForVolumeBelowLine(StringResources.Strings.GetString(21528), 2, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(12690),
                        StringResources.Strings.GetString(21450), 0, 1, 1, subGraphIndex, Constants.StudyUpColor, -1, default(TStudyDefinitionRecord));
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(22034);
                    Selection.tag = StudyVal;
                    break;
                // AverageLines and Lines read the sub-graph from the panel, pass the same (1, 2,
                // 0, 1) list and use the same caption resource 22072. Only the settings method and
                // the tag differ.
                case TNewStudies.AverageLines:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(22072);
                    Selection.tag = StudyVal;
                    Selection.SettingForAvgLines(1, 2, 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // Shares both arguments and caption id with AverageLines and differs in the method
                // called.
                case TNewStudies.Lines:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(22072);
                    Selection.tag = StudyVal;
                    Selection.SettingForLines(1, 2, 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // LinesQty drops the 2 from the Lines list, passing (1, 0, 1), and has a caption
                // of its own.
                case TNewStudies.LinesQty:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(22108);
                    Selection.tag = StudyVal;
                    Selection.SettingForLinesQty(1, 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // CummAvgLine, CummLine, LineAbs, CarryBackRate and CarryFwRate each take just a
                // 1, the panel's sub-graph index and the colours. CummLine, LineAbs and
                // CarryFwRate also pass the default record.
                case TNewStudies.CummAvgLine:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForCummAvgLine(1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // Same one-number form as CummAvgLine, plus default(TStudyDefinitionRecord) at the
                // end.
                case TNewStudies.CummLine:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForCummLine(1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // LineAbs follows the CummLine pattern, with the sub-graph read from the panel and
                // a trailing default record.
                case TNewStudies.LineAbs:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForLineAbs(1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // CarryBackRate has no default record, unlike its forward counterpart CarryFwRate
                // below.
                case TNewStudies.CarryBackRate:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForCarryBackRate(1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // Forward carry uses the same numbers as CarryBackRate but adds the trailing
                // default(TStudyDefinitionRecord).
                case TNewStudies.CarryFwRate:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForCarryFwRate(1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Diff, HighestLines, SumLines, LowestLines and RatioLines all pass (1, 2, id
                // 2556, 0, 1) with the panel's sub-graph. Each caption is the enum name as
                // written, for example "HighestLines".
                case TNewStudies.Diff:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('-', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForDiff(1, 2, StringResources.Strings.GetString(2556), 0, 1, subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Same argument list as Diff, sent to SettingForHighestLines.
                case TNewStudies.HighestLines:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('-', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForHighestLines(1, 2, StringResources.Strings.GetString(2556), 0, 1, subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Same list again, for SettingForSumLines.
                case TNewStudies.SumLines:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('-', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForSumLines(1, 2, StringResources.Strings.GetString(2556), 0, 1, subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Same list, for SettingForLowestLines.
                case TNewStudies.LowestLines:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('-', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForLowestLines(1, 2, StringResources.Strings.GetString(2556), 0, 1, subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Same list, for SettingForRatioLines.
                case TNewStudies.RatioLines:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('-', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForRatioLines(1, 2, StringResources.Strings.GetString(2556), 0, 1, subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // TwoLines passes the Diff list but stops at -1, without the default record.
                case TNewStudies.TwoLines:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('-', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForTwoLines(1, 2, StringResources.Strings.GetString(2556), 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // PCLE passes (2, 0, 0, 0) and the panel's sub-graph index. Its caption comes from
                // resource 22154.
                case TNewStudies.PCLE:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(22154);
                    Selection.tag = StudyVal;
                    Selection.SettingForPCLE(2, 0, 0, 0, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Line_sub and LineMult pass (20378, 1, 20402, sub-graph, 21154) plus the default
                // record. LineDiv and LineAdd pass the same values without it. The caption reads
                // "Line sub".
                case TNewStudies.Line_sub:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForLineSub(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(20402), subGraphIndex,
                        StringResources.Strings.GetString(21154), Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // LineRaiseTo passes resource 12690 for both of its text defaults.
                case TNewStudies.LineRaiseTo:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForLineRaiseTo(1, StringResources.Strings.GetString(12690), StringResources.Strings.GetString(12690), subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // Same arguments as Line_sub, sent to SettingForLineMult.
                case TNewStudies.LineMult:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForLineMult(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(20402), subGraphIndex,
                        StringResources.Strings.GetString(21154), Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // The quantity form keeps only id 20402, the sub-graph index and id 21154 from the
                // LineMult list and ends at -1.
                case TNewStudies.LineMultQty:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForLineMultQty(StringResources.Strings.GetString(20402), subGraphIndex, StringResources.Strings.GetString(21154),
                        Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // LineDiv matches LineMult's values but has no trailing default record.
                case TNewStudies.LineDiv:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForLineDiv(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(20402), subGraphIndex,
                        StringResources.Strings.GetString(21154), Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // LineAdd is identical in arguments to LineDiv.
                case TNewStudies.LineAdd:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForLineAdd(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(20402), subGraphIndex,
                        StringResources.Strings.GetString(21154), Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // CompLine mixes four text defaults, a 1, two more texts and a 1, and reads the
                // sub-graph from the panel. Its caption is resource 22214.
                case TNewStudies.CompLine:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(22214);
                    Selection.tag = StudyVal;
                    Selection.SettingForCompLine(StringResources.Strings.GetString(22246), 1, StringResources.Strings.GetString(22274), StringResources.Strings.GetString(12690),
                        StringResources.Strings.GetString(22292), 1, StringResources.Strings.GetString(22320), StringResources.Strings.GetString(7308),
                        subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // Percentage line passes exactly the argument list of the triangular and Wilder
                // averages, but reads its sub-graph from the panel.
                case TNewStudies.PcntLine:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(22338);
                    Selection.tag = StudyVal;
                    Selection.SettingForPcntLine(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        StringResources.Strings.GetString(20638), 0, 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // SumLine10, MaxLines10 and MinLines10 share one numeric list: 1 and 2, nine
                // zeros, then 1, twelve numbers before the sub-graph index.
                case TNewStudies.SumLine10:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(22378);
                    Selection.tag = StudyVal;
                    Selection.SettingForSumLine10(1, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // LevelLines passes six text pairs, each paired with id 2556, and uses sub-graph 0
                // while its neighbours read the panel.
                case TNewStudies.LevelLines:
                    subGraphIndex = 0;
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(22410);
                    Selection.tag = StudyVal;
                    Selection.SettingForLevelLines(StringResources.Strings.GetString(22436), StringResources.Strings.GetString(2556),
                        StringResources.Strings.GetString(22454), StringResources.Strings.GetString(2556),
                        StringResources.Strings.GetString(22472), StringResources.Strings.GetString(2556),
                        StringResources.Strings.GetString(22490), StringResources.Strings.GetString(2556),
                        StringResources.Strings.GetString(22508), StringResources.Strings.GetString(2556),
                        StringResources.Strings.GetString(22526), StringResources.Strings.GetString(2556),
                        subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // Same twelve-number list as SumLine10, sent to SettingForMaxLines10.
                case TNewStudies.MaxLines10:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(22544);
                    Selection.tag = StudyVal;
                    Selection.SettingForMaxLines10(1, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // Same list again, sent to SettingForMinLines10.
                case TNewStudies.MinLines10:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(22576);
                    Selection.tag = StudyVal;
                    Selection.SettingForMinLines10(1, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // LinePerformance passes two (text, 1) pairs, ids 22644 and 22670, and takes its
                // sub-graph from the panel.
                case TNewStudies.LinePerformance:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(22608);
                    Selection.tag = StudyVal;
                    Selection.SettingForLinePerformance(StringResources.Strings.GetString(22644), 1, StringResources.Strings.GetString(22670), 1, subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // ShiftofLine uses sub-graph 0, and its call ends with an extra 0 after the -1.
                case TNewStudies.ShiftofLine:
                    subGraphIndex = 0;
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(22698);
                    Selection.tag = StudyVal;
                    // The literal after -1 is this call's own trailing argument. No other call in
                    // the switch puts a plain 0 in that position.
                    Selection.SettingForShiftofLine(1, 0, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, 0);
                    break;
                // Range and Range_lowest pass (22728, 1, 20624, 20532, 0, 0, 1) with the default
                // record. The captions read "Range" and "Range lowest".
                case TNewStudies.Range:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingforRange(StringResources.Strings.GetString(22728), 1, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        0, 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Identical arguments to Range, passed to SettingforRangeLowest.
                case TNewStudies.Range_lowest:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingforRangeLowest(StringResources.Strings.GetString(22728), 1, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        0, 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // The _Qty forms drop the leading (22728, 1) and keep the rest of the Range list.
                // The caption reads "Range Highest Qty".
                case TNewStudies.Range_Highest_Qty:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingforRangeHighestQty(StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        0, 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Same as Range_Highest_Qty, passed to SettingforRangeLowestQty.
                case TNewStudies.Range_lowest_Qty:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingforRangeLowestQty(StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        0, 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Range_UpCount, Range_DwnCount, Range_PcntUpL, Range_PcntDwnH and
                // Period_Pcnt_Range all pass (22728, 1, 20624, 20532, 20638, 0, 0, 1). They take
                // no default record.
                case TNewStudies.Range_UpCount:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingforRangeUpCount(StringResources.Strings.GetString(22728), 1, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        StringResources.Strings.GetString(20638), 0, 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // Same list as Range_UpCount, passed to SettingforRangeDwnCount.
                case TNewStudies.Range_DwnCount:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingforRangeDwnCount(StringResources.Strings.GetString(22728), 1, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        StringResources.Strings.GetString(20638), 0, 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // Same list, passed to SettingforRangePcntUpL.
                case TNewStudies.Range_PcntUpL:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingforRangePcntUpL(StringResources.Strings.GetString(22728), 1, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        StringResources.Strings.GetString(20638), 0, 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // Same list, passed to SettingforRangePcntDwnH.
                case TNewStudies.Range_PcntDwnH:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingforRangePcntDwnH(StringResources.Strings.GetString(22728), 1, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        StringResources.Strings.GetString(20638), 0, 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // Same list, passed to SettingforPeriodPcntRange. The caption is "Period Pcnt
                // Range".
                case TNewStudies.Period_Pcnt_Range:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingforPeriodPcntRange(StringResources.Strings.GetString(22728), 1, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        StringResources.Strings.GetString(20638), 0, 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // Summ_Bet_Dates, Highest_Bet_Dates and Lowest_Bet_Dates default their date range
                // to one year back from now. Only the sum study reads the sub-graph from the
                // panel; the other two use 0.
                case TNewStudies.Summ_Bet_Dates:
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    // DateTime.Now is read twice, once for each end. The end date is taken a
                    // moment after the start, and the start is the same local time of day one
                    // calendar year earlier.
                    Selection.SettingForSummBetDates(StringResources.Strings.GetString(22644), 1, StringResources.Strings.GetString(22752), DateTime.Now.AddYears(-1),
                        StringResources.Strings.GetString(22776), DateTime.Now, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // Same date-window defaults as the sum study, but with sub-graph 0.
                case TNewStudies.Highest_Bet_Dates:
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForHighestBetDates(StringResources.Strings.GetString(22644), 1, StringResources.Strings.GetString(22752), DateTime.Now.AddYears(-1),
                        StringResources.Strings.GetString(22776), DateTime.Now, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // Same arguments as Highest_Bet_Dates, sent to SettingForLowestBetDates.
                case TNewStudies.Lowest_Bet_Dates:
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForLowestBetDates(StringResources.Strings.GetString(22644), 1, StringResources.Strings.GetString(22752), DateTime.Now.AddYears(-1),
                        StringResources.Strings.GetString(22776), DateTime.Now, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // DMI passes (3, 4, 1, id 22796) with the panel's sub-graph. Avg_DMI uses the same
                // start and adds ids 22804 and 20402 after the colours.
                case TNewStudies.DMI:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForDirectionalMov(3, 4, 1, StringResources.Strings.GetString(22796), subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    break;
                // Avg_DMI's extra pair sits between the down colour and the -1, a position several
                // oscillators below also use for their extra texts.
                case TNewStudies.Avg_DMI:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForAvgDirMov(3, 4, 1, StringResources.Strings.GetString(22796), subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor,
                        StringResources.Strings.GetString(22804), StringResources.Strings.GetString(20402), -1);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    break;
                // CRAV passes exactly the first six values of Two_Averages, (20378, 1, 0, 20532,
                // 0, 20402), but takes its sub-graph from the panel.
                case TNewStudies.CRAV:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForCRAV(StringResources.Strings.GetString(20378), 1, 0, StringResources.Strings.GetString(20532), 0, StringResources.Strings.GetString(20402),
                        subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(22812);
                    Selection.tag = StudyVal;
                    break;
                // CMO ends with ids 21440 and 22926 after the colours, the same tail that
                // CommChnlInd passes.
                case TNewStudies.CMO:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForCMO(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(22892), StringResources.Strings.GetString(22918),
                        StringResources.Strings.GetString(21132), 0, StringResources.Strings.GetString(20418), StringResources.Strings.GetString(20532),
                        subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, StringResources.Strings.GetString(21440), StringResources.Strings.GetString(22926), -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(22938);
                    Selection.tag = StudyVal;
                    break;
                // The commodity channel call starts with (2, 3, 1, id 22796) and shares CMO's two
                // trailing text ids.
                case TNewStudies.CommChnlInd:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForCommChnlInd(2, 3, 1, StringResources.Strings.GetString(22796), subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor,
                        StringResources.Strings.GetString(21440), StringResources.Strings.GetString(22926), -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(22994);
                    Selection.tag = StudyVal;
                    break;
                // QStick interleaves texts with 1, 2 and 0 and reads the sub-graph from the panel.
                // Its caption is resource 23154.
                case TNewStudies.QStick:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForQStick(StringResources.Strings.GetString(23044), 1, StringResources.Strings.GetString(23070), 2, StringResources.Strings.GetString(23094), 0,
                        StringResources.Strings.GetString(23122), StringResources.Strings.GetString(20532), StringResources.Strings.GetString(21132), 0,
                        StringResources.Strings.GetString(20418), StringResources.Strings.GetString(20532), subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(23154);
                    Selection.tag = StudyVal;
                    break;
                // ROCA and ROCP take identical arguments, (20378, 1, 20532, 0, 21222), and both
                // use the enum name as caption.
                case TNewStudies.ROCA:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForROCA(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(20532), 0, StringResources.Strings.GetString(21222),
                        subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    break;
                // Same arguments as ROCA, passed to SettingForROCP.
                case TNewStudies.ROCP:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForROCP(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(20532), 0, StringResources.Strings.GetString(21222),
                        subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    break;
                // CCI passes five text defaults around a single 1, reads the sub-graph from the
                // panel, and has caption id 23230.
                case TNewStudies.CCI:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForCCI(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(23172), StringResources.Strings.GetString(21222),
                        StringResources.Strings.GetString(23196), StringResources.Strings.GetString(23222), subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(23230);
                    Selection.tag = StudyVal;
                    break;
                // WilliamPcntR sets caption and tag before configuring. Its trailing ids 23266 and
                // 20402 after the colours match the tail used by Stochastic_Oscillator, StochCA
                // and StochOBS.
                case TNewStudies.WilliamPcntR:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(23242);
                    Selection.tag = StudyVal;
                    Selection.SettingForWilliamPcntR(3, 4, 1, StringResources.Strings.GetString(22796), subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor,
                        StringResources.Strings.GetString(23266), StringResources.Strings.GetString(20402), -1);
                    break;
                // RelMomIndex sets the tag first and the caption last. Its tail ids 23346 and
                // 20410 after the colours are also passed by RSI and RSI_Cutler.
                case TNewStudies.RelMomIndex:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.tag = StudyVal;
                    Selection.SettingForRelMomIndex(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(23274), StringResources.Strings.GetString(23296),
                        StringResources.Strings.GetString(23302), StringResources.Strings.GetString(22796), StringResources.Strings.GetString(21132), 0,
                        StringResources.Strings.GetString(23324), StringResources.Strings.GetString(21222), 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor,
                        StringResources.Strings.GetString(23346), StringResources.Strings.GetString(20410), -1);
                    // The caption is assigned only after the long settings call in this case.
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(23354);
                    break;
                // RSI and RSI_Cutler pass identical arguments. The captions are "RSI" and "RSI
                // Cutler".
                case TNewStudies.RSI:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForRSI(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(22796), 0, StringResources.Strings.GetString(21222),
                        subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, StringResources.Strings.GetString(23346), StringResources.Strings.GetString(20410), -1);
                    Selection.tag = StudyVal;
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    break;
                // Same list as RSI, sent to SettingForRSICutler.
                case TNewStudies.RSI_Cutler:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForRSICutler(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(22796), 0, StringResources.Strings.GetString(21222),
                        subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, StringResources.Strings.GetString(23346), StringResources.Strings.GetString(20410), -1);
                    Selection.tag = StudyVal;
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    break;
                // RSIUpDwnAvgs has the shape of a text, 1, a text, the sub-graph index, then a
                // text, with the caption from resource 23390.
                case TNewStudies.RSIUpDwnAvgs:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForRSIUpDwnAvg(StringResources.Strings.GetString(22644), 1, StringResources.Strings.GetString(20532), subGraphIndex,
                        StringResources.Strings.GetString(23364), Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.tag = StudyVal;
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(23390);
                    break;
                // Stochastic passes id 10372 twice, around a 0, and takes the sub-graph from the
                // panel.
                case TNewStudies.Stochastic_Oscillator:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForStoch(StringResources.Strings.GetString(23424), StringResources.Strings.GetString(10372), 0, StringResources.Strings.GetString(10372),
                        subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, StringResources.Strings.GetString(23266), StringResources.Strings.GetString(20402), -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(23430);
                    Selection.tag = StudyVal;
                    break;
                // MoneyFlowIndex passes four numbers, (3, 4, 1, 5), before its single text
                // default.
                case TNewStudies.MoneyFlowIndex:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForMoneyFlowIndex(3, 4, 1, 5, StringResources.Strings.GetString(20402), subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(23456);
                    Selection.tag = StudyVal;
                    break;
                // DMI_Modification passes only 1 and the sub-graph index, through SettingForDMI.
                // This is a different method from the one the DMI case calls.
                case TNewStudies.DMI_Modification:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(23492);
                    Selection.tag = StudyVal;
                    Selection.SettingForDMI(1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // Directional trend uses id 23540 twice, once among the leading texts and once
                // after the colours.
                case TNewStudies.Directional_Trend_Indicator:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForDirectionalTrendIndex(StringResources.Strings.GetString(23540), StringResources.Strings.GetString(22918), StringResources.Strings.GetString(23296),
                        subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, StringResources.Strings.GetString(23548), StringResources.Strings.GetString(23540), -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(23558);
                    Selection.tag = StudyVal;
                    break;
                // MACD and MACD_Histogram pass identical arguments. The captions are "MACD" and
                // "MACD Histogram".
                case TNewStudies.MACD:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForMACD(StringResources.Strings.GetString(20378), 1, 0, StringResources.Strings.GetString(21222), 0, StringResources.Strings.GetString(23608),
                        1, StringResources.Strings.GetString(21222), subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    break;
                // Same list as MACD, sent to SettingForMACDHistogram.
                case TNewStudies.MACD_Histogram:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForMACDHistogram(StringResources.Strings.GetString(20378), 1, 0, StringResources.Strings.GetString(21222), 0, StringResources.Strings.GetString(23608),
                        1, StringResources.Strings.GetString(21222), subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    break;
                // AroonOsc starts with (3, 4) and Aroon with (3, 2). Both end with ids 23616 and
                // 23624 after the colours.
                case TNewStudies.AroonOsc:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForAroonOsc(3, 4, StringResources.Strings.GetString(20402), subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor,
                        StringResources.Strings.GetString(23616), StringResources.Strings.GetString(23624), -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(23634);
                    Selection.tag = StudyVal;
                    break;
                // Aroon's second number is 2, where AroonOsc passes 4, and its text default is id
                // 22796 instead of 20402.
                case TNewStudies.Aroon:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForAroon(3, 2, StringResources.Strings.GetString(22796), subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor,
                        StringResources.Strings.GetString(23616), StringResources.Strings.GetString(23624), -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(23670);
                    Selection.tag = StudyVal;
                    break;
                // AwesomeOscillator has no underscore, so its caption is exactly
                // "AwesomeOscillator".
                case TNewStudies.AwesomeOscillator:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForAwesomeOscillator(StringResources.Strings.GetString(23684), 1, StringResources.Strings.GetString(23706), 0,
                        StringResources.Strings.GetString(23424), StringResources.Strings.GetString(23726), 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    break;
                // SuperTrend and SuperTrend_w_State make the identical settings call. They differ
                // only in the tag and the caption resource (23734 vs 74536).
                case TNewStudies.SuperTrend:
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForSuperTrend(StringResources.Strings.GetString(21086), 3, StringResources.Strings.GetString(21110), 4, StringResources.Strings.GetString(21060), 1,
                        StringResources.Strings.GetString(21206), StringResources.Strings.GetString(21222), StringResources.Strings.GetString(21228),
                        StringResources.Strings.GetString(10366), StringResources.Strings.GetString(2556), 0, 0, subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(23734);
                    break;
                // Same call as SuperTrend, with the caption from resource 74536.
                case TNewStudies.SuperTrend_w_State:
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForSuperTrend(StringResources.Strings.GetString(21086), 3, StringResources.Strings.GetString(21110), 4, StringResources.Strings.GetString(21060), 1,
                        StringResources.Strings.GetString(21206), StringResources.Strings.GetString(21222), StringResources.Strings.GetString(21228),
                        StringResources.Strings.GetString(10366), StringResources.Strings.GetString(2556), 0, 0, subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(74536);
                    break;
                // VWAP has the same argument shape as SettingForAvgTP: sub-graph 0, two zeros, the
                // colours, -1 and the default record.
                case TNewStudies.VWAP:
                    subGraphIndex = 0;
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForVWAP(subGraphIndex, 0, 0, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // HelkinAshi passes the same shape as VWAP without the default record, and reads
                // the sub-graph from the panel.
                case TNewStudies.HelkinAshi:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForHelkinAshi(subGraphIndex, 0, 0, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // AnoPeriodDataPt and AnoPeriodDataPts call the same method. Only the fifth
                // argument (23786 vs 21206) and the caption differ.
                case TNewStudies.AnoPeriodDataPt:
                    subGraphIndex = 0;
                    Selection.SettingForAnoPeriodDataPt(StringResources.Strings.GetString(21504), 1, StringResources.Strings.GetString(23760), 2,
                        StringResources.Strings.GetString(23786), StringResources.Strings.GetString(2556), 4, 0, subGraphIndex,
                        Constants.StudyUpColor, -1, default(TStudyDefinitionRecord));
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(23804);
                    Selection.tag = StudyVal;
                    break;
                // Plural form: same method and numbers as AnoPeriodDataPt, with id 21206 in fifth
                // place.
                case TNewStudies.AnoPeriodDataPts:
                    subGraphIndex = 0;
                    Selection.SettingForAnoPeriodDataPt(StringResources.Strings.GetString(21504), 1, StringResources.Strings.GetString(23760), 2,
                        StringResources.Strings.GetString(21206), StringResources.Strings.GetString(2556), 4, 0, subGraphIndex,
                        Constants.StudyUpColor, -1, default(TStudyDefinitionRecord));
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(23858);
                    Selection.tag = StudyVal;
                    break;
                // SuperTrendBSlines passes three (text, number) pairs then eight more texts, all
                // with sub-graph 0 and the default record.
                case TNewStudies.SuperTrendBSlines:
                    subGraphIndex = 0;
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForSuperTrendBSLine(StringResources.Strings.GetString(23898), 3, StringResources.Strings.GetString(23920), 4,
                        StringResources.Strings.GetString(23940), 1, StringResources.Strings.GetString(21206), StringResources.Strings.GetString(21222),
                        StringResources.Strings.GetString(23964), StringResources.Strings.GetString(10366), StringResources.Strings.GetString(23986),
                        StringResources.Strings.GetString(12690), StringResources.Strings.GetString(24010), StringResources.Strings.GetString(2556),
                        subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // AvgChandeVidya is the panel-driven counterpart of the ExponentialMovAvg call,
                // with ids 24030 and 20532 in place of 20378 and 20402.
                case TNewStudies.AvgChandeVidya:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForAvgChandeVidya(StringResources.Strings.GetString(24030), 1, StringResources.Strings.GetString(20532), subGraphIndex,
                        StringResources.Strings.GetString(20418), Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // Ichimoku passes eight texts, with id 24118 in two places, then sub-graph 0 and
                // -1. It passes no colour constants at all.
                case TNewStudies.Ichimoku_Cloud:
                    subGraphIndex = 0;
                    Selection.SettingForIchimoko(StringResources.Strings.GetString(24054), StringResources.Strings.GetString(21222), StringResources.Strings.GetString(24088),
                        StringResources.Strings.GetString(24118), StringResources.Strings.GetString(24126), StringResources.Strings.GetString(24154),
                        StringResources.Strings.GetString(24162), StringResources.Strings.GetString(24118), subGraphIndex, -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(24190);
                    Selection.tag = StudyVal;
                    break;
                // SwingH, TransGannHighLow, SwingHLCH, PrevSwingHigh and PrevSwingLow pass
                // identical lists, (3, 4, id 10372, 0, 1, sub-graph 0). They set the tag before
                // the caption.
                case TNewStudies.SwingH:
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForSwing(3, 4, StringResources.Strings.GetString(10372), 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    break;
                // Same swing arguments, sent to SettingForGannSwing.
                case TNewStudies.TransGannHighLow:
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForGannSwing(3, 4, StringResources.Strings.GetString(10372), 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    break;
                // Same swing arguments, sent to SettingForSwingGan.
                case TNewStudies.SwingHLCH:
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForSwingGan(3, 4, StringResources.Strings.GetString(10372), 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    break;
                // Same swing arguments, sent to SettingForPrevSwingTop.
                case TNewStudies.PrevSwingHigh:
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForPrevSwingTop(3, 4, StringResources.Strings.GetString(10372), 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    break;
                // Same swing arguments, sent to SettingForPrevSwingBottom.
                case TNewStudies.PrevSwingLow:
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForPrevSwingBottom(3, 4, StringResources.Strings.GetString(10372), 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    break;
                // PSar and PSarSignals share every text and number except the pair before the
                // sub-graph index: 0, 1 here and 2, 1 there. Only PSarSignals reports Signals.
                case TNewStudies.PSar:
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForPSar(StringResources.Strings.GetString(22246), 3, StringResources.Strings.GetString(22292), 4, StringResources.Strings.GetString(24222),
                        StringResources.Strings.GetString(24238), StringResources.Strings.GetString(24250), StringResources.Strings.GetString(24274), 0, 1,
                        subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    break;
                // AndingSignals and OringSignals pass one identical twelve-number list. Although
                // named Signals_, neither changes Catagory, so both report Price.
                case TNewStudies.Signals_AndingSignals:
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForAndingSignals(0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 2, 0, subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Identical list to AndingSignals, sent to SettingForOringSignals.
                case TNewStudies.Signals_OringSignals:
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForOringSignals(0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 2, 0, subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // The cross-over call passes (1, 2, id 2556, 2, 0, 0) and then the colours.
                // Catagory stays Price.
                case TNewStudies.Signals_SignalCrossOver:
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForSignalCrossOver(1, 2, StringResources.Strings.GetString(2556), 2, 0, 0,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // NotOfSignals passes (1, 0, 2, 2, 0) and sub-graph 0 with the default record.
                case TNewStudies.Signals_NotOfSignals:
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForNotOfSignals(1, 0, 2, 2, 0, subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // SignalLast is the only Signals_ case that reads its sub-graph from the panel.
                case TNewStudies.Signals_SignalLast:
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForSignalLast(0, 0, 1, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // SignalReEntry passes four (text, 1, 1) groups, then a further set of texts and
                // ones, with a caption from resource 24284.
                case TNewStudies.SignalReEntry:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(24284);
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForSignalReentry(StringResources.Strings.GetString(24316), 1, 1, StringResources.Strings.GetString(24344), 1, 1,
                        StringResources.Strings.GetString(24368), 1, 1, StringResources.Strings.GetString(24398), 1, 1,
                        StringResources.Strings.GetString(24424), 1, StringResources.Strings.GetString(24452), StringResources.Strings.GetString(24484),
                        StringResources.Strings.GetString(24494), StringResources.Strings.GetString(2556), 1, 1, subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // The RSI overbought/oversold variant passes ten texts and numbers, including a 6.
                // It leaves Catagory at Price, unlike Signal_RSIOBS further down.
                case TNewStudies.Signals_SignalRSIOBS:
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForSignalOverBoughtSold(StringResources.Strings.GetString(21376), 1, StringResources.Strings.GetString(24522),
                        StringResources.Strings.GetString(20410), StringResources.Strings.GetString(24546), 0, 6, StringResources.Strings.GetString(24564),
                        StringResources.Strings.GetString(23346), StringResources.Strings.GetString(24590), 1, 2, 1, subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                case TNewStudies.Melnonex_Volume:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(24612);
                    Selection.tag = StudyVal;
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    // Melnonex_Volume and Melnonex_HLV report Signals and take a shorter argument list
                    // with no trailing -1.
                    Selection.SettingForMelnonexVolume(2, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor);
                    Catagory = PriceCatagories.Signals;
                    break;
                // Melnonex_HLV makes the same call as Melnonex_Volume and differs only in caption
                // id (81514) and tag.
                case TNewStudies.Melnonex_HLV:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(81514);
                    Selection.tag = StudyVal;
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForMelnonexVolume(2, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor);
                    Catagory = PriceCatagories.Signals;
                    break;
                // Signal_Bollinger_Fast and Boll pass identical arguments: the Bollinger_Bands
                // strings with 2, 1 in place of 0, 1. Both report Signals.
                case TNewStudies.Signal_Bollinger_Fast:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(24642);
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForSignalBollFast(StringResources.Strings.GetString(20852), 1, 0, StringResources.Strings.GetString(20402),
                        StringResources.Strings.GetString(20980), 2, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Catagory = PriceCatagories.Signals;
                    break;
                // Same arguments as Signal_Bollinger_Fast, sent to SettingForBoll.
                case TNewStudies.Boll:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(24688);
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForBoll(StringResources.Strings.GetString(20852), 1, 0, StringResources.Strings.GetString(20402),
                        StringResources.Strings.GetString(20980), 2, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Catagory = PriceCatagories.Signals;
                    break;
                // IslandRev passes the sub-graph index first, then 2 and 0. It reports Signals.
                case TNewStudies.IslandRev:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(24734);
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForIslandRev(subGraphIndex, 2, 0, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Catagory = PriceCatagories.Signals;
                    break;
                // SMA reports Signals. Its caption resource 24768 is also the one TwoAvgCO uses.
                case TNewStudies.SMA:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(24768);
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForSMA(StringResources.Strings.GetString(20378), 1, 0, StringResources.Strings.GetString(20532), StringResources.Strings.GetString(24798),
                        StringResources.Strings.GetString(12690), 2, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Catagory = PriceCatagories.Signals;
                    break;
                // MACDCA and MACDCZ share their first ten arguments. MACDCA then adds three (text)
                // groups before the 2, 1 that both pass.
                case TNewStudies.MACDCA:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(24836);
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForMACDCA(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(24888), 0, StringResources.Strings.GetString(24914),
                        StringResources.Strings.GetString(21222), StringResources.Strings.GetString(24944), 0, StringResources.Strings.GetString(24968),
                        StringResources.Strings.GetString(23608), StringResources.Strings.GetString(24996), 0, StringResources.Strings.GetString(25026),
                        StringResources.Strings.GetString(21222), StringResources.Strings.GetString(25060), StringResources.Strings.GetString(12690), 2, 1,
                        subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Catagory = PriceCatagories.Signals;
                    break;
                // MACDCZ stops after the tenth argument shared with MACDCA and goes straight to 2,
                // 1.
                case TNewStudies.MACDCZ:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(25080);
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForMACDCZ(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(24888), 0, StringResources.Strings.GetString(24914),
                        StringResources.Strings.GetString(21222), StringResources.Strings.GetString(24944), 0, StringResources.Strings.GetString(24968),
                        StringResources.Strings.GetString(23608), 2, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Catagory = PriceCatagories.Signals;
                    break;
                // TwoAvgCO reports Signals and passes 2, 1 before the sub-graph index, like most
                // of the signal cases around it.
                case TNewStudies.TwoAvgCO:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(24768);
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForSignalTwoAvgCO(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(25134), 0,
                        StringResources.Strings.GetString(25162), StringResources.Strings.GetString(21222), StringResources.Strings.GetString(25194),
                        StringResources.Strings.GetString(23608), StringResources.Strings.GetString(25226), StringResources.Strings.GetString(2556), 2, 1,
                        subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Catagory = PriceCatagories.Signals;
                    break;
                // RenkoKeyRev takes only the sub-graph index, 2 and 1, and the colours.
                case TNewStudies.RenkoKeyRev:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(25250);
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForSignalKeyRev(subGraphIndex, 2, 1, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Catagory = PriceCatagories.Signals;
                    break;
                // RenkoKeyRevMaj adds two texts, ids 25346 and 25364, ahead of the same 2, 1.
                case TNewStudies.RenkoKeyRevMaj:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(25292);
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForSignalKeyRevMaj(StringResources.Strings.GetString(25346), StringResources.Strings.GetString(25364), 2, 1, subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Catagory = PriceCatagories.Signals;
                    break;
                // Signal form of PSar: identical except 2, 1 before the sub-graph index and the
                // Signals category.
                case TNewStudies.PSarSignals:
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForSignalPSar(StringResources.Strings.GetString(22246), 3, StringResources.Strings.GetString(22292), 4, StringResources.Strings.GetString(24222),
                        StringResources.Strings.GetString(24238), StringResources.Strings.GetString(24250), StringResources.Strings.GetString(24274), 2, 1,
                        subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Catagory = PriceCatagories.Signals;
                    break;
                // Swing_Range is the only case that calls SettingforRangeHighest. Its caption is
                // resource 25370, and it reports Signals.
                case TNewStudies.Swing_Range:
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingforRangeHighest(StringResources.Strings.GetString(22644), 1, StringResources.Strings.GetString(25346), StringResources.Strings.GetString(20402),
                        StringResources.Strings.GetString(21450), 0, 2, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(25370);
                    Catagory = PriceCatagories.Signals;
                    break;
                // RSI cutting average reports Signals and passes ten texts and numbers before 2,
                // 1.
                case TNewStudies.Signal_RSI_CuttingAvg:
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForSignalRSICutngAvg(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(23364), StringResources.Strings.GetString(22796),
                        StringResources.Strings.GetString(20418), 0, StringResources.Strings.GetString(23324), StringResources.Strings.GetString(21222),
                        StringResources.Strings.GetString(25060), StringResources.Strings.GetString(2556), 2, 1, subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(25416);
                    Catagory = PriceCatagories.Signals;
                    break;
                // Signal_RSIOBS passes the sub-graph index in sixth position, in the middle of its
                // texts, rather than just before the colours.
                case TNewStudies.Signal_RSIOBS:
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForSignalRSIOBS(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(22796), StringResources.Strings.GetString(20410),
                        StringResources.Strings.GetString(23346), subGraphIndex, StringResources.Strings.GetString(23302), StringResources.Strings.GetString(24522),
                        StringResources.Strings.GetString(24564), 2, 1, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(25464);
                    Catagory = PriceCatagories.Signals;
                    break;
                // Signal_SuperTrend shares its first ten arguments with SuperTrendBearish and
                // SuperTrendBB. It then adds ids 25060 and 2556 and 2, 1, and reports Signals.
                case TNewStudies.Signal_SuperTrend:
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForSignalSuperTrend(StringResources.Strings.GetString(23684), 3, StringResources.Strings.GetString(23706), 4,
                        StringResources.Strings.GetString(25524), 1, StringResources.Strings.GetString(25548), StringResources.Strings.GetString(21222),
                        StringResources.Strings.GetString(25574), StringResources.Strings.GetString(10366), StringResources.Strings.GetString(25060),
                        StringResources.Strings.GetString(2556), 2, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(25596);
                    Catagory = PriceCatagories.Signals;
                    break;
                // The bearish and BB variants pass 1, 1 after the shared ten arguments and leave
                // Catagory at Price.
                case TNewStudies.SuperTrendBearish:
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForSuperTrendBearish(StringResources.Strings.GetString(23684), 3, StringResources.Strings.GetString(23706), 4,
                        StringResources.Strings.GetString(25524), 1, StringResources.Strings.GetString(25548), StringResources.Strings.GetString(21222),
                        StringResources.Strings.GetString(25574), StringResources.Strings.GetString(10366), 1, 1, subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    break;
                // Same arguments as SuperTrendBearish, sent to SettingForSuperTrendBB.
                case TNewStudies.SuperTrendBB:
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForSuperTrendBB(StringResources.Strings.GetString(23684), 3, StringResources.Strings.GetString(23706), 4,
                        StringResources.Strings.GetString(25524), 1, StringResources.Strings.GetString(25548), StringResources.Strings.GetString(21222),
                        StringResources.Strings.GetString(25574), StringResources.Strings.GetString(10366), 1, 1, subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    break;
                // DS_BBPArith passes three (text, number) pairs with 3, 4, 1 and 3, 4 again, ends
                // with 5, 0, and reads the sub-graph from the panel.
                case TNewStudies.DS_BBPArith:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(25634);
                    Selection.tag = StudyVal;
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForDS(StringResources.Strings.GetString(23044), 3, StringResources.Strings.GetString(25662), 4, StringResources.Strings.GetString(25688),
                        StringResources.Strings.GetString(10366), StringResources.Strings.GetString(25718), 1, StringResources.Strings.GetString(25346),
                        StringResources.Strings.GetString(20532), StringResources.Strings.GetString(25744), StringResources.Strings.GetString(25770),
                        StringResources.Strings.GetString(25782), 3, StringResources.Strings.GetString(25808), 4, StringResources.Strings.GetString(25834),
                        StringResources.Strings.GetString(12690), 5, 0, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Catagory = PriceCatagories.Signals;
                    break;
                // TwoAvg calls SettingForAvgOfLines with (3, 4, 2, 1) and reports Signals.
                case TNewStudies.TwoAvg:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(25866);
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForAvgOfLines(3, 4, 2, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Catagory = PriceCatagories.Signals;
                    break;
                // StochCA and StochOBS pass identical lists to different methods. Both report
                // Signals and end with ids 23266 and 20402 after the colours.
                case TNewStudies.StochCA:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(25906);
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForSignalStochCrosAvg(StringResources.Strings.GetString(21060), 1, StringResources.Strings.GetString(21086), 3,
                        StringResources.Strings.GetString(21110), 4, StringResources.Strings.GetString(25968), 0, StringResources.Strings.GetString(25988),
                        StringResources.Strings.GetString(10372), StringResources.Strings.GetString(26012), StringResources.Strings.GetString(23424),
                        StringResources.Strings.GetString(26036), StringResources.Strings.GetString(10372), StringResources.Strings.GetString(26068),
                        StringResources.Strings.GetString(2556), 2, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor,
                        StringResources.Strings.GetString(23266), StringResources.Strings.GetString(20402), -1);
                    Catagory = PriceCatagories.Signals;
                    break;
                // Same arguments as StochCA, sent to SettingForSignalStochOBS.
                case TNewStudies.StochOBS:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(26084);
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForSignalStochOBS(StringResources.Strings.GetString(21060), 1, StringResources.Strings.GetString(21086), 3,
                        StringResources.Strings.GetString(21110), 4, StringResources.Strings.GetString(25968), 0, StringResources.Strings.GetString(25988),
                        StringResources.Strings.GetString(10372), StringResources.Strings.GetString(26012), StringResources.Strings.GetString(23424),
                        StringResources.Strings.GetString(26036), StringResources.Strings.GetString(10372), StringResources.Strings.GetString(26068),
                        StringResources.Strings.GetString(2556), 2, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor,
                        StringResources.Strings.GetString(23266), StringResources.Strings.GetString(20402), -1);
                    Catagory = PriceCatagories.Signals;
                    break;
                // SwingRev passes one text, id 26192, then 0, 2, 1, and reports Signals.
                case TNewStudies.SwingRev:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(26146);
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForSignalSwingRev(StringResources.Strings.GetString(26192), 0, 2, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Catagory = PriceCatagories.Signals;
                    break;
                // RSquared passes (1, 2, id 23424, 0, 1) with the panel's sub-graph index.
                case TNewStudies.RSquared:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForRSquared(1, 2, StringResources.Strings.GetString(23424), 0, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(26220);
                    Selection.tag = StudyVal;
                    break;
                // Noise percent passes (26240, 1, 24484, sub-graph, 26262). WilliamR has the same
                // shape with different ids.
                case TNewStudies.Noise_Percent_Free_Rate:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForNoisePcntFreeRate(StringResources.Strings.GetString(26240), 1, StringResources.Strings.GetString(24484), subGraphIndex,
                        StringResources.Strings.GetString(26262), Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(26280);
                    Selection.tag = StudyVal;
                    break;
                // Last_Signal_Rate passes three (text, …) groups with 1s, ends with 3, 1 and the
                // default record, and leaves Catagory at Price.
                case TNewStudies.Last_Signal_Rate:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(26318);
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForLastSignalRate(StringResources.Strings.GetString(26360), 0, StringResources.Strings.GetString(22246), 1,
                        StringResources.Strings.GetString(26388), StringResources.Strings.GetString(2556), StringResources.Strings.GetString(26402), 1,
                        StringResources.Strings.GetString(26428), StringResources.Strings.GetString(2556), StringResources.Strings.GetString(21450), 1, 3, 1,
                        subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // The two-signal form has more text groups than Last_Signal_Rate and ends with id
                // 12690, then 3, 1.
                case TNewStudies.Last_Two_Signal_Rate:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(26448);
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForLastTwoSignalRate(StringResources.Strings.GetString(26496), 0, StringResources.Strings.GetString(22246), 1,
                        StringResources.Strings.GetString(26526), 1, StringResources.Strings.GetString(22292), 1,
                        StringResources.Strings.GetString(26388), StringResources.Strings.GetString(2556), StringResources.Strings.GetString(26402), 1,
                        StringResources.Strings.GetString(26428), StringResources.Strings.GetString(2556), StringResources.Strings.GetString(21450), 1,
                        StringResources.Strings.GetString(26556), StringResources.Strings.GetString(12690), 3, 1,
                        subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Highest_Rate_Bet_2Signal and Lowest_Rate_Bet_2Signal pass identical arguments,
                // ending 4, 1 before the sub-graph index.
                case TNewStudies.Highest_Rate_Bet_2Signal:
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForHighestRateBet2Sig(StringResources.Strings.GetString(26570), 1, 0, StringResources.Strings.GetString(26600), 1, 1,
                        StringResources.Strings.GetString(26402), 1, 4, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Same arguments as the highest-rate case, sent to SettingForLowestRateBet2Sig.
                case TNewStudies.Lowest_Rate_Bet_2Signal:
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForLowestRateBet2Sig(StringResources.Strings.GetString(26570), 1, 0, StringResources.Strings.GetString(26600), 1, 1,
                        StringResources.Strings.GetString(26402), 1, 4, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Volatility_SL passes (26570, 0, 1, 26600, 0, 0) at the start. The percentage
                // variant starts (26570, 1, 0, 26600, 1, 1) and adds two more text pairs.
                case TNewStudies.Volatility_SL:
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForVolatilitySL(StringResources.Strings.GetString(26570), 0, 1, StringResources.Strings.GetString(26600), 0, 0,
                        StringResources.Strings.GetString(26630), 1, StringResources.Strings.GetString(26666), 1, StringResources.Strings.GetString(21154),
                        StringResources.Strings.GetString(10366), 4, 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Volatility_SL_Pcnt adds ids 26692 and 26718, with numbers 3 and 4, before the
                // same closing texts and 4, 1.
                case TNewStudies.Volatility_SL_Pcnt:
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    subGraphIndex = 0;
                    Selection.SettingForVolatilitySLPcnt(StringResources.Strings.GetString(26570), 1, 0, StringResources.Strings.GetString(26600), 1, 1,
                        StringResources.Strings.GetString(26630), 1, StringResources.Strings.GetString(26402), 1, StringResources.Strings.GetString(26692), 3,
                        StringResources.Strings.GetString(26718), 4, StringResources.Strings.GetString(21154), StringResources.Strings.GetString(10366), 4, 1,
                        subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;
                // Basic reads its sub-graph from the panel and passes a mix of int and float
                // literals.
                case TNewStudies.Basic:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(26742);
                    Selection.tag = StudyVal;
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    // The f suffix makes 0f, 14f, 5f, 3f, 6f, 0f and 10f float literals. Those
                    // argument positions of SettingForBasic are typed float, and the plain
                    // integers fill its int positions.
                    Selection.SettingForBasic(6, 6, 1, 1, 1, 0, 0, 0, 0f, 1, 14f, 5f, 3f, 6f, 0f, 10f, 0, 5, 1, subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // Pro passes the longest numeric list in the switch: ints and float literals (1f
                // and several 0f) before 5, 1 and the sub-graph index.
                case TNewStudies.Pro:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(26774);
                    Selection.tag = StudyVal;
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForPro(0, 0, 0, 0, 1, 2, 0, 0, 0, 0, 0, 0, 2, 1, 2, 0, 0, 2, 2, 1f, 0f, 0f, 0f, 0f, 0f, 0, 1, 0f, 1, 0f, 0f, 0f, 5, 1,
                        subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // Premium sets only the caption and the tag. No settings method runs and
                // subGraphIndex is never assigned, which the compiler accepts because nothing
                // reads it on this path.
                case TNewStudies.Premium:
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(26802);
                    Selection.tag = StudyVal;
                    break;
                // ATR passes (3, 4, 1, id 22796), the same start as DMI, with the panel's
                // sub-graph index.
                case TNewStudies.ATR:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForATR(3, 4, 1, StringResources.Strings.GetString(22796), subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    break;
                // ATR_Pcnt matches ATR and adds the trailing default(TStudyDefinitionRecord).
                case TNewStudies.ATR_Pcnt:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForATRPcnt(3, 4, 1, StringResources.Strings.GetString(22796), subGraphIndex,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    break;
                // WilliamR has the text, 1, text, sub-graph, text shape of the noise-rate case,
                // with ids 26240, 22796 and 26826.
                case TNewStudies.WilliamR:
                    subGraphIndex = IntellectExtensions.GetSelectedRadioButtonTabIndex(Selection.InputPanel.groupBoxSubGraph);
                    Selection.SettingForWilliamR(StringResources.Strings.GetString(26240), 1, StringResources.Strings.GetString(22796), subGraphIndex,
                        StringResources.Strings.GetString(26826), Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    break;
                // OnBalVol, ValTrade, NegativeVolumeIndex and PositiveVolumeIndex get their
                // sub-graph index from FindFreeSubgraphIndex on this form, not from a constant or
                // from the panel's group box.
                case TNewStudies.OnBalVol:
                    // Only these four volume cases take their sub-graph index from
                    // FindFreeSubgraphIndex, so a change to that method affects only them.
                    subGraphIndex = FindFreeSubgraphIndex();
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.SettingForOnBalVol(subGraphIndex, 0, 0, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.tag = StudyVal;
                    break;
                // ValTrade uses FindFreeSubgraphIndex and passes a single 1 before it.
                case TNewStudies.ValTrade:
                    subGraphIndex = FindFreeSubgraphIndex();
                    Selection.LblStudyName.Text = StudyVal.ToString().Replace('_', ' ');
                    Selection.tag = StudyVal;
                    Selection.SettingForValTrade(1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    break;
                // NegativeVolumeIndex and PositiveVolumeIndex pass identical arguments, id 20378,
                // 1 and the found sub-graph index. They differ in method and caption resource.
                case TNewStudies.NegativeVolumeIndex:
                    subGraphIndex = FindFreeSubgraphIndex();
                    Selection.SettingForNegativeVolumeIndex(StringResources.Strings.GetString(20378), 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(26836);
                    Selection.tag = StudyVal;
                    break;
                // Mirror of NegativeVolumeIndex, with the caption from resource 26882.
                case TNewStudies.PositiveVolumeIndex:
                    subGraphIndex = FindFreeSubgraphIndex();
                    Selection.SettingForPositiveVolumeIndex(StringResources.Strings.GetString(20378), 1, subGraphIndex, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Selection.LblStudyName.Text = StringResources.Strings.GetString(26882);
                    Selection.tag = StudyVal;
                    break;
            }
        }
    }
}
