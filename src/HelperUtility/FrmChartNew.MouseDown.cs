/*
 * Turns mouse clicks on the chart panel into chart actions and computes the vertical price range
 * the chart is drawn with. A left click is checked in order against study labels, the scale toggle
 * and the floating data window's close box, and then, only inside a subgraph, against the active
 * drawing tool, line moves and note placement or selection. Right and middle clicks set up context
 * menus, remove studies or reset state. Multi-click tools keep state between calls in IsMouseDown,
 * currentTool, CurrToolIndex and the point counts stored in ToolsArray. BasicsMinMax folds prices,
 * eligible study series and optional open prices into yMin and yMax, then combines them with a
 * stored range in PyMin and PyMax that widens, narrows or merges depending on IsDataReady.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Timers;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Drawing.Drawing2D;

namespace HelperUtility
{
    internal partial class FrmChartNew :
        WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Scans the visible records from FirstVisibleRecord up to but not including
        /// LastVisibleRecord and returns the index of the last one whose Low exactly equals low;
        /// with no match, or an empty range, it returns 0. The test is exact float equality, so
        /// only a value taken from DataArray itself is sure to match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int FindRecordIndexByLow(float low)
        {
            int index = 0;
            int i = FirstVisibleRecord;

            // There is no break, so a later match overwrites an earlier one and duplicate Lows
            // resolve to the highest index.
            for (; i < LastVisibleRecord; i++) {
                if (DataArray[i].Low == low) {
                    index = i;
                }
            }
            return index;

        }


        /// <summary>
        /// Recomputes yMin and yMax for the price axis and Y2LimMax for quantity. It reads the
        /// visible bars, then the visible study series with SGNo 0 (plus UID 32002), then
        /// OpenPrices, and finally combines the result with PyMin and PyMax according to
        /// IsDataReady. PyMin and PyMax persist between calls, so the true and false branches
        /// accumulate over repeated calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BasicsMinMax()
        {

            // Zero acts as unset. yMin takes the first nonzero Low seen, and yMax only rises for a
            // High above zero.
            yMin = 0;
            yMax = 0;
            Y2LimMax = 0;
            Y2LimMin = 0;

            for (int i = FirstVisibleRecord; i < LastVisibleRecord; i++) {
                // Out-of-range indices and bars with a zero Close are skipped, so empty records do
                // not pull the range down to zero.
                if (i < 0 || DataArray.Length == 0 || i >= DataArray.Length || DataArray[i].Close == 0)
                    continue;

                // Example: kept Lows 101, 99 and 103 with yMin starting at 0 give 101 on the first
                // bar through the == 0 test, then 99.
                if (yMin > DataArray[i].Low || yMin == 0) {
                    yMin = DataArray[i].Low;
                }

                if (yMax < DataArray[i].High) {
                    yMax = DataArray[i].High;
                }

                Y2LimMin = 0;

                // Y2LimMax ends as the largest Qty among the kept bars, and Y2LimMin stays zero.
                if (Y2LimMax < DataArray[i].Qty) {
                    Y2LimMax = DataArray[i].Qty;
                }
            }

            // The loop bound is StudyArrRec.Length while Studies is indexed with the same i, so
            // both arrays are walked in step.
            for (int i = 0; i < StudyArrRec.Length; i++) {

                if (Studies[i].isAssigned && Studies[i].isVisible) {

                    // Studies assigned to a subgraph above 0 are skipped, except UID 32002, which
                    // contributes here whatever its SGNo.
                    if (Studies[i].SGNo > 0 && !(Studies[i].UID == 32002 )) {
                        continue;
                    }

                    // The bounds are exclusive, so UIDs 28001 to 28998 and 13001 to 13998 are
                    // excluded, but 28000, 28999, 13000 and 13999 are not.
                    if ((Studies[i].UID > 28000 && Studies[i].UID < 28999 || Studies[i].UID > 13000 && Studies[i].UID < 13999)) {
                        continue;
                    }


                    // The non-short-circuit | evaluates every comparison; studies with any of
                    // these UIDs never affect the range.
                    if (Studies[i].UID == 29015 | Studies[i].UID == 29016 | Studies[i].UID == 29001 | Studies[i].UID == 29002 | Studies[i].UID == 29019 | Studies[i].UID == 14015 | Studies[i].UID == 14009 | Studies[i].UID == 14006 | Studies[i].UID == 29006) {
                        continue;
                    }

                    for (int k = 0; k < StudyArrRec[i].EndPos; k++) {

                        if(Studies[i].UID == 32002 ) {

                            // Inside the switch, continue applies to the k loop. Series 0, 1, 4
                            // and 5 of UID 32002 are therefore skipped, and only its other series
                            // feed the range.
                            switch (k) {
                                case 0:
                                    continue;
                                case 1:
                                    continue;
                                case 4:
                                    continue;
                                case 5:
                                    continue;
                            }
                        }


                        for (int j = FirstVisibleRecord; j < LastVisibleRecord; j++) {

                            // A series with no data array is skipped, and one shorter than the
                            // visible range stops at its last element.
                            if ( StudyArrRec[i].StudyArr2[k].Data != null) {

                                if (StudyArrRec[i].StudyArr2[k].Data.Length <= j) {
                                    break;
                                }

                                // Zero values count as no value. Unlike the price loop there is no
                                // yMin == 0 test here, so if no bar set yMin it stays 0 unless a
                                // series value is negative. Example: with no kept bars, a series
                                // of 5 and 7 leaves yMin 0 and yMax 7.
                                if (StudyArrRec[i].StudyArr2[k].Data[j] != 0) {


                                    if (yMin > StudyArrRec[i].StudyArr2[k].Data[j]) {
                                        yMin = StudyArrRec[i].StudyArr2[k].Data[j];
                                    }

                                    if (yMax < StudyArrRec[i].StudyArr2[k].Data[j]) {
                                        yMax = StudyArrRec[i].StudyArr2[k].Data[j];
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // OpenPrices is read at the visible record indices only when CalledFrmTradeGuide is
            // set, and its zero entries are ignored.
            if (CalledFrmTradeGuide) {
                if (OpenPrices != null) {
                    for (int i = FirstVisibleRecord; i < LastVisibleRecord; i++) {
                        if (OpenPrices[i] != 0) {


                            if (yMin > OpenPrices[i]) {
                                yMin = OpenPrices[i];
                            }

                            if (yMax < OpenPrices[i]) {
                                yMax = OpenPrices[i];
                            }
                        }
                    }

                }
            }



            // IsDataReady has three states: true widens the stored range, false narrows it, and
            // null merges it with the computed one. A right mouse-down sets it to null.
            if (IsDataReady == true) {

                // A nonpositive stored bound is first seeded from the computed one.
                if (PyMin <= 0) {
                    PyMin = yMin;
                }
                if (PyMax <= 0) {
                    PyMax = yMax;
                }

                // Each call moves each bound outward by 0.25% of the computed value. Example: with
                // yMin 200, yMax 220 and PyMin and PyMax unset, PyMin becomes 200 − 0.5 = 199.5
                // and PyMax 220 + 0.55 = 220.55. A second call on the same data gives 199.0 and
                // 221.1.
                PyMin = PyMin - ((yMin / 100) * 0.25F);
                PyMax = PyMax + ((yMax / 100) * 0.25F);

                yMin = PyMin;
                yMax = PyMax;
            }

            if (IsDataReady == null) {
                // The merge runs only when both stored bounds share a sign. Each side then takes
                // the wider of the computed and stored value and writes it back to both. Example:
                // computed 95–110 and stored 98–120 give yMin 95 and yMax 120, and PyMin becomes
                // 95.
                if (PyMin > 0 && PyMax > 0 || PyMin < 0 && PyMax < 0) {
                    if (yMin > PyMin) {
                        yMin = PyMin;
                    }
                    else {
                        PyMin = yMin;
                    }

                    if (yMax < PyMax) {
                        yMax = PyMax;
                    }
                    else {
                        PyMax = yMax;
                    }
                }
            }

            if (IsDataReady == false) {
                // With a negative computed low or stored high, narrowing is skipped. yMin takes
                // the stored low, PyMax takes the computed high, and the method returns with yMax
                // unchanged.
                if (yMin < 0 || PyMax < 0) {
                    yMin = PyMin;
                    PyMax = yMax;
                    return;
                }

                // Mirrors the true branch, moving each bound inward by 0.25% of the computed
                // bounds per call. Example: computed 200–220 with stored 199.5–220.55 gives
                // 200.0–220.0.
                PyMin = PyMin + ((yMin / 100) * 0.25F);
                PyMax = PyMax - ((yMax / 100) * 0.25F);

                yMin = PyMin;
                yMax = PyMax;

            }
        }


        /// <summary>
        /// Only invalidates panelMainForm; the panel repaints later through its Paint event, not
        /// inside this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearPanel()
        {
            this.panelMainForm.Invalidate();
        }


        /// <summary>
        /// Mouse-down dispatcher for the chart panel. While IsCrosshairLocked is set it only
        /// handles range selection; otherwise the left, right and middle button blocks run for the
        /// pressed button. Any exception is logged by the catch, which ends the click without
        /// rethrowing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleChartMouseDown(object sender, MouseEventArgs e)
        {
            try {


                // Registers this chart as the current one on bcObj before anything else runs.
                bcObj.ChartInstance = this;
                // ToolIndex is the subgraph under the pointer and stays −1 until one is found.
                int ToolIndex = -1;


                // Two clicks pick a bar range to show. LeftMargin == 0 means no first click yet,
                // so a first click that maps to record 0 leaves the selection still waiting for a
                // first click.
                if (IsCrosshairLocked) {
                    if (LeftMargin == 0) {
                        LeftMargin = OffsetToRecordIndex(e.Location.X);
                    }
                    else {
                        TopMargin = OffsetToRecordIndex(e.Location.X);

                        // Example: clicks at records 40 then 90 make records 40 to 90 the visible
                        // range and run DecreaseBars. Clicks at 40 then 41, fewer than 2 apart,
                        // cancel and unlock. Clicks at 90 then 40 clear only LeftMargin, so the
                        // lock stays and the next click starts over.
                        if (LeftMargin > TopMargin) {
                            LeftMargin = 0;
                        }
                        else if ((TopMargin - LeftMargin) < 2) {
                            LeftMargin = 0;
                            IsCrosshairLocked = false;
                        }
                        else {
                            FirstVisibleRecord = LeftMargin;
                            LastVisibleRecord = TopMargin;
                            DecreaseBars();
                            IsCrosshairLocked = false;
                            LeftMargin = 0;
                        }
                    }
                }
                else {
                    if (e.Button == MouseButtons.Left) {

                        // Label hit-testing starts at study index 2, so the first two studies
                        // cannot be opened this way. The first hit opens ModifyStudy1 and ends the
                        // click.
                        for (int i = 0; i < Studies.Length; i++) {

                            if (Studies[i].isAssigned && Studies[i].isVisible && i >= 2) {
                                if (PointInPlotArea(e.Location.X, e.Location.Y, Studies[i].Left, Studies[i].Right, Studies[i].Top, Studies[i].Bottom)) {
                                    ModifyStudy1(i);
                                    return;
                                }
                            }
                        }


                        if (PointInPlotArea(e.Location.X, e.Location.Y, LogScaleRect.Left, LogScaleRect.Right, LogScaleRect.Top, LogScaleRect.Bottom)) {
                            ToggleScaleType();
                            return;
                        }

                        // The close box is an area the size of an "x" in Constants.Font_ForeGround
                        // at the window's top-right corner. Closing persists Floating_Data, and
                        // all charts in bcObj.ChartList are repainted only when the save succeeds.
                        // The click then carries on to the plot checks.
                        if (floatingDataWindow ==true ) {

                            Size msgSize = TextRenderer.MeasureText("x", Constants.Font_ForeGround);

                            if (PointInPlotArea(e.Location.X, e.Location.Y, RectofWindow.X + RectofWindow.Width - msgSize.Width, RectofWindow.X + RectofWindow.Width, RectofWindow.Y, RectofWindow.Y + msgSize.Height)) {
                                floatingDataWindow = false;
                                if(SaveChartSetting(SaveonKeys.Floating_Data)){
                                    for (int i = 0; i < bcObj.ChartList.Count; i++) {
                                        bcObj.ChartList[i].ClearPanel();
                                    }
                                }
                                
                            }
                        }

                        // The first visible subgraph containing the point wins. A click outside
                        // every visible subgraph stops here, so tools, line moves and notes all
                        // need a click inside a plot.
                        for (int i = 0; i < SGCnt; i++) {
                            if (subgraph[i].isVisible) {
                                if (IsPointInPlot(e.Location.X, e.Location.Y, i)) {
                                    ToolIndex = i;
                                    break;
                                }
                            }
                        }

                        if (ToolIndex == -1)
                            return;

                        // This runs before tool handling, so clicking a ToolId 83 tool's value
                        // label opens the editor even while a drawing tool is active.
                        ShowToolValueEditor(e.Location, ToolIndex);

                        // This runs only when no shape is in progress. The cursor is refreshed at
                        // the point, and if that leaves an activeLine with no move under way,
                        // moveInfo records the line's two points and the starting mouse position.
                        if (!IsMouseDown) {
                            UpdateCursorAt(e.Location);

                            if (activeLine != null && moveInfo == null) {

                                Capture = true;

                                moveInfo = new MoveInfo();
                                moveInfo.Line = activeLine;
                                moveInfo.StartLinePoint = activeLine.StartPoint;
                                moveInfo.EndLinePoint = activeLine.EndPoint;
                                moveInfo.StartMoveMousePoint = e.Location;

                                Update_arrowline = false;
                            }

                            UpdateCursorAt(e.Location);

                            Capture = false;
                            IsLoadingData = false;
                        }

                        // For two-step tools, IsMouseDown picks the step: false begins the shape
                        // at this point in subgraph ToolIndex, and true completes it. Channel,
                        // Extension and Andrew_Pitch instead step on the point count already
                        // stored in ToolsArray[CurrToolIndex].
                        switch (currentTool) {
                            case TnewToolsValues.Line:
                            case TnewToolsValues.Arrow_Line:
                                if (!IsMouseDown) {
                                    BeginTShapeAlt2(e.Location.X, e.Location.Y, ToolIndex);
                                }
                                else {
                                    FinishTShapeAlt(e.Location.X, e.Location.Y);
                                }
                                break;
                            case TnewToolsValues.Trend_Line:
                                if (!IsMouseDown) {
                                    BeginTShapeAlt(e.Location.X, e.Location.Y, ToolIndex);
                                }
                                else {
                                    FinishTShape(e.Location.X, e.Location.Y);
                                }
                                break;
                            case TnewToolsValues.Channel:
                                {
                                    // Counts 0 and 1 set the first and second anchors, and 2 or 3
                                    // finish the channel.
                                    int NofPointsCount = ToolsArray[CurrToolIndex].Pointschannel.PointCount;
                                    switch (NofPointsCount) {
                                        case 0:
                                            BeginChannel(e.Location.X, e.Location.Y, ToolIndex);
                                            break;
                                        case 1:
                                            SetChannelSecondPoint(e.Location.X, e.Location.Y);
                                            break;
                                        case 2:
                                        case 3:
                                            FinishChannel(e.Location.X, e.Location.Y);
                                            break;
                                    }
                                    break;
                                }
                            case TnewToolsValues.Speed_Lines:
                                if (!IsMouseDown) {
                                    BeginTShape(e.Location.X, e.Location.Y, ToolIndex);
                                }
                                else {
                                    FinishGannFan(e.Location.X, e.Location.Y);
                                }
                                break;
                            // Risk/reward tools are completed in a single click, and the click is
                            // ignored while a shape is in progress.
                            case TnewToolsValues.Risk_Rew_Long:
                                if (!IsMouseDown) {
                                    CompleteRiskRewardTool(e.Location.X, e.Location.Y, ToolIndex);
                                }
                                break;
                            case TnewToolsValues.Ellipse:
                                if (!IsMouseDown) {
                                    BeginRectangleAlt(e.Location.X, e.Location.Y, ToolIndex);
                                }
                                else {
                                    FinishRectangleAlt(e.Location.X, e.Location.Y);
                                }
                                break;
                            case TnewToolsValues.Fibonacci_Timezone:
                                // Fibonacci timezones are placed in one click, with no begin step.
                                FinishVerticalLine(e.Location.X, e.Location.Y, ToolIndex);
                                break;
                            case TnewToolsValues.Fib_Retracement:
                                if (!IsMouseDown) {
                                    BeginRectangle(e.Location.X, e.Location.Y, ToolIndex);
                                }
                                else {
                                    FinishRectangle2(e.Location.X, e.Location.Y);
                                }
                                break;
                            case TnewToolsValues.Horizontal_Line:
                                if (!IsMouseDown) {
                                    BeginHorizontalLine(e.Location.Y, ToolIndex);
                                }
                                else {
                                    CompleteHorizontalLine(e.Location.Y);
                                }
                                break;
                            case TnewToolsValues.Vertical_Line:
                                if (!IsMouseDown) {
                                    BeginVerticalLine(e.Location.X, ToolIndex);
                                }
                                else {
                                    CompleteVerticalLine(e.Location.X);
                                }
                                break;
                            case TnewToolsValues.Cycle_Lines:
                                if (!IsMouseDown) {
                                    BeginRectangleDrag(e.Location.X, e.Location.Y, ToolIndex);
                                }
                                else {
                                    FinishRectangle(e.Location.X, e.Location.Y);
                                }
                                break;
                            case TnewToolsValues.Rectangle:
                                if (!IsMouseDown) {
                                    BeginRectangle2(e.Location.X, e.Location.Y, ToolIndex);
                                }
                                else {
                                    CompleteRectangle(e.Location.X, e.Location.Y);
                                }
                                break;
                            case TnewToolsValues.Extension:
                                {
                                    // Each step is also gated by IsMouseDown: the first anchor is
                                    // set only when no shape is in progress, and the later two
                                    // only while one is.
                                    int NofPointsCount = ToolsArray[CurrToolIndex].PointsPExt.PCount;
                                    switch (NofPointsCount) {
                                        case 0:
                                            if (!IsMouseDown) {
                                                BeginExtensionLine(e.Location.X, e.Location.Y, ToolIndex);
                                            }
                                            break;
                                        case 1:
                                            if (IsMouseDown) {
                                                SetExtensionSecondPoint(e.Location.X, e.Location.Y);
                                            }
                                            break;
                                        case 2:
                                            if (IsMouseDown) {
                                                FinishExtension(e.Location.X, e.Location.Y);
                                            }
                                            break;
                                    }
                                    break;
                                }
                            case TnewToolsValues.Andrew_Pitch:
                                {
                                    // Same stepping as the channel, except that only a count of 2
                                    // finishes the pitchfork.
                                    int NofPointsCount = ToolsArray[CurrToolIndex].PointsAndPitch.PointCount;
                                    switch (NofPointsCount) {
                                        case 0:
                                            BeginPitchfork(e.Location.X, e.Location.Y, ToolIndex);
                                            break;
                                        case 1:
                                            SetPitchforkSecondPoint(e.Location.X, e.Location.Y);
                                            break;
                                        case 2:
                                            FinishPitchfork(e.Location.X, e.Location.Y);
                                            break;
                                    }
                                    break;
                                }
                            case TnewToolsValues.Gann_Fan:
                                if (!IsMouseDown) {
                                    BeginGannFan(e.Location.X, e.Location.Y, ToolIndex);
                                }
                                else {
                                    CompleteGannFan(e.Location.X, e.Location.Y);
                                }
                                break;
                            case TnewToolsValues.Date_Range:
                                if (!IsMouseDown) {
                                    BeginPointsTool(e.Location.X, e.Location.Y, ToolIndex);
                                }
                                else {
                                    CompletePointsTool(e.Location.X, e.Location.Y);
                                }
                                break;
                            case TnewToolsValues.Ray:
                            case TnewToolsValues.Extended_Ray:
                                if (!IsMouseDown) {
                                    BeginSingleAnchorTool(e.Location.X, e.Location.Y, ToolIndex);
                                }
                                else {
                                    CompleteRayTool(e.Location.Y);
                                }
                                break;
                            case TnewToolsValues.Arrow_Down:
                            case TnewToolsValues.Arrow_Up:
                                {
                                    // Arrows are placed in one click with no preview. The price
                                    // comes from the Y pixel in this subgraph and the date from
                                    // the record under the X pixel, then the tool returns to None
                                    // with the default cursor.
                                    ToolsArray[CurrToolIndex].SGNo = ToolIndex;
                                    ToolsArray[CurrToolIndex].ToolNo = Convert.ToUInt16(CurrToolIndex);
                                    ToolsArray[CurrToolIndex].PointsA.Points1.YCo = PixelToPrice(e.Y, ToolIndex);
                                    ToolsArray[CurrToolIndex].PointsA.Points1.XCo = DataArray[OffsetToRecordIndex(e.X)].TradeDate;
                                    ToolsArray[CurrToolIndex].ChartPeriod = Convert.ToByte(FChartPeriod);
                                    currentTool = TnewToolsValues.None;
                                    ToolsArray[CurrToolIndex].ToDraw = true;
                                    Cursor = Cursors.Default;
                                    break;
                                }
                            case TnewToolsValues.Risk_Rew_Short:
                                if (!IsMouseDown) {
                                    CompleteRiskRewardTool(e.X, e.Y, ToolIndex);
                                }
                                break;
                            default:
                                // With no tool selected, the press begins a drag and stores the
                                // point in CrosshairPoint.
                                IsDragging = true;
                                CrosshairPoint = e.Location;
                                break;

                        }

                        // An idle click repaints immediately.
                        if (!IsMouseDown && currentTool == TnewToolsValues.None) {
                            this.ClearPanel();
                        }

                        // When a move has started, DraggedLineIndex becomes the SGLines entry with
                        // the same tool number and array location. An active line with Toolid 118
                        // also sets IsDraggingSplitter.
                        if (activeLine != null && moveInfo != null) {
                            for (int i = 0; i < SGLines.Count; i++) {
                                if (SGLines[i].ToolNum == activeLine.ToolNum && SGLines[i].ToolArrLocation == activeLine.ToolArrLocation) {
                                    DraggedLineIndex = i;
                                    break;
                                }
                            }

                            if (activeLine.Toolid == 118) {
                                IsDraggingSplitter = true;
                            }

                        }

                        XYLocation xy = new XYLocation();
                        xy.XCo = e.Location.X;
                        xy.YCo = e.Location.Y;

                        // A press inside the floating data window sets IsDrawing and keeps the
                        // point for its context menu. Otherwise, when nothing is active, in
                        // progress, selected or being placed, the press point is stored and
                        // MouseUpLocation is cleared for a new gesture.
                        if (PointInPlotArea(e.X, e.Y, RectofWindow.X, RectofWindow.X + RectofWindow.Width, RectofWindow.Y, RectofWindow.Y + RectofWindow.Height)) {
                            IsDrawing = true;
                            ContextMenuLocation = e.Location;

                        }
                        else if (activeLine == null && !IsMouseDown && !IsSelectingRange && !IsMoving) {
                            IsRedrawNeeded = true;
                            MouseDownLocation = e.Location;
                            MouseUpLocation = new Point();
                        }

                        // IsMoving means a note is waiting to be placed. This click creates it at
                        // the press point, tagged with the chart's exchange, scrip and period.
                        if (IsMoving) {
                            NotesText note = new NotesText();
                            note.NoteId = NotesId;
                            note.ChartPeriod = FChartPeriod;
                            note.Exch = FExch;
                            note.ExchPos = FExchPos;
                            note.ScripCode = FCode;
                            note.ScripPos = FScripPos;
                            // The name comes from the scrip's char array, with trailing spaces
                            // trimmed and padded to at least 12 characters.
                            note.ScripName = new string(exchangeData[note.ExchPos].ScripData[note.ScripPos].Name).TrimEnd().PadRight(12);
                            note.isEditing = true;

                            // Unlike the tool lookup, this searches every subgraph, visible or
                            // not, and a negative SGNo is then clamped to 0.
                            for (int i = 0; i < subgraph.Length; i++) {
                                if (IsPointInPlot(e.Location.X, e.Location.Y, i)) {
                                    note.SGNo = i;
                                    break;
                                }
                            }

                            if (note.SGNo < 0) {
                                note.SGNo = 0;
                            }

                            note.DrawArea = xy;
                            // NotesId advances after use, so the next note gets a new id.
                            NotesId++;
                            NotesListing.Add(note);
                            UpdateNote(true, xy, NotesListing.IndexOf(note));
                            // All gesture flags are cleared so the placement click does not also
                            // start a drag or a redraw.
                            IsMoving = false;
                            IsDrawing = false;
                            IsRedrawNeeded = false;
                            IsDragging = false;
                        }
                        else {
                            IsMoving = false;
                            // Otherwise, the first note of this exchange and scrip whose box
                            // contains the point is selected. IsSelectingRange is set, which also
                            // keeps the idle branch above from recording a new gesture.
                            for (int i = 0; i < NotesListing.Count; i++) {
                                if (NotesListing[i].Exch == FExch && NotesListing[i].ScripCode == FCode) {
                                    if (PointInPlotArea(e.Location.X, e.Location.Y, NotesListing[i].DrawArea.XCo, NotesListing[i].DrawArea.XCo + (int)NotesListing[i].Width, Convert.ToInt32(NotesListing[i].DrawArea.YCo), Convert.ToInt32(NotesListing[i].DrawArea.YCo) + (int)NotesListing[i].Height)) {
                                        selectedNoteIndex = i;
                                        ContextMenuLocation = e.Location;
                                        IsSelectingRange = true;
                                        IsDrawing = false;
                                        IsRedrawNeeded = false;
                                        IsDragging = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }


                    // Unlike the left-button search, this loop has no break, so with overlapping
                    // notes the last match becomes selectedNoteIndex.
                    if (e.Button == MouseButtons.Right) {
                        bool isOnNote = false;
                        for (int i = 0; i < NotesListing.Count; i++) {
                            if (NotesListing[i].Exch == FExch && NotesListing[i].ScripCode == FCode) {
                                if (PointInPlotArea(e.Location.X, e.Location.Y, NotesListing[i].DrawArea.XCo, NotesListing[i].DrawArea.XCo + (int)NotesListing[i].Width, Convert.ToInt32(NotesListing[i].DrawArea.YCo), Convert.ToInt32(NotesListing[i].DrawArea.YCo) + (int)NotesListing[i].Height)) {
                                    isOnNote = true;
                                    selectedNoteIndex = i;
                                }
                            }
                        }
                        // On a note, StudyContextMenu is reduced to TrendMenuItem10 alone and
                        // attached to the panel.
                        if (isOnNote == true) {
                            for (int i = 0; i < StudyContextMenu.Items.Count; i++) {
                                StudyContextMenu.Items[i].Visible = false;
                            }

                            TrendMenuItem10.Visible = true;

                            panelMainForm.ContextMenuStrip = StudyContextMenu;
                            // TrendMenuItem09 is enabled only when Copiednote has both a non-blank
                            // exchange and a nonzero scrip code; the non-short-circuit | checks
                            // both.
                            if (Copiednote.Exch == ' ' | Copiednote.ScripCode == 0) {
                                TrendMenuItem09.Enabled = false;
                            }
                            else {
                                TrendMenuItem09.Enabled = true;
                            }
                        }
                        else {


                            if (Copiednote.Exch == ' ' | Copiednote.ScripCode == 0) {
                                TrendMenuItem09.Enabled = false;
                            }
                            else {
                                TrendMenuItem09.Enabled = true;
                            }

                            // Off a note, every StudyContextMenu item is made visible again except
                            // TrendMenuItem10, and ChartContextMenu becomes the panel's menu. It
                            // is shown at the cursor immediately unless CalledFrmTradeGuide is
                            // set.
                            for (int i = 0; i < StudyContextMenu.Items.Count; i++) {
                                StudyContextMenu.Items[i].Visible = true;
                            }
                            TrendMenuItem10.Visible = false;

                            panelMainForm.ContextMenuStrip = ChartContextMenu;
                            if (!CalledFrmTradeGuide) {
                                ChartContextMenu.Visible = true;
                                ChartContextMenu.Show(Cursor.Position);
                            }
                        }
                        
                    }

                    // A middle click on a study label at index 2 or above hides and removes that
                    // study and ends the click. Anywhere else, the click's X and Y are stored in
                    // FirstDataIndex and LastDataIndex and IsLoadingData is set.
                    if (e.Button == MouseButtons.Middle) {
                        for (int i = 0; i < this.Studies.Length; i++) {
                            if (this.Studies[i].isAssigned && this.Studies[i].isVisible && i >= 2) {

                                if (!PointInPlotArea(e.Location.X, e.Location.Y, this.Studies[i].Left, this.Studies[i].Right, this.Studies[i].Top, this.Studies[i].Bottom))
                                    continue;

                                DeleteMode = true;
                                HideUnhideStudy(i, true);
                                RemoveStudy(i, false);
                                return;
                            }
                        }


                        IsLoadingData = true;
                        FirstDataIndex = e.X;
                        LastDataIndex = e.Y;
                    }


                    // This runs after the context menu setup on the same right click. IsDataReady
                    // becomes null, so the next BasicsMinMax merges instead of widening or
                    // narrowing, and the values stored by a middle click are cleared.
                    if (e.Button == MouseButtons.Right) {
                        IsDataReady = null;
                        IsLoadingData = false;
                        FirstDataIndex = 0;
                        LastDataIndex = 0;
                    }
                }
            }
            catch (Exception ex) {
                IntellectExtensions.Log(ex);
            }
        }

        /// <summary>
        /// Hit-tests the value label of each visible tool with ToolId 83 on the current scrip. The
        /// label box starts at the subgraph's plot-area left edge, 10 pixels below the tool's price
        /// row, and is sized to the price text at the exchange precision. The first hit opens
        /// ZoomNumericUpDown at the click; each miss checked before a hit hides it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowToolValueEditor(Point location, int subgraphIndex)
        {
            for (int i = 0; i < ToolsArray.Length; i++) {
                if (ToolsArray[i].isVisible && ToolsArray[i].ScripCode == FCode && ToolsArray[i].ToolId == 83) {
                    Size msgSize = TextRenderer.MeasureText(ToolsArray[i].PointsT.Points1.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);

                    int Left = subgraph[ToolsArray[i].SGNo].PlotArea.Left;
                    int Right = Left + msgSize.Width;
                    int Top = ValueToPixelY(ToolsArray[i].PointsT.Points1.YCo, ToolsArray[i].SGNo) + 10;
                    int Bottom = Top + msgSize.Height;
                    if (PointInPlotArea(location.X, location.Y, Left, Right, Top, Bottom)) {
                        // The editor covers the full data range, not just the visible bars, widened
                        // to include the tool's own price, so any price inside the loaded history can be set.
                        float max = Math.Max(DataArray.Max(record => record.High), ToolsArray[i].PointsT.Points1.YCo);
                        // The Max and Min calls scan every record of DataArray and throw on an
                        // empty array, which the mouse-down catch logs.
                        float min = Math.Min(DataArray.Min(record => record.Low), ToolsArray[i].PointsT.Points1.YCo);

                        // Tag carries the tool index to the commit handlers. Minimum and Maximum
                        // are set before Value and both include the tool's own price, so the
                        // assigned Value lies inside the range NumericUpDown enforces.
                        ZoomNumericUpDown.Tag = i;
                        ZoomNumericUpDown.Minimum = Convert.ToDecimal(min);
                        ZoomNumericUpDown.Maximum = Convert.ToDecimal(max);
                        ZoomNumericUpDown.Value = Convert.ToDecimal(ToolsArray[i].PointsT.Points1.YCo);
                        ZoomNumericUpDown.Location = location;
                        ZoomNumericUpDown.Visible = true;
                        return;
                    }
                    else {
                        ZoomNumericUpDown.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the tool index from the editor's Tag and hides the editor. If the value differs,
        /// it writes the value to both points of the tool, so both share one price, then drops
        /// focus and repaints.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyToolValueChange(object sender, System.EventArgs e)
        {
            NumericUpDown upDown = (NumericUpDown)sender;
            int ToolIndex = Convert.ToInt32(upDown.Tag);
            upDown.Visible = false;
            // The comparison is made after the decimal-to-float conversion; an unchanged value
            // skips the write and the repaint, but the editor is hidden either way.
            if (ToolsArray[ToolIndex].PointsT.Points1.YCo == (float)upDown.Value) {
                return;
            }
            ToolsArray[ToolIndex].PointsT.Points1.YCo = (float)upDown.Value;
            ToolsArray[ToolIndex].PointsT.Points2.YCo = (float)upDown.Value;
            // Clearing ActiveControl moves focus off the editor that was just hidden.
            this.ActiveControl = null;
            ClearPanel();
        }

        /// <summary>
        /// Performs the same commit as ApplyToolValueChange, triggered only by Enter; other keys
        /// leave the editor open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnValueEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) {
                NumericUpDown upDown = (NumericUpDown)sender;
                int ToolIndex = Convert.ToInt32(upDown.Tag);
                upDown.Visible = false;
                if (ToolsArray[ToolIndex].PointsT.Points1.YCo == (float)upDown.Value) {
                    return;
                }
                ToolsArray[ToolIndex].PointsT.Points1.YCo = (float)upDown.Value;
                ToolsArray[ToolIndex].PointsT.Points2.YCo = (float)upDown.Value;
                this.ActiveControl = null;
                ClearPanel();

            }
        }

        /// <summary>
        /// On release with no shape in progress, an active line's array slot is passed to Remove,
        /// with RefreshToolId called before and RefreshToolLocation after.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleChartMouseUp(object sender, MouseEventArgs e)
        {
            if (!IsMouseDown) {

                if (activeLine != null) {
                    RefreshToolId();
                    Remove(activeLine.ToolArrLocation);
                    RefreshToolLocation();
                }
            }

            if (!IsMoving) {
                XYLocation point = new XYLocation();
                point.XCo = e.Location.X;
                point.YCo = e.Location.Y;


                // Unless a note is waiting to be placed, every note of this exchange and scrip
                // containing the release point gets UpdateNote(false, point, i). There is no
                // break, so all overlapping notes are updated.
                for (int i = 0; i < NotesListing.Count; i++)
                {
                    if (NotesListing[i].Exch == FExch && NotesListing[i].ScripCode == FCode) {
                        if (PointInPlotArea(e.Location.X, e.Location.Y, NotesListing[i].DrawArea.XCo, NotesListing[i].DrawArea.XCo + (int)NotesListing[i].Width, Convert.ToInt32(NotesListing[i].DrawArea.YCo), Convert.ToInt32(NotesListing[i].DrawArea.YCo) + (int)NotesListing[i].Height)) {
                            UpdateNote(false, point, i);
                        }
                    }
                }
            }
        }
    }
}
