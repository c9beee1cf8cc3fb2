/*
 * Places chart drawing tools from mouse clicks and finds which placed line lies under the mouse.
 * Most tools take a click sequence: a Begin method writes the first anchor into the ToolsArray
 * slot at CurrToolIndex and sets IsMouseDown, an optional Set...SecondPoint method adds a middle
 * anchor, and a Finish method writes the last anchor and appends a GraphLine to Lines. The Finish
 * method also resets CurrToolIndex to -1, currentTool to None, IsMouseDown and IsPriceScaleAuto to
 * false, and the cursor to Default. Anchors are stored as price and bar time, converted from
 * pixels by PixelToPrice and GetBarTimeSeconds, and turned back into pixels when each GraphLine is
 * built. UpdateCursorAt runs HitTestLine over Lines and then SGLines to choose the active line.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using RestSharp;
using WeifenLuo.WinFormsUI.Docking;

#endregion

namespace HelperUtility
{
    internal partial class FrmChartNew : DockContent
    {
        #region CommanMethod

        //for checking line is present on mouse over point or not
        [MethodImpl(MethodImplOptions.NoInlining)]
        private GraphLine HitTestLine(List<GraphLine> a, Point b)
        {
            // The test draws into a 3 by 3 bitmap whose centre pixel, at (PictureSize,
            // PictureSize), stands for the mouse point b.
            var PictureSize = 1;
            var bmp = new Bitmap(PictureSize*3, PictureSize*3);

            // Lines are tested in list order, so the first one that covers the point wins; an
            // empty list, or a list with no match, returns null.
            foreach (var item in a)
            {
                // Only lines marked SubGraph, or lines whose tool belongs to the scrip currently
                // shown (FCode), can be hit.
                if (item.Remarks == EnumRemarks.SubGraph ||
                    ToolsArray[item.ToolArrLocation].ScripCode == FCode)
                {
                    // The bitmap is cleared to Silver for each candidate, so a pixel left over
                    // from an earlier line cannot cause a false hit.
                    using (var g = Graphics.FromImage(bmp))
                    {
                        g.Clear(Color.Silver);
                        // The line is shifted by -b plus PictureSize so the mouse point lands on
                        // the centre pixel, and it is drawn 3 pixels wide. For example, a line
                        // from (10,10) to (20,20) with b at (15,15) becomes (-4,-4) to (6,6),
                        // which crosses pixel (1,1), so it counts as a hit.
                        g.DrawLine(new Pen(Color.Green, 3), item.StartPoint.X - b.X + PictureSize, item.StartPoint.Y - b.Y + PictureSize, item.EndPoint.X - b.X + PictureSize, item.EndPoint.Y - b.Y + PictureSize);
                    }

                    Color mycolor = bmp.GetPixel(PictureSize, PictureSize);
                    var i = mycolor.ToArgb();
                    Color x = Color.Silver; int y = x.ToArgb();
                    // Any colour other than the Silver background at the centre means the thick
                    // stroke covers the mouse point, within about a pixel.
                    if (i != y)
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        //set cursor in drawing tools or on spot
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateCursorAt(Point a)
        {
            // No hover tracking happens while a tool is being drawn (IsMouseDown) or while
            // IsPriceScaleAuto is set; the current cursor stays as it is.
            if (IsMouseDown || IsPriceScaleAuto) return;
            // If the cursor is SizeAll from an earlier hover, it falls back to Default; otherwise
            // the cursor already showing is kept as the fallback.
            Cursor defaultCursor = Cursor == Cursors.SizeAll ? Cursors.Default : IsMouseDown == false ? Cursor : Cursors.Hand;
            
            // Lines is searched before SGLines, so a line in Lines takes priority when both cover
            // the point.
            GraphLine result = HitTestLine(Lines, a);
            if (result == null)
                result = HitTestLine(SGLines, a);
            // The panel is cleared only when the hovered line changes, which avoids a repaint on
            // every mouse move over the same line.
            if (result != activeLine)
            {
                activeLine = result;
                ClearPanel();
            }
            // While moveInfo is set, the panel is cleared on every call so the moved item is
            // redrawn.
            if (moveInfo != null)
            {
                ClearPanel();
            }
            // SizeAll shows that a line is under the mouse and can be grabbed.
            Cursor = activeLine == null ? defaultCursor : Cursors.SizeAll;
        }
        #endregion


        #region TrendLine
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginTShape(int a, int b, int c)
        {
            // SGNo is set first because the Points2 price below is converted with SGNo, which
            // therefore equals c here.
            ToolsArray[CurrToolIndex].SGNo = c;
            ToolsArray[CurrToolIndex].ToolNo = (ushort)CurrToolIndex;
            // Both anchors start at the click point, so the line has zero length until the second
            // click.
            ToolsArray[CurrToolIndex].PointsT.Points1.YCo = (PixelToPrice(b, c));
            ToolsArray[CurrToolIndex].PointsT.Points1.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));
            ToolsArray[CurrToolIndex].PointsT.Points2.YCo = (PixelToPrice(b, ToolsArray[CurrToolIndex].SGNo));
            ToolsArray[CurrToolIndex].PointsT.Points2.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));
            ToolsArray[CurrToolIndex].ScripCode = FCode;
            ToolsArray[CurrToolIndex].ChartPeriod = ((byte)FChartPeriod);

            // IsMouseDown makes UpdateCursorAt skip hit testing until a Finish method clears it.
            IsMouseDown = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FinishGannFan(int a, int b)
        {
            // The release point is converted with the tool's SGNo, so it is measured on the
            // subgraph where the drawing started.
            ToolsArray[CurrToolIndex].PointsT.Points2.YCo = PixelToPrice(b, ToolsArray[CurrToolIndex].SGNo);
            ToolsArray[CurrToolIndex].PointsT.Points2.XCo = GetBarTimeSeconds(OffsetToRecordIndex(a));

            // The hit-test GraphLine is built from the GannFan anchors, mapped back to pixels
            // through FindBarIndexByDate2, GetBarXPosition and ValueToPixelY. CurrToolIndex is
            // passed in, so this Add must come before the index is reset to -1.
            Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[CurrToolIndex].GannFan.Points1.XCo)), ValueToPixelY(ToolsArray[CurrToolIndex].GannFan.Points1.YCo, ToolsArray[CurrToolIndex].SGNo), GetBarXPosition(FindBarIndexByDate2(ToolsArray[CurrToolIndex].GannFan.Points2.XCo)), ValueToPixelY(ToolsArray[CurrToolIndex].GannFan.Points2.YCo, ToolsArray[CurrToolIndex].SGNo), ToolsArray[CurrToolIndex].ToolNo, ToolsArray[CurrToolIndex].ToolId, CurrToolIndex, EnumRemarks.Others));
            currentTool = TnewToolsValues.None;

            IsMouseDown = false;
            IsPriceScaleAuto = false;
            Cursor = Cursors.Default;
            // A value of -1 marks that no tool is in progress; any tool method called after this
            // without a new CurrToolIndex would index slot -1.
            CurrToolIndex = -1;
        }
        #endregion TrendLine


        #region Vertical Line

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FinishVerticalLine(int a, int b, int c)
        {
            // A vertical line needs one click: the price comes from subgraph c, and only the bar
            // time decides where the line is drawn.
            ToolsArray[CurrToolIndex].PointsT.Points1.YCo = (PixelToPrice(b, c));
            ToolsArray[CurrToolIndex].PointsT.Points1.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));

            IsMouseDown = false;
            currentTool = TnewToolsValues.None;
            IsPriceScaleAuto = false;
            ToolsArray[CurrToolIndex].ToolNo = ((ushort)CurrToolIndex);
            ToolsArray[CurrToolIndex].ToDraw = true;

            ToolsArray[CurrToolIndex].ScripCode = FCode;
            ToolsArray[CurrToolIndex].ChartPeriod = ((byte)FChartPeriod);
            Cursor = Cursors.Default;
            // The GraphLine runs from the top to the bottom of the PlotArea of subgraph SGNo at
            // the clicked bar's x position, so SGNo must already hold the right subgraph.
            Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[CurrToolIndex].PointsT.Points1.XCo)), subgraph[ToolsArray[CurrToolIndex].SGNo].PlotArea.Top, GetBarXPosition(FindBarIndexByDate2(ToolsArray[CurrToolIndex].PointsT.Points1.XCo)), subgraph[ToolsArray[CurrToolIndex].SGNo].PlotArea.Bottom, ToolsArray[CurrToolIndex].ToolNo, ToolsArray[CurrToolIndex].ToolId, CurrToolIndex, EnumRemarks.Others));
            CurrToolIndex = -1;
        }
        #endregion Vertical Line

        #region ParallelChannel
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginChannel(int a, int b, int c)
        {
            ToolsArray[CurrToolIndex].Pointschannel.Points1.YCo = (PixelToPrice(b, c));
            ToolsArray[CurrToolIndex].Pointschannel.Points1.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));
            // PointCount counts the anchors taken so far: one here, then one per later click in
            // SetChannelSecondPoint and FinishChannel.
            ToolsArray[CurrToolIndex].Pointschannel.PointCount++;
            ToolsArray[CurrToolIndex].ToDraw = true;
            ToolsArray[CurrToolIndex].ToolNo = (ushort)CurrToolIndex;

            ToolsArray[CurrToolIndex].ScripCode = FCode;
            ToolsArray[CurrToolIndex].ChartPeriod = ((byte)FChartPeriod);

            IsMouseDown = true;
        }

        /// <summary>
        /// This is the middle click of the three-click channel; it only records the anchor and does
        /// not add a GraphLine yet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetChannelSecondPoint(int a, int b)
        {
            ToolsArray[CurrToolIndex].Pointschannel.Points2.YCo = (PixelToPrice(b, ToolsArray[CurrToolIndex].SGNo));
            ToolsArray[CurrToolIndex].Pointschannel.Points2.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));
            ToolsArray[CurrToolIndex].Pointschannel.PointCount++;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FinishChannel(int a, int b)
        {
            ToolsArray[CurrToolIndex].Pointschannel.Points3.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));
            ToolsArray[CurrToolIndex].Pointschannel.Points3.YCo = (PixelToPrice(b, ToolsArray[CurrToolIndex].SGNo));

            // The three anchor prices are turned back into pixel rows so the parallel offset can
            // be worked out in screen space.
            int sgp1y = ValueToPixelY(ToolsArray[CurrToolIndex].Pointschannel.Points1.YCo, ToolsArray[CurrToolIndex].SGNo);
            int sgp2y = ValueToPixelY(ToolsArray[CurrToolIndex].Pointschannel.Points2.YCo, ToolsArray[CurrToolIndex].SGNo);
            int sgp3y = ValueToPixelY(ToolsArray[CurrToolIndex].Pointschannel.Points3.YCo, ToolsArray[CurrToolIndex].SGNo);
            var fp1 = FindBarIndexByDate2(ToOADateKey(ToolsArray[CurrToolIndex].Pointschannel.Points1.XCo));
            var fp2 = FindBarIndexByDate2(ToOADateKey(ToolsArray[CurrToolIndex].Pointschannel.Points2.XCo));
            var fp3 = FindBarIndexByDate2(ToOADateKey(ToolsArray[CurrToolIndex].Pointschannel.Points3.XCo));
            // size is the bar width of the first edge. The opposite edge ends at fp2 - (fp1 -
            // fp3), which equals fp3 + size; for example fp1 = 100, fp2 = 120 and fp3 = 110 give
            // Point4 at bar 130.
            var size = fp2 - fp1;
            // If the end bar would fall past the last record, the third anchor is moved back so
            // that Point4 sits on the last bar and the edge keeps its width. With 125 records and
            // size 20, Points3 moves to bar 104 and Points4 to bar 124.
            if (DataArray.Length <= fp2 - (fp1 - fp3))
            {
                ToolsArray[CurrToolIndex].Pointschannel.Points3.XCo = GetBarTimeSeconds((DataArray.Length - 1) - size);
                ToolsArray[CurrToolIndex].Pointschannel.Points3.YCo = (PixelToPrice(b, ToolsArray[CurrToolIndex].SGNo));
                ToolsArray[CurrToolIndex].Pointschannel.Points4.XCo = (GetBarTimeSeconds(DataArray.Length - 1));
            }
            else if (fp2 - (fp1 - fp3) < 0)
            {
                // If the end bar would fall before the first record, Points4 is pinned to bar 0
                // and Points3 is set size bars earlier.
                ToolsArray[CurrToolIndex].Pointschannel.Points3.XCo = (GetBarTimeSeconds(0 - size));
                ToolsArray[CurrToolIndex].Pointschannel.Points3.YCo = (PixelToPrice(b, ToolsArray[CurrToolIndex].SGNo));
                ToolsArray[CurrToolIndex].Pointschannel.Points4.XCo = (GetBarTimeSeconds(0));
            }
            else
            {
                ToolsArray[CurrToolIndex].Pointschannel.Points4.XCo = (GetBarTimeSeconds(fp2 - (fp1 - fp3)));
            }

            // Point4's row is the same vertical shift applied to Point2: sgp2y - (sgp1y - sgp3y).
            // With rows 200, 150 and 260 this gives 210, which is then converted back to a price.
            // The shift uses the pixel rows taken before any clamping.
            ToolsArray[CurrToolIndex].Pointschannel.Points4.YCo = (PixelToPrice(sgp2y - (sgp1y - sgp3y), ToolsArray[CurrToolIndex].SGNo));
            
            // Only the first edge, Points1 to Points2, becomes a GraphLine, so hovering finds the
            // channel only along that edge.
            Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[CurrToolIndex].Pointschannel.Points1.XCo)), ValueToPixelY(ToolsArray[CurrToolIndex].Pointschannel.Points1.YCo, ToolsArray[CurrToolIndex].SGNo), GetBarXPosition(FindBarIndexByDate2(ToolsArray[CurrToolIndex].Pointschannel.Points2.XCo)), ValueToPixelY(ToolsArray[CurrToolIndex].Pointschannel.Points2.YCo, ToolsArray[CurrToolIndex].SGNo), ToolsArray[CurrToolIndex].ToolNo, ToolsArray[CurrToolIndex].ToolId, CurrToolIndex, EnumRemarks.Others));

            ToolsArray[CurrToolIndex].Pointschannel.PointCount++;

            // The reset comes after every read of ToolsArray[CurrToolIndex] in this method.
            CurrToolIndex = -1;
            currentTool = TnewToolsValues.None;
            IsMouseDown = false;
            IsPriceScaleAuto = false;
            Cursor = Cursors.Default;
        }
        #endregion Channel

        #region Pitchfork
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginPitchfork(int a, int b, int c)
        {
            ToolsArray[CurrToolIndex].ScripCode = FCode;
            ToolsArray[CurrToolIndex].ChartPeriod = ((byte)FChartPeriod);
            ToolsArray[CurrToolIndex].PointsAndPitch.Points1.YCo = (PixelToPrice(b, c));
            ToolsArray[CurrToolIndex].PointsAndPitch.Points1.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));
            // PointCount goes up once per click, reaching three after FinishPitchfork.
            ToolsArray[CurrToolIndex].PointsAndPitch.PointCount++;
            ToolsArray[CurrToolIndex].ToolNo = (ushort)CurrToolIndex;
            IsMouseDown = true;
            ToolsArray[CurrToolIndex].ToDraw = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetPitchforkSecondPoint(int a, int b)
        {
            ToolsArray[CurrToolIndex].PointsAndPitch.Points2.YCo = (PixelToPrice(b, ToolsArray[CurrToolIndex].SGNo));
            ToolsArray[CurrToolIndex].PointsAndPitch.Points2.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));
            ToolsArray[CurrToolIndex].PointsAndPitch.PointCount++;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FinishPitchfork(int a, int b)
        {
            ToolsArray[CurrToolIndex].PointsAndPitch.Points3.YCo = (PixelToPrice(b, ToolsArray[CurrToolIndex].SGNo));
            ToolsArray[CurrToolIndex].PointsAndPitch.Points3.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));

            float x2 = GetBarXPosition(FindBarIndexByDate2(ToolsArray[CurrToolIndex].PointsAndPitch.Points2.XCo)); float x3 = GetBarXPosition(FindBarIndexByDate2(ToolsArray[CurrToolIndex].PointsAndPitch.Points3.XCo));
            // l and k are the pixel midpoint between the second and third anchors. For example, x2
            // = 300 and x3 = 400 give l = 350, and y2 = 100 and y3 = 200 give k = 150.
            var l = (x2 + x3) / 2f;

            float y2 = ValueToPixelY(ToolsArray[CurrToolIndex].PointsAndPitch.Points2.YCo, ToolsArray[CurrToolIndex].SGNo); float y3 = ValueToPixelY(ToolsArray[CurrToolIndex].PointsAndPitch.Points3.YCo, ToolsArray[CurrToolIndex].SGNo);
            var k = (y2 + y3) / 2f;

            // This passes the pixel line from Points1 through the midpoint (l, k) and gets the end
            // point back in x3 and y3. The third anchor's pixel values are no longer needed at
            // this point, so those variables are reused.
            ComputeRightEdgeIntercept(GetBarXPosition(FindBarIndexByDate2(ToolsArray[CurrToolIndex].PointsAndPitch.Points1.XCo)), ValueToPixelY(ToolsArray[CurrToolIndex].PointsAndPitch.Points1.YCo, ToolsArray[CurrToolIndex].SGNo), l, k, out x3, out y3, ToolsArray[CurrToolIndex].SGNo);
            // The hit-test GraphLine is the handle from the first anchor to the computed end
            // point, not the side tines.
            Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[CurrToolIndex].PointsAndPitch.Points1.XCo)), ValueToPixelY(ToolsArray[CurrToolIndex].PointsAndPitch.Points1.YCo, ToolsArray[CurrToolIndex].SGNo), x3, y3, ToolsArray[CurrToolIndex].ToolNo, ToolsArray[CurrToolIndex].ToolId, CurrToolIndex, EnumRemarks.Others));

            ToolsArray[CurrToolIndex].PointsAndPitch.PointCount++;
            currentTool = TnewToolsValues.None;
            
            CurrToolIndex = -1;
            IsMouseDown = false;
            IsPriceScaleAuto = false;
            Cursor = Cursors.Default;
        }
        #endregion Pitchfork

        #region TrendExtention
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginExtensionLine(int a, int b, int c)
        {
            ToolsArray[CurrToolIndex].SGNo = c;
            // PCount tracks the stage of the extension: 1 after the first click, 2 once the base
            // segment exists, and 4 when all four points are set.
            ToolsArray[CurrToolIndex].PointsPExt.PCount = 1;
            ToolsArray[CurrToolIndex].PointsPExt.Points1.YCo = (PixelToPrice(b, c));
            ToolsArray[CurrToolIndex].PointsPExt.Points1.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));
            ToolsArray[CurrToolIndex].ToolNo = (ushort)CurrToolIndex;

            IsMouseDown = true;
            ToolsArray[CurrToolIndex].ToDraw = true;
            ToolsArray[CurrToolIndex].ScripCode = FCode;
            ToolsArray[CurrToolIndex].ChartPeriod = ((byte)FChartPeriod);

        }

        /// <summary>
        /// Unlike the other second-point methods, this one adds a GraphLine right away, so the base
        /// segment can be hit-tested before the third click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetExtensionSecondPoint(int a, int b)
        {
            ToolsArray[CurrToolIndex].PointsPExt.Points2.YCo = (PixelToPrice(b, ToolsArray[CurrToolIndex].SGNo));
            ToolsArray[CurrToolIndex].PointsPExt.Points2.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));

            Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[CurrToolIndex].PointsPExt.Points1.XCo)), ValueToPixelY(ToolsArray[CurrToolIndex].PointsPExt.Points1.YCo, ToolsArray[CurrToolIndex].SGNo), GetBarXPosition(FindBarIndexByDate2(ToolsArray[CurrToolIndex].PointsPExt.Points2.XCo)), ValueToPixelY(ToolsArray[CurrToolIndex].PointsPExt.Points2.YCo, ToolsArray[CurrToolIndex].SGNo), ToolsArray[CurrToolIndex].ToolNo, ToolsArray[CurrToolIndex].ToolId, CurrToolIndex, EnumRemarks.Others));
            ToolsArray[CurrToolIndex].PointsPExt.PCount = 2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FinishExtension(int a, int b)
        {
            ToolsArray[CurrToolIndex].PointsPExt.Points3.YCo = (PixelToPrice(b, ToolsArray[CurrToolIndex].SGNo));
            ToolsArray[CurrToolIndex].PointsPExt.Points3.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));
            // Point4 is Point3 moved by the base segment's vector, in both time and price. For
            // example, P1 (1000, 50), P2 (1600, 55) and P3 (2000, 52) give P4 (2600, 57).
            ToolsArray[CurrToolIndex].PointsPExt.Points4.XCo = Convert.ToInt32(ToolsArray[CurrToolIndex].PointsPExt.Points3.XCo + (ToolsArray[CurrToolIndex].PointsPExt.Points2.XCo - ToolsArray[CurrToolIndex].PointsPExt.Points1.XCo));
            ToolsArray[CurrToolIndex].PointsPExt.Points4.YCo = Convert.ToSingle(ToolsArray[CurrToolIndex].PointsPExt.Points3.YCo + (ToolsArray[CurrToolIndex].PointsPExt.Points2.YCo - ToolsArray[CurrToolIndex].PointsPExt.Points1.YCo));

            IsMouseDown = false;
            currentTool = TnewToolsValues.None;
            IsPriceScaleAuto = false;
            // UpdateLevelValues runs while CurrToolIndex still names the tool and PCount is still
            // 2; it is set to 4 only afterwards.
            UpdateLevelValues();
            ToolsArray[CurrToolIndex].PointsPExt.PCount = 4;
            CurrToolIndex = -1;
            Cursor = Cursors.Default;
        }
        #endregion TrendExtention

        #region RayLine
        /// <summary>
        /// This Begin method does not set SGNo, so the later anchor of this tool is converted with
        /// whatever subgraph SGNo already holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginRectangle(int a, int b, int c)
        {
            ToolsArray[CurrToolIndex].PointsR.Points1.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));
            ToolsArray[CurrToolIndex].PointsR.Points1.YCo = (PixelToPrice(b, c));

            IsMouseDown = true;
            ToolsArray[CurrToolIndex].ToDraw = true;

            ToolsArray[CurrToolIndex].ScripCode = FCode;
            ToolsArray[CurrToolIndex].ChartPeriod = ((byte)FChartPeriod);
            ToolsArray[CurrToolIndex].ToolNo = (ushort)CurrToolIndex;
        }

        /// <summary>
        /// The second click fixes the opposite corner; the GraphLine joins the two stored anchors
        /// after they are mapped back to pixels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FinishRectangle2(int a, int b)
        {
            ToolsArray[CurrToolIndex].PointsR.Points2.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));
            ToolsArray[CurrToolIndex].PointsR.Points2.YCo = (PixelToPrice(b, ToolsArray[CurrToolIndex].SGNo));

            Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[CurrToolIndex].PointsR.Points1.XCo)), ValueToPixelY(ToolsArray[CurrToolIndex].PointsR.Points1.YCo, ToolsArray[CurrToolIndex].SGNo), GetBarXPosition(FindBarIndexByDate2(ToolsArray[CurrToolIndex].PointsR.Points2.XCo)), ValueToPixelY(ToolsArray[CurrToolIndex].PointsR.Points2.YCo, ToolsArray[CurrToolIndex].SGNo), ToolsArray[CurrToolIndex].ToolNo, ToolsArray[CurrToolIndex].ToolId, CurrToolIndex, EnumRemarks.Others));

            // UpdateLevelValues is called before CurrToolIndex is cleared, while the finished tool
            // is still the current one.
            UpdateLevelValues();
            currentTool = TnewToolsValues.None;
            IsPriceScaleAuto = false;

            IsMouseDown = false;
            CurrToolIndex = -1;
            Cursor = Cursors.Default;

        }
        #endregion RayLine

        #region Datum Line
        /// <summary>
        /// The steps are the same as in BeginRectangle: the first anchor is stored in PointsR, with
        /// price taken from subgraph c.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginRectangleAlt(int a, int b, int c)
        {
            ToolsArray[CurrToolIndex].PointsR.Points1.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));
            ToolsArray[CurrToolIndex].PointsR.Points1.YCo = (PixelToPrice(b, c));

            IsMouseDown = true;
            ToolsArray[CurrToolIndex].ToDraw = true;
            ToolsArray[CurrToolIndex].ScripCode = FCode;
            ToolsArray[CurrToolIndex].ChartPeriod = ((byte)FChartPeriod);
            ToolsArray[CurrToolIndex].ToolNo = (ushort)CurrToolIndex;
        }

        /// <summary>
        /// The steps are the same as in FinishRectangle2: the second PointsR anchor is stored, a
        /// GraphLine is added, and the tool state is reset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FinishRectangleAlt(int a, int b)
        {
            ToolsArray[CurrToolIndex].PointsR.Points2.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));
            ToolsArray[CurrToolIndex].PointsR.Points2.YCo = (PixelToPrice(b, ToolsArray[CurrToolIndex].SGNo));

            Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[CurrToolIndex].PointsR.Points1.XCo)), ValueToPixelY(ToolsArray[CurrToolIndex].PointsR.Points1.YCo, ToolsArray[CurrToolIndex].SGNo), GetBarXPosition(FindBarIndexByDate2(ToolsArray[CurrToolIndex].PointsR.Points2.XCo)), ValueToPixelY(ToolsArray[CurrToolIndex].PointsR.Points2.YCo, ToolsArray[CurrToolIndex].SGNo), ToolsArray[CurrToolIndex].ToolNo, ToolsArray[CurrToolIndex].ToolId, CurrToolIndex, EnumRemarks.Others));

            UpdateLevelValues();
            currentTool = TnewToolsValues.None;
            IsPriceScaleAuto = false;

            IsMouseDown = false;
            CurrToolIndex = -1;
            Cursor = Cursors.Default;
        }
        #endregion Datum Line

        #region Parallel Trend Line
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginTShapeAlt(int a, int b, int c)
        {
            // SGNo is assigned before Points2's price is converted, so both anchors start at the
            // same price on subgraph c.
            ToolsArray[CurrToolIndex].SGNo = c;
            ToolsArray[CurrToolIndex].ToolNo = (ushort)CurrToolIndex;
            ToolsArray[CurrToolIndex].PointsT.Points1.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));
            ToolsArray[CurrToolIndex].PointsT.Points1.YCo = (PixelToPrice(b, c));
            ToolsArray[CurrToolIndex].PointsT.Points2.YCo = (PixelToPrice(b, ToolsArray[CurrToolIndex].SGNo));
            ToolsArray[CurrToolIndex].PointsT.Points2.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));

            ToolsArray[CurrToolIndex].ScripCode = FCode;
            ToolsArray[CurrToolIndex].ChartPeriod = ((byte)FChartPeriod);

            IsMouseDown = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FinishTShape(int a, int b)
        {
            // The drag state is cleared before the GraphLine is built. This works because the Add
            // still reads the slot at CurrToolIndex, which is reset only at the end.
            ToolsArray[CurrToolIndex].PointsT.Points2.YCo = (PixelToPrice(b, ToolsArray[CurrToolIndex].SGNo));
            ToolsArray[CurrToolIndex].PointsT.Points2.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));
            currentTool = TnewToolsValues.None;
            IsMouseDown = false;
            IsPriceScaleAuto = false;
            Cursor = Cursors.Default;

            Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[CurrToolIndex].PointsT.Points1.XCo)), ValueToPixelY(ToolsArray[CurrToolIndex].PointsT.Points1.YCo, ToolsArray[CurrToolIndex].SGNo), GetBarXPosition(FindBarIndexByDate2(ToolsArray[CurrToolIndex].PointsT.Points2.XCo)), ValueToPixelY(ToolsArray[CurrToolIndex].PointsT.Points2.YCo, ToolsArray[CurrToolIndex].SGNo), ToolsArray[CurrToolIndex].ToolNo, ToolsArray[CurrToolIndex].ToolId, CurrToolIndex, EnumRemarks.Others));

            CurrToolIndex = -1;
        }
        #endregion Parallel trend Line

        #region Equidistant channel
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginTShapeAlt2(int a, int b, int c)
        {
            // The steps are the same as in BeginTShapeAlt: both PointsT anchors start at the click
            // point until the finishing click moves Points2.
            ToolsArray[CurrToolIndex].SGNo = c;
            ToolsArray[CurrToolIndex].ToolNo = (ushort)CurrToolIndex;
            ToolsArray[CurrToolIndex].PointsT.Points1.YCo = (PixelToPrice(b, c));
            ToolsArray[CurrToolIndex].PointsT.Points1.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));
            ToolsArray[CurrToolIndex].PointsT.Points2.YCo = (PixelToPrice(b, ToolsArray[CurrToolIndex].SGNo));
            ToolsArray[CurrToolIndex].PointsT.Points2.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));

            ToolsArray[CurrToolIndex].ScripCode = FCode;
            ToolsArray[CurrToolIndex].ChartPeriod = ((byte)FChartPeriod);
            IsMouseDown = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FinishTShapeAlt(int a, int b)
        {
            // The second PointsT anchor is taken from the release point on the tool's subgraph;
            // then the GraphLine is added before CurrToolIndex is reset.
            ToolsArray[CurrToolIndex].PointsT.Points2.YCo = (PixelToPrice(b, ToolsArray[CurrToolIndex].SGNo));
            ToolsArray[CurrToolIndex].PointsT.Points2.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));
            currentTool = TnewToolsValues.None;
            
            IsMouseDown = false;
            IsPriceScaleAuto = false;
            Cursor = Cursors.Default;

            Lines.Add(new GraphLine(GetBarXPosition(FindBarIndexByDate2(ToolsArray[CurrToolIndex].PointsT.Points1.XCo)), ValueToPixelY(ToolsArray[CurrToolIndex].PointsT.Points1.YCo, ToolsArray[CurrToolIndex].SGNo), GetBarXPosition(FindBarIndexByDate2(ToolsArray[CurrToolIndex].PointsT.Points2.XCo)), ValueToPixelY(ToolsArray[CurrToolIndex].PointsT.Points2.YCo, ToolsArray[CurrToolIndex].SGNo), ToolsArray[CurrToolIndex].ToolNo, ToolsArray[CurrToolIndex].ToolId, CurrToolIndex, EnumRemarks.Others));

            CurrToolIndex = -1;
        }
        #endregion Equadistant channel

        #region Gann Fan
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginGannFan(int a, int b, int c)
        {
            // Both GannFan anchors start at the click point; FinishGannFan later reads them to
            // build the fan's hit-test line.
            ToolsArray[CurrToolIndex].SGNo = c;
            ToolsArray[CurrToolIndex].ToolNo = (ushort)CurrToolIndex;
            ToolsArray[CurrToolIndex].GannFan.Points1.YCo = (PixelToPrice(b, c));
            ToolsArray[CurrToolIndex].GannFan.Points1.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));
            ToolsArray[CurrToolIndex].GannFan.Points2.YCo = (PixelToPrice(b, c));
            ToolsArray[CurrToolIndex].GannFan.Points2.XCo = (GetBarTimeSeconds(OffsetToRecordIndex(a)));
            ToolsArray[CurrToolIndex].ScripCode = FCode;
            ToolsArray[CurrToolIndex].ChartPeriod = ((byte)FChartPeriod);

            IsMouseDown = true;
        }
        #endregion Gann Fan
    }
}
