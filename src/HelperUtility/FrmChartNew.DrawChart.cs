/*
 * Paints a docked chart panel and keeps the form state that painting reads. OnPanelPaint sets
 * high-quality rendering and passes the Graphics to DrawChart. DrawChart either draws a status
 * message (no data, a lost connection, or an animated loader) or runs the full sequence: lay out
 * panes, compute ranges and scales, then draw axes, per-pane scales and splitter lines, overlays,
 * labels, pivots, gaps, the price series and studies. Shared fields hold the state:
 * FNextRHSBarTick is the index of the last bar in DataArray, subgraph and SGLines hold the panes
 * and their splitter lines, and ToolsArray with CurrToolIndex holds drawing tools and the slot in
 * use. Helpers also return help text, allocate tool slots, resize panes while a splitter is
 * dragged, fill trade-guide signal arrays, draw price gaps and build Kagi turning points.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;


namespace HelperUtility
{
    internal partial class FrmChartNew : DockContent
    {
        /// <summary>
        /// Returns the help text for the volume choice at index 0 to 6; any other index yields an
        /// empty string.
        /// </summary>
        private string GetTimeframeLabel(int index)
        {
            string strHelpText = "";
            switch (index)
            {
                case 0:
                    strHelpText = "Do not show Volume.. Also put StudyVol = 0  in Dynamic.ini";
                    break;
                case 1:
                    strHelpText = "Volume = Sum of Traded Quantities over a period";
                    break;
                case 2:
                    strHelpText = "VolumeDiff = Diff of Sell Quantities and Buy Quantities";
                    break;
                case 3:
                    strHelpText = "BuyQty = Traded Quantity when LTP is higher than previous LTP Or:" + Environment.NewLine + "previous LTP = (Day High + Day Low)/2";
                    break;
                case 4:
                    strHelpText = "SellQty = Traded Quantity when LTP is lower than previous LTP";
                    break;
                case 5:
                    strHelpText = "OI = Open Interest";
                    break;
                case 6:
                    strHelpText = "IO % = Change in Open Interest in percentage";
                    break;
            }
            return strHelpText;
        }

        /// <summary>
        /// Cases 0 to 5 return fixed texts. Every other value, negatives included, is shifted down
        /// by four and passed to MakeStudyDesc.
        /// </summary>
        private string GetSubgraphLabel(int pa)
        {
            string strHelpText = "";
            switch (pa)
            {
                case 0:
                    strHelpText = "Delete Current Pane";
                    break;
                case 1:
                    strHelpText = "OI  = Open Interest";
                    break;
                case 2:
                    strHelpText = "VolumeDiff = Diff of Sell Quantities and Buy Quantities";
                    break;
                case 3:
                    strHelpText = "Volume = Sum of Traded Quantities over a period";
                    break;
                case 4:
                    strHelpText = "OI = Open Interest";
                    break;
                case 5:
                    strHelpText = "SellQty = Traded Quantity when LTP is lower than previous LTP";
                    break;
                default:
                    // For example, pa 6 asks MakeStudyDesc for description 2, and pa -1 passes -5.
                    strHelpText = MakeStudyDesc(pa - 4);
                    break;
            }
            
            return strHelpText;
        }

        /// <summary>
        /// Returns text only for 0 to 4; any other value gives an empty string.
        /// </summary>
        private string GetScaleLabel(int pa)
        {
            string strHelpText = "";
            switch (pa)
            {
                case 0:
                    strHelpText = "Volume = Sum of Traded Quantities over a period";
                    break;
                case 1:
                    strHelpText = "OI = Open Interest";
                    break;
                case 2:
                    strHelpText = "IO % = Change in Open Interest in percentage";
                    break;
                case 3:
                    strHelpText = "BuyQty = Traded Quantity when LTP is higher than previous LTP Or:" + Environment.NewLine + "previous LTP = (Day High + Day Low)/2";
                    break;
                case 4:
                    strHelpText = "SellQty = Traded Quantity when LTP is lower than previous LTP";
                    break;
            }
            return strHelpText;
        }

        /// <summary>
        /// Returns text only for 0 to 2; any other value gives an empty string.
        /// </summary>
        private string GetLineStyleLabel(int pa)
        {
            string strHelpText = "";
            switch (pa)
            {
                case 0:
                    strHelpText = "OI  = Open Interest";
                    break;
                case 1:
                    strHelpText = "IO % = Change in Open Interest in percentage";
                    break;
                case 2:
                    strHelpText = "Volume = Sum of Traded Quantities over a period";
                    break;
            }
            return strHelpText;
        }

        /// <summary>
        /// Claims the first ToolsArray slot whose isVisible is false. If every slot is visible, it
        /// grows the array by one and uses the new last slot. The claimed slot is then stamped with
        /// the tool id and the current exchange and scrip positions, so later drawing can tell
        /// which scrip owns the tool.
        /// </summary>
        private bool AddTool(char ToolId)
        {
            // Reset so the check below can tell whether the scan found a free slot.
            CurrToolIndex = -1;
            for (int i = 0; i < ToolsArray.Length; i++)
            {
                if (!ToolsArray[i].isVisible)
                {
                    CurrToolIndex = i;
                    break;
                }
            }

            if (CurrToolIndex < 0)
            {
                int arraySize = ToolsArray.Length;
                // Array.Resize copies the old elements into a new array, and the added element has
                // the default value of DrawingTools. For example, with four visible tools the
                // length becomes 5 and CurrToolIndex becomes 4.
                Array.Resize(ref ToolsArray, arraySize + 1);
                CurrToolIndex = arraySize;
            }

            if (CurrToolIndex != -1)
            {
                ToolsArray[CurrToolIndex].isVisible = true;
                // Both casts keep only the low byte, so a char or exchange value above 255 loses
                // its high bits.
                ToolsArray[CurrToolIndex].ToolId = (byte)ToolId;
                ToolsArray[CurrToolIndex].Exch = (byte)FExch;
                ToolsArray[CurrToolIndex].ExchPos = FExchPos;
                ToolsArray[CurrToolIndex].ScripPos = FScripPos;
                return true;
            }

            MessageBox.Show("Cannot find the proper index for tools.");
            return false;
        }

        /// <summary>
        /// Scans only indices greater than Indx. It takes the first slot that is either not visible
        /// or already holds the same Exch and ScripCode as passedRec; failing that, it appends one
        /// slot. With Indx 2 and length 5, only slots 3 and 4 are checked; with Indx -1, all of
        /// them are. The slot is located but not written; the caller fills
        /// ToolsArray[CurrToolIndex].
        /// </summary>
        private bool FindToolSlot(DrawingTools passedRec, int Indx)
        {
            CurrToolIndex = -1;

            for (int i = 0; i < ToolsArray.Length; i++)
            {
                if (i > Indx)
                {
                    if (!ToolsArray[i].isVisible)
                    {
                        CurrToolIndex = i;
                        break;
                    }

                    if (ToolsArray[i].Exch == passedRec.Exch && ToolsArray[i].ScripCode == passedRec.ScripCode)
                    {
                        CurrToolIndex = i;
                        break;
                    }
                }
            }

            if (CurrToolIndex < 0)
            {
                int arraySize = ToolsArray.Length;
                Array.Resize(ref ToolsArray, arraySize + 1);
                CurrToolIndex = arraySize;
            }

            if (CurrToolIndex != -1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Layout is suspended while painting, and ResumeLayout sits in finally so layout resumes
        /// even when drawing throws. Exceptions are logged instead of escaping the Paint event.
        /// </summary>
        private void OnPanelPaint(object sender, PaintEventArgs e)
        {
            panelMainForm.SuspendLayout();

            try
            {
                e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                DrawChart(e.Graphics);
            }
            catch (Exception err)
            {
                IntellectExtensions.Log(err);
            }
            finally
            {
                panelMainForm.ResumeLayout();
            }
        }

        /// <summary>
        /// Marks the first SGCnt panes as unassigned. The two lists are cleared inside the loop, so
        /// they are emptied only when SGCnt is above zero.
        /// </summary>
        internal void RefreshSG()
        {
            for (int i = 0; i < SGCnt; i++)
            {
                subgraph[i].isAssigned = false;
                SGLines.Clear();
                SelectedStudyIds.Clear();
            }
        }

        internal bool ResetTools(TnewToolsValues ToolId)
        {
            // A reset happens only when the active tool is asked again while IsPriceScaleAuto is
            // set. The slot in use is cleared to a default DrawingTools; loading tools from a file
            // leaves none in use (CurrToolIndex -1).
            if (IsPriceScaleAuto && ToolId == currentTool)
            {
                // Turning off the auto flag and clearing the mouse state keeps the next mouse move
                // from continuing the tool that was just dropped.
                IsPriceScaleAuto = false;
                IsMouseDown = false;
                if (CurrToolIndex != -1)
                    ToolsArray[CurrToolIndex] = new DrawingTools();
                currentTool = TnewToolsValues.None;
                this.Cursor = Cursors.Default;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each paint chooses one of three outcomes. With no data it shows a message. With at least
        /// one bar it draws the full chart. With no bars yet it shows a connection message or the
        /// animated loader. An exception stops drawing for this paint and leaves whatever was
        /// already drawn on the surface.
        /// </summary>
        private void DrawChart(Graphics g)
        {
            try
            {
                // In trade-guide mode every pane except pane 0 is hidden before layout, so only
                // the price pane is drawn.
                if (CalledFrmTradeGuide)
                {
                    HideSubgraphs();
                }

                // The background is assigned only when it differs, so the property does not change
                // on every paint.
                if (Constants.Bckgrnd != panelMainForm.BackColor)
                {
                    panelMainForm.BackColor = Constants.Bckgrnd;
                }

                UpdateChartTypeLabel();

                if (NodataAvailable)
                {
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Regular);
                    // Text is placed at half the width minus 200 and half the height plus 15. On a
                    // 1000 by 600 panel that is (300, 315). Underscores in the exchange status are
                    // shown as spaces.
                    g.DrawString("No data available for: " + FName + "(" + FExch + ", " + FCode + ")" + Environment.NewLine + "Chart type: " + labelChartType.Text + "Exch Status: " + exchangeData[FExchPos].ExchangeStatus.ToString().Replace("_", " "), Constants.Font_ForeGround, ChartPen.Brush, panelMainForm.Width / 2 - 200, panelMainForm.Height / 2 + 15);
                    return;
                }
                else
                {
                    // A value of 0 or more means at least one bar exists. The value is used
                    // directly as the index of the last bar, as in the value tag drawn below.
                    if (FNextRHSBarTick >= 0)
                    {
                        LayoutSubgraphs();
                        PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Scale);
                        // This vertical rule marks the start of the right-hand strip, which is
                        // RightSpace pixels wide.
                        g.DrawLine(ChartPen, panelMainForm.Width - RightSpace, CaptionHeight, panelMainForm.Width - RightSpace, panelMainForm.Height);

                        // IsHoverActive is a one-shot flag. When it is set, the min/max
                        // recalculation is skipped for this paint, the flag is cleared and the
                        // panel is cleared.
                        if (!IsHoverActive)
                        {
                            CalculateMinMax();
                        }
                        else
                        {
                            IsHoverActive = false;
                            ClearPanel();
                        }

                        if (CalledFrmTradeGuide)
                        {
                            // Runs before the scales are computed, so the entry, price and return
                            // arrays exist when markers and the strategy chart are drawn later in
                            // this paint.
                            PlotTradeGuideSignals();
                        }

                        BasicsMinMax();
                        ComputeVerticalScales();
                        UpdateBarSpacing();

                        // Periods 'I' and '7' use the second date axis and the price overlay.
                        // Other periods use the standard axis and the OHLC header. Both paths draw
                        // index rates.
                        if (FChartPeriod == 'I' || FChartPeriod == '7')
                        {
                            DrawDateAxis2(g);
                            DrawPriceOverlay(g);
                            DrawIndexRates(g);
                        }
                        else
                        {
                            DrawDateAxis(g);
                            DrawOhlcHeader(g);
                            DrawIndexRates(g);
                        }

                        for (int SGIndx = 0; SGIndx < SGCnt; SGIndx++)
                        {
                            if (subgraph[SGIndx].isVisible)
                            {
                                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Scale);
                                // Draws each visible pane's bottom border across its plot width
                                // before its scale and headings.
                                g.DrawLine(ChartPen, 0, subgraph[SGIndx].PlotArea.Bottom, subgraph[SGIndx].PlotArea.Width, subgraph[SGIndx].PlotArea.Bottom);
                                bool ExistGraphLine = false;
                                DrawScale(g, SGIndx);
                                DrawStudyHeadings(g, SGIndx);
                                // Every pane after the first keeps a splitter line with tool id
                                // 118, drawn 20 pixels above the pane's top. Each matching entry
                                // is rebuilt in place, so it follows layout changes, and one is
                                // added only when none exists. For example, a pane whose top is at
                                // 400 gets a line at y 380 running from x 0 to the plot width.
                                if (SGIndx != 0)
                                {
                                    for (int i = 0; i < SGLines.Count; i++)
                                        if (SGLines[i].Toolid == 118 && SGLines[i].ToolNum == SGIndx)
                                        {
                                            SGLines[i] = new GraphLine(0, subgraph[SGIndx].PlotArea.Top - 20, subgraph[SGIndx].PlotArea.Width, subgraph[SGIndx].PlotArea.Top - 20, SGIndx, 118, SGIndx, EnumRemarks.SubGraph);
                                            ExistGraphLine = true;
                                        }
                                    if (!ExistGraphLine)
                                    {
                                        SGLines.Add(new GraphLine(0, subgraph[SGIndx].PlotArea.Top - 20, subgraph[SGIndx].PlotArea.Width, subgraph[SGIndx].PlotArea.Top - 20, SGIndx, 118, SGIndx, EnumRemarks.SubGraph));

                                    }
                                }

                            }

                        }

                        if (ShowVerticalGridlines)
                        {
                            DrawPeriodSeparators(g);
                        }

                        // Tags the last bar's close on pane 0.
                        DrawValueTag(g, DataArray[FNextRHSBarTick].Close, 0);
                        DrawStudyValues(g);

                        // Called a second time, after the study values have been drawn.
                        BasicsMinMax();

                        DrawChartOverlay(g);
                        DrawNotes(g);
                        g.ResetClip();

                        if (isDataWindow)
                        {
                            // Uses the last stored mouse position, so the data window stays in
                            // place between mouse moves.
                            WriteDataWindow(g, mouseLocation.X, mouseLocation.Y);
                        }

                        labelChartType.Visible = true;

                        // Corporate-action labels are placed by date for period '7' and by bar
                        // index for every other period.
                        if (FChartPeriod == '7')
                        {
                            DrawCorpActLabelsByDate(g);
                        }
                        else
                        {
                            DrawCorpActLabelsByIndex(g);
                        }

                        // Pivot levels are drawn when any pivot, resistance or support flag is on,
                        // except in trade-guide mode.
                        if (ShowPivot || ShowR1 || ShowS1 || ShowR2 || ShowS2 || ShowR3 || ShowS3 || ShowR4 || ShowS4)
                        {
                            if (!CalledFrmTradeGuide)
                            {
                                DrawPivotLevels(g);
                            }
                        }

                        // While a splitter is dragged, only the dragged line's pane is recorded.
                        // Otherwise each selected pane shorter than 30 pixels is stretched to 30
                        // with its Y kept; a pane 12 pixels high becomes 30.
                        if (IsDraggingSplitter)
                        {
                            SelectSubgraphLine();
                        }
                        else
                        {
                            for (int i = 0; i < SelectedStudyIds.Count; i++)
                            {
                                int sgNo = SelectedStudyIds[i];
                                if (subgraph[sgNo].PlotArea.Height < 30)
                                {
                                    subgraph[sgNo].PlotArea = new Rectangle(0, subgraph[sgNo].PlotArea.Y, subgraph[sgNo].PlotArea.Width, 30);
                                }
                            }
                        }

                        // Gaps and trade-guide markers are skipped only for intraday period 'I'
                        // with an IDayBarSize of 0.
                        if (FChartPeriod != 'I' || IDayBarSize != 0)
                        {
                            if (ShowGaps)
                            {
                                DrawGaps(g, 0);
                            }

                            if (CalledFrmTradeGuide)
                            {
                                DrawTradeGuideMarkers(g);
                            }
                        }

                        // In trade-guide mode the price series is drawn as the strategy chart on
                        // pane 0. Otherwise it goes to the pane assigned to the first study.
                        if (CalledFrmTradeGuide)
                        {
                            AddStockChartForStrategy(g, 0);
                        }
                        else
                        {
                            AddStockChart(g, Studies[0].SGNo);
                        }
                        DrawStudies(g);
                        DrawSpecialStudies(g);

                        if (ShowStudyDescOnTooltip)
                        {
                            ShowStudyTooltip();
                        }

                        // Clearing this flag after a full draw lets AnimateImage start the loader
                        // again the next time no bars are present.
                        IsRubberBanding = false;
                    }
                    else
                    {
                        // When there are no bars, the message depends on the connection flags. An
                        // intraday chart without its intraday connection waits for that
                        // connection. Otherwise a missing chart-server connection is reported.
                        // With both connections present, the loader is shown.
                        if (FChartPeriod == 'I' && !(bcObj.Connection.isIQSConnected))
                        {
                            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Regular);
                            g.DrawString("We are currently looking for IQS. Please wait..." + Environment.NewLine + "If this screen is shown for too long, contact Support", Constants.Font_ForeGround, ChartPen.Brush, panelMainForm.Width / 2 - 200, panelMainForm.Height / 2 + 15);
                            return;
                        }

                        else if (!bcObj.Connection.isServerForChartsConnected)
                        {
                            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Regular);
                            g.DrawString("Orion Server is down. Please wait..." + Environment.NewLine + "If this screen is shown for too long, contact Support", Constants.Font_ForeGround, ChartPen.Brush, panelMainForm.Width / 2 - 200, panelMainForm.Height / 2 + 15);
                            return;
                        }

                        else
                        {
                            // The flag also marks that the animation is running, so later loading
                            // paints only advance frames and do not register the handler again.
                            if (!IsRubberBanding)
                            {
                                AnimateImage();
                            }

                            // DrawImage with only a point sizes the image from its resolution, so
                            // this resolution sets the loader's drawn size.
                            LoaderImage.SetResolution(1280f, 1024f);
                            // Moves each animated image to its current frame before it is drawn.
                            ImageAnimator.UpdateFrames();
                            SizeF sF;
                            sF = g.MeasureString("Initializing chart...", Constants.Font_ForeGround);
                            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Regular);
                            g.DrawString("Initializing chart...", Constants.Font_ForeGround, ChartPen.Brush, panelMainForm.Width / 2 - 200, panelMainForm.Height / 2 + 15);
                            // The loader is centred on the form's size, while the text is placed
                            // from the panel's size.
                            g.DrawImage(LoaderImage, new Point(this.Width / 2, this.Height / 2));
                            IsRubberBanding = true;
                            labelChartType.Visible = false;
                            return;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fills four per-bar arrays for the trade-guide strategy named in bcObj. It finds the
        /// strategy by name and the signal entry for this scrip by exchange and code; if either is
        /// missing, it returns with the arrays left zeroed. For each completed record, the first
        /// and last points are mapped to bar indices, flags are set there, and then bars are walked
        /// forward, filling the active rate and a return percentage.
        /// </summary>
        private void PlotTradeGuideSignals()
        {
            int StrgyCount = -1, ScripCount = -1;
            // The arrays are sized FNextRHSBarTick + 1 so every bar from 0 to the last has a slot.
            // They are reallocated on each call, so values from an earlier paint do not remain.
            EntryFlags = new float[FNextRHSBarTick + 1];
            OpenPrices = new float[FNextRHSBarTick + 1];
            ReturnPercents = new float[FNextRHSBarTick + 1];
            ClosePrices = new float[FNextRHSBarTick + 1];

            for (int strgs = 0; strgs < bcObj.SignalsData.Length; strgs++)
            {
                if (bcObj.SignalsData[strgs].StrategyType == bcObj.TradeGuideStratName)
                {
                    StrgyCount = strgs;
                    break;
                }
            }

            if (StrgyCount < 0)
            {
                return;
            }

            for (int Scps = 0; Scps < bcObj.SignalsData[StrgyCount].ScripsSignal.Length; Scps++)
            {
                if ((bcObj.SignalsData[StrgyCount].ScripsSignal[Scps].CurExch == FExch) && (bcObj.SignalsData[StrgyCount].ScripsSignal[Scps].CurCode == FCode))
                {
                    ScripCount = Scps;
                    break;
                }
            }

            if (ScripCount < 0)
            {
                return;
            }

            int slrevdataLen = -1;
            slrevdataLen = bcObj.SignalsData[StrgyCount].ScripsSignal[ScripCount].SLCompleteRec.Length;

            for (int Slrevdata = 0; Slrevdata < slrevdataLen; Slrevdata++)
            {
                int iTickS = 0;
                int iTickMax = bcObj.SignalsData[StrgyCount].ScripsSignal[ScripCount].SLCompleteRec[Slrevdata].SlRevData.Length - 1;

                int iTickStart = FindBarIndexByDate2(bcObj.SignalsData[StrgyCount].ScripsSignal[ScripCount].SLCompleteRec[Slrevdata].SlRevData[iTickS].DtM);
                int iTickEnd = FindBarIndexByDate2(bcObj.SignalsData[StrgyCount].ScripsSignal[ScripCount].SLCompleteRec[Slrevdata].SlRevData[iTickMax].DtM);

                EntryFlags[iTickStart] = 1;
                ClosePrices[iTickEnd] = 1;
                // A record whose first and last points both map to bar 0 still sets both flags at
                // index 0, but no prices or returns are filled for it.
                if (iTickStart == 0 && iTickEnd == 0)
                {
                    continue;
                }
                OpenPrices[iTickStart] = bcObj.SignalsData[StrgyCount].ScripsSignal[ScripCount].SLCompleteRec[Slrevdata].SlRevData[iTickS].Rate;
                OpenPrices[iTickEnd] = bcObj.SignalsData[StrgyCount].ScripsSignal[ScripCount].SLCompleteRec[Slrevdata].SlRevData[iTickMax].Rate;

                char BorS = 'X';
                float initialLtp = DataArray[iTickStart].Close;
                // The side is inferred from the first point's rate against that bar's close. A
                // rate of 105 against a close of 100 gives 'S'; a rate at or below the close gives
                // 'B'.
                if (OpenPrices[iTickStart] > DataArray[iTickStart].Close)
                    BorS = 'S';
                else
                    BorS = 'B';

                // A single-point record holds its rate from the entry bar through the last bar.
                // The return is (close - initial) / initial * 100 for a buy, reversed for a sell;
                // an initial close of 200 and a close of 210 give 5 for a buy and -5 for a sell.
                if (bcObj.SignalsData[StrgyCount].ScripsSignal[ScripCount].SLCompleteRec[Slrevdata].SlRevData.Length == 1)
                {
                    for (; iTickStart <= FNextRHSBarTick; iTickStart++)
                    {
                        OpenPrices[iTickStart] = bcObj.SignalsData[StrgyCount].ScripsSignal[ScripCount].SLCompleteRec[Slrevdata].SlRevData[0].Rate;
                        if (BorS == 'B')
                            ReturnPercents[iTickStart] = ((DataArray[iTickStart].Close - initialLtp) / initialLtp) * 100;
                        else
                            ReturnPercents[iTickStart] = ((initialLtp - DataArray[iTickStart].Close) / initialLtp) * 100;
                        
                    }
                    continue;
                }

                for (int tickCount = 1; tickCount <= iTickMax; tickCount++)
                {
                    // iTickStart carries across points. Bars are consumed while their date is on
                    // or before the next point's date and are filled with the previous point's
                    // rate. The first later bar is stepped back so the next point resumes from it.
                    while (iTickStart != iTickEnd)
                    {
                        iTickStart++;
                        if (DataArray[iTickStart].TradeDate <= bcObj.SignalsData[StrgyCount].ScripsSignal[ScripCount].SLCompleteRec[Slrevdata].SlRevData[tickCount].DtM)
                        {
                            OpenPrices[iTickStart] = bcObj.SignalsData[StrgyCount].ScripsSignal[ScripCount].SLCompleteRec[Slrevdata].SlRevData[tickCount - 1].Rate;
                            if (BorS == 'B')
                                ReturnPercents[iTickStart] = ((DataArray[iTickStart].Close - initialLtp) / initialLtp) * 100;
                            else
                                ReturnPercents[iTickStart] = ((initialLtp - DataArray[iTickStart].Close) / initialLtp) * 100;
                        }
                        else
                        {
                            iTickStart--;
                            break;
                        }
                    }

                    // The status comes from the scrip's latest signal, built from its char buffer
                    // using StatusLength characters.
                    int signalCount = bcObj.SignalsData[StrgyCount].ScripsSignal[ScripCount].SignalsData.Length - 1;
                    string Status = new string(bcObj.SignalsData[StrgyCount].ScripsSignal[ScripCount].SignalsData[signalCount].Status, 0, (int)bcObj.SignalsData[StrgyCount].ScripsSignal[ScripCount].SignalsData[signalCount].StatusLength);

                    // Only for the last point of the last record, while the signal is still
                    // "OPENED", the remaining bars through iTickEnd keep the previous rate. Every
                    // bar after that to the last bar takes the final rate, so an open trade
                    // extends to the right edge.
                    if (tickCount == iTickMax && Slrevdata == bcObj.SignalsData[StrgyCount].ScripsSignal[ScripCount].SLCompleteRec.Length - 1 && Status == "OPENED")
                    {
                        for (; iTickStart <= iTickEnd; iTickStart++)
                        {
                            OpenPrices[iTickStart] = bcObj.SignalsData[StrgyCount].ScripsSignal[ScripCount].SLCompleteRec[Slrevdata].SlRevData[tickCount - 1].Rate;
                            if (BorS == 'B')
                                ReturnPercents[iTickStart] = ((DataArray[iTickStart].Close - initialLtp) / initialLtp) * 100;
                            else
                                ReturnPercents[iTickStart] = ((initialLtp - DataArray[iTickStart].Close) / initialLtp) * 100;
                        }
                        for (; iTickStart <= FNextRHSBarTick; iTickStart++)
                        {
                            OpenPrices[iTickStart] = bcObj.SignalsData[StrgyCount].ScripsSignal[ScripCount].SLCompleteRec[Slrevdata].SlRevData[tickCount].Rate;
                            if (BorS == 'B')
                                ReturnPercents[iTickStart] = ((DataArray[iTickStart].Close - initialLtp) / initialLtp) * 100;
                            else
                                ReturnPercents[iTickStart] = ((initialLtp - DataArray[iTickStart].Close) / initialLtp) * 100;
                        }
                    }
                }

            }


        }

        /// <summary>
        /// iDiff is the distance from the bottom of the pane under the cursor to the crosshair.
        /// While both panes are at least 30 pixels high, the pane under the cursor shrinks by iDiff
        /// and the other pane moves up and grows by the same amount. With a bottom of 500 and a
        /// crosshair at 470, iDiff is 30. Matching splitter lines are moved to the top of the pane
        /// under the cursor.
        /// </summary>
        private void ResizeSubgraphs(int iSgPrevOrgPos, int iSgUnderCur)
        {
            int iDiff = subgraph[iSgUnderCur].PlotArea.Bottom - (int)CrosshairPoint.Y;

            if (subgraph[iSgUnderCur].PlotArea.Height >= 30 && subgraph[iSgPrevOrgPos].PlotArea.Height >= 30)
            {
                subgraph[iSgUnderCur].PlotArea = new Rectangle(0, subgraph[iSgUnderCur].PlotArea.Y, panelMainForm.Width - RightSpace, subgraph[iSgUnderCur].PlotArea.Height - iDiff);
                subgraph[iSgPrevOrgPos].PlotArea = new Rectangle(0, subgraph[iSgPrevOrgPos].PlotArea.Y - iDiff, panelMainForm.Width - RightSpace, subgraph[iSgPrevOrgPos].PlotArea.Height + iDiff);

                for (int i = 0; i < SGLines.Count; i++)
                    if (SGLines[i].Toolid == 118 && SGLines[i].ToolNum == iSgPrevOrgPos)
                        SGLines[i] = new GraphLine(0, subgraph[iSgUnderCur].PlotArea.Y, panelMainForm.Width - RightSpace, subgraph[iSgUnderCur].PlotArea.Y, iSgPrevOrgPos, 118, iSgUnderCur, EnumRemarks.SubGraph);

                return;
            }
            // Once either pane is below 30 pixels, the drag ends. A fixed 31-pixel step is then
            // applied against the drag direction to push the small pane back above the limit; an
            // iDiff of 0 leaves both panes unchanged.
            IsDraggingSplitter = false;
            DraggedLineIndex = -1;

            if (iDiff > 0)
            {
                iDiff = -31;
            }
            else if (iDiff < 0)
            {
                iDiff = 31;
            }

            subgraph[iSgUnderCur].PlotArea = new Rectangle(0, subgraph[iSgUnderCur].PlotArea.Y, panelMainForm.Width - RightSpace, subgraph[iSgUnderCur].PlotArea.Height - iDiff);
            subgraph[iSgPrevOrgPos].PlotArea = new Rectangle(0, subgraph[iSgPrevOrgPos].PlotArea.Y - iDiff, panelMainForm.Width - RightSpace, subgraph[iSgPrevOrgPos].PlotArea.Height + iDiff);

            for (int i = 0; i < SGLines.Count; i++)
                if (SGLines[i].Toolid == 118 && SGLines[i].ToolNum == iSgPrevOrgPos)
                    SGLines[i] = new GraphLine(0, subgraph[iSgUnderCur].PlotArea.Y, panelMainForm.Width - RightSpace, subgraph[iSgUnderCur].PlotArea.Y, iSgPrevOrgPos, 118, iSgUnderCur, EnumRemarks.SubGraph);


        }

        /// <summary>
        /// DraggedLineIndex must be a valid SGLines index; -1 makes the List indexer throw.
        /// DraggedSubgraphIndex becomes the position in SelectedStudyIds whose value equals the
        /// line's ToolNum, and the last match wins. With no match it keeps its old value.
        /// </summary>
        private void SelectSubgraphLine()
        {
            activeLine = SGLines[DraggedLineIndex];

            for (int i = 0; i < SelectedStudyIds.Count; i++)
            {
                if (activeLine.ToolNum == SelectedStudyIds[i])
                {
                    DraggedSubgraphIndex = i;
                }
            }
        }

        /// <summary>
        /// Registers OnAnimationFrame with ImageAnimator once per loading phase. IsRubberBanding
        /// prevents the handler from being added again on later paints.
        /// </summary>
        public void AnimateImage()
        {

            if (IsRubberBanding == false)
            {
                ImageAnimator.Animate(LoaderImage, new EventHandler(OnAnimationFrame));
                IsRubberBanding = true;
            }
        }

        /// <summary>
        /// Each frame change clears the panel, which leads to a repaint. Errors are logged so they
        /// do not escape the animator's callback.
        /// </summary>
        private void OnAnimationFrame(object sender, EventArgs e)
        {
            try
            {
                ClearPanel();
            }
            catch (Exception Ex)
            {
                IntellectExtensions.Log(Ex);
            }
        }

        /// <summary>
        /// Compares each visible bar with the one before it. A gap up (previous high below the
        /// current low) or a gap down (previous low above the current high) is drawn as two
        /// horizontal lines spanning both bars' x positions. For a previous high of 100 and a
        /// current low of 102, lines are drawn at 100 and 102.
        /// </summary>
        private void DrawGaps(Graphics g, int SgNo)
        {
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Gaps);
            int x1, y1, x2, y2;
            for (int i = FirstVisibleRecord + 1; i < LastVisibleRecord; i++)
            {
                // Bars with a TradeDate of 0 are skipped, and the loop stops past the last bar,
                // except when LastVisibleRecord is 10.
                if (DataArray[i].TradeDate != 0 || LastVisibleRecord == 10)
                {
                    if (i > FNextRHSBarTick && LastVisibleRecord != 10)
                    {
                        break;
                    }

                    if (DataArray[i - 1].High < DataArray[i].Low)
                    {
                        x1 = GetBarXPosition(i - 1);
                        x2 = GetBarXPosition(i);
                        y1 = ValueToPixelY(DataArray[i - 1].High, SgNo);
                        y2 = ValueToPixelY(DataArray[i].Low, SgNo);
                        g.DrawLine(ChartPen, x1, y1, x2, y1);
                        g.DrawLine(ChartPen, x1, y2, x2, y2);
                    }
                    if (DataArray[i - 1].Low > DataArray[i].High)
                    {
                        x1 = GetBarXPosition(i - 1);
                        x2 = GetBarXPosition(i);
                        y1 = ValueToPixelY(DataArray[i - 1].Low, SgNo);
                        y2 = ValueToPixelY(DataArray[i].High, SgNo);
                        g.DrawLine(ChartPen, x1, y1, x2, y1);
                        g.DrawLine(ChartPen, x1, y2, x2, y2);
                    }
                }

            }
        }

        /// <summary>
        /// Replaces the panel's context menu with an empty one and hides panes 1 to SGCnt - 1 with
        /// their study counts set to zero; pane 0 stays. The study at index 1 is hidden as well.
        /// </summary>
        private void HideSubgraphs()
        {
            panelMainForm.ContextMenu = new ContextMenu();

            for (int i = 1; i < SGCnt; i++)
            {
                subgraph[i].isVisible = false;
                subgraph[i].StudyCnt = 0;
            }

            Studies[1].isVisible = false;
        }

        /// <summary>
        /// Runs only for the Kagi chart type. It walks closes from the last bar back to the first
        /// and collects turning prices in trend, with p as the index of the current entry. Turning
        /// points are then spread into two buffers by thickness and direction. More than 99999
        /// turns would exceed the fixed buffers and throw.
        /// </summary>
        private void ComputeKagiChart()
        {
            if (ChartType == chartTypes.Kagi)
            {
                float[] trend = new float[100000];
                float[] PriceArray1 = new float[100000];
                float[] PriceArray2 = new float[100000];

                int p = 0;
                int TREND_REVERSAL_AMOUNT = 0;
                int ReversalAmount = 1;
                int LineThickness = 6;
                int LineThick2 = 0;
                int j;

                bool IsPercentage = true;

                trend[p] = DataArray[FNextRHSBarTick].Close;//Put the close price in first row


                for (int i = FNextRHSBarTick - 1; i >= 0; i--)
                {
                    if (IsPercentage)
                    {
                        // The threshold is in hundredths of a price, and each use multiplies it
                        // back by 0.01. In percentage mode with ReversalAmount 1, a close of 250
                        // gives 250 hundredths, so a 2.5 move, or 1 percent of the close, is
                        // needed to reverse.
                        TREND_REVERSAL_AMOUNT = Convert.ToInt32(((DataArray[i].Close / 100d) * ReversalAmount) / 0.01);
                    }
                    else
                    {

                        TREND_REVERSAL_AMOUNT = ReversalAmount;
                    }
                    // Until the first reversal, a move of the threshold in either direction from
                    // the starting close opens the second entry.
                    if (p == 0)
                    {
                        if (DataArray[i].Close >= (trend[p] + (TREND_REVERSAL_AMOUNT * 0.01)))
                        {
                            p = p + 1;
                            trend[p] = DataArray[i].Close;
                        }

                        if (DataArray[i].Close <= (trend[p] - (TREND_REVERSAL_AMOUNT * 0.01)))
                        {
                            p = p + 1;
                            trend[p] = DataArray[i].Close;
                        }
                    }

                    if (p > 0)
                    {
                        // In a rising segment, a higher close extends the current entry, and a
                        // drop of the threshold from it starts a new falling entry. The falling
                        // case below mirrors this.
                        if (trend[p] > trend[p - 1])
                        {
                            if (DataArray[i].Close > trend[p])
                            {
                                trend[p] = DataArray[i].Close;
                            }
                            if (DataArray[i].Close <= (trend[p] - (TREND_REVERSAL_AMOUNT * 0.01)))
                            {
                                p = p + 1;
                                trend[p] = DataArray[i].Close;
                            }
                        }

                        if (trend[p] < trend[p - 1])
                        {
                            if (DataArray[i].Close < trend[p])
                            {
                                trend[p] = DataArray[i].Close;
                            }
                            if (DataArray[i].Close >= (trend[p] + (TREND_REVERSAL_AMOUNT * 0.01)))
                            {
                                p = p + 1;
                                trend[p] = DataArray[i].Close;
                            }

                        }
                    }
                }

                if (LineThickness == 1234567890)
                {
                    return;
                }

                // Thickness is clamped to 3 through 50; the value 6 is kept as it is.
                if (LineThickness < 51 && LineThickness > 2)
                {
                    LineThick2 = LineThickness;
                }
                else
                {
                    if (LineThickness < 3)
                    {
                        LineThick2 = 3;
                    }

                    if (LineThickness > 50)
                    {
                        LineThick2 = 50;
                    }
                }

                // Each turning price is written at (p - j) * (LineThick2 - i) for every i. With p
                // 3, thickness 6 and j 1, that gives indices 12, 10, 8, 6, 4 and 2. Where indices
                // collide, later writes win. Index errors are logged for each write and do not
                // stop the loop.
                for (j = 0; j <= p; j++)
                {
                    for (int i = 0; i < LineThick2; i++)
                    {

                        try
                        {
                            PriceArray1[(p - (j)) * (LineThick2 - i)] = trend[j];
                        }
                        catch (Exception ef)
                        {
                            IntellectExtensions.Log(ef);
                        }

                    }
                }

                int k = 0;

                // k selects the buffer for the first two entries: 1 (PriceArray2) when the first
                // move is up, 2 (PriceArray1) otherwise.
                if (trend[0] < trend[1])
                {
                    k = 1;
                }
                else
                {
                    k = 2;
                }

                for (int i = 0; i < 2; i++)
                {
                    for (int c = 0; c < LineThick2; c++)
                    {
                        if (k == 1)
                        {
                            PriceArray2[(p - (i)) * (LineThick2 - c)] = trend[i];
                        }

                        if (k == 2)
                        {
                            PriceArray1[(p - (i)) * (LineThick2 - c)] = trend[i];
                        }
                    }
                }

                // From the third entry on, k switches to 1 when a price exceeds both of the two
                // before it, and to 2 when it falls below both; each switch writes the price from
                // two entries back. While k is 1, the current price is spread into PriceArray2.
                for (int i = 2; i <= p; i++)
                {
                    if (k == 2)
                    {
                        if (trend[i] > trend[i - 1] && trend[i] > trend[i - 2])
                        {
                            PriceArray2[(p - (i)) * (LineThick2) + 1] = trend[i - 2];
                            k = 1;
                        }
                    }
                    if (k == 1)
                    {
                        if (trend[i] < trend[i - 1] && trend[i] < trend[i - 2])
                        {
                            PriceArray2[(p - (i)) * (LineThick2)] = trend[i - 2];
                            k = 2;
                        }
                    }

                    if (k == 1)
                    {
                        for (int c = 0; c < LineThick2; c++)
                        {
                            PriceArray2[(p - (i)) * (LineThick2 - c)] = trend[i];
                        }
                    }

                }
            }
        }
    }
}
