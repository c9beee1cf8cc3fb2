using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    internal partial class FrmChartNew : DockContent
    {
        private void DrawChartOverlay(Graphics GraphC)
        {
            int toolNo = 0;
            DateTime adTradeDate;
            string xDate = "";

            if (IsDragging || AlwaysShowCrossHair)
            {
                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.CrossHair);
                GraphC.DrawLine(ChartPen, new PointF(CrosshairPoint.X, subgraph[0].PlotArea.Top), new PointF(CrosshairPoint.X, panelMainForm.Height - PeriodDisplayHeight));
                GraphC.DrawLine(ChartPen, new PointF(0f, CrosshairPoint.Y), new PointF(panelMainForm.Width - RightSpace, CrosshairPoint.Y));
            }

            int Index = -1;
            for (int intLop = 0; intLop < SGCnt; intLop++)
            {
                if (subgraph[intLop].isVisible)
                {
                    if (IsPointInPlot(CrosshairPoint.X, CrosshairPoint.Y, intLop))
                    {
                        Index = intLop;
                        break;
                    }
                }
            }
            if (Index != -1 && DataArray.Length != 0)
            {
                float yCrsdTV = PixelToPrice(CrosshairPoint.Y, Index);

                int cIndex = OffsetToRecordIndex(CrosshairPoint.X);

                if (cIndex < FirstVisibleRecord)
                {
                    cIndex = FirstVisibleRecord;
                }
                if (cIndex > FNextRHSBarTick)
                {
                    cIndex = FNextRHSBarTick;
                }

                if (FChartPeriod == 'I' || FChartPeriod == '7')
                {
                    adTradeDate = IntellectExtensions.ToDateTime(DataArray[cIndex].TradeDate);
                    xDate = adTradeDate.ToString("HH.mm");
                }
                else
                {
                    adTradeDate = DateTime.FromOADate(DataArray[cIndex].TradeDate);
                    xDate = adTradeDate.ToString("dd-MMM-yyyy HH:mm");
                }

                if (CalledFrmTradeGuide)
                {
                    DrawStudyValues(GraphC, cIndex);
                }
                else
                {
                    DrawPriceLabel(GraphC, yCrsdTV, Index);
                    DrawTimeLabel(GraphC, xDate, Index);
                    if (PricePoint)
                    {
                        DrawPricePoint(GraphC, cIndex, Index);
                    }

                    if (floatingDataWindow)
                    {
                        DrawDataWindow(GraphC, cIndex, yCrsdTV, Index);
                    }
                }
            }


            if (!isCalledFromTradeGuide)
            {
                TnewToolsValues tl;
                for (int intLop = 0; intLop < ToolsArray.Length; intLop++)
                {
                    if (ToolsArray[intLop].isVisible && ToolsArray[intLop].ScripCode == FCode)
                    {
                        if (IsMouseDown || ToolsArray[intLop].ToDraw)
                        {

                            GraphC.Clip = new Region(new Rectangle(0, subgraph[ToolsArray[intLop].SGNo].PlotArea.Top, subgraph[ToolsArray[intLop].SGNo].PlotArea.Right, subgraph[ToolsArray[intLop].SGNo].PlotArea.Height));

                            ChartPen = new Pen(Color.FromArgb((int)ToolsArray[intLop].UpColorR, (int)ToolsArray[intLop].UpColorG, (int)ToolsArray[intLop].UpColorB));
                            ChartPen.Width = ToolsArray[intLop].Size;

                            ChartPen.DashStyle = GetDashStyle(Convert.ToInt32(ToolsArray[intLop].Style));

                            tl = (TnewToolsValues)ToolsArray[intLop].ToolId;
                            switch (tl)
                            {
                                case TnewToolsValues.Fib_Expansion:
                                    {
                                        int yAbove, xBefore, yBelow, xNext;
                                        yAbove = ValueToPixelY(ToolsArray[intLop].PointsAndPitch.Points1.YCo, ToolsArray[intLop].SGNo);
                                        yBelow = ValueToPixelY(ToolsArray[intLop].PointsAndPitch.Points2.YCo, ToolsArray[intLop].SGNo);
                                        xBefore = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsAndPitch.Points1.XCo)));
                                        xNext = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsAndPitch.Points2.XCo)));
                                        if (ToolsArray[intLop].PointsAndPitch.PointCount == 1)
                                        {
                                            GraphC.DrawLine(ChartPen, xBefore, yAbove, xNext, yBelow);
                                        }
                                        else
                                        {
                                            int yBelow1, xNext2;
                                            float slope, c;

                                            yBelow1 = ValueToPixelY(ToolsArray[intLop].PointsAndPitch.Points3.YCo, ToolsArray[intLop].SGNo);
                                            xNext2 = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsAndPitch.Points3.XCo)));

                                            GraphC.DrawLine(ChartPen, xNext, yBelow, xNext2, yBelow1);

                                            int midx, midy;
                                            midx = (int)Math.Truncate((double)((xNext + xNext2) / 2f));
                                            midy = (int)Math.Truncate((double)((yBelow + yBelow1) / 2f));

                                            if (ToolsArray[intLop].PointsT.Points1.XCo < ToolsArray[intLop].PointsT.Points2.XCo)
                                            {
                                                DrawSegment(xBefore, yAbove, midx, midy, LastVisibleRecord, GraphC, ToolsArray[intLop].SGNo, ChartPen, true);
                                            }
                                            else
                                            {
                                                DrawSegment(midx, midy, xBefore, yAbove, 0, GraphC, ToolsArray[intLop].SGNo, ChartPen, false);
                                            }
                                            slope = (float)(midy - yAbove) / (float)(midx - xBefore);

                                            if (float.IsInfinity(slope))
                                                continue;

                                            c = yBelow - slope * xNext;
                                            DrawRayToEdge(xNext, yBelow, slope, c, GraphC, ToolsArray[intLop].SGNo, ChartPen);

                                            c = yBelow1 - slope * xNext2;
                                            DrawRayToEdge(xNext2, yBelow1, slope, c, GraphC, ToolsArray[intLop].SGNo, ChartPen);
                                            GraphC.DrawString(toolNo.ToString(), Constants.Font_ForeGround, ChartPen.Brush, (float)xBefore, yAbove + 3);
                                        }
                                    }
                                    break;

                                case TnewToolsValues.Channel:
                                    {
                                        int yAbove, xBefore = 0, yBelow, xNext = 0, yAbove1 = 0, yBelow1 = 0, xBefore1 = 0, xNext2 = 0;
                                        yAbove = ValueToPixelY(ToolsArray[intLop].Pointschannel.Points1.YCo, ToolsArray[intLop].SGNo);
                                        yBelow = ValueToPixelY(ToolsArray[intLop].Pointschannel.Points2.YCo, ToolsArray[intLop].SGNo);

                                        xBefore = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].Pointschannel.Points1.XCo)));
                                        xNext = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].Pointschannel.Points2.XCo)));


                                        GraphC.DrawLine(ChartPen, xBefore, yAbove, xNext, yBelow);
                                        if (ToolsArray[intLop].Pointschannel.PointCount == 2)
                                        {
                                            ToolsArray[intLop].Pointschannel.PointCount++;
                                            xBefore1 = xNext;
                                            yAbove1 = yBelow;

                                            xNext2 = xNext + (xNext - xBefore);
                                            yBelow1 = yBelow + (yBelow - yAbove);

                                            GraphC.DrawLine(ChartPen, xBefore1, yAbove1, xNext2, yBelow1);

                                        }
                                        else
                                        {
                                            xBefore1 = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].Pointschannel.Points3.XCo)));
                                            xNext2 = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].Pointschannel.Points4.XCo)));
                                            yAbove1 = ValueToPixelY(ToolsArray[intLop].Pointschannel.Points3.YCo, ToolsArray[intLop].SGNo);
                                            yBelow1 = ValueToPixelY(ToolsArray[intLop].Pointschannel.Points4.YCo, ToolsArray[intLop].SGNo);

                                            GraphC.DrawLine(ChartPen, xBefore1, yAbove1, xNext2, yBelow1);

                                            if (ToolsArray[intLop].Pointschannel.PointCount == 4)
                                            {
                                                if (ToolsArray[intLop].PointsT.Points1.XCo < ToolsArray[intLop].PointsT.Points2.XCo)
                                                    DrawSegment(xBefore, yAbove, xNext, yBelow, LastVisibleRecord, GraphC, ToolsArray[intLop].SGNo, ChartPen, true);
                                                else
                                                    DrawSegment(xNext, yBelow, xBefore, yAbove, 0, GraphC, ToolsArray[intLop].SGNo, ChartPen, false);

                                                if (ToolsArray[intLop].PointsT.Points1.XCo < ToolsArray[intLop].PointsT.Points2.XCo)
                                                    DrawSegment(xBefore1, yAbove1, xNext2, yBelow1, LastVisibleRecord, GraphC, ToolsArray[intLop].SGNo, ChartPen, true);
                                                else
                                                    DrawSegment(xNext2, yBelow1, xBefore1, yAbove1, 0, GraphC, ToolsArray[intLop].SGNo, ChartPen, false);
                                            }
                                        }
                                        GraphC.DrawString(toolNo.ToString(), Constants.Font_ForeGround, ChartPen.Brush, (float)xBefore, yAbove + 3);
                                    }
                                    break;

                                case TnewToolsValues.Raff_Regression:
                                    {
                                        int yAbove, xBefore, yAbove1, yAbove2, xNext, xLast, yBelow, yBelow1, yBelow2, lastXAxis, yc, yc1, yBottom;

                                        xBefore = 0; xNext = 0; xLast = 0; yAbove1 = 0;

                                        xBefore = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsPExt.Points1.XCo)));
                                        xNext = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsPExt.Points2.XCo)));

                                        yAbove = ValueToPixelY(ToolsArray[intLop].PointsPExt.Points1.YCo, ToolsArray[intLop].SGNo);
                                        yBelow = ValueToPixelY(ToolsArray[intLop].PointsPExt.Points2.YCo, ToolsArray[intLop].SGNo);

                                        GraphC.DrawLine(ChartPen, xBefore, yAbove, xNext, yBelow);

                                        if (ToolsArray[intLop].PointsPExt.PCount == 2)
                                        {
                                            yAbove1 = ValueToPixelY(ToolsArray[intLop].PointsPExt.Points3.YCo, ToolsArray[intLop].SGNo);
                                            xLast = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsPExt.Points3.XCo)));

                                            GraphC.DrawLine(ChartPen, xNext, yBelow, xLast, yAbove1);
                                        }
                                        else if (ToolsArray[intLop].PointsPExt.PCount > 2)
                                        {
                                            xLast = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsPExt.Points3.XCo)));
                                            float xLast1;
                                            xLast1 = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsPExt.Points4.XCo)));

                                            lastXAxis = subgraph[ToolsArray[intLop].SGNo].PlotArea.Right;

                                            yAbove1 = ValueToPixelY(ToolsArray[intLop].PointsPExt.Points3.YCo, ToolsArray[intLop].SGNo);
                                            yAbove2 = ValueToPixelY(ToolsArray[intLop].PointsPExt.Points4.YCo, ToolsArray[intLop].SGNo);
                                            yc = ValueToPixelY(ToolsArray[intLop].PointsPExt.PointsValue1.YCo, ToolsArray[intLop].SGNo);

                                            GraphC.DrawLine(ChartPen, xBefore, yAbove, xNext, yBelow);
                                            GraphC.DrawLine(ChartPen, xNext, yBelow, xLast, yAbove1);
                                            GraphC.DrawLine(ChartPen, xLast, yAbove1, (int)xLast1, yAbove2);

                                            yBelow1 = ValueToPixelY(ToolsArray[intLop].PointsPExt.PointsValue3.YCo, ToolsArray[intLop].SGNo);
                                            yBelow2 = ValueToPixelY(ToolsArray[intLop].PointsPExt.PointsValue4.YCo, ToolsArray[intLop].SGNo);
                                            yBottom = ValueToPixelY(ToolsArray[intLop].PointsPExt.PointsValue5.YCo, ToolsArray[intLop].SGNo);
                                            yc1 = ValueToPixelY(ToolsArray[intLop].PointsPExt.PointsValue2.YCo, ToolsArray[intLop].SGNo);

                                            if (ToolsArray[intLop].PointsPExt.Value1 >= 0)
                                            {
                                                GraphC.DrawLine(ChartPen, xBefore, yc, lastXAxis, yc);
                                                ChartSizeF = GraphC.MeasureString(ToolsArray[intLop].PointsPExt.Value1.ToString() + " CH", Constants.Font_ForeGround);
                                                GraphC.DrawString(ToolsArray[intLop].PointsPExt.Value1.ToString() + " CH", Constants.Font_ForeGround, ChartPen.Brush, (float)xBefore, yc - 15);
                                                ChartSizeF = GraphC.MeasureString(ToolsArray[intLop].PointsPExt.PointsValue1.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                                                if (IsPointInPlot(xBefore, yAbove, ToolsArray[intLop].SGNo))
                                                {
                                                    GraphC.DrawString(ToolsArray[intLop].PointsPExt.PointsValue1.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, subgraph[ToolsArray[intLop].SGNo].PlotArea.Right - ChartSizeF.Width, yc - 15);
                                                }
                                            }
                                            if (ToolsArray[intLop].PointsPExt.Value2 >= 0)
                                            {
                                                GraphC.DrawLine(ChartPen, xBefore, yc1, lastXAxis, yc1);
                                                ChartSizeF = GraphC.MeasureString(ToolsArray[intLop].PointsPExt.Value2.ToString() + " CH", Constants.Font_ForeGround);
                                                GraphC.DrawString(ToolsArray[intLop].PointsPExt.Value2.ToString() + " CH", Constants.Font_ForeGround, ChartPen.Brush, (float)xBefore, yc1 - 15);
                                                ChartSizeF = GraphC.MeasureString(ToolsArray[intLop].PointsPExt.PointsValue2.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                                                if (IsPointInPlot(xBefore, yAbove, ToolsArray[intLop].SGNo))
                                                    GraphC.DrawString(ToolsArray[intLop].PointsPExt.PointsValue2.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, subgraph[ToolsArray[intLop].SGNo].PlotArea.Right - ChartSizeF.Width, yc1 - 15);
                                            }
                                            if (ToolsArray[intLop].PointsPExt.Value3 >= 0)
                                            {
                                                GraphC.DrawLine(ChartPen, xBefore, yBelow1, lastXAxis, yBelow1);
                                                ChartSizeF = GraphC.MeasureString(ToolsArray[intLop].PointsPExt.Value3.ToString() + " CH", Constants.Font_ForeGround);
                                                GraphC.DrawString(ToolsArray[intLop].PointsPExt.Value3.ToString() + " CH", Constants.Font_ForeGround, ChartPen.Brush, (float)xBefore, yBelow1 - 15);
                                                ChartSizeF = GraphC.MeasureString(ToolsArray[intLop].PointsPExt.PointsValue3.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                                                if (IsPointInPlot(xBefore, yAbove, ToolsArray[intLop].SGNo))
                                                    GraphC.DrawString(ToolsArray[intLop].PointsPExt.PointsValue3.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, subgraph[ToolsArray[intLop].SGNo].PlotArea.Right - ChartSizeF.Width, yBelow1 - 15);
                                            }
                                            if (ToolsArray[intLop].PointsPExt.Value4 >= 0)
                                            {
                                                GraphC.DrawLine(ChartPen, xBefore, yBelow2, lastXAxis, yBelow2);
                                                ChartSizeF = GraphC.MeasureString(ToolsArray[intLop].PointsPExt.Value4.ToString() + " CH", Constants.Font_ForeGround);
                                                GraphC.DrawString(ToolsArray[intLop].PointsPExt.Value4.ToString() + " CH", Constants.Font_ForeGround, ChartPen.Brush, (float)xBefore, yBelow2 - 15);
                                                ChartSizeF = GraphC.MeasureString(ToolsArray[intLop].PointsPExt.PointsValue4.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                                                if (IsPointInPlot(xBefore, yAbove, ToolsArray[intLop].SGNo))
                                                    GraphC.DrawString(ToolsArray[intLop].PointsPExt.PointsValue4.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, subgraph[ToolsArray[intLop].SGNo].PlotArea.Right - ChartSizeF.Width, yBelow2 - 15);
                                            }
                                            if (ToolsArray[intLop].PointsPExt.Value5 >= 0)
                                            {
                                                GraphC.DrawLine(ChartPen, xBefore, yBottom, lastXAxis, yBottom);
                                                ChartSizeF = GraphC.MeasureString(ToolsArray[intLop].PointsPExt.Value5.ToString() + " CH", Constants.Font_ForeGround);
                                                GraphC.DrawString(ToolsArray[intLop].PointsPExt.Value5.ToString() + " CH", Constants.Font_ForeGround, ChartPen.Brush, (float)xBefore, yBottom - 15);
                                                ChartSizeF = GraphC.MeasureString(ToolsArray[intLop].PointsPExt.PointsValue5.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                                                if (IsPointInPlot(xBefore, yAbove, ToolsArray[intLop].SGNo))
                                                {
                                                    GraphC.DrawString(ToolsArray[intLop].PointsPExt.PointsValue5.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, subgraph[ToolsArray[intLop].SGNo].PlotArea.Right - ChartSizeF.Width, yBottom - 15);
                                                }
                                            }
                                        }

                                        GraphC.DrawString(toolNo.ToString(), Constants.Font_ForeGround, ChartPen.Brush, (float)(xBefore - 08), (float)(int)yAbove);
                                        GraphC.DrawString(ToolsArray[intLop].PointsPExt.Points1.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, (float)xBefore + 05, (float)(int)yAbove);
                                        GraphC.DrawString(ToolsArray[intLop].PointsPExt.Points2.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, (float)xNext + 05, (float)(int)yBelow);
                                        GraphC.DrawString(ToolsArray[intLop].PointsPExt.Points3.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, (float)xLast + 05, (float)(int)yAbove1);
                                    }
                                    break;
                                case TnewToolsValues.Raff_First:
                                    {
                                        int yAbove, xBefore, xNext, xll;
                                        if (FChartPeriod == 'I' && IDayBarSize == 0)
                                        {
                                            DateTime date2 = IntellectExtensions.ToDateTime(ToolsArray[intLop].PointsT.Points1.XCo);
                                            string date1 = date2.ToString("HH.mm");
                                            if (date1 != IntellectExtensions.ToDateTime(DataArray[FirstVisibleRecord].TradeDate).ToString("HH.mm"))
                                                break;
                                        }
                                        if (FChartPeriod == '7' && ToolsArray[intLop].ChartPeriod == 'D')
                                            break;
                                        CalculateFiboBackward(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsT.Points1.XCo)));
                                        xNext = FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsT.Points1.XCo));
                                        for (int i = 0; i < SelectedIndices.Count; i++)
                                        {
                                            if (SelectedIndices[i] >= 0)
                                            {
                                                if (xNext >= LastVisibleRecord) break;

                                                xll = GetBarXPosition(xNext + SelectedIndices[i]);
                                                GraphC.DrawLine(ChartPen, xll, subgraph[ToolsArray[intLop].SGNo].PlotArea.Bottom, xll, subgraph[ToolsArray[intLop].SGNo].PlotArea.Top);
                                                xNext = xNext + SelectedIndices[i];
                                            }
                                        }

                                        xBefore = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsT.Points1.XCo)));
                                        yAbove = ValueToPixelY(ToolsArray[intLop].PointsT.Points1.YCo, ToolsArray[intLop].SGNo);
                                        GraphC.DrawLine(Pens.Yellow, xBefore, subgraph[ToolsArray[intLop].SGNo].PlotArea.Bottom, xBefore, subgraph[ToolsArray[intLop].SGNo].PlotArea.Top);
                                        GraphC.DrawString(toolNo.ToString(), Constants.Font_ForeGround, ChartPen.Brush, (float)xBefore - 10, subgraph[ToolsArray[intLop].SGNo].PlotArea.Bottom - 20);
                                        break;
                                    }
                                case TnewToolsValues.Gann_Fan:
                                    {
                                        int yAbove, xBefore, yBelow, xNext, yBelow1;
                                        yAbove = ValueToPixelY(ToolsArray[intLop].GannFan.Points1.YCo, ToolsArray[intLop].SGNo);
                                        xBefore = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].GannFan.Points1.XCo)));
                                        yBelow = ValueToPixelY(ToolsArray[intLop].GannFan.Points2.YCo, ToolsArray[intLop].SGNo);
                                        xNext = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].GannFan.Points2.XCo)));

                                        if (xBefore == xNext && yAbove == yBelow)
                                            break;

                                        if (ToolsArray[intLop].GannFan.Points1.XCo < ToolsArray[intLop].GannFan.Points2.XCo)
                                        {
                                            DrawSegment(xBefore, yAbove, xNext, yBelow, LastVisibleRecord, GraphC, ToolsArray[intLop].SGNo, ChartPen, true);
                                        }
                                        else
                                        {
                                            DrawSegment(xNext, yBelow, xBefore, yAbove, 0, GraphC, ToolsArray[intLop].SGNo, ChartPen, false);
                                        }
                                        GraphC.DrawString(toolNo.ToString(), Constants.Font_ForeGround, ChartPen.Brush, (float)xBefore, (float)yAbove + 03);

                                        if (ToolsArray[intLop].GannFan.Points3.YCo != 0) //2nd Line from Start
                                        {
                                            yBelow = ValueToPixelY(ToolsArray[intLop].GannFan.Points3.YCo, ToolsArray[intLop].SGNo);
                                            xNext = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].GannFan.Points3.XCo)));
                                            if (ToolsArray[intLop].GannFan.Points1.XCo < ToolsArray[intLop].GannFan.Points2.XCo)
                                            {
                                                DrawSegment(xBefore, yAbove, xNext, yBelow, LastVisibleRecord, GraphC, ToolsArray[intLop].SGNo, ChartPen, true);
                                            }
                                            else
                                            {
                                                DrawSegment(xNext, yBelow, xBefore, yAbove, 0, GraphC, ToolsArray[intLop].SGNo, ChartPen, false);
                                            }

                                            yBelow1 = ValueToPixelY(ToolsArray[intLop].GannFan.Points4.YCo, ToolsArray[intLop].SGNo);
                                            if (ToolsArray[intLop].GannFan.Points1.XCo < ToolsArray[intLop].GannFan.Points2.XCo)
                                            {
                                                DrawSegment(xBefore, yAbove, xNext, yBelow1, LastVisibleRecord, GraphC, ToolsArray[intLop].SGNo, ChartPen, true);
                                            }
                                            else
                                            {
                                                DrawSegment(xNext, yBelow1, xBefore, yAbove, 0, GraphC, ToolsArray[intLop].SGNo, ChartPen, false);
                                            }

                                            yBelow1 = ValueToPixelY(ToolsArray[intLop].GannFan.Points5.YCo, ToolsArray[intLop].SGNo);
                                            if (ToolsArray[intLop].GannFan.Points1.XCo < ToolsArray[intLop].GannFan.Points2.XCo)
                                            {
                                                DrawSegment(xBefore, yAbove, xNext, yBelow1, LastVisibleRecord, GraphC, ToolsArray[intLop].SGNo, ChartPen, true);
                                            }
                                            else
                                            {
                                                DrawSegment(xNext, yBelow1, xBefore, yAbove, 0, GraphC, ToolsArray[intLop].SGNo, ChartPen, false);
                                            }
                                            yBelow1 = ValueToPixelY(ToolsArray[intLop].GannFan.Points6.YCo, ToolsArray[intLop].SGNo);
                                            if (ToolsArray[intLop].GannFan.Points1.XCo < ToolsArray[intLop].GannFan.Points2.XCo)
                                            {
                                                DrawSegment(xBefore, yAbove, xNext, yBelow1, LastVisibleRecord, GraphC, ToolsArray[intLop].SGNo, ChartPen, true);
                                            }
                                            else
                                            {
                                                DrawSegment(xNext, yBelow1, xBefore, yAbove, 0, GraphC, ToolsArray[intLop].SGNo, ChartPen, false);
                                            }

                                            yBelow1 = ValueToPixelY(ToolsArray[intLop].GannFan.Points7.YCo, ToolsArray[intLop].SGNo);
                                            if (ToolsArray[intLop].GannFan.Points1.XCo < ToolsArray[intLop].GannFan.Points2.XCo)
                                            {
                                                DrawSegment(xBefore, yAbove, xNext, yBelow1, LastVisibleRecord, GraphC, ToolsArray[intLop].SGNo, ChartPen, true);
                                            }
                                            else
                                            {
                                                DrawSegment(xNext, yBelow1, xBefore, yAbove, 0, GraphC, ToolsArray[intLop].SGNo, ChartPen, false);
                                            }

                                            yBelow1 = ValueToPixelY(ToolsArray[intLop].GannFan.Points8.YCo, ToolsArray[intLop].SGNo);
                                            if (ToolsArray[intLop].GannFan.Points1.XCo < ToolsArray[intLop].GannFan.Points2.XCo)
                                            {
                                                DrawSegment(xBefore, yAbove, xNext, yBelow1, LastVisibleRecord, GraphC, ToolsArray[intLop].SGNo, ChartPen, true);
                                            }
                                            else
                                            {
                                                DrawSegment(xNext, yBelow1, xBefore, yAbove, 0, GraphC, ToolsArray[intLop].SGNo, ChartPen, false);
                                            }

                                            yBelow1 = ValueToPixelY(ToolsArray[intLop].GannFan.Points9.YCo, ToolsArray[intLop].SGNo);
                                            if (ToolsArray[intLop].GannFan.Points1.XCo < ToolsArray[intLop].GannFan.Points2.XCo)
                                            {
                                                DrawSegment(xBefore, yAbove, xNext, yBelow1, LastVisibleRecord, GraphC, ToolsArray[intLop].SGNo, ChartPen, true);
                                            }
                                            else
                                            {
                                                DrawSegment(xNext, yBelow1, xBefore, yAbove, 0, GraphC, ToolsArray[intLop].SGNo, ChartPen, false);
                                            }
                                            yBelow1 = ValueToPixelY(ToolsArray[intLop].GannFan.Points10.YCo, ToolsArray[intLop].SGNo);
                                            if (ToolsArray[intLop].GannFan.Points1.XCo < ToolsArray[intLop].GannFan.Points2.XCo)
                                            {
                                                DrawSegment(xBefore, yAbove, xNext, yBelow1, LastVisibleRecord, GraphC, ToolsArray[intLop].SGNo, ChartPen, true);
                                            }
                                            else
                                            {
                                                DrawSegment(xNext, yBelow1, xBefore, yAbove, 0, GraphC, ToolsArray[intLop].SGNo, ChartPen, false);
                                            }
                                        }
                                    }
                                    break;
                                case TnewToolsValues.Fib_Retracement:
                                case TnewToolsValues.Ret_Line:
                                    {
                                        int yAbove, xBefore, yBelow, xNext;
                                        xBefore = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsR.Points1.XCo)));
                                        xNext = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsR.Points2.XCo)));
                                        yAbove = ValueToPixelY(ToolsArray[intLop].PointsR.Points1.YCo, ToolsArray[intLop].SGNo);
                                        yBelow = ValueToPixelY(ToolsArray[intLop].PointsR.Points2.YCo, ToolsArray[intLop].SGNo);

                                        int y1, yc, yc1, lastXAxis, y2, y3;

                                        y1 = ValueToPixelY(ToolsArray[intLop].PointsR.PointsValue1.YCo, ToolsArray[intLop].SGNo);
                                        lastXAxis = subgraph[ToolsArray[intLop].SGNo].PlotArea.Right;
                                        yc = ValueToPixelY(ToolsArray[intLop].PointsR.PointsValue2.YCo, ToolsArray[intLop].SGNo);
                                        yc1 = ValueToPixelY(ToolsArray[intLop].PointsR.PointsValue3.YCo, ToolsArray[intLop].SGNo);
                                        y2 = ValueToPixelY(ToolsArray[intLop].PointsR.PointsValue4.YCo, ToolsArray[intLop].SGNo);
                                        y3 = ValueToPixelY(ToolsArray[intLop].PointsR.PointsValue5.YCo, ToolsArray[intLop].SGNo);

                                        GraphC.DrawLine(ChartPen, xBefore, yAbove, xNext, yBelow);
                                        GraphC.DrawString(ToolsArray[intLop].PointsR.Points1.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, xBefore, yAbove);

                                        GraphC.DrawString(ToolsArray[intLop].PointsR.Points2.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, xNext, yBelow);

                                        if (ToolsArray[intLop].PointsR.Value1 >= 0)
                                        {
                                            GraphC.DrawLine(ChartPen, xBefore, y1, lastXAxis, y1);
                                            ChartSizeF = GraphC.MeasureString(ToolsArray[intLop].PointsR.Value1.ToString() + " CH", Constants.Font_ForeGround);
                                            GraphC.DrawString(ToolsArray[intLop].PointsR.Value1.ToString() + " CH", Constants.Font_ForeGround, ChartPen.Brush, xBefore, (y1 - 15));
                                            ChartSizeF = GraphC.MeasureString(ToolsArray[intLop].PointsR.PointsValue1.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                                            if (IsPointInPlot(xBefore, yAbove, ToolsArray[intLop].SGNo))
                                            {
                                                GraphC.DrawString(ToolsArray[intLop].PointsR.PointsValue1.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, subgraph[ToolsArray[intLop].SGNo].PlotArea.Right - Convert.ToInt32(ChartSizeF.Width), (y1 - 15));
                                            }
                                        }
                                        if (ToolsArray[intLop].PointsR.Value2 >= 0)
                                        {
                                            GraphC.DrawLine(ChartPen, xBefore, yc, lastXAxis, yc);
                                            ChartSizeF = GraphC.MeasureString(ToolsArray[intLop].PointsR.Value2.ToString() + " CH", Constants.Font_ForeGround);
                                            GraphC.DrawString(ToolsArray[intLop].PointsR.Value2.ToString() + " CH", Constants.Font_ForeGround, ChartPen.Brush, xBefore, yc - 15);
                                            ChartSizeF = GraphC.MeasureString(ToolsArray[intLop].PointsR.PointsValue2.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                                            if (IsPointInPlot(xBefore, yAbove, ToolsArray[intLop].SGNo))
                                            {
                                                GraphC.DrawString(ToolsArray[intLop].PointsR.PointsValue2.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, subgraph[ToolsArray[intLop].SGNo].PlotArea.Right - ChartSizeF.Width, yc - 15);
                                            }
                                        }
                                        if (ToolsArray[intLop].PointsR.Value3 >= 0)
                                        {
                                            GraphC.DrawLine(ChartPen, xBefore, yc1, lastXAxis, yc1);
                                            ChartSizeF = GraphC.MeasureString(ToolsArray[intLop].PointsR.Value3.ToString() + " CH", Constants.Font_ForeGround);
                                            GraphC.DrawString(ToolsArray[intLop].PointsR.Value3.ToString() + " CH", Constants.Font_ForeGround, ChartPen.Brush, xBefore, yc1 - 15);
                                            ChartSizeF = GraphC.MeasureString(ToolsArray[intLop].PointsR.PointsValue3.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                                            if (IsPointInPlot(xBefore, yAbove, ToolsArray[intLop].SGNo))
                                            {
                                                GraphC.DrawString(ToolsArray[intLop].PointsR.PointsValue3.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, subgraph[ToolsArray[intLop].SGNo].PlotArea.Right - ChartSizeF.Width, yc1 - 15);
                                            }
                                        }
                                        if (ToolsArray[intLop].PointsR.Value4 >= 0)
                                        {
                                            GraphC.DrawLine(ChartPen, xBefore, y2, lastXAxis, y2);
                                            ChartSizeF = GraphC.MeasureString(ToolsArray[intLop].PointsR.Value4.ToString() + " CH", Constants.Font_ForeGround);
                                            GraphC.DrawString(ToolsArray[intLop].PointsR.Value4.ToString() + " CH", Constants.Font_ForeGround, ChartPen.Brush, xBefore, y2 - 15);
                                            ChartSizeF = GraphC.MeasureString(ToolsArray[intLop].PointsR.PointsValue4.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                                            if (IsPointInPlot(xBefore, yAbove, ToolsArray[intLop].SGNo))
                                            {
                                                GraphC.DrawString(ToolsArray[intLop].PointsR.PointsValue4.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, subgraph[ToolsArray[intLop].SGNo].PlotArea.Right - ChartSizeF.Width, y2 - 15);
                                            }
                                        }
                                        if (ToolsArray[intLop].PointsR.Value5 >= 0)
                                        {
                                            GraphC.DrawLine(ChartPen, xBefore, y3, lastXAxis, y3);
                                            ChartSizeF = GraphC.MeasureString(ToolsArray[intLop].PointsR.Value5.ToString() + " CH", Constants.Font_ForeGround);
                                            GraphC.DrawString(ToolsArray[intLop].PointsR.Value5.ToString() + " CH", Constants.Font_ForeGround, ChartPen.Brush, xBefore, y3 - 15);
                                            ChartSizeF = GraphC.MeasureString(ToolsArray[intLop].PointsR.PointsValue5.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                                            if (IsPointInPlot(xBefore, yAbove, ToolsArray[intLop].SGNo))
                                            {
                                                GraphC.DrawString(ToolsArray[intLop].PointsR.PointsValue5.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, subgraph[ToolsArray[intLop].SGNo].PlotArea.Right - ChartSizeF.Width, y3 - 15);
                                            }
                                        }
                                        GraphC.DrawString(toolNo.ToString(), Constants.Font_ForeGround, ChartPen.Brush, (float)xBefore - 20, (float)yAbove);
                                    }
                                    break;
                                case TnewToolsValues.Trend_Line:
                                    {
                                        int yAbove, xBefore, yBelow, xNext;
                                        yAbove = ValueToPixelY(ToolsArray[intLop].PointsT.Points1.YCo, ToolsArray[intLop].SGNo);
                                        xBefore = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsT.Points1.XCo)));
                                        yBelow = ValueToPixelY(ToolsArray[intLop].PointsT.Points2.YCo, ToolsArray[intLop].SGNo);
                                        xNext = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsT.Points2.XCo)));

                                        if (ToOADateKey(ToolsArray[intLop].PointsT.Points1.XCo) < ToOADateKey(ToolsArray[intLop].PointsT.Points2.XCo))
                                        {
                                            SmallDate = FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsT.Points1.XCo));
                                            BigDate = FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsT.Points2.XCo));
                                        }
                                        else
                                        {
                                            SmallDate = FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsT.Points2.XCo));
                                            BigDate = FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsT.Points1.XCo));
                                        }

                                        if (xBefore == xNext && yAbove == yBelow)
                                            break;

                                        if (ToolsArray[intLop].PointsT.Points1.XCo < ToolsArray[intLop].PointsT.Points2.XCo)
                                        {
                                            DrawSegment(xBefore, yAbove, xNext, yBelow, LastVisibleRecord, GraphC, ToolsArray[intLop].SGNo, ChartPen, true);
                                        }
                                        else
                                        {
                                            DrawSegment(xNext, yBelow, xBefore, yAbove, 0, GraphC, ToolsArray[intLop].SGNo, ChartPen, false);
                                        }
                                        GraphC.DrawString(toolNo.ToString(), Constants.Font_ForeGround, ChartPen.Brush, (float)xBefore, yAbove + 03);
                                    }
                                    break;
                                case TnewToolsValues.Normal_Line:
                                    {
                                        int yAbove, xBefore, yBelow, xNext;
                                        yAbove = ValueToPixelY(ToolsArray[intLop].PointsT.Points1.YCo, ToolsArray[intLop].SGNo);
                                        xBefore = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsT.Points1.XCo)));
                                        yBelow = ValueToPixelY(ToolsArray[intLop].PointsT.Points2.YCo, ToolsArray[intLop].SGNo);
                                        xNext = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsT.Points2.XCo)));

                                        GraphC.DrawLine(ChartPen, xBefore, yAbove, xNext, yBelow);
                                        GraphC.DrawString(toolNo.ToString(), Constants.Font_ForeGround, ChartPen.Brush, (float)xBefore, yAbove + 03);
                                    }
                                    break;
                                case TnewToolsValues.Difference_Line:
                                    {
                                        int yAbove, xBefore, yBelow, xNext;
                                        float percentage;
                                        yAbove = ValueToPixelY(ToolsArray[intLop].PointsT.Points1.YCo, ToolsArray[intLop].SGNo);
                                        xBefore = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsT.Points1.XCo)));
                                        yBelow = ValueToPixelY(ToolsArray[intLop].PointsT.Points2.YCo, ToolsArray[intLop].SGNo);
                                        xNext = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsT.Points2.XCo)));

                                        GraphC.DrawLine(ChartPen, xBefore, yAbove, xNext, yBelow);
                                        Point mid = new Point((int)(xNext - xBefore) / 2, (int)(yBelow - yAbove) / 2);
                                        Point pt = new Point(xBefore + mid.X, yAbove + mid.Y);
                                        percentage = (ToolsArray[intLop].PointsT.Points2.YCo - ToolsArray[intLop].PointsT.Points1.YCo) / ToolsArray[intLop].PointsT.Points1.YCo * 100;

                                        if (ToolsArray[intLop].Point_Percent == 1)
                                        {
                                            GraphC.DrawString(percentage.ToString(exchangeData[FExchPos].Precision) + " %", Constants.Font_ForeGround, ChartPen.Brush, pt.X, pt.Y);
                                        }
                                        else
                                        {
                                            GraphC.DrawString((ToolsArray[intLop].PointsT.Points2.YCo - ToolsArray[intLop].PointsT.Points1.YCo).ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, pt.X, pt.Y);
                                        }
                                        GraphC.DrawString(toolNo.ToString(), Constants.Font_ForeGround, ChartPen.Brush, (float)xBefore, yAbove + 03);
                                    }
                                    break;

                                case TnewToolsValues.Horizontal_Line:
                                    {
                                        int yAbove, xBegin, yBelow, xNext;

                                        yAbove = ValueToPixelY(ToolsArray[intLop].PointsT.Points1.YCo, ToolsArray[intLop].SGNo);
                                        xBegin = subgraph[ToolsArray[intLop].SGNo].PlotArea.Left;
                                        xNext = subgraph[ToolsArray[intLop].SGNo].PlotArea.Right;
                                        yBelow = ValueToPixelY(ToolsArray[intLop].PointsT.Points2.YCo, ToolsArray[intLop].SGNo);

                                        if (ToolsArray[intLop].PointsT.Points1.YCo <= yMax && ToolsArray[intLop].PointsT.Points1.YCo >= yMin)
                                        {
                                            GraphC.DrawLine(ChartPen, xBegin, yBelow, xNext, yBelow);
                                            GraphC.DrawString(ToolsArray[intLop].PointsT.Points1.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, xBegin, yBelow + 10);

                                            GraphC.DrawString(toolNo.ToString(), Constants.Font_ForeGround, ChartPen.Brush, (float)xNext - 15, yBelow);
                                        }
                                    }
                                    break;

                                case TnewToolsValues.Buy_Zone:
                                case TnewToolsValues.Sell_Zone:
                                    {
                                        int yAbove, xBefore, yBelow, xNext, rightEdge;
                                        yAbove = ValueToPixelY(ToolsArray[intLop].PointsT.Points1.YCo, ToolsArray[intLop].SGNo);
                                        xBefore = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsT.Points1.XCo)));
                                        xNext = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsT.Points2.XCo)));
                                        yBelow = ValueToPixelY(ToolsArray[intLop].PointsT.Points2.YCo, ToolsArray[intLop].SGNo);
                                        rightEdge = subgraph[ToolsArray[intLop].SGNo].PlotArea.Right;

                                        GraphC.DrawLine(ChartPen, xBefore, yAbove, rightEdge, yAbove);
                                        GraphC.DrawLine(ChartPen, xNext, yBelow, rightEdge, yBelow);

                                        if (yAbove > yBelow)
                                        {
                                            GraphC.DrawString(ToolsArray[intLop].PointsT.Points1.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, (float)xBefore, (float)(yAbove + 5));
                                            GraphC.DrawString(ToolsArray[intLop].PointsT.Points2.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, (float)xNext, (float)(yBelow - 15));
                                        }
                                        else
                                        {
                                            GraphC.DrawString(ToolsArray[intLop].PointsT.Points1.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, (float)xBefore, (float)(yAbove - 15));
                                            GraphC.DrawString(ToolsArray[intLop].PointsT.Points2.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, (float)xNext, (float)(yBelow + 5));
                                        }
                                        GraphC.DrawString(toolNo.ToString(), Constants.Font_ForeGround, ChartPen.Brush, (float)xBefore - 15, (float)yAbove);

                                        PointF[] zone = { new PointF(rightEdge, yAbove), new PointF(xBefore, yAbove), new PointF(xNext, yBelow), new PointF(rightEdge, yBelow) };
                                        GraphC.FillPolygon(new SolidBrush(Color.FromArgb(Constants.Transparency, ChartPen.Color)), zone, FillMode.Winding);
                                    }
                                    break;

                                case TnewToolsValues.ShortPriority_arrow:
                                    {
                                        int yAbove, xBefore;
                                        yAbove = ValueToPixelY(ToolsArray[intLop].PointsA.Points1.YCo, ToolsArray[intLop].SGNo);
                                        xBefore = GetBarXPosition(FindBarIndexByDate2(ToolsArray[intLop].PointsA.Points1.XCo));

                                        ChartPen = new Pen(Color.FromArgb((int)ToolsArray[intLop].PointsA.ColorR, (int)ToolsArray[intLop].PointsA.ColorG, (int)ToolsArray[intLop].PointsA.ColorB), 2);

                                        GraphC.DrawLine(ChartPen, xBefore, yAbove, xBefore - 5, yAbove + 5);
                                        GraphC.DrawLine(ChartPen, xBefore, yAbove, xBefore + 5, yAbove + 5);

                                        GraphC.DrawLine(ChartPen, xBefore, yAbove + 10, xBefore, yAbove);
                                    }
                                    break;
                                case TnewToolsValues.LongPriority_Arrow:
                                    {
                                        int yAbove, xBefore;
                                        yAbove = ValueToPixelY(ToolsArray[intLop].PointsA.Points1.YCo, ToolsArray[intLop].SGNo);
                                        xBefore = GetBarXPosition(FindBarIndexByDate2(ToolsArray[intLop].PointsA.Points1.XCo));

                                        ChartPen = new Pen(Color.FromArgb((int)ToolsArray[intLop].PointsA.ColorR, (int)ToolsArray[intLop].PointsA.ColorG, (int)ToolsArray[intLop].PointsA.ColorB), 2);

                                        GraphC.DrawLine(ChartPen, xBefore, yAbove, xBefore - 5, yAbove - 5);
                                        GraphC.DrawLine(ChartPen, xBefore, yAbove, xBefore + 5, yAbove - 5);

                                        GraphC.DrawLine(ChartPen, xBefore, yAbove - 10, xBefore, yAbove);
                                    }
                                    break;
                                case TnewToolsValues.Rectangle:
                                    {
                                        int yAbove, xBefore, yBelow, xNext;
                                        yAbove = ValueToPixelY(ToolsArray[intLop].PointsRect.Points1.YCo, ToolsArray[intLop].SGNo);
                                        xBefore = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsRect.Points1.XCo)));
                                        yBelow = ValueToPixelY(ToolsArray[intLop].PointsRect.Points2.YCo, ToolsArray[intLop].SGNo);
                                        xNext = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsRect.Points2.XCo)));

                                        GraphC.DrawString(toolNo.ToString(), Constants.Font_ForeGround, ChartPen.Brush, (float)xBefore - 15, (float)yAbove - 03);



                                        Brush bl = new SolidBrush(Color.FromArgb(Constants.Transparency, ChartPen.Color));

                                        Rectangle rect = new Rectangle(Math.Min(xBefore, xNext),
                                                            Math.Min(yAbove, yBelow),
                                                            Math.Abs(xNext - xBefore),
                                                            Math.Abs(yBelow - yAbove));

                                        GraphC.FillRectangle(bl, rect);
                                        GraphC.DrawRectangle(ChartPen, rect);
                                    }
                                    break;

                                case TnewToolsValues.Speed_Lines:
                                    {
                                        int yAbove, xBefore, yBelow, xNext;
                                        yAbove = ValueToPixelY(ToolsArray[intLop].PointsT.Points1.YCo, ToolsArray[intLop].SGNo);
                                        yBelow = ValueToPixelY(ToolsArray[intLop].PointsT.Points2.YCo, ToolsArray[intLop].SGNo);
                                        xBefore = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].GannFan.Points1.XCo)));
                                        xNext = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].GannFan.Points2.XCo)));

                                        if (xBefore == xNext && yAbove == yBelow)
                                            break;

                                        if (ToolsArray[intLop].GannFan.Points1.XCo < ToolsArray[intLop].GannFan.Points2.XCo)
                                        {
                                            DrawSegment(xBefore, yAbove, xNext, yBelow, LastVisibleRecord, GraphC, ToolsArray[intLop].SGNo, ChartPen, true);
                                        }
                                        else
                                        {
                                            DrawSegment(xNext, yBelow, xBefore, yAbove, 0, GraphC, ToolsArray[intLop].SGNo, ChartPen, false);
                                        }

                                        float diff, per;
                                        diff = (ToolsArray[intLop].PointsT.Points1.YCo - ToolsArray[intLop].PointsT.Points2.YCo);
                                        per = (ToolsArray[intLop].PointsT.Points2.YCo + (diff * 0.333f));
                                        yBelow = ValueToPixelY(per, ToolsArray[intLop].SGNo);

                                        if (ToolsArray[intLop].GannFan.Points1.XCo < ToolsArray[intLop].GannFan.Points2.XCo)
                                        {
                                            DrawSegment(xBefore, yAbove, xNext, yBelow, LastVisibleRecord, GraphC, ToolsArray[intLop].SGNo, ChartPen, true);
                                        }
                                        else
                                        {
                                            DrawSegment(xNext, yBelow, xBefore, yAbove, 0, GraphC, ToolsArray[intLop].SGNo, ChartPen, false);
                                        }

                                        diff = (ToolsArray[intLop].PointsT.Points1.YCo - ToolsArray[intLop].PointsT.Points2.YCo);
                                        per = (ToolsArray[intLop].PointsT.Points2.YCo + (diff * 0.5f));
                                        yBelow = ValueToPixelY(per, ToolsArray[intLop].SGNo);

                                        if (ToolsArray[intLop].GannFan.Points1.XCo < ToolsArray[intLop].GannFan.Points2.XCo)
                                        {
                                            DrawSegment(xBefore, yAbove, xNext, yBelow, LastVisibleRecord, GraphC, ToolsArray[intLop].SGNo, ChartPen, true);
                                        }
                                        else
                                        {
                                            DrawSegment(xNext, yBelow, xBefore, yAbove, 0, GraphC, ToolsArray[intLop].SGNo, ChartPen, false);
                                        }
                                        diff = (ToolsArray[intLop].PointsT.Points1.YCo - ToolsArray[intLop].PointsT.Points2.YCo);
                                        per = (ToolsArray[intLop].PointsT.Points2.YCo + (diff * 0.667f));
                                        yBelow = ValueToPixelY(per, ToolsArray[intLop].SGNo);

                                        if (ToolsArray[intLop].GannFan.Points1.XCo < ToolsArray[intLop].GannFan.Points2.XCo)
                                        {
                                            DrawSegment(xBefore, yAbove, xNext, yBelow, LastVisibleRecord, GraphC, ToolsArray[intLop].SGNo, ChartPen, true);
                                        }
                                        else
                                        {
                                            DrawSegment(xNext, yBelow, xBefore, yAbove, 0, GraphC, ToolsArray[intLop].SGNo, ChartPen, false);
                                        }

                                        GraphC.DrawString(toolNo.ToString(), Constants.Font_ForeGround, ChartPen.Brush, (float)xBefore, yAbove + 03);
                                    }
                                    break;

                                case TnewToolsValues.Circle:
                                    {
                                        int y, x;
                                        y = ValueToPixelY(ToolsArray[intLop].PointsRect.Points1.YCo, ToolsArray[intLop].SGNo);
                                        x = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsRect.Points1.XCo)));
                                        int yBelow, xNext;

                                        yBelow = ValueToPixelY(ToolsArray[intLop].PointsRect.Points2.YCo, ToolsArray[intLop].SGNo);
                                        xNext = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsRect.Points2.XCo)));
                                        GraphC.DrawString(toolNo.ToString(), Constants.Font_ForeGround, ChartPen.Brush, (float)x, (float)y - 03);



                                        SolidBrush gg = new SolidBrush(Color.FromArgb(Constants.Transparency, ChartPen.Color));
                                        int width, height = 0;

                                        width = xNext - x;

                                        if (y > yBelow)
                                        {
                                            height = y - yBelow;
                                            GraphC.FillEllipse(gg, new Rectangle(x,
                                                                        yBelow,
                                                                        width,
                                                                        height));
                                            GraphC.DrawEllipse(ChartPen, new Rectangle(x,
                                                                       yBelow,
                                                                       width,
                                                                       height));
                                        }
                                        else
                                        {
                                            height = yBelow - y;
                                            GraphC.FillEllipse(gg, new Rectangle(x,
                                                                      y,
                                                                      width,
                                                                      height));

                                            GraphC.DrawEllipse(ChartPen, new Rectangle(x,
                                                                       y,
                                                                       width,
                                                                       height));
                                        }
                                    }
                                    break;

                                case TnewToolsValues.Arrow_Line:
                                    {
                                        int yAbove, xBefore, yBelow, xNext;
                                        yAbove = ValueToPixelY(ToolsArray[intLop].PointsT.Points1.YCo, ToolsArray[intLop].SGNo);
                                        xBefore = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsT.Points1.XCo)));

                                        yBelow = ValueToPixelY(ToolsArray[intLop].PointsT.Points2.YCo, ToolsArray[intLop].SGNo);
                                        xNext = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsT.Points2.XCo)));
                                        AdjustableArrowCap myArrow = new AdjustableArrowCap(5, 8, true);
                                        ChartPen.CustomEndCap = myArrow;
                                        GraphC.DrawLine(ChartPen, xBefore, yAbove, xNext, yBelow);
                                        GraphC.DrawString(toolNo.ToString(), Constants.Font_ForeGround, ChartPen.Brush, (float)xBefore, yAbove + 03);
                                        ChartPen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
                                    }
                                    break;

                                case TnewToolsValues.Vertical_Line:
                                    {
                                        int yAbove, xBefore, yBelow;

                                        yAbove = subgraph[ToolsArray[intLop].SGNo].PlotArea.Top;
                                        yBelow = subgraph[ToolsArray[intLop].SGNo].PlotArea.Bottom;

                                        if (ToolsArray[intLop].PointsT.Points1.XCo <= 0)
                                            break;

                                        xBefore = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].PointsT.Points1.XCo)));
                                        GraphC.DrawLine(ChartPen, xBefore, yAbove, xBefore, yBelow);
                                        GraphC.DrawString(IntellectExtensions.ToDateTime(ToolsArray[intLop].PointsT.Points1.XCo).ToString("HH.mm"), Constants.Font_ForeGround, ChartPen.Brush, (float)xBefore + 15, yAbove + 10);
                                        GraphC.DrawString(toolNo.ToString(), Constants.Font_ForeGround, ChartPen.Brush, (float)xBefore - 15, yAbove);
                                    }
                                    break;

                                case TnewToolsValues.Risk_Rew_Long:
                                case TnewToolsValues.Risk_Rew_Short:
                                    {
                                        PointF p = new PointF(), p1 = new PointF(), p2 = new PointF(), p3 = new PointF(), p4 = new PointF(), p5 = new PointF();

                                        SolidBrush txtBrush = new SolidBrush(Constants.Frgrnd);

                                        p.X = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].Risk_Reward_Tool.Points1.XCo)));
                                        p.Y = ValueToPixelY(ToolsArray[intLop].Risk_Reward_Tool.Points1.YCo, ToolsArray[intLop].SGNo);

                                        p1.X = subgraph[ToolsArray[intLop].SGNo].PlotArea.Right;
                                        p1.Y = ValueToPixelY(ToolsArray[intLop].Risk_Reward_Tool.Points2.YCo, ToolsArray[intLop].SGNo);

                                        GraphC.DrawLine(ChartPen, p, p1);

                                        GraphC.DrawString(toolNo.ToString(), Constants.Font_ForeGround, txtBrush, p.X, p.Y - 15f);

                                        GraphC.DrawString(ToolsArray[intLop].Risk_Reward_Tool.Points1.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, txtBrush, p1.X - GraphC.MeasureString(ToolsArray[intLop].Risk_Reward_Tool.Points1.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround).Width, p.Y - 15f);


                                        p2.X = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].Risk_Reward_Tool.Points3.XCo)));
                                        p2.Y = ValueToPixelY(ToolsArray[intLop].Risk_Reward_Tool.Points3.YCo, ToolsArray[intLop].SGNo);

                                        p3.X = subgraph[ToolsArray[intLop].SGNo].PlotArea.Right;
                                        p3.Y = ValueToPixelY(ToolsArray[intLop].Risk_Reward_Tool.Points4.YCo, ToolsArray[intLop].SGNo);

                                        GraphC.DrawLine(ChartPen, p2, p3);


                                        PointF[] points = { p2, p3, p1, p };

                                        GraphC.FillPolygon(PenBrushSettings.SetBrush(Color.FromArgb(Constants.Transparency, Constants.UpColor)), points);


                                        float result;
                                        float per;

                                        if (ToolsArray[intLop].Risk_Reward_Tool.Points1.YCo > ToolsArray[intLop].Risk_Reward_Tool.Points3.YCo)
                                            result = ToolsArray[intLop].Risk_Reward_Tool.Points1.YCo - ToolsArray[intLop].Risk_Reward_Tool.Points3.YCo;
                                        else
                                            result = ToolsArray[intLop].Risk_Reward_Tool.Points3.YCo - ToolsArray[intLop].Risk_Reward_Tool.Points1.YCo;

                                        per = ((result / ToolsArray[intLop].Risk_Reward_Tool.Points1.YCo) * 100);

                                        if (ToolsArray[intLop].Risk_Reward_Tool.Points1.YCo > ToolsArray[intLop].Risk_Reward_Tool.Points5.YCo)
                                        {
                                            GraphC.DrawString(ToolsArray[intLop].Risk_Reward_Tool.Points3.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, txtBrush, p3.X - GraphC.MeasureString(ToolsArray[intLop].Risk_Reward_Tool.Points3.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround).Width, p2.Y - 15f);
                                            GraphC.DrawString("Entry Risk Reward :" + result.ToString(exchangeData[FExchPos].Precision) + " / " + per.ToString(exchangeData[FExchPos].Precision) + " %)", Constants.Font_ForeGround, txtBrush, p2.X, p2.Y - 15f);
                                        }
                                        else
                                        {
                                            GraphC.DrawString(ToolsArray[intLop].Risk_Reward_Tool.Points3.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, txtBrush, p3.X - GraphC.MeasureString(ToolsArray[intLop].Risk_Reward_Tool.Points3.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround).Width, p2.Y);
                                            GraphC.DrawString("Entry Risk Reward :" + result.ToString(exchangeData[FExchPos].Precision) + " / " + per.ToString(exchangeData[FExchPos].Precision) + " %)" + result.ToString(), Constants.Font_ForeGround, txtBrush, p2.X, p2.Y);
                                        }

                                        p4.X = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[intLop].Risk_Reward_Tool.Points5.XCo)));
                                        p4.Y = ValueToPixelY(ToolsArray[intLop].Risk_Reward_Tool.Points5.YCo, ToolsArray[intLop].SGNo);

                                        p5.X = subgraph[ToolsArray[intLop].SGNo].PlotArea.Right;
                                        p5.Y = ValueToPixelY(ToolsArray[intLop].Risk_Reward_Tool.Points6.YCo, ToolsArray[intLop].SGNo);

                                        GraphC.DrawLine(ChartPen, p4, p5);

                                        points = new PointF[] { p4, p5, p1, p };

                                        GraphC.FillPolygon(PenBrushSettings.SetBrush(Color.FromArgb(Constants.Transparency, Constants.DownColor)), points);

                                        if (ToolsArray[intLop].Risk_Reward_Tool.Points1.YCo > ToolsArray[intLop].Risk_Reward_Tool.Points5.YCo)
                                            result = ToolsArray[intLop].Risk_Reward_Tool.Points1.YCo - ToolsArray[intLop].Risk_Reward_Tool.Points5.YCo;
                                        else
                                            result = ToolsArray[intLop].Risk_Reward_Tool.Points5.YCo - ToolsArray[intLop].Risk_Reward_Tool.Points1.YCo;

                                        per = ((result / ToolsArray[intLop].Risk_Reward_Tool.Points1.YCo) * 100);

                                        if (ToolsArray[intLop].Risk_Reward_Tool.Points1.YCo < ToolsArray[intLop].Risk_Reward_Tool.Points5.YCo)
                                        {
                                            GraphC.DrawString(ToolsArray[intLop].Risk_Reward_Tool.Points5.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, txtBrush, p5.X - GraphC.MeasureString(ToolsArray[intLop].Risk_Reward_Tool.Points5.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround).Width, p4.Y - 15f);
                                            GraphC.DrawString("Stoploss Risk Reward :" + result.ToString(exchangeData[FExchPos].Precision) + " / " + per.ToString(exchangeData[FExchPos].Precision) + " %)" + result.ToString(), Constants.Font_ForeGround, txtBrush, p4.X, p4.Y - 15f);
                                        }
                                        else
                                        {
                                            GraphC.DrawString(ToolsArray[intLop].Risk_Reward_Tool.Points5.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, txtBrush, p5.X - GraphC.MeasureString(ToolsArray[intLop].Risk_Reward_Tool.Points5.YCo.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround).Width, p4.Y);
                                            GraphC.DrawString("Stoploss Risk Reward :" + result.ToString(exchangeData[FExchPos].Precision) + " / " + per.ToString(exchangeData[FExchPos].Precision) + " %)" + result.ToString(), Constants.Font_ForeGround, txtBrush, p4.X, p4.Y);
                                        }

                                        Point mid = new Point((int)(p1.X - p.X) / 2, (int)(p1.Y - p.Y) / 2);
                                        Point pt = new Point((int)(p.X + mid.X) - 20, (int)(p.Y + mid.Y));
                                        float reward = 0;

                                        if (ToolsArray[intLop].ToolId == (int)TnewToolsValues.Risk_Rew_Long)
                                            reward = (p2.Y - p.Y) / (p.Y - p4.Y);
                                        if (ToolsArray[intLop].ToolId == (int)TnewToolsValues.Risk_Rew_Short)
                                            reward = (p.Y - p2.Y) / (p4.Y - p.Y);

                                        GraphC.DrawString("Reward Risk :" + reward.ToString(exchangeData[FExchPos].Precision) + " 1", Constants.Font_ForeGround, txtBrush, pt.X, pt.Y);

                                        GraphC.DrawString(toolNo.ToString(), Constants.Font_ForeGround, txtBrush, p.X - 15f, p.Y + 03f);
                                    }
                                    break;
                            }
                            toolNo++;
                        }
                    }
                }



                try
                {
                    if (!IsMouseDown && activeLine != null && moveInfo != null)
                    {
                        int EditGraphLine = -1;
                        for (int intLop = 0; intLop < Lines.Count; intLop++)
                        {
                            if (Lines[intLop].ToolNum == activeLine.ToolNum && Lines[intLop].Remarks == activeLine.Remarks && Lines[intLop].ToolArrLocation == activeLine.ToolArrLocation)
                            {
                                EditGraphLine = intLop;
                                break;
                            }
                        }

                        tl = (TnewToolsValues)ToolsArray[activeLine.ToolArrLocation].ToolId;
                        switch (tl)
                        {
                            case TnewToolsValues.Horizontal_Line:
                                ToolsArray[activeLine.ToolArrLocation].PointsT.Points1.YCo = PixelToPrice(Lines[EditGraphLine].StartPoint.Y, ToolsArray[activeLine.ToolArrLocation].SGNo);
                                ToolsArray[activeLine.ToolArrLocation].PointsT.Points2.YCo = PixelToPrice(Lines[EditGraphLine].EndPoint.Y, ToolsArray[activeLine.ToolArrLocation].SGNo);
                                break;

                            case TnewToolsValues.Vertical_Line:
                                ToolsArray[activeLine.ToolArrLocation].PointsT.Points1.XCo = GetBarTimeSeconds(OffsetToRecordIndex(Lines[EditGraphLine].StartPoint.X));
                                ToolsArray[activeLine.ToolArrLocation].PointsT.Points2.XCo = GetBarTimeSeconds(OffsetToRecordIndex(Lines[EditGraphLine].StartPoint.X));
                                break;

                            case TnewToolsValues.Normal_Line:
                            case TnewToolsValues.Trend_Line:
                            case TnewToolsValues.Arrow_Line:
                            case TnewToolsValues.Difference_Line:
                                if (Lines[EditGraphLine].StartPoint.X < 0f)
                                    Lines[EditGraphLine].StartPoint.X = 0;
                                else
                                    ToolsArray[activeLine.ToolArrLocation].PointsT.Points1.XCo = GetBarTimeSeconds(OffsetToRecordIndex(Lines[EditGraphLine].StartPoint.X));
                                ToolsArray[activeLine.ToolArrLocation].PointsT.Points2.XCo = GetBarTimeSeconds(OffsetToRecordIndex(Lines[EditGraphLine].EndPoint.X));
                                ToolsArray[activeLine.ToolArrLocation].PointsT.Points1.YCo = PixelToPrice(Lines[EditGraphLine].StartPoint.Y, ToolsArray[activeLine.ToolArrLocation].SGNo);
                                ToolsArray[activeLine.ToolArrLocation].PointsT.Points2.YCo = PixelToPrice(Lines[EditGraphLine].EndPoint.Y, ToolsArray[activeLine.ToolArrLocation].SGNo);
                                break;

                            case TnewToolsValues.Risk_Rew_Short:
                            case TnewToolsValues.Risk_Rew_Long:

                                if (Lines[EditGraphLine].Remarks == EnumRemarks.EntryBand)
                                {
                                    ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points1.XCo = GetBarTimeSeconds(OffsetToRecordIndex(Lines[EditGraphLine].StartPoint.X));
                                    ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points2.XCo = GetBarTimeSeconds(OffsetToRecordIndex(Lines[EditGraphLine].EndPoint.X));
                                    ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points1.YCo = PixelToPrice(Lines[EditGraphLine].StartPoint.Y, ToolsArray[activeLine.ToolArrLocation].SGNo);
                                    ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points2.YCo = PixelToPrice(Lines[EditGraphLine].EndPoint.Y, ToolsArray[activeLine.ToolArrLocation].SGNo);

                                    CalculateRiskRewardPoints((TnewToolsValues)ToolsArray[activeLine.ToolArrLocation].ToolId, ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points1, ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points2,
                                                    ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.TargetPercent,
                                                    ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.StopLossPercent,
                                                    out ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points3,
                                                    out ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points4,
                                                    out ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points5,
                                                    out ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points6);

                                }

                                if (ToolsArray[activeLine.ToolArrLocation].ToolId == (int)TnewToolsValues.Risk_Rew_Long)
                                {
                                    switch (Lines[EditGraphLine].Remarks)
                                    {
                                        case EnumRemarks.StopLossBand:
                                            if (PixelToPrice(Lines[EditGraphLine].StartPoint.Y, ToolsArray[activeLine.ToolArrLocation].SGNo) - ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points1.YCo < 1f)
                                            {
                                                ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.StopLossPercent = ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points1.YCo - PixelToPrice(Lines[EditGraphLine].StartPoint.Y, ToolsArray[activeLine.ToolArrLocation].SGNo);
                                                ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points5.YCo = PixelToPrice(Lines[EditGraphLine].StartPoint.Y, ToolsArray[activeLine.ToolArrLocation].SGNo);
                                                ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points6.YCo = PixelToPrice(Lines[EditGraphLine].EndPoint.Y, ToolsArray[activeLine.ToolArrLocation].SGNo);
                                            }
                                            break;
                                        case EnumRemarks.TargetBand:
                                            if (PixelToPrice(Lines[EditGraphLine].StartPoint.Y, ToolsArray[activeLine.ToolArrLocation].SGNo) - ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points1.YCo > 0f)
                                            {
                                                ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.TargetPercent = PixelToPrice(Lines[EditGraphLine].StartPoint.Y, ToolsArray[activeLine.ToolArrLocation].SGNo) - ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points1.YCo;
                                                ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points3.YCo = PixelToPrice(Lines[EditGraphLine].StartPoint.Y, ToolsArray[activeLine.ToolArrLocation].SGNo);
                                                ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points4.YCo = PixelToPrice(Lines[EditGraphLine].EndPoint.Y, ToolsArray[activeLine.ToolArrLocation].SGNo);
                                            }
                                            break;

                                    }
                                }
                                else if (ToolsArray[activeLine.ToolArrLocation].ToolId == (int)TnewToolsValues.Risk_Rew_Short)
                                {
                                    switch (Lines[EditGraphLine].Remarks)
                                    {
                                        case EnumRemarks.StopLossBand:
                                            if (PixelToPrice(Lines[EditGraphLine].StartPoint.Y, ToolsArray[activeLine.ToolArrLocation].SGNo) - ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points1.YCo > 1f)
                                            {
                                                ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.StopLossPercent = PixelToPrice(Lines[EditGraphLine].StartPoint.Y, ToolsArray[activeLine.ToolArrLocation].SGNo) - ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points1.YCo;
                                                ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points5.YCo = PixelToPrice(Lines[EditGraphLine].StartPoint.Y, ToolsArray[activeLine.ToolArrLocation].SGNo);
                                                ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points6.YCo = PixelToPrice(Lines[EditGraphLine].EndPoint.Y, ToolsArray[activeLine.ToolArrLocation].SGNo);
                                            }
                                            break;
                                        case EnumRemarks.TargetBand:
                                            if (PixelToPrice(Lines[EditGraphLine].StartPoint.Y, ToolsArray[activeLine.ToolArrLocation].SGNo) - ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points1.YCo < 1f)
                                            {
                                                ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.TargetPercent = ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points1.YCo - PixelToPrice(Lines[EditGraphLine].StartPoint.Y, ToolsArray[activeLine.ToolArrLocation].SGNo);
                                                ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points3.YCo = PixelToPrice(Lines[EditGraphLine].StartPoint.Y, ToolsArray[activeLine.ToolArrLocation].SGNo);
                                                ToolsArray[activeLine.ToolArrLocation].Risk_Reward_Tool.Points4.YCo = PixelToPrice(Lines[EditGraphLine].EndPoint.Y, ToolsArray[activeLine.ToolArrLocation].SGNo);
                                            }
                                            break;
                                    }
                                }
                                break;
                        }
                    }
                    else
                    {
                        int index = -1;

                        for (int intLop = 0; intLop < Lines.Count; intLop++)
                        {
                            Lines[intLop].ToolNum = ToolsArray[Lines[intLop].ToolArrLocation].ToolNo;
                        }

                        for (int intLop = 0; intLop < Lines.Count; intLop++)
                        {
                            for (int innerLoop = 0; innerLoop < ToolsArray.Length; innerLoop++)
                            {
                                if (ToolsArray[innerLoop].isVisible && ToolsArray[innerLoop].ScripCode == FCode && ToolsArray[innerLoop].ToolNo == Lines[intLop].ToolNum)
                                {
                                    index = innerLoop;
                                    break;
                                }
                            }

                            if (index >= 0)
                            {

                                int x, x1, y, y1;
                                x = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[index].PointsT.Points1.XCo)));
                                x1 = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[index].PointsT.Points2.XCo)));

                                Lines[intLop].StartPoint = new PointF(GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[index].PointsT.Points1.XCo))), ValueToPixelY(ToolsArray[index].PointsT.Points1.YCo, ToolsArray[index].SGNo));

                                TnewToolsValues tl1;

                                tl1 = (TnewToolsValues)ToolsArray[index].ToolId;

                                switch (tl1)
                                {
                                    case TnewToolsValues.Trend_Line:

                                        y = ValueToPixelY(ToolsArray[index].PointsT.Points1.YCo, ToolsArray[index].SGNo);
                                        x = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[index].PointsT.Points1.XCo)));
                                        y1 = ValueToPixelY(ToolsArray[index].PointsT.Points2.YCo, ToolsArray[index].SGNo);
                                        x1 = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[index].PointsT.Points2.XCo)));

                                        Lines[intLop].StartPoint = new PointF(x, ValueToPixelY(ToolsArray[index].PointsT.Points1.YCo, ToolsArray[index].SGNo));
                                        ComputeLineClipPoints(x, y, x1, y1, out PanOffset, out BarSpacing, out RowHeight, out ColumnWidth, ToolsArray[index].SGNo);

                                        Lines[intLop].TrendPoint = new PointF(PanOffset, BarSpacing);
                                        Lines[intLop].EndPoint = new PointF(RowHeight, ColumnWidth);
                                        break;

                                    case TnewToolsValues.Horizontal_Line:
                                        Lines[intLop].StartPoint = new PointF(subgraph[ToolsArray[index].SGNo].PlotArea.Left, ValueToPixelY(ToolsArray[index].PointsT.Points1.YCo, ToolsArray[index].SGNo));
                                        Lines[intLop].EndPoint = new PointF(subgraph[ToolsArray[index].SGNo].PlotArea.Right, ValueToPixelY(ToolsArray[index].PointsT.Points2.YCo, ToolsArray[index].SGNo));
                                        break;
                                    case TnewToolsValues.Vertical_Line:
                                        Lines[intLop].StartPoint = new PointF(x, subgraph[ToolsArray[index].SGNo].PlotArea.Top);
                                        Lines[intLop].EndPoint = new PointF(x, subgraph[ToolsArray[index].SGNo].PlotArea.Bottom);
                                        break;

                                    case TnewToolsValues.Normal_Line:
                                    case TnewToolsValues.Arrow_Line:
                                    case TnewToolsValues.Difference_Line:
                                        Lines[intLop].StartPoint = new PointF(x, ValueToPixelY(ToolsArray[index].PointsT.Points1.YCo, ToolsArray[index].SGNo));
                                        Lines[intLop].EndPoint = new PointF(x1, ValueToPixelY(ToolsArray[index].PointsT.Points2.YCo, ToolsArray[index].SGNo));
                                        break;

                                    case TnewToolsValues.Raff_Regression:
                                        x = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[index].PointsPExt.Points1.XCo)));
                                        x1 = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[index].PointsPExt.Points2.XCo)));
                                        Lines[intLop].StartPoint = new PointF(x, ValueToPixelY(ToolsArray[index].PointsPExt.Points1.YCo, ToolsArray[index].SGNo));
                                        Lines[intLop].EndPoint = new PointF(x1, ValueToPixelY(ToolsArray[index].PointsPExt.Points2.YCo, ToolsArray[index].SGNo));
                                        break;

                                    case TnewToolsValues.Fib_Retracement:
                                    case TnewToolsValues.Ret_Line:
                                        x = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[index].PointsR.Points1.XCo)));
                                        x1 = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[index].PointsR.Points2.XCo)));
                                        Lines[intLop].StartPoint = new PointF(x, ValueToPixelY(ToolsArray[index].PointsR.Points1.YCo, ToolsArray[index].SGNo));
                                        Lines[intLop].EndPoint = new PointF(x1, ValueToPixelY(ToolsArray[index].PointsR.Points2.YCo, ToolsArray[index].SGNo));
                                        break;

                                    case TnewToolsValues.Fib_Expansion:
                                        x = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[index].PointsAndPitch.Points1.XCo)));
                                        x1 = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[index].PointsAndPitch.Points2.XCo)));
                                        Lines[intLop].StartPoint = new PointF(x, ValueToPixelY(ToolsArray[index].PointsAndPitch.Points1.YCo, ToolsArray[index].SGNo));

                                        PanOffset = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[index].PointsAndPitch.Points2.XCo)));
                                        RowHeight = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[index].PointsAndPitch.Points3.XCo)));
                                        PanOffset = (PanOffset + RowHeight) / 2f;
                                        ScaleFactorY = ValueToPixelY(ToolsArray[index].PointsAndPitch.Points2.YCo, ToolsArray[index].SGNo);
                                        ZoomLevel = ValueToPixelY(ToolsArray[index].PointsAndPitch.Points3.YCo, ToolsArray[index].SGNo);
                                        BarSpacing = (ScaleFactorY + ZoomLevel) / 2f;

                                        ComputeRightEdgeIntercept(x, ValueToPixelY(ToolsArray[index].PointsAndPitch.Points1.YCo, ToolsArray[index].SGNo), PanOffset, BarSpacing, out ScaleFactorX, out ZoomLevel, ToolsArray[index].SGNo);
                                        Lines[intLop].EndPoint = new PointF(ScaleFactorX, ZoomLevel);
                                        break;

                                    case TnewToolsValues.Channel:
                                        x = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[index].Pointschannel.Points1.XCo)));
                                        x1 = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[index].Pointschannel.Points2.XCo)));
                                        Lines[intLop].StartPoint = new PointF(x, ValueToPixelY(ToolsArray[index].Pointschannel.Points1.YCo, ToolsArray[index].SGNo));
                                        ComputeRightEdgeIntercept(x, ValueToPixelY(ToolsArray[index].Pointschannel.Points1.YCo, ToolsArray[index].SGNo), x1, ValueToPixelY(ToolsArray[index].Pointschannel.Points2.YCo, ToolsArray[index].SGNo), out ScaleFactorX, out ZoomLevel, ToolsArray[index].SGNo);
                                        Lines[intLop].EndPoint = new PointF(ScaleFactorX, ZoomLevel);
                                        break;

                                    case TnewToolsValues.Gann_Fan:
                                    case TnewToolsValues.Speed_Lines:
                                        x = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[index].GannFan.Points1.XCo)));
                                        x1 = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[index].GannFan.Points2.XCo)));
                                        Lines[intLop].StartPoint = new PointF(x, ValueToPixelY(ToolsArray[index].GannFan.Points1.YCo, ToolsArray[index].SGNo));
                                        ComputeRightEdgeIntercept(x, ValueToPixelY(ToolsArray[index].GannFan.Points1.YCo, ToolsArray[index].SGNo), x1, ValueToPixelY(ToolsArray[index].GannFan.Points2.YCo, ToolsArray[index].SGNo), out ScaleFactorX, out ZoomLevel, ToolsArray[index].SGNo);
                                        Lines[intLop].EndPoint = new PointF(ScaleFactorX, ZoomLevel);
                                        break;

                                    case TnewToolsValues.Risk_Rew_Long:
                                    case TnewToolsValues.Risk_Rew_Short:

                                        PointF p = new PointF(), p1 = new PointF(), p2 = new PointF(), p3 = new PointF(), p4 = new PointF(), p5 = new PointF();

                                        if (Lines[intLop].Remarks == EnumRemarks.EntryBand)
                                        {
                                            p.X = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[index].Risk_Reward_Tool.Points1.XCo)));
                                            p.Y = ValueToPixelY(ToolsArray[index].Risk_Reward_Tool.Points1.YCo, ToolsArray[index].SGNo);

                                            p1.X = subgraph[ToolsArray[index].SGNo].PlotArea.Right;
                                            p1.Y = ValueToPixelY(ToolsArray[index].Risk_Reward_Tool.Points2.YCo, ToolsArray[index].SGNo);
                                            Lines[intLop].StartPoint = p;
                                            Lines[intLop].EndPoint = p1;

                                        }
                                        else if (Lines[intLop].Remarks == EnumRemarks.TargetBand)
                                        {

                                            p2.X = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[index].Risk_Reward_Tool.Points3.XCo)));
                                            p2.Y = ValueToPixelY(ToolsArray[index].Risk_Reward_Tool.Points3.YCo, ToolsArray[index].SGNo);

                                            p3.X = subgraph[ToolsArray[index].SGNo].PlotArea.Right;
                                            p3.Y = ValueToPixelY(ToolsArray[index].Risk_Reward_Tool.Points4.YCo, ToolsArray[index].SGNo);
                                            Lines[intLop].StartPoint = p2;
                                            Lines[intLop].EndPoint = p3;

                                        }
                                        else if (Lines[intLop].Remarks == EnumRemarks.StopLossBand)
                                        {

                                            p4.X = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[index].Risk_Reward_Tool.Points5.XCo)));
                                            p4.Y = ValueToPixelY(ToolsArray[index].Risk_Reward_Tool.Points5.YCo, ToolsArray[index].SGNo);

                                            p5.X = subgraph[ToolsArray[index].SGNo].PlotArea.Right;
                                            p5.Y = ValueToPixelY(ToolsArray[index].Risk_Reward_Tool.Points6.YCo, ToolsArray[index].SGNo);
                                            Lines[intLop].StartPoint = p4;
                                            Lines[intLop].EndPoint = p5;

                                        }
                                        break;

                                    case TnewToolsValues.Buy_Zone:
                                    case TnewToolsValues.Sell_Zone:
                                        x = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[index].PointsT.Points1.XCo)));
                                        Lines[intLop].StartPoint = new PointF(x, ValueToPixelY(ToolsArray[index].PointsT.Points1.YCo, ToolsArray[index].SGNo));
                                        Lines[intLop].EndPoint = new PointF(subgraph[ToolsArray[index].SGNo].PlotArea.Right, ValueToPixelY(ToolsArray[index].PointsT.Points1.YCo, ToolsArray[index].SGNo));
                                        break;

                                    case TnewToolsValues.Raff_First:
                                        x = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[index].PointsT.Points1.XCo)));
                                        Lines[intLop].StartPoint = new PointF(x, subgraph[ToolsArray[index].SGNo].PlotArea.Top);
                                        Lines[intLop].EndPoint = new PointF(x, subgraph[ToolsArray[index].SGNo].PlotArea.Bottom);
                                        break;
                                }
                            }
                        }

                        if (!IsPriceScaleAuto)
                        {
                            for (int ind = 0; ind < ToolsArray.Length; ind++)
                            {
                                if (ToolsArray[ind].isVisible && ToolsArray[ind].ScripCode == FCode)
                                {
                                    switch ((TnewToolsValues)ToolsArray[ind].ToolId)
                                    {
                                        case TnewToolsValues.Buy_Zone:
                                        case TnewToolsValues.Sell_Zone:
                                            if (IsPointInPlot(mouseLocation.X, mouseLocation.Y, ToolsArray[ind].SGNo))
                                            {
                                                if (PointInPlotArea(mouseLocation.X, mouseLocation.Y, GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[ind].PointsT.Points1.XCo))), subgraph[ToolsArray[ind].SGNo].PlotArea.Right, ValueToPixelY(ToolsArray[ind].PointsT.Points1.YCo, ToolsArray[ind].SGNo), ValueToPixelY(ToolsArray[ind].PointsT.Points2.YCo, ToolsArray[ind].SGNo)) || PointInPlotArea(mouseLocation.X, mouseLocation.Y, GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[ind].PointsT.Points1.XCo))), subgraph[ToolsArray[ind].SGNo].PlotArea.Right, ValueToPixelY(ToolsArray[ind].PointsT.Points2.YCo, ToolsArray[ind].SGNo), ValueToPixelY(ToolsArray[ind].PointsT.Points1.YCo, ToolsArray[ind].SGNo)))
                                                {
                                                    activeLine = new GraphLine(0, 0, 0, 0, ToolsArray[ind].ToolNo, ToolsArray[ind].ToolId, ind, EnumRemarks.Others);
                                                    this.Cursor = Cursors.SizeAll;
                                                }
                                            }
                                            break;
                                        case TnewToolsValues.Rectangle:
                                        case TnewToolsValues.Circle:
                                            if (IsPointInPlot(mouseLocation.X, mouseLocation.Y, ToolsArray[ind].SGNo))
                                            {
                                                if (PointInPlotArea(mouseLocation.X, mouseLocation.Y, GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[ind].PointsRect.Points1.XCo))), GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[ind].PointsRect.Points2.XCo))), ValueToPixelY(ToolsArray[ind].PointsRect.Points1.YCo, ToolsArray[ind].SGNo), ValueToPixelY(ToolsArray[ind].PointsRect.Points2.YCo, ToolsArray[ind].SGNo)) ||

                                                    PointInPlotArea(mouseLocation.X, mouseLocation.Y, GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[ind].PointsRect.Points1.XCo))), GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[ind].PointsRect.Points2.XCo))), ValueToPixelY(ToolsArray[ind].PointsRect.Points2.YCo, ToolsArray[ind].SGNo), ValueToPixelY(ToolsArray[ind].PointsRect.Points1.YCo, ToolsArray[ind].SGNo)) ||

                                                    PointInPlotArea(mouseLocation.X, mouseLocation.Y, GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[ind].PointsRect.Points2.XCo))), GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[ind].PointsRect.Points1.XCo))), ValueToPixelY(ToolsArray[ind].PointsRect.Points2.YCo, ToolsArray[ind].SGNo), ValueToPixelY(ToolsArray[ind].PointsRect.Points1.YCo, ToolsArray[ind].SGNo)) ||

                                                    PointInPlotArea(mouseLocation.X, mouseLocation.Y, GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[ind].PointsRect.Points2.XCo))), GetBarXPosition(FindBarIndexByDate2(ToOADateKey(ToolsArray[ind].PointsRect.Points1.XCo))), ValueToPixelY(ToolsArray[ind].PointsRect.Points1.YCo, ToolsArray[ind].SGNo), ValueToPixelY(ToolsArray[ind].PointsRect.Points2.YCo, ToolsArray[ind].SGNo)))
                                                {
                                                    activeLine = new GraphLine(0, 0, 0, 0, ToolsArray[ind].ToolNo, ToolsArray[ind].ToolId, ind, EnumRemarks.Others);
                                                    this.Cursor = Cursors.SizeAll;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }


            if (IsRedrawNeeded)
            {
                int rc, cr;
                rc = MouseUpLocation.X - MouseDownLocation.X;

                if (MouseDownLocation.Y > MouseUpLocation.Y)
                {
                    cr = MouseDownLocation.Y - MouseUpLocation.Y;
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.SelectionBox);
                    GraphC.FillRectangle(ChartPen.Brush, new Rectangle(MouseDownLocation.X, MouseUpLocation.Y, rc, cr));
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.SelectionBox_Border);
                    GraphC.DrawRectangle(ChartPen, new Rectangle(MouseDownLocation.X, MouseUpLocation.Y, rc, cr));
                }
                else
                {
                    cr = MouseUpLocation.Y - MouseDownLocation.Y;
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.SelectionBox);
                    GraphC.FillRectangle(ChartPen.Brush, new Rectangle(MouseDownLocation.X, MouseDownLocation.Y, rc, cr));
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.SelectionBox_Border);
                    GraphC.DrawRectangle(ChartPen, new Rectangle(MouseDownLocation.X, MouseDownLocation.Y, rc, cr));
                }
            }
        }
    }
}
