/*
 * Turns mouse clicks on the chart into stored drawing-tool geometry and drawn segments. Each tool
 * works in two steps. A Begin method fills the ToolsArray slot chosen by CurrToolIndex with
 * subgraph, scrip code, chart period, tool number and first anchor, and sets IsMouseDown. The
 * matching Complete or Finish method reads that slot's SGNo back, stores the second anchor,
 * usually appends a pixel GraphLine to Lines, and resets the drawing state with CurrToolIndex at
 * -1. Anchors are mostly kept as bar times and prices, and are turned back into pixels only for
 * drawing.
 */
namespace HelperUtility
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;

    internal partial class FrmChartNew : DockContent
    {
        /// <summary>
        /// Finishes a Gann fan from the release point. It fills Points2 to Points10 but reads
        /// Points1, so the slot's Points1 and SGNo must already be set and CurrToolIndex must point
        /// at a valid slot. Every fan point gets the same bar time and a price offset from the
        /// cursor price.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CompleteGannFan(int x, int yCoCurrent_ChartPlotArea)
        {
            // The base step is one third of the visible price range. For example, yMax 130 and
            // yMin 100 give 10.
            float num = (this.yMax - this.yMin) / 3f;
            // Cursor price on the tool's own subgraph. It uses the stored SGNo, not the subgraph
            // under the mouse now.
            float num8 = this.PixelToPrice(yCoCurrent_ChartPlotArea, ToolsArray[this.CurrToolIndex].SGNo);
            // The offsets are the step times 1, 1/2, 1/3, 1/4 and 1/8 (Points2 to Points6) and
            // times 2, 3, 4 and 8 (Points7 to Points10). With a step of 10 and a cursor price of
            // 50, this gives 60, 55, 53.33, 52.5, 51.25, 70, 80, 90 and 130.
            ToolsArray[this.CurrToolIndex].GannFan.Points2.YCo = num8 + num;
            ToolsArray[this.CurrToolIndex].GannFan.Points3.YCo = num8 + (num / 2f);
            ToolsArray[this.CurrToolIndex].GannFan.Points4.YCo = num8 + (num / 3f);
            ToolsArray[this.CurrToolIndex].GannFan.Points5.YCo = num8 + (num / 4f);
            ToolsArray[this.CurrToolIndex].GannFan.Points6.YCo = num8 + (num / 8f);
            ToolsArray[this.CurrToolIndex].GannFan.Points7.YCo = num8 + (num * 2f);
            ToolsArray[this.CurrToolIndex].GannFan.Points8.YCo = num8 + (num * 3f);
            ToolsArray[this.CurrToolIndex].GannFan.Points9.YCo = num8 + (num * 4f);
            ToolsArray[this.CurrToolIndex].GannFan.Points10.YCo = num8 + (num * 8f);
            // The pixel x is turned into a record index and then into a bar time. This keeps the
            // anchor on its bar when the chart scrolls or rescales.
            ToolsArray[this.CurrToolIndex].GannFan.Points2.XCo = this.GetBarTimeSeconds(this.OffsetToRecordIndex(x));
            ToolsArray[this.CurrToolIndex].GannFan.Points3.XCo = this.GetBarTimeSeconds(this.OffsetToRecordIndex(x));
            ToolsArray[this.CurrToolIndex].GannFan.Points4.XCo = this.GetBarTimeSeconds(this.OffsetToRecordIndex(x));
            ToolsArray[this.CurrToolIndex].GannFan.Points5.XCo = this.GetBarTimeSeconds(this.OffsetToRecordIndex(x));
            ToolsArray[this.CurrToolIndex].GannFan.Points6.XCo = this.GetBarTimeSeconds(this.OffsetToRecordIndex(x));
            ToolsArray[this.CurrToolIndex].GannFan.Points7.XCo = this.GetBarTimeSeconds(this.OffsetToRecordIndex(x));
            ToolsArray[this.CurrToolIndex].GannFan.Points8.XCo = this.GetBarTimeSeconds(this.OffsetToRecordIndex(x));
            ToolsArray[this.CurrToolIndex].GannFan.Points9.XCo = this.GetBarTimeSeconds(this.OffsetToRecordIndex(x));
            ToolsArray[this.CurrToolIndex].GannFan.Points10.XCo = this.GetBarTimeSeconds(this.OffsetToRecordIndex(x));
            // Only the Points1 to Points2 segment goes into Lines. Each end is mapped from bar
            // time to bar x, and from price to pixel y on the tool's subgraph.
            Lines.Add(new GraphLine(this.GetBarXPosition(this.FindBarIndexByDate2(ToolsArray[this.CurrToolIndex].GannFan.Points1.XCo)), this.ValueToPixelY(ToolsArray[this.CurrToolIndex].GannFan.Points1.YCo, ToolsArray[this.CurrToolIndex].SGNo), this.GetBarXPosition(this.FindBarIndexByDate2(ToolsArray[this.CurrToolIndex].GannFan.Points2.XCo)), this.ValueToPixelY(ToolsArray[this.CurrToolIndex].GannFan.Points2.YCo, ToolsArray[this.CurrToolIndex].SGNo), ToolsArray[this.CurrToolIndex].ToolNo, ToolsArray[this.CurrToolIndex].ToolId, this.CurrToolIndex, EnumRemarks.Others));
            // Leaves drawing mode. Price autoscaling is switched off, so the new drawing keeps its
            // place on the current price scale.
            this.currentTool = TnewToolsValues.None;
            this.IsMouseDown = false;
            this.IsPriceScaleAuto = false;
            base.Cursor = Cursors.Default;
            // The slot is released before ClearPanel runs. Any later Begin or Complete call needs
            // CurrToolIndex set to a slot again.
            this.CurrToolIndex = -1;
            this.ClearPanel();
        }

        /// <summary>
        /// Stores the first anchor of a two-point line tool in PointsT. It also stores the
        /// subgraph, scrip and period the tool belongs to. ToolNo is the slot index cut to ushort.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginPointsTool(int x, int yCoCurrent_ChartPlotArea, int subGraphNo)
        {
            ToolsArray[this.CurrToolIndex].SGNo = subGraphNo;
            ToolsArray[this.CurrToolIndex].ToolNo = (ushort) this.CurrToolIndex;
            ToolsArray[this.CurrToolIndex].PointsT.Points1.YCo = this.PixelToPrice(yCoCurrent_ChartPlotArea, subGraphNo);
            ToolsArray[this.CurrToolIndex].PointsT.Points1.XCo = this.GetBarTimeSeconds(this.OffsetToRecordIndex(x));
            ToolsArray[this.CurrToolIndex].ScripCode = this.FCode;
            ToolsArray[this.CurrToolIndex].ChartPeriod = (byte) this.FChartPeriod;
            this.IsMouseDown = true;
        }

        /// <summary>
        /// Stores the second PointsT anchor on the subgraph saved by BeginPointsTool. It then
        /// appends the finished segment to Lines and clears the drawing state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CompletePointsTool(int x, int yCoCurrent_ChartPlotArea)
        {
            ToolsArray[this.CurrToolIndex].PointsT.Points2.YCo = this.PixelToPrice(yCoCurrent_ChartPlotArea, ToolsArray[this.CurrToolIndex].SGNo);
            ToolsArray[this.CurrToolIndex].PointsT.Points2.XCo = this.GetBarTimeSeconds(this.OffsetToRecordIndex(x));
            this.currentTool = TnewToolsValues.None;
            this.IsMouseDown = false;
            this.IsPriceScaleAuto = false;
            base.Cursor = Cursors.Default;
            // Both ends go from stored bar time and price back to pixels. This happens after the
            // mode flags are reset but before the slot index is cleared, because the slot fields
            // are still read here.
            Lines.Add(new GraphLine(this.GetBarXPosition(this.FindBarIndexByDate2(ToolsArray[this.CurrToolIndex].PointsT.Points1.XCo)), this.ValueToPixelY(ToolsArray[this.CurrToolIndex].PointsT.Points1.YCo, ToolsArray[this.CurrToolIndex].SGNo), this.GetBarXPosition(this.FindBarIndexByDate2(ToolsArray[this.CurrToolIndex].PointsT.Points2.XCo)), this.ValueToPixelY(ToolsArray[this.CurrToolIndex].PointsT.Points2.YCo, ToolsArray[this.CurrToolIndex].SGNo), ToolsArray[this.CurrToolIndex].ToolNo, ToolsArray[this.CurrToolIndex].ToolId, this.CurrToolIndex, EnumRemarks.Others));
            this.CurrToolIndex = -1;
        }

        /// <summary>
        /// Starts a horizontal line. Both anchors get the same price from the click row, so the
        /// line stays flat whatever happens later. The hand cursor shows that a drag is in
        /// progress.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginHorizontalLine(int yCoCurrent_ChartPlotArea, int subGraphNo)
        {
            ToolsArray[this.CurrToolIndex].SGNo = subGraphNo;
            ToolsArray[this.CurrToolIndex].PointsT.Points2.YCo = this.PixelToPrice(yCoCurrent_ChartPlotArea, subGraphNo);
            ToolsArray[this.CurrToolIndex].PointsT.Points1.YCo = ToolsArray[this.CurrToolIndex].PointsT.Points2.YCo;
            this.IsMouseDown = true;
            ToolsArray[this.CurrToolIndex].ScripCode = this.FCode;
            ToolsArray[this.CurrToolIndex].ChartPeriod = (byte) this.FChartPeriod;
            ToolsArray[this.CurrToolIndex].ToolNo = (ushort) this.CurrToolIndex;
            base.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Ends a horizontal line at the release row. It spans the full plot width of the tool's
        /// subgraph.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CompleteHorizontalLine(int yCoCurrent_ChartPlotArea)
        {
            ToolsArray[this.CurrToolIndex].PointsT.Points2.YCo = this.PixelToPrice(yCoCurrent_ChartPlotArea, ToolsArray[this.CurrToolIndex].SGNo);
            // Copying the price keeps Points1.YCo equal to Points2.YCo.
            ToolsArray[this.CurrToolIndex].PointsT.Points1.YCo = ToolsArray[this.CurrToolIndex].PointsT.Points2.YCo;
            // Unlike most tools here, the x values stored are the plot area's left and right pixel
            // edges, not bar times.
            ToolsArray[this.CurrToolIndex].PointsT.Points1.XCo = subgraph[ToolsArray[this.CurrToolIndex].SGNo].PlotArea.Left;
            ToolsArray[this.CurrToolIndex].PointsT.Points2.XCo = subgraph[ToolsArray[this.CurrToolIndex].SGNo].PlotArea.Right;
            this.IsMouseDown = false;
            this.IsPriceScaleAuto = false;
            this.currentTool = TnewToolsValues.None;
            // The segment is drawn straight from the plot edges. Only the y is converted from
            // price, so the line always crosses the whole subgraph.
            Lines.Add(new GraphLine(subgraph[ToolsArray[this.CurrToolIndex].SGNo].PlotArea.Left, this.ValueToPixelY(ToolsArray[this.CurrToolIndex].PointsT.Points1.YCo, ToolsArray[this.CurrToolIndex].SGNo), subgraph[ToolsArray[this.CurrToolIndex].SGNo].PlotArea.Right, this.ValueToPixelY(ToolsArray[this.CurrToolIndex].PointsT.Points2.YCo, ToolsArray[this.CurrToolIndex].SGNo), ToolsArray[this.CurrToolIndex].ToolNo, ToolsArray[this.CurrToolIndex].ToolId, this.CurrToolIndex, EnumRemarks.Others));
            this.CurrToolIndex = -1;
            base.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Starts a vertical line at the clicked bar. Both anchors share one bar time. Their y
        /// values are the subgraph plot area's top and bottom pixels, not prices.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginVerticalLine(int x, int subGraphNo)
        {
            ToolsArray[this.CurrToolIndex].SGNo = subGraphNo;
            ToolsArray[this.CurrToolIndex].PointsT.Points1.XCo = this.GetBarTimeSeconds(this.OffsetToRecordIndex(x));
            ToolsArray[this.CurrToolIndex].PointsT.Points2.XCo = this.GetBarTimeSeconds(this.OffsetToRecordIndex(x));
            ToolsArray[this.CurrToolIndex].PointsT.Points1.YCo = subgraph[ToolsArray[this.CurrToolIndex].SGNo].PlotArea.Top;
            ToolsArray[this.CurrToolIndex].PointsT.Points2.YCo = subgraph[ToolsArray[this.CurrToolIndex].SGNo].PlotArea.Bottom;
            this.IsMouseDown = true;
            ToolsArray[this.CurrToolIndex].ScripCode = this.FCode;
            ToolsArray[this.CurrToolIndex].ChartPeriod = (byte) this.FChartPeriod;
            ToolsArray[this.CurrToolIndex].ToolNo = (ushort) this.CurrToolIndex;
            base.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Moves the vertical line to the bar under the release point. Both x values are set to
        /// that bar time, and the y values are set again to the plot's pixel top and bottom.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CompleteVerticalLine(int x)
        {
            ToolsArray[this.CurrToolIndex].PointsT.Points2.XCo = this.GetBarTimeSeconds(this.OffsetToRecordIndex(x));
            ToolsArray[this.CurrToolIndex].PointsT.Points1.XCo = ToolsArray[this.CurrToolIndex].PointsT.Points2.XCo;
            ToolsArray[this.CurrToolIndex].PointsT.Points1.YCo = subgraph[ToolsArray[this.CurrToolIndex].SGNo].PlotArea.Top;
            ToolsArray[this.CurrToolIndex].PointsT.Points2.YCo = subgraph[ToolsArray[this.CurrToolIndex].SGNo].PlotArea.Bottom;
            this.IsMouseDown = false;
            this.IsPriceScaleAuto = false;
            this.currentTool = TnewToolsValues.None;
            base.Cursor = Cursors.Default;
            // Only x goes through the bar-time lookup. Top and bottom are pixel values already, so
            // the line fills the subgraph's full height.
            Lines.Add(new GraphLine(this.GetBarXPosition(this.FindBarIndexByDate2(ToolsArray[this.CurrToolIndex].PointsT.Points1.XCo)), subgraph[ToolsArray[this.CurrToolIndex].SGNo].PlotArea.Top, this.GetBarXPosition(this.FindBarIndexByDate2(ToolsArray[this.CurrToolIndex].PointsT.Points2.XCo)), subgraph[ToolsArray[this.CurrToolIndex].SGNo].PlotArea.Bottom, ToolsArray[this.CurrToolIndex].ToolNo, ToolsArray[this.CurrToolIndex].ToolId, this.CurrToolIndex, EnumRemarks.Others));
            this.CurrToolIndex = -1;
        }

        /// <summary>
        /// Used as the first step of the ray tool. It sets both anchors to the clicked bar time but
        /// stores only Points1's price. CompleteRayTool later reads Points1 and the stored SGNo
        /// from the slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginSingleAnchorTool(int x, int yCoCurrent_ChartPlotArea, int subGraphNo)
        {
            ToolsArray[this.CurrToolIndex].SGNo = subGraphNo;
            ToolsArray[this.CurrToolIndex].PointsT.Points1.XCo = this.GetBarTimeSeconds(this.OffsetToRecordIndex(x));
            ToolsArray[this.CurrToolIndex].PointsT.Points2.XCo = this.GetBarTimeSeconds(this.OffsetToRecordIndex(x));
            ToolsArray[this.CurrToolIndex].PointsT.Points1.YCo = this.PixelToPrice(yCoCurrent_ChartPlotArea, subGraphNo);
            this.IsMouseDown = true;
            ToolsArray[this.CurrToolIndex].ScripCode = this.FCode;
            ToolsArray[this.CurrToolIndex].ChartPeriod = (byte) this.FChartPeriod;
            ToolsArray[this.CurrToolIndex].ToolNo = (ushort) this.CurrToolIndex;
        }

        /// <summary>
        /// Stores the release price in Points2.YCo. The drawn segment runs level at Points1's
        /// price, from the anchor bar to the right edge of the plot area.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CompleteRayTool(int yCoCurrent_ChartPlotArea)
        {
            ToolsArray[this.CurrToolIndex].PointsT.Points2.YCo = this.PixelToPrice(yCoCurrent_ChartPlotArea, ToolsArray[this.CurrToolIndex].SGNo);
            this.IsMouseDown = false;
            this.IsPriceScaleAuto = false;
            this.currentTool = TnewToolsValues.None;
            Lines.Add(new GraphLine(this.GetBarXPosition(this.FindBarIndexByDate2(ToolsArray[this.CurrToolIndex].PointsT.Points1.XCo)), this.ValueToPixelY(ToolsArray[this.CurrToolIndex].PointsT.Points1.YCo, ToolsArray[this.CurrToolIndex].SGNo), subgraph[ToolsArray[this.CurrToolIndex].SGNo].PlotArea.Right, this.ValueToPixelY(ToolsArray[this.CurrToolIndex].PointsT.Points1.YCo, ToolsArray[this.CurrToolIndex].SGNo), ToolsArray[this.CurrToolIndex].ToolNo, ToolsArray[this.CurrToolIndex].ToolId, this.CurrToolIndex, EnumRemarks.Others));
            this.CurrToolIndex = -1;
            base.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Builds a complete risk-reward tool from a single click. Entry, target and stop bands are
        /// all computed and drawn at once, and the drawing state is reset before returning.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CompleteRiskRewardTool(int x, int yCoCurrent_ChartPlotArea, int subGraphNo)
        {
            this.IsMouseDown = true;
            ToolsArray[this.CurrToolIndex].SGNo = subGraphNo;
            // Both entry anchors take the clicked bar time and price, so the entry band is flat at
            // the click price.
            ToolsArray[this.CurrToolIndex].Risk_Reward_Tool.Points1.XCo = this.GetBarTimeSeconds(this.OffsetToRecordIndex(x));
            ToolsArray[this.CurrToolIndex].Risk_Reward_Tool.Points1.YCo = this.PixelToPrice(yCoCurrent_ChartPlotArea, subGraphNo);
            ToolsArray[this.CurrToolIndex].Risk_Reward_Tool.Points2.XCo = this.GetBarTimeSeconds(this.OffsetToRecordIndex(x));
            ToolsArray[this.CurrToolIndex].Risk_Reward_Tool.Points2.YCo = this.PixelToPrice(yCoCurrent_ChartPlotArea, subGraphNo);
            ToolsArray[this.CurrToolIndex].ToDraw = true;
            ToolsArray[this.CurrToolIndex].ScripCode = this.FCode;
            ToolsArray[this.CurrToolIndex].ChartPeriod = (byte) this.FChartPeriod;
            ToolsArray[this.CurrToolIndex].ToolNo = (ushort) this.CurrToolIndex;
            // Target and stop distances are set to the subgraph's ScaleDivision.
            // CalculateRiskRewardPoints adds and subtracts them as absolute price offsets, not as
            // a percentage of price.
            ToolsArray[this.CurrToolIndex].Risk_Reward_Tool.TargetPercent = subgraph[subGraphNo].ScaleDivision;
            ToolsArray[this.CurrToolIndex].Risk_Reward_Tool.StopLossPercent = subgraph[subGraphNo].ScaleDivision;
            // The ToolId picks the direction. The four results go into Points3 and Points4
            // (target) and Points5 and Points6 (stop). For a long tool at price 100 with
            // ScaleDivision 5, the target is 105 and the stop is 95. A short tool reverses this.
            this.CalculateRiskRewardPoints((TnewToolsValues) ToolsArray[this.CurrToolIndex].ToolId, ToolsArray[this.CurrToolIndex].Risk_Reward_Tool.Points1, ToolsArray[this.CurrToolIndex].Risk_Reward_Tool.Points2, ToolsArray[this.CurrToolIndex].Risk_Reward_Tool.TargetPercent, ToolsArray[this.CurrToolIndex].Risk_Reward_Tool.StopLossPercent, out ToolsArray[this.CurrToolIndex].Risk_Reward_Tool.Points3, out ToolsArray[this.CurrToolIndex].Risk_Reward_Tool.Points4, out ToolsArray[this.CurrToolIndex].Risk_Reward_Tool.Points5, out ToolsArray[this.CurrToolIndex].Risk_Reward_Tool.Points6);
            // For this tool the stored XCo goes through ToOADateKey before the bar lookup. Each
            // band runs from its anchor bar to the plot's right edge. The EnumRemarks tag marks
            // the band's role.
            Lines.Add(new GraphLine(this.GetBarXPosition(this.FindBarIndexByDate2(this.ToOADateKey(ToolsArray[this.CurrToolIndex].Risk_Reward_Tool.Points1.XCo))), this.ValueToPixelY(ToolsArray[this.CurrToolIndex].Risk_Reward_Tool.Points1.YCo, ToolsArray[this.CurrToolIndex].SGNo), subgraph[ToolsArray[this.CurrToolIndex].SGNo].PlotArea.Right, this.ValueToPixelY(ToolsArray[this.CurrToolIndex].Risk_Reward_Tool.Points2.YCo, ToolsArray[this.CurrToolIndex].SGNo), ToolsArray[this.CurrToolIndex].ToolNo, ToolsArray[this.CurrToolIndex].ToolId, this.CurrToolIndex, EnumRemarks.EntryBand));
            Lines.Add(new GraphLine(this.GetBarXPosition(this.FindBarIndexByDate2(this.ToOADateKey(ToolsArray[this.CurrToolIndex].Risk_Reward_Tool.Points3.XCo))), this.ValueToPixelY(ToolsArray[this.CurrToolIndex].Risk_Reward_Tool.Points3.YCo, ToolsArray[this.CurrToolIndex].SGNo), subgraph[ToolsArray[this.CurrToolIndex].SGNo].PlotArea.Right, this.ValueToPixelY(ToolsArray[this.CurrToolIndex].Risk_Reward_Tool.Points4.YCo, ToolsArray[this.CurrToolIndex].SGNo), ToolsArray[this.CurrToolIndex].ToolNo, ToolsArray[this.CurrToolIndex].ToolId, this.CurrToolIndex, EnumRemarks.TargetBand));
            // The stop band follows the target band. Three lines with the same ToolNo are added
            // for this one tool.
            Lines.Add(new GraphLine(this.GetBarXPosition(this.FindBarIndexByDate2(this.ToOADateKey(ToolsArray[this.CurrToolIndex].Risk_Reward_Tool.Points5.XCo))), this.ValueToPixelY(ToolsArray[this.CurrToolIndex].Risk_Reward_Tool.Points5.YCo, ToolsArray[this.CurrToolIndex].SGNo), subgraph[ToolsArray[this.CurrToolIndex].SGNo].PlotArea.Right, this.ValueToPixelY(ToolsArray[this.CurrToolIndex].Risk_Reward_Tool.Points6.YCo, ToolsArray[this.CurrToolIndex].SGNo), ToolsArray[this.CurrToolIndex].ToolNo, ToolsArray[this.CurrToolIndex].ToolId, this.CurrToolIndex, EnumRemarks.StopLossBand));
            this.IsMouseDown = false;
            this.IsPriceScaleAuto = false;
            this.currentTool = TnewToolsValues.None;
            base.Cursor = Cursors.Default;
            this.CurrToolIndex = -1;
        }

        /// <summary>
        /// Computes the target and stop points for a long or short risk-reward tool. Each result
        /// keeps the x of the entry point it comes from: Ann_point_1 and Ann_point_3 from Points1,
        /// Ann_point_2 and Ann_point_4 from Points2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateRiskRewardPoints(TnewToolsValues ToolOp, XYLocation Points1, XYLocation Points2, float TargetPer, float StopLossPer, out XYLocation Ann_point_1, out XYLocation Ann_point_2, out XYLocation Ann_point_3, out XYLocation Ann_point_4)
        {
            // Long: the target is above the entry and the stop is below it. For example, entry 100
            // with target 4 and stop 2 gives 104 and 98.
            if (ToolOp == TnewToolsValues.Risk_Rew_Long)
            {
                Ann_point_1.YCo = Points1.YCo + TargetPer;
                Ann_point_3.YCo = Points1.YCo - StopLossPer;
                Ann_point_2.YCo = Points2.YCo + TargetPer;
                Ann_point_4.YCo = Points2.YCo - StopLossPer;
                Ann_point_1.XCo = Points1.XCo;
                Ann_point_2.XCo = Points2.XCo;
                Ann_point_3.XCo = Points1.XCo;
                Ann_point_4.XCo = Points2.XCo;
            }
            else if (ToolOp == TnewToolsValues.Risk_Rew_Short)
            {
                Ann_point_1.YCo = Points1.YCo - TargetPer;
                Ann_point_3.YCo = Points1.YCo + StopLossPer;
                Ann_point_2.YCo = Points2.YCo - TargetPer;
                Ann_point_4.YCo = Points2.YCo + StopLossPer;
                Ann_point_1.XCo = Points1.XCo;
                Ann_point_2.XCo = Points2.XCo;
                Ann_point_3.XCo = Points1.XCo;
                Ann_point_4.XCo = Points2.XCo;
            }
            else
            {
                Ann_point_1.YCo = 0f;
                Ann_point_3.YCo = 0f;
                Ann_point_2.YCo = 0f;
                Ann_point_4.YCo = 0f;
                Ann_point_1.XCo = 0;
                Ann_point_2.XCo = 0;
                Ann_point_3.XCo = 0;
                Ann_point_4.XCo = 0;
            }
        }

        /// <summary>
        /// Stores the first corner of a rectangle in PointsRect, with the subgraph, scrip and
        /// period. The steps are the same as in BeginRectangleDrag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginRectangle2(int x, int yCoCurrent_ChartPlotArea, int subGraphNo)
        {
            ToolsArray[this.CurrToolIndex].SGNo = subGraphNo;
            ToolsArray[this.CurrToolIndex].ToolNo = (ushort) this.CurrToolIndex;
            ToolsArray[this.CurrToolIndex].PointsRect.Points1.YCo = this.PixelToPrice(yCoCurrent_ChartPlotArea, subGraphNo);
            ToolsArray[this.CurrToolIndex].PointsRect.Points1.XCo = this.GetBarTimeSeconds(this.OffsetToRecordIndex(x));
            ToolsArray[this.CurrToolIndex].ScripCode = this.FCode;
            ToolsArray[this.CurrToolIndex].ChartPeriod = (byte) this.FChartPeriod;
            this.IsMouseDown = true;
        }

        /// <summary>
        /// Stores the opposite corner as a bar time and a price on the stored subgraph and leaves
        /// drawing mode. Unlike the line tools, it adds nothing to Lines.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CompleteRectangle(int x, int yCoCurrent_ChartPlotArea)
        {
            ToolsArray[this.CurrToolIndex].PointsRect.Points2.YCo = this.PixelToPrice(yCoCurrent_ChartPlotArea, ToolsArray[this.CurrToolIndex].SGNo);
            ToolsArray[this.CurrToolIndex].PointsRect.Points2.XCo = this.GetBarTimeSeconds(this.OffsetToRecordIndex(x));
            this.currentTool = TnewToolsValues.None;
            this.IsMouseDown = false;
            this.IsPriceScaleAuto = false;
            base.Cursor = Cursors.Default;
            this.CurrToolIndex = -1;
        }

        /// <summary>
        /// Identical to BeginRectangle2. It fills the same PointsRect.Points1 anchor and the same
        /// slot fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginRectangleDrag(int x, int yCoCurrent_ChartPlotArea, int subGraphNo)
        {
            ToolsArray[this.CurrToolIndex].SGNo = subGraphNo;
            ToolsArray[this.CurrToolIndex].ToolNo = (ushort) this.CurrToolIndex;
            ToolsArray[this.CurrToolIndex].PointsRect.Points1.YCo = this.PixelToPrice(yCoCurrent_ChartPlotArea, subGraphNo);
            ToolsArray[this.CurrToolIndex].PointsRect.Points1.XCo = this.GetBarTimeSeconds(this.OffsetToRecordIndex(x));
            ToolsArray[this.CurrToolIndex].ScripCode = this.FCode;
            ToolsArray[this.CurrToolIndex].ChartPeriod = (byte) this.FChartPeriod;
            this.IsMouseDown = true;
        }

        /// <summary>
        /// Does the same as CompleteRectangle. It stores PointsRect.Points2 and resets the mode,
        /// cursor, autoscale flag and slot index without adding a GraphLine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FinishRectangle(int x, int yCoCurrent_ChartPlotArea)
        {
            ToolsArray[this.CurrToolIndex].PointsRect.Points2.YCo = this.PixelToPrice(yCoCurrent_ChartPlotArea, ToolsArray[this.CurrToolIndex].SGNo);
            ToolsArray[this.CurrToolIndex].PointsRect.Points2.XCo = this.GetBarTimeSeconds(this.OffsetToRecordIndex(x));
            this.currentTool = TnewToolsValues.None;
            this.IsMouseDown = false;
            this.IsPriceScaleAuto = false;
            base.Cursor = Cursors.Default;
            this.CurrToolIndex = -1;
        }

        /// <summary>
        /// Switches FScaleType between 'L' and 'A'. Any other current value also becomes 'L'.
        /// ClearPanel runs afterwards, once the new type is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToggleScaleType()
        {
            if (FScaleType == 'L') FScaleType = 'A';
            else FScaleType = 'L';

            this.ClearPanel();
        }

        /// <summary>
        /// Rebuilds SelectedIndices as the Fibonacci sequence, with one entry per pixel column
        /// between xMin and x. For example, x 105 and xMin 100 give five entries: 1, 1, 2, 3, 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CalculateFibo(int x)
        {
            this.SelectedIndices = new List<int>();
            // Convert.ToInt32 rounds the float difference to the nearest integer, and halves go to
            // the even number. A difference of zero or less still leaves the single entry 1.
            int num2 = Convert.ToInt32((float) (((float) x) - this.xMin));
            int num = 1;
            int num3 = 1;
            int num4 = 0;
            // The loop keeps the last two terms in num3 and num4 and appends their sum. From the
            // 47th entry on, the sum is larger than int.MaxValue.
            this.SelectedIndices.Add(num);
            for (int i = 1; i < num2; i++)
            {
                num = num3 + num4;
                num4 = num3;
                num3 = num;
                this.SelectedIndices.Add(num);
            }
        }

        /// <summary>
        /// Same Fibonacci build as CalculateFibo, but the count is the number of records from z to
        /// the end of DataArray. For example, length 10 and z 4 give 1, 1, 2, 3, 5, 8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CalculateFiboBackward(int z)
        {
            this.SelectedIndices = new List<int>();
            int num2 = Convert.ToInt32((int) (this.DataArray.Length - z));
            int num = 1;
            int num3 = 1;
            int num4 = 0;
            this.SelectedIndices.Add(num);
            for (int i = 1; i < num2; i++)
            {
                num = num3 + num4;
                num4 = num3;
                num3 = num;
                this.SelectedIndices.Add(num);
            }
        }

        /// <summary>
        /// Recomputes the five level prices of the current tool from UserValues percentages, and
        /// copies each percentage into the tool's Value fields. Note the order: Value1 gets SecPer
        /// and Value2 gets FirstPer. Any other ToolId is left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateLevelValues()
        {
            // For ids 82 and 66, each level is measured back from Points2 toward Points1. With
            // Points1 at 100, Points2 at 200 and 61.8 percent, the level is 200 - 61.8 = 138.2.
            // Zero percent gives Points2, and 100 percent gives Points1.
            if ((ToolsArray[this.CurrToolIndex].ToolId == 82) || (ToolsArray[this.CurrToolIndex].ToolId == 66))
            {
                ToolsArray[this.CurrToolIndex].PointsR.Value1 = this.UserValues.SecPer;
                ToolsArray[this.CurrToolIndex].PointsR.Value2 = this.UserValues.FirstPer;
                ToolsArray[this.CurrToolIndex].PointsR.Value3 = this.UserValues.ThirdPer;
                ToolsArray[this.CurrToolIndex].PointsR.Value4 = this.UserValues.FourthPer;
                ToolsArray[this.CurrToolIndex].PointsR.Value5 = this.UserValues.FivePer;
                ToolsArray[this.CurrToolIndex].PointsR.PointsValue1.YCo = ToolsArray[this.CurrToolIndex].PointsR.Points2.YCo - ((((ToolsArray[this.CurrToolIndex].PointsR.Points2.YCo - ToolsArray[this.CurrToolIndex].PointsR.Points1.YCo) * this.UserValues.SecPer) / 100f));
                ToolsArray[this.CurrToolIndex].PointsR.PointsValue2.YCo = ToolsArray[this.CurrToolIndex].PointsR.Points2.YCo - ((((ToolsArray[this.CurrToolIndex].PointsR.Points2.YCo - ToolsArray[this.CurrToolIndex].PointsR.Points1.YCo) * this.UserValues.FirstPer) / 100f));
                ToolsArray[this.CurrToolIndex].PointsR.PointsValue3.YCo = ToolsArray[this.CurrToolIndex].PointsR.Points2.YCo - ((((ToolsArray[this.CurrToolIndex].PointsR.Points2.YCo - ToolsArray[this.CurrToolIndex].PointsR.Points1.YCo) * this.UserValues.ThirdPer) / 100f));
                ToolsArray[this.CurrToolIndex].PointsR.PointsValue4.YCo = ToolsArray[this.CurrToolIndex].PointsR.Points2.YCo - ((((ToolsArray[this.CurrToolIndex].PointsR.Points2.YCo - ToolsArray[this.CurrToolIndex].PointsR.Points1.YCo) * this.UserValues.FourthPer) / 100f));
                ToolsArray[this.CurrToolIndex].PointsR.PointsValue5.YCo = ToolsArray[this.CurrToolIndex].PointsR.Points2.YCo - ((((ToolsArray[this.CurrToolIndex].PointsR.Points2.YCo - ToolsArray[this.CurrToolIndex].PointsR.Points1.YCo) * this.UserValues.FivePer) / 100f));
                // Every level starts at Points1's bar time.
                ToolsArray[this.CurrToolIndex].PointsR.PointsValue1.XCo = ToolsArray[this.CurrToolIndex].PointsR.Points1.XCo;
                ToolsArray[this.CurrToolIndex].PointsR.PointsValue2.XCo = ToolsArray[this.CurrToolIndex].PointsR.Points1.XCo;
                ToolsArray[this.CurrToolIndex].PointsR.PointsValue3.XCo = ToolsArray[this.CurrToolIndex].PointsR.Points1.XCo;
                ToolsArray[this.CurrToolIndex].PointsR.PointsValue4.XCo = ToolsArray[this.CurrToolIndex].PointsR.Points1.XCo;
                ToolsArray[this.CurrToolIndex].PointsR.PointsValue5.XCo = ToolsArray[this.CurrToolIndex].PointsR.Points1.XCo;
            }
            else if (ToolsArray[this.CurrToolIndex].ToolId == 69)
            {
                ToolsArray[this.CurrToolIndex].PointsPExt.Value1 = this.UserValues.SecPer;
                ToolsArray[this.CurrToolIndex].PointsPExt.Value2 = this.UserValues.FirstPer;
                ToolsArray[this.CurrToolIndex].PointsPExt.Value3 = this.UserValues.ThirdPer;
                ToolsArray[this.CurrToolIndex].PointsPExt.Value4 = this.UserValues.FourthPer;
                ToolsArray[this.CurrToolIndex].PointsPExt.Value5 = this.UserValues.FivePer;
                ToolsArray[this.CurrToolIndex].PointsPExt.PointsValue1.YCo = ToolsArray[this.CurrToolIndex].PointsPExt.Points3.YCo + ((((ToolsArray[this.CurrToolIndex].PointsPExt.Points2.YCo - ToolsArray[this.CurrToolIndex].PointsPExt.Points1.YCo) * this.UserValues.SecPer) / 100f));
                ToolsArray[this.CurrToolIndex].PointsPExt.PointsValue2.YCo = ToolsArray[this.CurrToolIndex].PointsPExt.Points3.YCo + ((((ToolsArray[this.CurrToolIndex].PointsPExt.Points2.YCo - ToolsArray[this.CurrToolIndex].PointsPExt.Points1.YCo) * this.UserValues.FirstPer) / 100f));
                ToolsArray[this.CurrToolIndex].PointsPExt.PointsValue3.YCo = ToolsArray[this.CurrToolIndex].PointsPExt.Points3.YCo + ((((ToolsArray[this.CurrToolIndex].PointsPExt.Points2.YCo - ToolsArray[this.CurrToolIndex].PointsPExt.Points1.YCo) * this.UserValues.ThirdPer) / 100f));
                ToolsArray[this.CurrToolIndex].PointsPExt.PointsValue4.YCo = ToolsArray[this.CurrToolIndex].PointsPExt.Points3.YCo + ((((ToolsArray[this.CurrToolIndex].PointsPExt.Points2.YCo - ToolsArray[this.CurrToolIndex].PointsPExt.Points1.YCo) * this.UserValues.FourthPer) / 100f));
                ToolsArray[this.CurrToolIndex].PointsPExt.PointsValue5.YCo = ToolsArray[this.CurrToolIndex].PointsPExt.Points3.YCo + ((((ToolsArray[this.CurrToolIndex].PointsPExt.Points2.YCo - ToolsArray[this.CurrToolIndex].PointsPExt.Points1.YCo) * this.UserValues.FivePer) / 100f));
                // Here too, the levels are anchored at Points1's bar time, not at Points3's.
                ToolsArray[this.CurrToolIndex].PointsPExt.PointsValue1.XCo = ToolsArray[this.CurrToolIndex].PointsPExt.Points1.XCo;
                ToolsArray[this.CurrToolIndex].PointsPExt.PointsValue2.XCo = ToolsArray[this.CurrToolIndex].PointsPExt.Points1.XCo;
                ToolsArray[this.CurrToolIndex].PointsPExt.PointsValue3.XCo = ToolsArray[this.CurrToolIndex].PointsPExt.Points1.XCo;
                ToolsArray[this.CurrToolIndex].PointsPExt.PointsValue4.XCo = ToolsArray[this.CurrToolIndex].PointsPExt.Points1.XCo;
                ToolsArray[this.CurrToolIndex].PointsPExt.PointsValue5.XCo = ToolsArray[this.CurrToolIndex].PointsPExt.Points1.XCo;
            }
        }

        /// <summary>
        /// A maximized window returns to Normal. A Normal or Minimized window becomes Maximized.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToggleMaximize()
        {
            if (base.WindowState == FormWindowState.Maximized)
            {
                base.WindowState = FormWindowState.Normal;
            }
            else
            {
                base.WindowState = FormWindowState.Maximized;
            }
        }
    }
}
