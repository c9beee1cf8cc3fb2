/*
 * Manages the chart form's studies, drawing tools and intraday bar array. Study removal and hiding
 * keep three things consistent: each study's isInputCnt reference count, other studies' Input
 * fields that point at it, and each subgraph's StudyCnt, SubgraphSNo list and visibility. Tool
 * removal clears a ToolsArray slot and then either prunes or fully rebuilds the Lines list of
 * on-screen segments that hit-testing and dragging use. SetScripForEOD loads a scrip's daily data
 * and corporate actions and marks the two base studies assigned.
 * ChangeDailyPeriodicityForIntraDayNew folds intraday records into bars in DataArray and sets
 * DataBarCnt, which later range and scaling code relies on.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using System.Drawing.Drawing2D;
using System.IO;
using Microsoft.Win32;
using WeifenLuo.WinFormsUI.Docking;
using CommonTypes;
using System.Web.Script.Serialization;


namespace HelperUtility
{
    partial class FrmChartNew : DockContent
    {
        /// <summary>
        /// Rewrites the subgraph radio-button labels from the current study assignments. All SGCnt
        /// buttons are cleared first, so a subgraph that no longer holds an assigned study keeps no
        /// stale label. Each assigned study then writes its MakeStudyDesc text to the button
        /// indexed by its SGNo, not by its own index in Studies.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void AddStudyNamesToRadioButtons()
        {
            int StudyDecsIndex;

            for (int CTR = 0; CTR < SGCnt; CTR++)
            {
                StudySelection.SetRadioButtontoNull(Selection.InputPanel.groupBoxSubGraph, CTR);
            }
            for (int CTR = 0; CTR < Studies.Length; CTR++)
            {
                if (Studies[CTR].isAssigned)
                {
                    StudyDecsIndex = CTR;
                    string studydesc = MakeStudyDesc(StudyDecsIndex);
                    StudySelection.SetRadioButtonText(Selection.InputPanel.groupBoxSubGraph,studydesc, Studies[CTR].SGNo);
                }
            }
        }

        /// <summary>
        /// Unassigns one study and updates its subgraph's bookkeeping. Nothing happens if the study
        /// is unassigned or hidden, or if the add panel is in its "&lt;&lt;Add" state outside
        /// delete mode. In delete mode a study that other studies still use as input (isInputCnt
        /// &gt; 0) is refused with a warning. Only when Shift is true are dependency links unwound
        /// in both directions before the subgraph counts change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void RemoveStudy(int StudyNo, bool Shift)
        {
            if (!Studies[StudyNo].isAssigned)
            {
                return;
            }

            if (!Studies[StudyNo].isVisible)
            {
                return;
            }

            if (Selection.buttonAddStudy.Text == "<<Add" && !DeleteMode)
            {
               return;
            }


            // The reference-count guard applies only in delete mode; outside it a study with
            // dependants can be removed, and the dependants are not redirected unless Shift is
            // set.
            if (Studies[StudyNo].isInputCnt > 0 && DeleteMode)
            {
                MessageBox.Show(this, "Study is being used by some other study. Can not remove it.", "Intellect Charts", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            // Input fields hold a study index plus 4, so Input - 4 >= 2 selects inputs that name
            // Studies[2] or later. For example, Input3 = 9 decrements Studies[5].isInputCnt,
            // releasing the count this study added to the study it reads. Inputs below 6 are not
            // study references and are skipped.
            if (Shift)
            {
                if ((Studies[StudyNo].InputRec.Input1 - 4) >= 2)
                {
                    Studies[Studies[StudyNo].InputRec.Input1 - 4].isInputCnt--;
                }
                if ((Studies[StudyNo].InputRec.Input2 - 4) >= 2)
                {
                    Studies[Studies[StudyNo].InputRec.Input2 - 4].isInputCnt--;
                }
                if ((Studies[StudyNo].InputRec.Input3 - 4) >= 2)
                {
                    Studies[Studies[StudyNo].InputRec.Input3 - 4].isInputCnt--;
                }
                if ((Studies[StudyNo].InputRec.Input4 - 4) >= 2)
                {
                    Studies[Studies[StudyNo].InputRec.Input4 - 4].isInputCnt--;
                }
                if ((Studies[StudyNo].InputRec.Input5 - 4) >= 2)
                {
                    Studies[Studies[StudyNo].InputRec.Input5 - 4].isInputCnt--;
                }
                if ((Studies[StudyNo].InputRec.Input6 - 4) >= 2)
                {
                    Studies[Studies[StudyNo].InputRec.Input6 - 4].isInputCnt--;
                }
                if ((Studies[StudyNo].InputRec.Input7 - 4) >= 2)
                {
                    Studies[Studies[StudyNo].InputRec.Input7 - 4].isInputCnt--;
                }
                if ((Studies[StudyNo].InputRec.Input8 - 4) >= 2)
                {
                    Studies[Studies[StudyNo].InputRec.Input8 - 4].isInputCnt--;
                }
                if ((Studies[StudyNo].InputRec.Input9 - 4) >= 2)
                {
                    Studies[Studies[StudyNo].InputRec.Input9 - 4].isInputCnt--;
                }
                if ((Studies[StudyNo].InputRec.Input10 - 4) >= 2)
                {
                    Studies[Studies[StudyNo].InputRec.Input10 - 4].isInputCnt--;
                }
                if ((Studies[StudyNo].InputRec.Input11 - 4) >= 2)
                {
                    Studies[Studies[StudyNo].InputRec.Input11 - 4].isInputCnt--;
                }
                if ((Studies[StudyNo].InputRec.Input12 - 4) >= 2)
                {
                    Studies[Studies[StudyNo].InputRec.Input12 - 4].isInputCnt--;
                }
                if ((Studies[StudyNo].InputRec.Input13 - 4) >= 2)
                {
                    Studies[Studies[StudyNo].InputRec.Input13 - 4].isInputCnt--;
                }
                if ((Studies[StudyNo].InputRec.Input14 - 4) >= 2)
                {
                    Studies[Studies[StudyNo].InputRec.Input14 - 4].isInputCnt--;
                }
                if ((Studies[StudyNo].InputRec.Input15 - 4) >= 2)
                {
                    Studies[Studies[StudyNo].InputRec.Input15 - 4].isInputCnt--;
                }
                if ((Studies[StudyNo].InputRec.Input16 - 4) >= 2)
                {
                    Studies[Studies[StudyNo].InputRec.Input16 - 4].isInputCnt--;
                }
                if ((Studies[StudyNo].InputRec.Input17 - 4) >= 2)
                {
                    Studies[Studies[StudyNo].InputRec.Input17 - 4].isInputCnt--;
                }
                if ((Studies[StudyNo].InputRec.Input18 - 4) >= 2)
                {
                    Studies[Studies[StudyNo].InputRec.Input18 - 4].isInputCnt--;
                }
                if ((Studies[StudyNo].InputRec.Input19 - 4) >= 2)
                {
                    Studies[Studies[StudyNo].InputRec.Input19 - 4].isInputCnt--;
                }
                if ((Studies[StudyNo].InputRec.Input20 - 4) >= 2)
                {
                    Studies[Studies[StudyNo].InputRec.Input20 - 4].isInputCnt--;
                }

                // Second half of the unlink: any other assigned study whose input points at the
                // removed study (Input - 4 == StudyNo) has that input reset to 1. For StudyNo = 5,
                // every Input equal to 9 becomes 1. Studies 0 and 1 are not scanned.
                for (int i = 2; i < Studies.Length; i++)
                {
                    if (Studies[i].isAssigned)
                    {
                        if ((Studies[i].InputRec.Input1 - 4) == StudyNo)
                        {
                            Studies[i].InputRec.Input1 = 1;
                        }
                        if ((Studies[i].InputRec.Input2 - 4) == StudyNo)
                        {
                            Studies[i].InputRec.Input2 = 1;
                        }
                        if ((Studies[i].InputRec.Input3 - 4) == StudyNo)
                        {
                            Studies[i].InputRec.Input3 = 1;
                        }
                        if ((Studies[i].InputRec.Input4 - 4) == StudyNo)
                        {
                            Studies[i].InputRec.Input4 = 1;
                        }
                        if ((Studies[i].InputRec.Input5 - 4) == StudyNo)
                        {
                            Studies[i].InputRec.Input5 = 1;
                        }
                        if ((Studies[i].InputRec.Input6 - 4) == StudyNo)
                        {
                            Studies[i].InputRec.Input6 = 1;
                        }
                        if ((Studies[i].InputRec.Input7 - 4) == StudyNo)
                        {
                            Studies[i].InputRec.Input7 = 1;
                        }
                        if ((Studies[i].InputRec.Input8 - 4) == StudyNo)
                        {
                            Studies[i].InputRec.Input8 = 1;
                        }
                        if ((Studies[i].InputRec.Input9 - 4) == StudyNo)
                        {
                            Studies[i].InputRec.Input9 = 1;
                        }
                        if ((Studies[i].InputRec.Input10 - 4) == StudyNo)
                        {
                            Studies[i].InputRec.Input10 = 1;
                        }
                        if ((Studies[i].InputRec.Input11 - 4) == StudyNo)
                        {
                            Studies[i].InputRec.Input11 = 1;
                        }
                        if ((Studies[i].InputRec.Input12 - 4) == StudyNo)
                        {
                            Studies[i].InputRec.Input12 = 1;
                        }
                        if ((Studies[i].InputRec.Input13 - 4) == StudyNo)
                        {
                            Studies[i].InputRec.Input13 = 1;
                        }
                        if ((Studies[i].InputRec.Input14 - 4) == StudyNo)
                        {
                            Studies[i].InputRec.Input14 = 1;
                        }
                        if ((Studies[i].InputRec.Input15 - 4) == StudyNo)
                        {
                            Studies[i].InputRec.Input15 = 1;
                        }
                        if ((Studies[i].InputRec.Input16 - 4) == StudyNo)
                        {
                            Studies[i].InputRec.Input16 = 1;
                        }
                        if ((Studies[i].InputRec.Input17 - 4) == StudyNo)
                        {
                            Studies[i].InputRec.Input17 = 1;
                        }
                        if ((Studies[i].InputRec.Input18 - 4) == StudyNo)
                        {
                            Studies[i].InputRec.Input18 = 1;
                        }
                        if ((Studies[i].InputRec.Input19 - 4) == StudyNo)
                        {
                            Studies[i].InputRec.Input19 = 1;
                        }
                        if ((Studies[i].InputRec.Input20 - 4) == StudyNo)
                        {
                            Studies[i].InputRec.Input20 = 1;
                        }
                    }
                }//for
            }
            // StudyCnt is decremented but floored at 0, so repeated removals cannot push it
            // negative.
            subgraph[Studies[StudyNo].SGNo].StudyCnt = (subgraph[Studies[StudyNo].SGNo].StudyCnt <= 0 ? 0 : --subgraph[Studies[StudyNo].SGNo].StudyCnt);

            // The study number is looked up in the subgraph's study list and removed by index; if
            // it is absent the list is left as is.
            if (subgraph[Studies[StudyNo].SGNo].SubgraphSNo.Contains(StudyNo))
            {
                int ind = subgraph[Studies[StudyNo].SGNo].SubgraphSNo.IndexOf(StudyNo);
                subgraph[Studies[StudyNo].SGNo].SubgraphSNo.RemoveAt(ind);
            }
            // An emptied subgraph is hidden, except subgraph 0, which stays visible even with no
            // studies.
            if (subgraph[Studies[StudyNo].SGNo].StudyCnt <= 0 && Studies[StudyNo].SGNo != 0)
            {
                subgraph[Studies[StudyNo].SGNo].isVisible = false;
            }

            // The slot is only marked unassigned, so its settings remain in Studies until the slot
            // is reused.
            Studies[StudyNo].isAssigned = false;
            Studies[StudyNo].ShowOBOS = false;
            RemoveLockedStudy(StudyNo);
            ClearPanel();
            BasicsMinMax();
            ClearPanel();
        }

        /// <summary>
        /// Hides a study (UnHide false) or shows it again (UnHide true) while keeping its
        /// subgraph's StudyCnt and visibility in step. Showing a hidden study adds 1 to StudyCnt
        /// and, outside delete mode, registers it in SubgraphSNo and shows the subgraph. Hiding a
        /// visible study subtracts 1 (floored at 0) but leaves it in SubgraphSNo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void HideUnhideStudy(int i, bool UnHide)
        {
            int indexOfSubGraph = Studies[i].SGNo;
            if (!Studies[i].isVisible && UnHide)
            {
                subgraph[indexOfSubGraph].StudyCnt = subgraph[indexOfSubGraph].StudyCnt + 1;
                if (!DeleteMode)
                {
                    if (!subgraph[indexOfSubGraph].SubgraphSNo.Contains(i))
                    {
                        subgraph[indexOfSubGraph].SubgraphSNo.Add(i);
                    }
                    subgraph[indexOfSubGraph].isVisible = true;
                }
                // Reserved5 records the hidden state: 0 when shown, 1 when hidden.
                Studies[i].Reserved5 = 0;
            }
            else if (Studies[i].isVisible || UnHide)
            {
                if (!UnHide)
                {
                    Studies[i].Reserved5 = 1;
                    subgraph[indexOfSubGraph].StudyCnt = (subgraph[indexOfSubGraph].StudyCnt <= 0 ? 0 : --subgraph[indexOfSubGraph].StudyCnt);
                }
            }
            else
            {
                // Hiding a study that is already hidden is a no-op and skips RefreshSG.
                return;
            }

            Studies[i].isVisible = UnHide;
            // As in RemoveStudy, subgraph 0 is never hidden when its count reaches 0.
            if (subgraph[indexOfSubGraph].StudyCnt <= 0 && indexOfSubGraph != 0)
            {
                subgraph[indexOfSubGraph].isVisible = false;
            }

            RefreshSG();
        }

        /// <summary>
        /// Deletes the first visible tool on the current scrip (ScripCode == FCode) whose ToolNo
        /// matches. The tool currently being drawn or edited (CurrToolIndex) is never removed. The
        /// slot is replaced with a fresh DrawingTools, and any Lines built from that slot are
        /// dropped. ClearPanel runs even when nothing matched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void RemoveTool(int ToolNo)
        {
            for (int i = 0; i < ToolsArray.Length; i++)
            {
                if (ToolsArray[i].isVisible && ToolsArray[i].ScripCode == FCode && ToolsArray[i].ToolNo == ToolNo && ToolsArray[i].ToolNo != CurrToolIndex)
                {
                    ToolsArray[i].isVisible = false;
                    ToolsArray[i] = new DrawingTools();
                    // Every line whose ToolArrLocation equals the array index is removed; stepping
                    // back keeps the loop from skipping an element after RemoveAt.
                    for (int LinesCounter = 0; LinesCounter < Lines.Count; LinesCounter++)
                    {
                        if (Lines[LinesCounter].ToolArrLocation == i)
                        {
                            Lines.RemoveAt(LinesCounter);
                            LinesCounter--;
                        }
                    }
                    // Each surviving line's ToolNum is re-read from the tool slot it was built
                    // from, via ToolArrLocation, so every line again carries its tool's current
                    // ToolNo.
                    for (int LinesCounter = 0; LinesCounter < Lines.Count; LinesCounter++)
                    {
                        Lines[LinesCounter].ToolNum = ToolsArray[Lines[LinesCounter].ToolArrLocation].ToolNo;
                    }
                    // Only one tool is removed per call, even if several slots carry the same
                    // ToolNo.
                    break;
                }
            }
            ClearPanel();
        }
        /// <summary>
        /// Same removal as the ToolNo overload, but a tool is matched by exchange, scrip code and
        /// ToolId, so tools on scrips other than FCode can be removed. Only the first match is
        /// cleared, and CurrToolIndex is still protected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void RemoveTool(char Exch, int ScCde, byte ToolId)
        {
            for (int i = 0; i < ToolsArray.Length; i++)
            {
                if (ToolsArray[i].isVisible && ToolsArray[i].Exch == Exch && ToolsArray[i].ScripCode == ScCde && ToolsArray[i].ToolId == ToolId && ToolsArray[i].ToolNo != CurrToolIndex)
                {
                    ToolsArray[i].isVisible = false;
                    ToolsArray[i] = new DrawingTools();
                    for (int LinesCounter = 0; LinesCounter < Lines.Count; LinesCounter++)
                    {
                        if (Lines[LinesCounter].ToolArrLocation == i)
                        {
                            Lines.RemoveAt(LinesCounter);
                            LinesCounter--;
                        }
                    }
                    for (int LinesCounter = 0; LinesCounter < Lines.Count; LinesCounter++)
                    {
                        Lines[LinesCounter].ToolNum = ToolsArray[Lines[LinesCounter].ToolArrLocation].ToolNo;
                    }
                    break;
                }
            }
            ClearPanel();
        }

        /// <summary>
        /// Clears the tool slot at array index Toolno (an index into ToolsArray, not a ToolNo) and
        /// rebuilds Lines from scratch for every visible tool that remains. Stored date/value
        /// points become pixels: FindBarIndexByDate2 maps the date to a bar, GetBarXPosition gives
        /// x, and ValueToPixelY maps the price in the tool's subgraph. Drag and capture state is
        /// reset afterwards so no stale line reference survives the rebuild.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void Remove(int Toolno)
        {
            ToolsArray[Toolno] = new DrawingTools();
            ToolsArray[Toolno].isVisible = false;
            Lines = new List<GraphLine>();
            for (int i = 0; i < ToolsArray.Length; i++)
            {
                if (ToolsArray[i].isVisible)
                {
                    // Each tool family keeps its two anchor points in a different member (PointsT,
                    // PointsPExt, PointsR and so on), so the switch chooses which pair to convert.
                    // Tool kinds not listed produce no line and cannot be hit-tested through
                    // Lines.
                    switch ((TnewToolsValues)ToolsArray[i].ToolId)
                    {
                        case TnewToolsValues.ArrowLine:
                        case TnewToolsValues.ExtendedLine:
                        case TnewToolsValues.ArrowHeadingTool:
                        case TnewToolsValues.SimpleLineType:
                        case TnewToolsValues.Arrow_Line:
                        case TnewToolsValues.Difference_Line:
                            Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsT.Points1.XCo)), ValueToPixelY(ToolsArray[i].PointsT.Points1.YCo, ToolsArray[i].SGNo), GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsT.Points2.XCo)), ValueToPixelY(ToolsArray[i].PointsT.Points2.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.Others));
                            break;
                        case TnewToolsValues.HorzLineType:
                            Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsPExt.Points1.XCo)), ValueToPixelY(ToolsArray[i].PointsPExt.Points1.YCo, ToolsArray[i].SGNo), GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsPExt.Points2.XCo)), ValueToPixelY(ToolsArray[i].PointsPExt.Points2.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.Others));
                            break;
                        case TnewToolsValues.ChannelType:
                        case TnewToolsValues.IntelAndPitchforkTool:
                            Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsR.Points1.XCo)), ValueToPixelY(ToolsArray[i].PointsR.Points1.YCo, ToolsArray[i].SGNo), GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsR.Points2.XCo)), ValueToPixelY(ToolsArray[i].PointsR.Points2.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.Others));
                            break;
                        case TnewToolsValues.Difference_Tool:
                            Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsAndPitch.Points1.XCo)), ValueToPixelY(ToolsArray[i].PointsAndPitch.Points1.YCo, ToolsArray[i].SGNo), GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsAndPitch.Points2.XCo)), ValueToPixelY(ToolsArray[i].PointsAndPitch.Points2.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.Others));
                            break;
                        case TnewToolsValues.SimpleLine_Type:
                            Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].Pointschannel.Points1.XCo)), ValueToPixelY(ToolsArray[i].Pointschannel.Points1.YCo, ToolsArray[i].SGNo), GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].Pointschannel.Points2.XCo)), ValueToPixelY(ToolsArray[i].Pointschannel.Points2.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.Others));
                            break;
                        case TnewToolsValues.GannLine:
                        case TnewToolsValues.Speed_Lines:
                            Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].GannFan.Points1.XCo)), ValueToPixelY(ToolsArray[i].GannFan.Points1.YCo, ToolsArray[i].SGNo), GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].GannFan.Points2.XCo)), ValueToPixelY(ToolsArray[i].GannFan.Points2.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.Others));
                            break;
                        case TnewToolsValues.DifferenceTool:
                        case TnewToolsValues.Risk_Rew_Short:
                            // Risk/reward tools contribute three segments: entry, target and
                            // stop-loss bands. Each runs from its start point's bar to the
                            // subgraph plot area's right edge, and its two ends take the y values
                            // of a point pair: 1/2, 3/4 and 5/6.
                            Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].Risk_Reward_Tool.Points1.XCo)), ValueToPixelY(ToolsArray[i].Risk_Reward_Tool.Points1.YCo, ToolsArray[i].SGNo), subgraph[ToolsArray[i].SGNo].PlotArea.Right, ValueToPixelY(ToolsArray[i].Risk_Reward_Tool.Points2.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.EntryBand));
                            Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].Risk_Reward_Tool.Points3.XCo)), ValueToPixelY(ToolsArray[i].Risk_Reward_Tool.Points3.YCo, ToolsArray[i].SGNo), subgraph[ToolsArray[i].SGNo].PlotArea.Right, ValueToPixelY(ToolsArray[i].Risk_Reward_Tool.Points4.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.TargetBand));
                            Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].Risk_Reward_Tool.Points5.XCo)), ValueToPixelY(ToolsArray[i].Risk_Reward_Tool.Points5.YCo, ToolsArray[i].SGNo), subgraph[ToolsArray[i].SGNo].PlotArea.Right, ValueToPixelY(ToolsArray[i].Risk_Reward_Tool.Points6.YCo, ToolsArray[i].SGNo), ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.StopLossBand));
                            break;
                        case TnewToolsValues.VertLineType:
                            // A vertical line uses only Points1's date; it spans the full
                            // plot-area height, top to bottom.
                            Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsT.Points1.XCo)), subgraph[ToolsArray[i].SGNo].PlotArea.Top, GetBarXPosition(FindBarIndexByDate2(ToolsArray[i].PointsT.Points1.XCo)), subgraph[ToolsArray[i].SGNo].PlotArea.Bottom, ToolsArray[i].ToolNo, ToolsArray[i].ToolId, i, EnumRemarks.Others));
                            break;
                    }
                }
            }
            // RefreshToolId runs after Lines is rebuilt; activeLine, Capture and moveInfo are then
            // cleared so a drag in progress does not refer to a line from the old list.
            RefreshToolId();
            activeLine = null;
            Capture = false;
            moveInfo = null;
        }

        /// <summary>
        /// Inclusive bounds test, so edge pixels count as inside. With Left = 10 and Right = 50, x
        /// = 10 and x = 50 both pass, and x = 51 fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool PointInPlotArea(int x, int y, int Left, int Right, int Top, int Bottom)
        {
            return (x >= Left && x <= Right && y >= Top && y <= Bottom);
        }

        /// <summary>
        /// Switches the chart to a scrip's end-of-day data. DataArray is emptied and then sized to
        /// MaxIntradayRecords default records before LoadDailyData runs. The scrip identity (FExch,
        /// FCode, FName) is set first, so the loaders and the later periodicity change see the new
        /// scrip.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetScripForEOD(char Exch, int Code, string ScripName, char ChartPeriod)
        {
            DataArray = new ChartRecord[0];
            Array.Resize<ChartRecord>(ref DataArray, MaxIntradayRecords);
            flFirstTime = false;
            FExch = Exch;
            FCode = Code;
            FName = ScripName;
            LoadDailyData(Exch, Code);

            // When GetExchPosOnCode returns 1, corporate actions are loaded for the underlying
            // token from exchangeData[1] instead of the scrip code itself.
            if (IntellectExtensions.GetExchPosOnCode(FExch, FCode) == 1)
            {
                int UToken = exchangeData[1].GetULTokenForScCode(FCode);
                LoadCorpActs(Exch, UToken);
            }
            else
            {
                LoadCorpActs(Exch, Code);
            }

            FChartPeriod = ChartPeriod;
            FirstVisibleRecord = 0;
            // FirstVisibleRecord is reset before the periodicity change so that the rebuilt data
            // is shown from its start.
            ChangeDailyPeriodicity(FChartPeriod);
            // Subgraph 0 is given a study count of at least 1 so that it, and its first study,
            // stay visible.
            if (subgraph[0].StudyCnt < 1)
            {
                subgraph[0].StudyCnt = 1;
            }
            subgraph[0].isVisible = true;
            Studies[0].isAssigned = true; // BARS, Sub-Graph 0
            Studies[1].isAssigned = true; // VOLUME

            Studies[0].isVisible = true; // BARS, Sub-Graph 0
            Studies[0].CName = 80;
            Studies[1].CName = 76;

            Studies[0].SGNo = 0; // BARS, Sub-Graph 0
            Studies[1].SGNo = 1; // VOLUME


            ClearPanel();
            return;
        }

        /// <summary>
        /// Folds the raw intraday records in DailyDataIntra into chart bars in DataArray. It walks
        /// the records from newest to oldest, fills DataArray from the last slot downward, and then
        /// shifts the result to the front. The optional cutoff-file trim runs first and can lower
        /// loadedRecordCount. The fill stops when the records run out or when more than
        /// USER_CHART_DAY_COUNT distinct days would be included.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void ChangeDailyPeriodicityForIntraDayNew()
        {
            if (DailyDataIntra == null || DailyDataIntra.Length == 0)
            {
                return;
            }
            // With no live server connections and a saved cutoff file, only records dated before
            // the cutoff are kept. The file's first line is read as year-month-day; for example
            // "2020-3-15" keeps records before 15 March 2020 by lowering loadedRecordCount to their
            // count.
            if (!bcObj.CallLimitedIntraProperty && !bcObj.Connection.isIQSConnected && !bcObj.Connection.isServerForChartsConnected && !bcObj.Connection.isStrategyServerConnected)
            {
                if (File.Exists(BroadCastConverterObj.SettingPath + Constants.FILE_CHART_SHADING_IDATE))
                {
                    DateTime isCnowdate;
                    int isCnowcyear;
                    int isCnowcmonth;
                    int isCnowcdate;
                    string[] lines = File.ReadAllLines(BroadCastConverterObj.SettingPath + Constants.FILE_CHART_SHADING_IDATE);
                    if (lines.Length >= 1)
                    {
                        string[] dateParts = lines[0].Split('-');
                        if (dateParts.Length >= 3)
                        {
                            isCnowcyear = Convert.ToInt32(dateParts[0]);
                            isCnowcmonth = Convert.ToInt32(dateParts[1]);
                            isCnowcdate = Convert.ToInt32(dateParts[2]);
                            isCnowdate = new DateTime(isCnowcyear, isCnowcmonth, isCnowcdate);
                            int j = 0;
                            for (int i = 0; i < loadedRecordCount; i++)
                            {
                                if (IntellectExtensions.ToDateTime(DailyDataIntra[i].TradeDate) >= isCnowdate)
                                {
                                    break;
                                }
                                j = j + 1;
                            }
                            loadedRecordCount = j;
                        }
                    }
                }
            }
            // iLimitedDataCount counts calendar days seen, starting at 1 for the newest day.
            // UniqueDatesCnt tracks the lowest slot filled and starts at the last slot, so
            // DataBarCnt comes out as at least 1.
            int iLimitedDataCount = 1;
            DataArray = new ChartRecord[MaxDataRecords];
            int k = loadedRecordCount - 1;
            int UniqueDatesCnt = MaxDataRecords - 1;
            int k2 = MaxDataRecords - 1;
            while (k2 >= 0)
            {
                // The day limit is checked before a new bar is started. With a limit of 2, bars
                // from the two newest days are built and the loop stops as soon as the third day
                // would begin.
                if (k2 >= DataArray.Length || iLimitedDataCount > Constants.USER_CHART_DAY_COUNT)
                {
                    break;
                }
                try
                {
                    if (k < 0)
                    {
                        break;
                    }
                    // The slot about to be filled becomes the new lower bound of the bar range.
                    UniqueDatesCnt = k2;
                    CommonTypes.EOD.TEODIntraDayReply record = DailyDataIntra[k];
                    int barIndex;
                    int nextBarIndex;
                    int dayNumber;
                    DateTime isCONvertedDate;
                    // A bar is the run of consecutive records with the same GetBarIndex value and
                    // the same day number (the truncated OLE Automation date). The day test keeps
                    // equal bar indices on different days from merging.
                    barIndex = GetBarIndex(record.TradeDate);
                    isCONvertedDate = IntellectExtensions.ToDateTime(record.TradeDate);
                    int nextDayNumber;
                    nextDayNumber = Convert.ToInt32(Math.Truncate(isCONvertedDate.ToOADate()));
                    nextBarIndex = barIndex;
                    dayNumber = nextDayNumber;
                    if (IsInitialized)
                    {
                        ApplyCorpActToIntradayRecord(ref record);
                    }
                    // The newest record in the run (seen first because the walk is backward) gives
                    // the bar's Close and starting High and Low. Qty starts at 0 because the loop
                    // below adds the first record's Qty again.
                    DataArray[k2].TradeDate = record.TradeDate;
                    DataArray[k2].Close = record.Close;
                    DataArray[k2].High = record.High;
                    DataArray[k2].Low = record.Low;
                    DataArray[k2].Qty = 0;
                    do
                    {
                        record = DailyDataIntra[k];
                        if (IsInitialized)
                        {
                            ApplyCorpActToIntradayRecord(ref record);
                        }
                        // Open is overwritten on each pass, so it ends as the Open of the oldest
                        // record in the run. High and Low widen to the run's extremes, and Qty
                        // becomes the run's total.
                        DataArray[k2].Open = record.Open;
                        if (record.High > DataArray[k2].High)
                        {
                            DataArray[k2].High = record.High;
                        }
                        if (record.Low < DataArray[k2].Low)
                        {
                            DataArray[k2].Low = record.Low;
                        }
                        DataArray[k2].Qty = DataArray[k2].Qty + record.Qty;
                        k = k - 1;
                        // The next record's day number and bar index are read only while records
                        // remain, so the loop condition is tested against the record it would
                        // absorb next.
                        if (k >= 0)
                        {
                            isCONvertedDate = IntellectExtensions.ToDateTime(DailyDataIntra[k].TradeDate);
                            nextDayNumber = Convert.ToInt32(Math.Truncate(isCONvertedDate.ToOADate()));
                            nextBarIndex = GetBarIndex(DailyDataIntra[k].TradeDate);
                        }
                    } while (k >= 0 && (nextBarIndex == barIndex && nextDayNumber == dayNumber));
                    // When the records are used up the loop exits before k2 is decremented, so
                    // UniqueDatesCnt still marks the bar just completed.
                    if (k < 0)
                    {
                        break;
                    }
                    // A drop in day number means the next bar starts on an earlier day, which is
                    // counted toward USER_CHART_DAY_COUNT.
                    if (nextDayNumber < dayNumber)
                    {
                        iLimitedDataCount++;
                    }
                }
                catch (Exception ex) { IntellectExtensions.Log(ex); }
                // This decrement also runs after an exception is logged, so a failed record leaves
                // its slot and the fill moves on to the next one.
                k2 = k2 - 1;
            }

            // Bars occupy slots UniqueDatesCnt to MaxDataRecords - 1. With MaxDataRecords = 10 and
            // bars in slots 9, 8 and 7, UniqueDatesCnt = 7 and DataBarCnt = 3.
            DataBarCnt = MaxDataRecords - UniqueDatesCnt;
            // Moves the filled tail to the front field by field. In the example, slots 7 to 9 are
            // copied to 0 to 2. When UniqueDatesCnt is 0 the bars already start at slot 0.
            if (UniqueDatesCnt != 0)
            {
                for (int i = UniqueDatesCnt; i < MaxDataRecords; i++)
                {
                    DataArray[i - UniqueDatesCnt].TradeDate = DataArray[i].TradeDate;
                    DataArray[i - UniqueDatesCnt].Open = DataArray[i].Open;
                    DataArray[i - UniqueDatesCnt].High = DataArray[i].High;
                    DataArray[i - UniqueDatesCnt].Low = DataArray[i].Low;
                    DataArray[i - UniqueDatesCnt].Close = DataArray[i].Close;
                    DataArray[i - UniqueDatesCnt].Qty = DataArray[i].Qty;
                }
            }

            BuildBarsFromTrades();
            // FNextRHSBarTick is set to the index of the last bar.
            FNextRHSBarTick = DataBarCnt - 1;

            Studies[0].SName = 80;
            Studies[1].SName = 86;

            ChartType = ChartStylebyEnum(ChartType);
            // The array is trimmed to DataBarCnt only after BuildBarsFromTrades, so the trailing
            // slots, which still hold the moved-from data, are cut off before ResetVisibleRange
            // and BasicsMinMax use it.
            Array.Resize<ChartRecord>(ref DataArray, DataBarCnt);
            ResetVisibleRange();
            BasicsMinMax();

        }
    }
}
