/*
 * Keyboard handling for the chart window. ProcessCmdKey sees the arrow keys and Escape before
 * child controls do, and OnChartKeyDown maps letter, navigation and drawing-tool keys to chart
 * actions. They share the visible bar window, held as FirstVisibleRecord inclusive and
 * LastVisibleRecord exclusive, and the cursor-snap flags snapToHigh and IsCrossHairVisible. They
 * also share the drawing-tool state in CurrToolIndex, IsMouseDown, ToolsArray and Lines. Key
 * handlers that change a persisted setting pass a SaveonKeys value to SaveChartSetting, which
 * writes the INI file; when that write succeeds, the other charts in bcObj.ChartList are repainted
 * too. ShowChartForKey and FindBarIndexByHigh are small helpers used by the key handlers.
 */
namespace HelperUtility
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;
    using Ini;
    using WeifenLuo.WinFormsUI.Docking;

    internal partial class FrmChartNew : DockContent
    {
        /// <summary>
        /// Runs before the focused control gets the key, so Left, Right and Escape reach the chart
        /// even when a child control has focus. Left and Right either step the mouse cursor bar by
        /// bar (IsPriceScaleAuto set) or scroll the visible window by about 5% of its width, then
        /// pass the key on to base handling. Escape cancels a tool being drawn or closes the
        /// window, and is consumed by returning true.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning false while either combo list is open leaves the key unhandled here, so
            // the open list can use the arrows and Escape for its own selection.
            if (PeriodComboBox.DroppedDown || ExchangeComboBox.DroppedDown)
            {
                return false;
            }
            // Both Left and Right use IsPriceScaleAuto to choose between two roles: moving the
            // mouse cursor across bars, or scrolling the chart.
            if (keyData == Keys.Left)
            {
                if (IsPriceScaleAuto)
                {
                    var cursorPoint = Cursor.Position;
                    // Cursor.Position is in screen coordinates and is converted to a record index
                    // before stepping back one bar.
                    var recordIndex = OffsetToRecordIndex(cursorPoint.X) - 1;
                    // ZoomStart keeps the cursor X from the previous Left press. When the cursor
                    // has not moved since then, the index is taken from two pixels further left
                    // with no -1 step.
                    if (ZoomStart == cursorPoint.X)
                    {
                        recordIndex = OffsetToRecordIndex(cursorPoint.X - 2);
                    }
                    // Stored so the next Left press can tell whether the cursor was moved in
                    // between.
                    ZoomStart = cursorPoint.X;
                    // Stepping left past the first visible bar does nothing more than default key
                    // handling. This keeps DataArray reads inside the visible window.
                    if (recordIndex < FirstVisibleRecord)
                    {
                        return base.ProcessCmdKey(ref msg, keyData);
                    }
                    cursorPoint.X = GetBarXPosition(recordIndex);
                    // snapToHigh is set by the C, H and O keys and cleared by L and Escape. It
                    // decides whether the cursor lands on the bar's High or its Low.
                    if (snapToHigh)
                    {
                        cursorPoint.Y = ValueToPixelY(DataArray[recordIndex].High, 0);
                    }
                    else
                    {
                        cursorPoint.Y = ValueToPixelY(DataArray[recordIndex].Low, 0);
                    }

                    // The target point is built in panelMainForm client coordinates, so it is
                    // converted back to screen coordinates before the cursor is moved.
                    Cursor.Position = panelMainForm.PointToScreen(cursorPoint);
                }
                else
                {
                    // The window already starts at bar 0, so there is nothing to scroll left.
                    if (FirstVisibleRecord == 0)
                    {
                        return base.ProcessCmdKey(ref msg, keyData);
                    }
                    // The step is 5% of the visible span, rounded up. For example, 100 visible
                    // bars give (100*5)/100f = 5, and 30 bars give 1.5, rounded up to 2. The
                    // multiplication is done in integers and the division in float, so the
                    // fraction survives until Math.Ceiling.
                    int shift = (int)Math.Ceiling(((LastVisibleRecord - FirstVisibleRecord) * 5) / 100f);
                    // For example, with FirstVisibleRecord 3 and a step of 5, 3-5 is not above 0,
                    // so only FirstVisibleRecord is clamped to 0. LastVisibleRecord stays where it
                    // is, and the window widens by 3 bars instead of moving.
                    if (FirstVisibleRecord - shift > 0)
                    {
                        FirstVisibleRecord -= shift;
                        LastVisibleRecord -= shift;
                    }
                    else
                    {
                        FirstVisibleRecord = 0;
                    }

                    // Called after the visible range changes, so the panel is redrawn for the new
                    // range.
                    ClearPanel();
                }

                // Turns on KeyPreview so the form sees key events before its controls.
                KeyPreview = true;
            }
            else if (keyData == Keys.Right)
            {
                if (IsPriceScaleAuto)
                {
                    var cursorPoint = Cursor.Position;
                    // The right-hand stop is LastVisibleRecord itself, because that bound is
                    // exclusive. Index LastVisibleRecord is never read from DataArray here.
                    var recordIndex = OffsetToRecordIndex(cursorPoint.X) + 1;
                    if (recordIndex >= LastVisibleRecord)
                    {
                        return base.ProcessCmdKey(ref msg, keyData);
                    }
                    cursorPoint.X = GetBarXPosition(recordIndex);
                    if (snapToHigh)
                    {
                        cursorPoint.Y = ValueToPixelY(DataArray[recordIndex].High, 0);
                    }
                    else
                    {
                        cursorPoint.Y = ValueToPixelY(DataArray[recordIndex].Low, 0);
                    }

                    Cursor.Position = panelMainForm.PointToScreen(cursorPoint);
                }
                else
                {
                    // Same 5% rounded-up step as the Left branch. For example, 40 visible bars
                    // give a step of 2.
                    int shift = (int)Math.Ceiling(((LastVisibleRecord - FirstVisibleRecord) * 5) / 100f);
                    // When a full step would reach or pass DataBarCnt, only LastVisibleRecord is
                    // pinned to DataBarCnt, and FirstVisibleRecord does not move.
                    if (LastVisibleRecord + shift < DataBarCnt)
                    {
                        FirstVisibleRecord += shift;
                        LastVisibleRecord += shift;
                    }
                    else
                    {
                        LastVisibleRecord = DataBarCnt;
                    }

                    ClearPanel();
                }

                KeyPreview = true;
            }
            else if (keyData == Keys.Escape)
            {
                // CurrToolIndex is -1 when no drawing tool is in progress. Any other value is the
                // ToolsArray slot of the tool being drawn.
                if (CurrToolIndex != -1)
                {
                    currentTool = TnewToolsValues.None;
                    IsMouseDown = false;
                    snapToHigh = false;
                    // Leaving the tool also clears the auto price-scale mode and the High snap, so
                    // the arrow keys go back to scrolling.
                    IsPriceScaleAuto = false;
                    ToolsArray[CurrToolIndex].isVisible = false;
                    // The slot is hidden and then reset to an empty DrawingTools value, and Lines
                    // is emptied, so no part of the unfinished tool is left behind.
                    ToolsArray[CurrToolIndex] = default(DrawingTools);
                    Lines.Clear();

                    CurrToolIndex = -1;
                    this.Cursor = Cursors.Default;
                }
                else
                {
                    // With no tool in progress, Escape closes the chart window.
                    this.Close();
                }

                // Returning true marks Escape as handled, so no other handler acts on it.
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Handles the chart's key presses, with modifiers checked case by case so each key acts
        /// only with its intended combination. Cases that change a saved setting set
        /// updatefromKeyEvent through SaveChartSetting. After the switch, this chart is repainted,
        /// along with every other chart when a setting was saved. An early return inside a case
        /// skips that final repaint.
        /// </summary>
        private void OnChartKeyDown(object sender, KeyEventArgs e)
        {
            bool updatefromKeyEvent = false;
            // Records this chart as bcObj's current chart before anything else, even when the key
            // is then ignored because a combo list is open.
            bcObj.ChartInstance = this;
            if (PeriodComboBox.DroppedDown || ExchangeComboBox.DroppedDown)
            {
                return;
            }

            // Any exception from a key action is logged and not rethrown, so a failing action does
            // not escape this handler.
            try
            {
                Point cursorPoint;
                switch (e.KeyCode)
                {
                    case Keys.B:
                        // When CalledFrmTradeGuide is set, most keys do nothing. Ctrl+D, Ctrl+Z,
                        // the zoom and navigation keys, Escape, Insert, Delete and Return do not
                        // check this flag.
                        if (CalledFrmTradeGuide)
                        {
                            break;
                        }

                        // Ctrl+B and Ctrl+D both toggle the data window. The right margin becomes
                        // DataWindowWidth when the window turns on and 50 when it turns off. The
                        // new isDataWindow value is then saved.
                        if (e.Control && !e.Shift && !e.Alt)
                        {
                            if (!isDataWindow)
                            {
                                RightSpace = DataWindowWidth;
                            }
                            else
                            {
                                RightSpace = 50;
                            }

                            isDataWindow = !isDataWindow;
                            updatefromKeyEvent = SaveChartSetting(SaveonKeys.Ctrl_B);
                        }
                        else if (!e.Control && !e.Shift && !e.Alt)
                        {
                            // Charts with period 'I' and no intraday bar size keep their chart
                            // type; the return skips the repaint at the end.
                            if (IDayBarSize == 0 && FChartPeriod == 'I')
                            {
                                return;
                            }

                            ChartType = chartTypes.OHLC;
                            // The chart type is stored as "1" for OHLC (B), "0" for candlestick
                            // (J) and "2" for line (L). See SaveChartSetting.
                            updatefromKeyEvent = SaveChartSetting(SaveonKeys.B);
                        }

                        break;
                    case Keys.C:
                        if (CalledFrmTradeGuide)
                        {
                            break;
                        }

                        // In cursor mode, C moves the cursor to the Close of the bar under it.
                        // Otherwise, C opens the new-chart dialog.
                        if (IsPriceScaleAuto)
                        {
                            if (e.Control || e.Shift || e.Alt)
                            {
                                break;
                            }

                            // Sets the High snap, so later arrow presses in this mode follow bar
                            // Highs.
                            snapToHigh = true;
                            cursorPoint = Cursor.Position;
                            int closeIndex = OffsetToRecordIndex(cursorPoint.X);
                            int closeY = ValueToPixelY(DataArray[closeIndex].Close, 0);
                            Cursor.Position = panelMainForm.PointToScreen(new Point(GetBarXPosition(closeIndex), closeY));
                        }
                        else
                        {
                            if (e.Control || e.Shift || e.Alt)
                            {
                                break;
                            }

                            ShowNewChartDialog();
                        }

                        break;
                    case Keys.D:
                        // Ctrl+D is checked before the CalledFrmTradeGuide test, so it works in
                        // both modes. It shares the toggle logic of Ctrl+B.
                        if (e.Control && !e.Shift && !e.Alt)
                        {
                            if (!isDataWindow)
                            {
                                RightSpace = DataWindowWidth;
                            }
                            else
                            {
                                RightSpace = 50;
                            }

                            isDataWindow = !isDataWindow;
                            updatefromKeyEvent = SaveChartSetting(SaveonKeys.Ctrl_D);
                            break;
                        }

                        if (CalledFrmTradeGuide || e.Control || e.Shift || e.Alt)
                        {
                            break;
                        }

                        // Plain D opens the chart for period 'D'; see ShowChartForKey.
                        ShowChartForKey(e.KeyCode);
                        break;
                    case Keys.E:
                    case Keys.N:
                    case Keys.R:
                    case Keys.T:
                        // E, N, R and T each start a drawing tool, with no modifiers allowed.
                        if (CalledFrmTradeGuide || e.Control || e.Shift || e.Alt)
                        {
                            break;
                        }

                        // The Keys values of the letter keys equal their uppercase character
                        // codes, so the cast passes 'E', 'N', 'R' or 'T'.
                        InitializingTools((char)e.KeyCode);
                        break;
                    case Keys.H:
                        if (CalledFrmTradeGuide)
                        {
                            break;
                        }

                        if (IsPriceScaleAuto)
                        {
                            if (e.Control && !e.Shift && !e.Alt)
                            {
                                // Ctrl+H moves the cursor to the yMax level, at the last visible
                                // bar whose High equals yMax exactly (bar 0 if none matches).
                                int highY = ValueToPixelY(yMax, 0);
                                int highX = GetBarXPosition(FindBarIndexByHigh(yMax));
                                Cursor.Position = panelMainForm.PointToScreen(new Point(highX, highY));
                            }
                            else
                            {
                                if (e.Control || e.Shift || e.Alt)
                                {
                                    break;
                                }

                                // Plain H snaps the cursor to the High of the bar under it and
                                // sets the High snap for later arrow presses.
                                snapToHigh = true;
                                cursorPoint = Cursor.Position;
                                int recordIndex = OffsetToRecordIndex(cursorPoint.X);
                                int pointY = ValueToPixelY(DataArray[recordIndex].High, 0);
                                Cursor.Position = panelMainForm.PointToScreen(new Point(GetBarXPosition(recordIndex), pointY));
                            }
                        }
                        else
                        {
                            if (e.Control || e.Shift || e.Alt)
                            {
                                break;
                            }

                            // Outside cursor mode, H opens the chart for period 'H'.
                            ShowChartForKey(e.KeyCode);
                        }

                        break;
                    case Keys.I:
                        if (CalledFrmTradeGuide)
                        {
                            break;
                        }

                        if (e.Control && !e.Shift && !e.Alt)
                        {
                            if (!IDBarSelect.Visible)
                            {
                                IDBarSelect.Show(this);
                            }
                            else
                            {
                                IDBarSelect.BringToFront();
                            }
                        }
                        else
                        {
                            if (e.Control || e.Shift || e.Alt)
                            {
                                break;
                            }

                            if (IDayBarSize > 0)
                            {
                                FChartPeriod = '7';
                                if (DailyDataIntra != null && DailyDataIntra.Length > 0)
                                {
                                    // The period is changed in place, then BasicsMinMax and
                                    // ClearPanel run on the rebuilt data.
                                    ChangeDailyPeriodicityForIntraDayNew();
                                    BasicsMinMax();
                                    ClearPanel();
                                }
                                else
                                {
                                    bcObj.ShowChartFor(FExch, FCode, FName, '7', -1, DockState);
                                    ClearPanel();
                                    // Returns early, so the settings broadcast and final repaint
                                    // below are skipped.
                                    return;
                                }
                            }
                            else
                            {
                                ShowChartForKey(e.KeyCode);
                                return;
                            }
                        }

                        break;
                    case Keys.J:
                        if (CalledFrmTradeGuide || e.Control || e.Shift || e.Alt)
                        {
                            break;
                        }

                        // Same period 'I' guard as plain B. J then sets the candlestick type and
                        // saves it.
                        if (IDayBarSize == 0 && FChartPeriod == 'I')
                        {
                            return;
                        }

                        ChartType = chartTypes.CandleStick;
                        updatefromKeyEvent = SaveChartSetting(SaveonKeys.J);
                        break;
                    case Keys.L:
                        if (CalledFrmTradeGuide)
                        {
                            break;
                        }

                        if (IsPriceScaleAuto)
                        {
                            // Ctrl+L mirrors Ctrl+H for the lowest value. It places the cursor at
                            // yMin on the bar found by FindRecordIndexByLow.
                            if (e.Control && !e.Shift && !e.Alt)
                            {
                                int lowY = ValueToPixelY(yMin, 0);
                                int lowX = GetBarXPosition(FindRecordIndexByLow(yMin));
                                Cursor.Position = panelMainForm.PointToScreen(new Point(lowX, lowY));
                            }
                            else
                            {
                                if (e.Control || e.Shift || e.Alt)
                                {
                                    break;
                                }

                                // Plain L clears the High snap and sets IsCrossHairVisible, so
                                // later plain arrow presses follow bar Lows.
                                snapToHigh = false;
                                IsCrossHairVisible = true;
                                cursorPoint = Cursor.Position;
                                int recordIndex = OffsetToRecordIndex(cursorPoint.X);
                                int pointY = ValueToPixelY(DataArray[recordIndex].Low, 0);
                                Cursor.Position = panelMainForm.PointToScreen(new Point(GetBarXPosition(recordIndex), pointY));
                            }
                        }
                        else
                        {
                            // Outside cursor mode, Ctrl+L toggles the scale type and saves it, and
                            // plain L sets and saves the line chart type.
                            if (e.Control && !e.Shift && !e.Alt)
                            {
                                ToggleScaleType();
                                updatefromKeyEvent = SaveChartSetting(SaveonKeys.Ctrl_L);
                            }
                            else if (!e.Control && !e.Shift && !e.Alt)
                            {
                                ChartType = chartTypes.LineChart;
                                updatefromKeyEvent = SaveChartSetting(SaveonKeys.L);
                            }
                        }

                        break;
                    case Keys.M:
                    case Keys.Q:
                    case Keys.W:
                    case Keys.Y:
                        // M, Q, W and Y open the chart for the period named by the key letter.
                        if (CalledFrmTradeGuide || e.Control || e.Shift || e.Alt)
                        {
                            break;
                        }

                        ShowChartForKey(e.KeyCode);
                        break;
                    case Keys.O:
                        // O only acts in cursor mode. It snaps to the Open of the bar under the
                        // cursor and sets the High snap.
                        if (CalledFrmTradeGuide || !IsPriceScaleAuto || (e.Control || e.Shift || e.Alt))
                        {
                            break;
                        }

                        snapToHigh = true;
                        cursorPoint = Cursor.Position;
                        int openIndex = OffsetToRecordIndex(cursorPoint.X);
                        int openY = ValueToPixelY(DataArray[openIndex].Open, 0);
                        Cursor.Position = panelMainForm.PointToScreen(new Point(GetBarXPosition(openIndex), openY));
                        break;
                    case Keys.S:
                        if (CalledFrmTradeGuide || (e.Control || e.Shift || e.Alt))
                        {
                            break;
                        }

                        // The study manager opens as a modal dialog, so this handler waits until
                        // it is closed before repainting.
                        if (!StudyManagerForm.Visible)
                        {
                            StudyManagerForm.ShowDialog();
                        }
                        else
                        {
                            StudyManagerForm.BringToFront();
                        }

                        break;
                    case Keys.V:
                        if (CalledFrmTradeGuide || (e.Control || e.Shift || e.Alt))
                        {
                            break;
                        }

                        // The gridline setting is toggled before saving, because SaveChartSetting
                        // writes the field's current value.
                        ShowVerticalGridlines = !ShowVerticalGridlines;
                        updatefromKeyEvent = SaveChartSetting(SaveonKeys.V);

                        break;
                    case Keys.X:
                        {
                            // Only Ctrl+X acts, and not on period 'I' charts.
                            if (CalledFrmTradeGuide || !e.Control || e.Shift || e.Alt)
                            {
                                break;
                            }

                            if (FChartPeriod == 'I')
                            {
                                return;
                            }

                            // IsInitialized is toggled before the chart data is reloaded. An early
                            // return below for a missing scrip leaves it toggled.
                            IsInitialized = !IsInitialized;
                            if (FChartPeriod == '7')
                            {
                                // For period '7', the exchange position comes from the exchange
                                // and code, and the scrip position is looked up inside that
                                // exchange's data.
                                int exchangePos = IntellectExtensions.GetExchPosOnCode(FExch, FCode);
                                int scripPos = exchangeData[exchangePos].LocateScripByCode(FCode);
                                // A negative position means the code was not found, and the reload
                                // is abandoned.
                                if (scripPos < 0)
                                {
                                    return;
                                }

                                SetScripFor7DID(FExch, FCode, FName, '7', exchangePos, scripPos);
                            }
                            else
                            {
                                // Every other period reloads through SetScripForEOD with the
                                // current period character.
                                SetScripForEOD(FExch, FCode, FName, FChartPeriod);
                            }

                            break;
                        }

                    case Keys.Z:
                        {
                            // Ctrl+Z restores the saved previous window. It needs PrevFirstVisible
                            // of at least 0 and PrevLastVisible above 0.
                            if (!e.Control || e.Shift || e.Alt || PrevFirstVisible < 0 || PrevLastVisible <= 0)
                            {
                                break;
                            }

                            FirstVisibleRecord = PrevFirstVisible;
                            LastVisibleRecord = PrevLastVisible;
                            break;
                        }

                    case Keys.Add:
                        {
                            if (e.Control || e.Shift || e.Alt)
                            {
                                break;
                            }
                            else
                            {
                                // The numeric-keypad plus and Shift with the main-keyboard plus
                                // key (Oemplus, below) both run ScrollViewBack and then recompute
                                // the value range.
                                ScrollViewBack();
                                BasicsMinMax();
                                break;
                            }
                        }

                    case Keys.OemMinus:
                    case Keys.Subtract:
                        {
                            if (e.Control || e.Shift || e.Alt)
                            {
                                break;
                            }

                            // Both minus keys run DecreaseBars, followed by BasicsMinMax for the
                            // new range.
                            DecreaseBars();
                            BasicsMinMax();
                            break;
                        }

                    case Keys.Oemplus:
                        {
                            // Oemplus acts only with Shift held and no Control or Alt.
                            if (e.Control || !e.Shift || e.Alt)
                            {
                                break;
                            }
                            else
                            {
                                ScrollViewBack();
                                BasicsMinMax();
                                break;
                            }
                        }

                    case Keys.Space:
                        {
                            if (e.Control || e.Shift || e.Alt)
                            {
                                break;
                            }

                            // Space shows the whole series as 0 up to DataBarCnt (exclusive).
                            // OldBarCount becomes that span, and PyMax and PyMin are reset to 0.
                            FirstVisibleRecord = 0;
                            LastVisibleRecord = DataBarCnt;
                            OldBarCount = LastVisibleRecord - FirstVisibleRecord;
                            IsHoverActive = true;
                            PyMax = 0;
                            PyMin = 0;
                            break;
                        }

                    case Keys.Home:
                        {
                            if (e.Control || e.Shift || e.Alt)
                            {
                                break;
                            }

                            // Home repeats the same 5%-of-span left step as the Left key until
                            // FirstVisibleRecord reaches 0, recomputing the range after each step.
                            // A step that would go below 0 pins the start to 0, which ends the
                            // loop.
                            while (FirstVisibleRecord != 0)
                            {
                                int step = (int)Math.Ceiling(((LastVisibleRecord - FirstVisibleRecord) * 5) / 100f);
                                if (FirstVisibleRecord - step > 0)
                                {
                                    FirstVisibleRecord -= step;
                                    LastVisibleRecord -= step;
                                }
                                else
                                {
                                    FirstVisibleRecord = 0;
                                }

                                BasicsMinMax();
                            }

                            break;
                        }

                    case Keys.End:
                        {
                            if (e.Control || e.Shift || e.Alt)
                            {
                                break;
                            }

                            // End repeats the 5% right step until LastVisibleRecord equals
                            // DataBarCnt, pinning the end on the last step.
                            while (LastVisibleRecord != DataBarCnt)
                            {
                                int step = (int)Math.Ceiling(((LastVisibleRecord - FirstVisibleRecord) * 5) / 100f);
                                if (LastVisibleRecord + step < DataBarCnt)
                                {
                                    FirstVisibleRecord += step;
                                    LastVisibleRecord += step;
                                }
                                else
                                {
                                    LastVisibleRecord = DataBarCnt;
                                }

                                BasicsMinMax();
                            }

                            break;
                        }

                    case Keys.Left:
                        {
                            // Ctrl+Left moves the cursor one bar left and keeps its Y. It does not
                            // check the window bound.
                            if (e.Control && !e.Shift && !e.Alt)
                            {
                                cursorPoint = Cursor.Position;
                                int previousIndex = OffsetToRecordIndex(cursorPoint.X) - 1;
                                cursorPoint.X = GetBarXPosition(previousIndex);
                                Cursor.Position = panelMainForm.PointToScreen(cursorPoint);
                                break;
                            }
                            else if (e.Control || e.Shift || e.Alt)
                            {
                                break;
                            }
                            else
                            {
                                // In cursor mode, Left stops at FirstVisibleRecord, returning
                                // before the final repaint. Otherwise it scrolls by the 5% step,
                                // like ProcessCmdKey's Left.
                                if (IsPriceScaleAuto)
                                {
                                    cursorPoint = Cursor.Position;
                                    int recordIndex = OffsetToRecordIndex(cursorPoint.X) - 1;
                                    if (recordIndex < FirstVisibleRecord)
                                    {
                                        return;
                                    }

                                    cursorPoint.X = GetBarXPosition(recordIndex);
                                    // Unlike ProcessCmdKey, Y is changed only when a snap is
                                    // active: the High after C, H or O, or the Low after L.
                                    // Otherwise the cursor keeps its height.
                                    if (snapToHigh)
                                    {
                                        cursorPoint.Y = ValueToPixelY(DataArray[recordIndex].High, 0);
                                    }
                                    else if (IsCrossHairVisible)
                                    {
                                        cursorPoint.Y = ValueToPixelY(DataArray[recordIndex].Low, 0);
                                    }

                                    Cursor.Position = panelMainForm.PointToScreen(cursorPoint);
                                }
                                else
                                {
                                    if (FirstVisibleRecord == 0)
                                    {
                                        return;
                                    }

                                    int shift = (int)Math.Ceiling(((LastVisibleRecord - FirstVisibleRecord) * 5) / 100f);
                                    if (FirstVisibleRecord - shift > 0)
                                    {
                                        FirstVisibleRecord -= shift;
                                        LastVisibleRecord -= shift;
                                    }
                                    else
                                    {
                                        FirstVisibleRecord = 0;
                                    }

                                    BasicsMinMax();
                                }

                                break;
                            }
                        }

                    case Keys.Right:
                        {
                            if (e.Control && !e.Shift && !e.Alt)
                            {
                                // Ctrl+Right converts the cursor into panel client coordinates and
                                // uses PixelToRecordIndex to find the next bar. It keeps Y and
                                // does not check the window bound.
                                cursorPoint = panelMainForm.PointToClient(Cursor.Position);
                                int nextIndex = PixelToRecordIndex(cursorPoint.X) + 1;
                                cursorPoint.X = GetBarXPosition(nextIndex);

                                Cursor.Position = panelMainForm.PointToScreen(cursorPoint);
                                break;
                            }
                            else if (e.Control || e.Shift || e.Alt)
                            {
                                break;
                            }
                            else
                            {
                                if (IsPriceScaleAuto)
                                {
                                    cursorPoint = Cursor.Position;
                                    int recordIndex = OffsetToRecordIndex(cursorPoint.X) + 1;
                                    // Stops before the exclusive LastVisibleRecord and returns
                                    // without the final repaint.
                                    if (recordIndex >= LastVisibleRecord)
                                    {
                                        return;
                                    }

                                    cursorPoint.X = GetBarXPosition(recordIndex);
                                    if (snapToHigh)
                                    {
                                        cursorPoint.Y = ValueToPixelY(DataArray[recordIndex].High, 0);
                                    }
                                    else if (IsCrossHairVisible)
                                    {
                                        cursorPoint.Y = ValueToPixelY(DataArray[recordIndex].Low, 0);
                                    }

                                    Cursor.Position = panelMainForm.PointToScreen(cursorPoint);
                                }
                                else
                                {
                                    // Scrolls right by the rounded-up 5% step, pinning
                                    // LastVisibleRecord to DataBarCnt when the step would reach or
                                    // pass it.
                                    int shift = (int)Math.Ceiling(((LastVisibleRecord - FirstVisibleRecord) * 5) / 100f);
                                    if (LastVisibleRecord + shift < DataBarCnt)
                                    {
                                        FirstVisibleRecord += shift;
                                        LastVisibleRecord += shift;
                                    }
                                    else
                                    {
                                        LastVisibleRecord = DataBarCnt;
                                    }

                                    BasicsMinMax();
                                }

                                break;
                            }
                        }

                    case Keys.Escape:
                        {
                            // Acts only while a tool is in progress and no modifier is held. It
                            // clears the tool state the same way as the Escape branch of
                            // ProcessCmdKey.
                            if (CurrToolIndex == -1 || e.Control || e.Shift || e.Alt)
                            {
                                break;
                            }

                            currentTool = TnewToolsValues.None;
                            IsMouseDown = false;
                            snapToHigh = false;
                            IsPriceScaleAuto = false;
                            ToolsArray[CurrToolIndex] = default(DrawingTools);
                            Lines.Clear();
                            CurrToolIndex = -1;
                            this.Cursor = Cursors.Default;
                            break;
                        }

                    case Keys.Insert:
                        // Insert has no modifier check and always calls ShiftVisibleBars with -2.
                        ShiftVisibleBars(-2);
                        break;
                    case Keys.Delete:
                        {
                            // Delete needs a selected line (activeLine) and a non-null moveInfo,
                            // and the line must not already be deleted. isLineDeleted blocks a
                            // second delete while it stays true.
                            if (e.Control || e.Shift || e.Alt || !(activeLine != null) || isLineDeleted || !(moveInfo != null))
                            {
                                break;
                            }

                            // The tool's array slot is read before the line leaves Lines. It then
                            // drives Remove, and RefreshToolId runs afterwards.
                            int toolLocation = activeLine.ToolArrLocation;
                            Lines.Remove(activeLine);
                            Remove(toolLocation);
                            RefreshToolId();
                            isLineDeleted = true;
                            break;
                        }

                    case Keys.Return:
                        {
                            if (e.Control || e.Shift || e.Alt)
                            {
                                break;
                            }

                            // Return places the next point of the current drawing tool at the
                            // cursor, in panel client coordinates.
                            Point clientPoint = panelMainForm.PointToClient(Cursor.Position);
                            int subgraphIndex = -1;
                            // Only when no point has been placed yet (IsMouseDown false) is the
                            // first visible subgraph under the cursor found. With no match,
                            // nothing is drawn. When IsMouseDown is true, subgraphIndex stays -1.
                            if (!IsMouseDown)
                            {
                                clientPoint = panelMainForm.PointToClient(Cursor.Position);
                                for (int i = 0; i < SGCnt; i++)
                                {
                                    if (subgraph[i].isVisible && IsPointInPlot(clientPoint.X, clientPoint.Y, i))
                                    {
                                        subgraphIndex = i;
                                        break;
                                    }
                                }

                                if (subgraphIndex == -1)
                                {
                                    return;
                                }
                            }

                            // For most tools the first Return begins the shape and the next one
                            // finishes it, chosen by IsMouseDown. Price extension, pitchfork and
                            // Fibonacci channel instead go by the stored point count, and a
                            // vertical line is placed in a single call.
                            TnewToolsValues selectedTool = currentTool;
                            switch (selectedTool)
                            {
                                case TnewToolsValues.Difference_Line:
                                    if (!IsMouseDown)
                                    {
                                        BeginPointsTool(clientPoint.X, clientPoint.Y, subgraphIndex);
                                    }
                                    else
                                    {
                                        CompletePointsTool(clientPoint.X, clientPoint.Y);
                                    }

                                    break;
                                case TnewToolsValues.Speed_Lines:
                                    if (!IsMouseDown)
                                    {
                                        BeginTShape(clientPoint.X, clientPoint.Y, subgraphIndex);
                                    }
                                    else
                                    {
                                        FinishGannFan(clientPoint.X, clientPoint.Y);
                                    }

                                    break;
                                case TnewToolsValues.Trend_Line:
                                    if (!IsMouseDown)
                                    {
                                        BeginTShapeAlt(clientPoint.X, clientPoint.Y, subgraphIndex);
                                    }
                                    else
                                    {
                                        FinishTShape(clientPoint.X, clientPoint.Y);
                                    }

                                    break;
                                case TnewToolsValues.Parallel_Line:
                                    if (!IsMouseDown)
                                    {
                                        BeginTShapeAlt2(clientPoint.X, clientPoint.Y, subgraphIndex);
                                    }
                                    else
                                    {
                                        FinishTShapeAlt(clientPoint.X, clientPoint.Y);
                                    }

                                    break;
                                case TnewToolsValues.Horizontal_Line:
                                    if (!IsMouseDown)
                                    {
                                        BeginHorizontalLine(clientPoint.Y, subgraphIndex);
                                    }
                                    else
                                    {
                                        CompleteHorizontalLine(clientPoint.Y);
                                    }

                                    break;
                                case TnewToolsValues.Rectangle:
                                    if (!IsMouseDown)
                                    {
                                        BeginRectangle(clientPoint.X, clientPoint.Y, subgraphIndex);
                                    }
                                    else
                                    {
                                        FinishRectangle2(clientPoint.X, clientPoint.Y);
                                    }

                                    break;
                                case TnewToolsValues.Price_Extension:
                                    if (!IsMouseDown)
                                    {
                                        BeginExtensionLine(clientPoint.X, clientPoint.Y, subgraphIndex);
                                    }
                                    else
                                    {
                                        // A price extension takes its second point at count 1 and
                                        // finishes at count 2. Any other count does nothing.
                                        switch (ToolsArray[CurrToolIndex].PointsPExt.PCount)
                                        {
                                            case 1:
                                                SetExtensionSecondPoint(clientPoint.X, clientPoint.Y);
                                                break;
                                            case 2:
                                                FinishExtension(clientPoint.X, clientPoint.Y);
                                                break;
                                        }
                                    }

                                    break;
                                case TnewToolsValues.Vertical_Line:
                                    FinishVerticalLine(clientPoint.X, clientPoint.Y, subgraphIndex);
                                    break;
                                case TnewToolsValues.Andrew_Pitchfork:
                                    // A pitchfork's later points are added only while IsMouseDown
                                    // is set. PointCount 0, 1 and 2 give the first, second and
                                    // final point.
                                    if (!IsMouseDown && ToolsArray[CurrToolIndex].PointsAndPitch.PointCount != 0)
                                    {
                                        break;
                                    }

                                    switch (ToolsArray[CurrToolIndex].PointsAndPitch.PointCount)
                                    {
                                        case 0:
                                            BeginPitchfork(clientPoint.X, clientPoint.Y, subgraphIndex);
                                            break;
                                        case 1:
                                            SetPitchforkSecondPoint(clientPoint.X, clientPoint.Y);
                                            break;
                                        case 2:
                                            FinishPitchfork(clientPoint.X, clientPoint.Y);
                                            break;
                                    }

                                    break;
                                case TnewToolsValues.Fibonacci_Channel:
                                    // The channel checks no IsMouseDown. Counts 2 and 3 both
                                    // finish it.
                                    switch (ToolsArray[CurrToolIndex].Pointschannel.PointCount)
                                    {
                                        case 0:
                                            BeginChannel(clientPoint.X, clientPoint.Y, subgraphIndex);
                                            break;
                                        case 1:
                                            SetChannelSecondPoint(clientPoint.X, clientPoint.Y);
                                            break;
                                        case 2:
                                        case 3:
                                            FinishChannel(clientPoint.X, clientPoint.Y);
                                            break;
                                    }

                                    break;
                                case TnewToolsValues.Gann_Fan:
                                    {
                                        if (!IsMouseDown)
                                        {
                                            BeginGannFan(clientPoint.X, clientPoint.Y, subgraphIndex);
                                        }
                                        else
                                        {
                                            CompleteGannFan(clientPoint.X, clientPoint.Y);
                                        }

                                        break;
                                    }

                                case TnewToolsValues.Box:
                                    if (!IsMouseDown)
                                    {
                                        BeginRectangleAlt(clientPoint.X, clientPoint.Y, subgraphIndex);
                                    }
                                    else
                                    {
                                        FinishRectangleAlt(clientPoint.X, clientPoint.Y);
                                    }

                                    break;
                            }

                            break;
                        }

                    // Any other key causes only a repaint here, besides the final one below.
                    default:
                        {
                            ClearPanel();
                            break;
                        }
                }

                // When a setting was written to the INI file, the other charts in bcObj.ChartList
                // are repainted as well. This chart is skipped in that loop and repainted just
                // after.
                if (updatefromKeyEvent)
                {
                    for (int i = 0; i < bcObj.ChartList.Count; i++)
                    {
                        if (this != bcObj.ChartList[i])
                        {
                            bcObj.ChartList[i].ClearPanel();
                        }
                    }
                }

                ClearPanel();
            }
            catch (Exception ex)
            {
                // Logged and swallowed, so the final repaint is skipped when an action throws.
                IntellectExtensions.Log(ex);
            }
        }

        /// <summary>
        /// Writes the setting changed by a key to the chart INI file. It returns true when a value
        /// was written, and callers use that to repaint the other charts. It returns false, writing
        /// nothing, when the file does not exist or cmd has no case.
        /// </summary>
        private bool SaveChartSetting(SaveonKeys cmd)
        {
            // The INI file must already exist. A missing file means nothing is created or written.
            if (!File.Exists(BroadCastConverterObj.SettingPath + StringResources.Strings.Get(28316)))
            {
                return false;
            }

            IniFile iniFile = new IniFile(BroadCastConverterObj.SettingPath + StringResources.Strings.Get(28316));
            switch (cmd)
            {
                case SaveonKeys.B:
                    iniFile.IniWriteValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(28414), "1");
                    return true;
                case SaveonKeys.J:
                    iniFile.IniWriteValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(28414), "0");
                    return true;
                case SaveonKeys.L:
                    iniFile.IniWriteValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(28414), "2");
                    return true;
                case SaveonKeys.V:
                    iniFile.IniWriteValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(28680), ShowVerticalGridlines.ToString());
                    return true;
                case SaveonKeys.Ctrl_B:
                case SaveonKeys.Ctrl_D:
                    iniFile.IniWriteValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(28874), isDataWindow.ToString());
                    return true;
                case SaveonKeys.Ctrl_L:
                    // Two keys are written from FScaleType: the first is "True" only for 'L', the
                    // second only for 'A'. For example, 'L' writes "True" and "False". Any other
                    // type writes "False" to both.
                    iniFile.IniWriteValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(28452), (FScaleType == 'L' ? 1 : 0) != 0 ? "True" : "False");
                    iniFile.IniWriteValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(28478), (FScaleType == 'A' ? 1 : 0) != 0 ? "True" : "False");
                    return true;
                case SaveonKeys.Floating_Data:
                    iniFile.IniWriteValue(StringResources.Strings.Get(28352), StringResources.Strings.Get(29008), floatingDataWindow.ToString());
                    return true;
                case SaveonKeys.fibonacci_Ext_Ret_FB:
                    // One entry per index for each of the three level arrays, keyed by the index
                    // followed by a suffix string. PriceRetracementArr and FairBandArr are read at
                    // each index of PriceExtensionArr, so they must be at least as long.
                    for (int i4a = 0; i4a < Constants.PriceExtensionArr.Length; i4a++)
                    {
                        iniFile.IniWriteValue(StringResources.Strings.Get(29706), i4a + StringResources.Strings.Get(29864), Constants.PriceExtensionArr[i4a].ToString());
                        iniFile.IniWriteValue(StringResources.Strings.Get(29706), i4a + StringResources.Strings.Get(29900), Constants.PriceRetracementArr[i4a].ToString());
                        iniFile.IniWriteValue(StringResources.Strings.Get(29706), i4a + StringResources.Strings.Get(29940), Constants.FairBandArr[i4a].ToString());
                    }

                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Asks bcObj to open this scrip's chart for the period named by the key, then syncs the
        /// charts to this one and repaints.
        /// </summary>
        private void ShowChartForKey(Keys keyCode)
        {
            // The first letter of the Keys name is the period character. For example, Keys.W gives
            // "W" and so 'W'.
            bcObj.ShowChartFor(FExch, FCode, FName, keyCode.ToString()[0], -1, DockState);
            bcObj.SyncCharts(this);
            ClearPanel();
        }

        /// <summary>
        /// Scans the visible bars from FirstVisibleRecord up to, but not including,
        /// LastVisibleRecord for a High equal to the given value. It returns the last match, or 0
        /// when none matches.
        /// </summary>
        private int FindBarIndexByHigh(float high)
        {
            int foundIndex = 0;
            for (int i = FirstVisibleRecord; i < LastVisibleRecord; i++)
            {
                // The float comparison is exact, so only a bar whose High is exactly equal to the
                // argument matches.
                if (DataArray[i].High == high)
                {
                    foundIndex = i;
                }
            }

            return foundIndex;
        }
    }
}
