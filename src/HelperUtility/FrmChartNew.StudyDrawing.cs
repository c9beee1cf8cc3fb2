/*
 * Draws the indicator outputs held in Studies and StudyArrRec onto the chart's subgraphs, and
 * shows a hover tooltip naming the study output under the crosshair. DrawStudies handles every
 * assigned, visible study except ColoredVolumeChart ones. It picks a renderer for each output
 * series, first by the study's OutputType and, for types with no case there, by the series'
 * ChartType string. DrawSpecialStudies handles the ColoredVolumeChart studies through
 * DrawCrossoverStudy or DrawTradeMarkers. These read the visible window
 * FirstVisibleRecord..LastVisibleRecord and restyle the shared ChartPen. Both draw methods return
 * at once when CalledFrmTradeGuide is set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;



using System.Drawing.Drawing2D;
using System.Windows.Forms.DataVisualization.Charting;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
    internal partial class FrmChartNew : DockContent
    {
        /// <summary>
        /// Finds the subgraph and record under the crosshair, then shows the description of the
        /// first study output whose value lies within 5 pixels of the crosshair height. AnchorPoint
        /// and IsResizing carry state between calls.
        /// </summary>
        private void ShowStudyTooltip()
        {
            int i;
            int RecNo = -1;
            bool Done = false;
            // TooltipText holds the crosshair position and TooltipTextZero the pixel position of a
            // candidate series value; only their Y values are compared.
            PointF TooltipText;
            TooltipText = new PointF();
            PointF TooltipTextZero;
            TooltipTextZero = new PointF();
            bool CustomStrategy = false;
            // With no studies at all nothing happens, and any tooltip already shown stays up.
            if ((Studies.Length != 0))
            {
                // The tooltip is hidden only when the crosshair has moved on both axes since the
                // last anchor, so a purely horizontal or vertical move keeps it.
                if ((AnchorPoint.X != CrosshairPoint.X) && (AnchorPoint.Y != CrosshairPoint.Y))
                {
                    HoverToolTip.Hide(this);
                }
                int SGNo = -1;
                StudyDefFixed FStudy;
                // The first visible subgraph containing the crosshair wins. If none does, SGNo
                // stays -1, RecNo stays -1 and the study loop below matches nothing.
                for (i = 0; (i <= SGCnt - 1); i += 1)
                {
                    if ((subgraph[i].isVisible) && (IsPointInPlot(CrosshairPoint.X, CrosshairPoint.Y, i)))
                    {
                        SGNo = i;
                        break;
                    }
                }

                if ((SGNo != -1) && (DataArray.Length != 0))
                {
                    Math.Round(PixelToPrice(CrosshairPoint.Y, SGNo), 2);
                    // RecNo is the record under the crosshair column and is used directly to index
                    // every series' Data array below.
                    RecNo = OffsetToRecordIndex(CrosshairPoint.X);
                    TooltipText.X = CrosshairPoint.X;
                    TooltipText.Y = CrosshairPoint.Y;
                    // Storing the crosshair as the anchor makes the next call's hide test compare
                    // against this position.
                    AnchorPoint = CrosshairPoint;
                }

                // Study slots 0 and 1 are skipped here, as they are in DrawStudies and
                // DrawSpecialStudies.
                for (i = 2; (i <= Studies.Length - 1); i += 1)
                {
                    if (((Studies[i].isAssigned)) && Studies[i].isVisible)
                    {
                        // Once a tooltip has been shown this method sets IsResizing to true, so no
                        // further tooltip is matched until that flag is cleared again.
                        if ((IsResizing == false) && (RecNo != -1))
                        {
                            if ((Studies[i].SGNo == SGNo))
                            {
                                // A study counts as a custom strategy when its UID equals the
                                // StdId of its own definition. Each of its outputs is then
                                // labelled with the OutDesc entry at that series' index.
                                FStudy = FStudyDefinition[Studies[i].UID];
                                CustomStrategy = false;
                                if ((Studies[i].UID == (int)FStudy.StdId))
                                {
                                    CustomStrategy = true;
                                }

                                // Every series from 0 to EndPos-1 is tested; series whose Data is
                                // null are skipped.
                                for (int XVal = 0; (XVal <= StudyArrRec[i].EndPos - 1); XVal += 1)
                                {
                                    if (!(StudyArrRec[i].StudyArr2[XVal].Data == null))
                                    {
                                        // Reading Data[RecNo] assumes each series is at least as
                                        // long as the record array that OffsetToRecordIndex maps
                                        // into.
                                        float XValValue = StudyArrRec[i].StudyArr2[XVal].Data[RecNo];
                                        TooltipTextZero.X = CrosshairPoint.X;
                                        TooltipTextZero.Y = ValueToPixelY(XValValue, SGNo);
                                        // This is the hit test: a vertical distance of at most 5
                                        // pixels. With the crosshair at Y=200, a value drawn at
                                        // Y=203 matches, but one at Y=206 does not.
                                        if ((System.Math.Abs(TooltipTextZero.Y - TooltipText.Y) >= 0) && (System.Math.Abs(TooltipTextZero.Y - TooltipText.Y) <= 5))
                                        {
                                            string MouseSNRText;
                                            if (!CustomStrategy)
                                            {
                                                MouseSNRText = MakeStudyDesc(i);
                                            }
                                            else
                                            {
                                                // For a custom strategy with a match on series 1,
                                                // the text becomes the study description, then " -
                                                // ", then OutDesc[1].
                                                MouseSNRText = MakeStudyDesc(i) + " - " + FStudy.OutDesc[XVal];
                                            }

                                            if (IsResizing == false)
                                            {
                                                HoverToolTip.Show(MouseSNRText, this, mouseLocation.X, mouseLocation.Y);
                                            }
                                            // After a match, the series loop breaks and Done
                                            // breaks the study loop. The lowest-numbered matching
                                            // study and its first matching series therefore win.
                                            IsResizing = true;
                                            Done = true;
                                            break;
                                        }
                                    }
                                }

                                if ((Done))
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws every assigned, visible study from slot 2 upward, in slot order, so later studies
        /// paint over earlier ones on a shared subgraph.
        /// </summary>
        private void DrawStudies(Graphics a)
        {
            for (int i = 2; i < this.Studies.Length; i++)
            {
                // ColoredVolumeChart studies are left to DrawSpecialStudies.
                if ((this.Studies[i].OutputType != (byte)chartTypes1.ColoredVolumeChart) && ((Studies[i].isAssigned)) && Studies[i].isVisible)
                {
                    // Returning here skips all remaining studies, not only the current one.
                    if (CalledFrmTradeGuide)
                    {
                        return;
                    }

                    // The overbought and oversold levels are drawn on the study's own subgraph
                    // before any of its series, so the series paint on top of them.
                    if (Studies[i].ShowOBOS)
                    {
                        DrawZeroLineWithFill(a, this.Studies[i].SGNo, this.Studies[i].OversoldLevel, Constants.clr_OSBorderColor);
                        DrawZeroLineWithFill(a, this.Studies[i].SGNo, this.Studies[i].OverboughtLevel, Constants.clr_OBBorderColor);
                        DrawZeroLineWithFill(a, this.Studies[i].SGNo, this.Studies[i].OversoldLevel, Constants.clr_OSBorderColor);
                        DrawZeroLineWithFill(a, this.Studies[i].SGNo, this.Studies[i].OverboughtLevel, Constants.clr_OBBorderColor);
                        if (this.Studies[i].Stoch.ExtraLevels == true)
                        {
                            // The extra stochastic levels are cast to int, so any fractional part
                            // of OS2 or OB2 is dropped before drawing.
                            this.DrawZeroLineWithFill(a, this.Studies[i].SGNo, (int)this.Studies[i].Stoch.OS2, Constants.clr_OSBorderColor);
                            this.DrawZeroLineWithFill(a, this.Studies[i].SGNo, (int)this.Studies[i].Stoch.OB2, Constants.clr_OBBorderColor);
                        }
                    }

                    if ((StudyArrRec[i].ShowChartLabels))
                    {
                        // Axis labels are built from series 0 only.
                        IChartAxis(a, StudyArrRec[i].StudyArr2[0].Data, this.Studies[i].SGNo);
                    }

                    for (int XVal = 0; XVal < StudyArrRec[i].EndPos; XVal += 1)
                    {
                        // The zero line is drawn for each flagged series before its null check, so
                        // a study with several flagged series draws it several times.
                        if (StudyArrRec[i].StudyArr2[XVal].IsZeroLine)
                        {
                            DrawZeroLine(a, this.Studies[i].SGNo, 0f);
                        }

                        if (!(StudyArrRec[i].StudyArr2[XVal].Data == null))
                        {
                            // Every case that draws ends with continue, which skips the ChartType
                            // string switch below. Only output types with no case here reach that
                            // switch.
                            switch ((chartTypes1)this.Studies[i].OutputType)
                            {
                                case chartTypes1.Line:
                                case chartTypes1.Tick:
                                case chartTypes1.StepLine:
                                case chartTypes1.Bar:
                                    {
                                        // Only this group passes the OutputType itself as the
                                        // selector; the other cases pass fixed selectors 1 to 4 to
                                        // the copying variant.
                                        float[] parr = SelectSourceSeries(this.Studies[i].OutputType);
                                        NormalChart(a, i, XVal, parr, this.Studies[i].SGNo, StudyArrRec[i].StudyArr2[XVal].UpColor);
                                        continue;
                                    }

                                case chartTypes1.CandleStick:
                                    {
                                        float[] parr = SelectSourceSeriesCopy(1);
                                        CandleStick(a, i, XVal, parr, this.Studies[i].SGNo, StudyArrRec[i].StudyArr2[XVal].UpColor);
                                        continue;
                                    }

                                case chartTypes1.BarCandles:
                                    {
                                        float[] parr = SelectSourceSeriesCopy(2);
                                        DrawBarStyleChart(a, i, XVal, parr, this.Studies[i].SGNo, StudyArrRec[i].StudyArr2[XVal].UpColor);
                                        continue;
                                    }

                                case chartTypes1.BarLine:
                                    {
                                        float[] parr = SelectSourceSeriesCopy(3);
                                        DrawBarStyleChart(a, i, XVal, parr, this.Studies[i].SGNo, StudyArrRec[i].StudyArr2[XVal].UpColor);
                                        continue;
                                    }

                                case chartTypes1.BarStepLine:
                                    {
                                        float[] parr = SelectSourceSeriesCopy(4);
                                        DrawBarStyleChart(a, i, XVal, parr, this.Studies[i].SGNo, StudyArrRec[i].StudyArr2[XVal].UpColor);
                                        continue;
                                    }

                                case chartTypes1.BarClose:
                                    {
                                        // A non-zero Reserved2 replaces the default split below
                                        // with one of these fixed variants.
                                        if (Studies[i].Reserved2 != 0)
                                        {
                                            switch (Studies[i].Reserved2)
                                            {
                                                case 1:
                                                    {
                                                        float[] parr = SelectSourceSeriesCopy(2);
                                                        BarCloseChart(a, i, XVal, parr, this.Studies[i].SGNo, StudyArrRec[i].StudyArr2[XVal].UpColor);
                                                        continue;
                                                    }

                                                case 2:
                                                    {
                                                        float[] parr = SelectSourceSeriesCopy(1);
                                                        NormalBarChart(a, i, XVal, parr, this.Studies[i].SGNo, StudyArrRec[i].StudyArr2[XVal].DownColor);
                                                        continue;
                                                    }

                                                // Variants 3 and 4 draw nothing.
                                                case 3:
                                                case 4:
                                                    continue;

                                                case 5:
                                                    {
                                                        float[] xv;
                                                        // On subgraph 0 the band is drawn against a copy of
                                                        // a source series. Elsewhere it is drawn against a
                                                        // new all-zero array as long as the study series.
                                                        if (this.Studies[i].SGNo == 0)
                                                        {
                                                            xv = SelectSourceSeriesCopy(1);
                                                        }
                                                        else
                                                        {
                                                            xv = new float[StudyArrRec[i].StudyArr2[XVal].Data.Length];
                                                        }
                                                        iBandChart(a, i, XVal, xv, StudyArrRec[i].StudyArr2[XVal].Data, Studies[i].SGNo, StudyArrRec[i].StudyArr2[XVal].DownColor);
                                                        continue;
                                                    }

                                                case 6:
                                                    {
                                                        float[] inde_array;
                                                        if (this.Studies[i].SGNo == 0)
                                                        {
                                                            inde_array = SelectSourceSeriesCopy(2);
                                                        }
                                                        else
                                                        {
                                                            inde_array = new float[StudyArrRec[i].StudyArr2[XVal].Data.Length];
                                                        }
                                                        SecondBarClose(a, i, XVal, inde_array, StudyArrRec[i].StudyArr2[XVal].Data, this.Studies[i].SGNo, StudyArrRec[i].StudyArr2[XVal].UpColor);
                                                        continue;
                                                    }

                                                case 7:
                                                    {
                                                        float[] second_line_array;
                                                        float[] inde_array;

                                                        if (this.Studies[i].SGNo == 0)
                                                        {
                                                            inde_array = SelectSourceSeriesCopy(1);
                                                            second_line_array = SelectSourceSeriesCopy(2);
                                                        }
                                                        else
                                                        {
                                                            inde_array = new float[StudyArrRec[i].StudyArr2[XVal].Data.Length];
                                                            second_line_array = new float[StudyArrRec[i].StudyArr2[XVal].Data.Length];
                                                        }

                                                        // Variant 7 always draws series 0 and series 1,
                                                        // whatever XVal is. A study with several non-null
                                                        // series therefore redraws both once per series,
                                                        // with that series' colours.
                                                        iBandChart(a, i, XVal, inde_array, StudyArrRec[i].StudyArr2[0].Data, this.Studies[i].SGNo, StudyArrRec[i].StudyArr2[XVal].UpColor);
                                                        SecondBarClose(a, i, XVal, second_line_array, StudyArrRec[i].StudyArr2[1].Data, this.Studies[i].SGNo, StudyArrRec[i].StudyArr2[XVal].DownColor);
                                                        continue;
                                                    }

                                                default:
                                                    continue;
                                            }
                                        }

                                        // Default split: series 0 is drawn as a plain bar chart in
                                        // its DownColor, and every later series as a bar-close
                                        // chart in its UpColor.
                                        if ((XVal == 0))
                                        {
                                            float[] parr = SelectSourceSeriesCopy(1);
                                            NormalBarChart(a, i, XVal, parr, this.Studies[i].SGNo, StudyArrRec[i].StudyArr2[XVal].DownColor);
                                        }
                                        else
                                        {
                                            float[] parr = SelectSourceSeriesCopy(2);
                                            BarCloseChart(a, i, XVal, parr, this.Studies[i].SGNo, StudyArrRec[i].StudyArr2[XVal].UpColor);
                                        }
                                        continue;
                                    }

                                case chartTypes1.HighLow:
                                    {
                                        // UID 27006 gets the two-colour RNGtoSW_CHART rendering;
                                        // every other HighLow study is drawn from its raw series
                                        // data with NormalChart.
                                        if ((this.Studies[i].UID == 27006))
                                        {
                                            RNGtoSW_CHART(a, i, XVal, StudyArrRec[i].StudyArr2[XVal].Data, this.Studies[i].SGNo, StudyArrRec[i].StudyArr2[XVal].UpColor, StudyArrRec[i].StudyArr2[XVal].DownColor);
                                        }
                                        else
                                        {
                                            NormalChart(a, i, XVal, StudyArrRec[i].StudyArr2[XVal].Data, this.Studies[i].SGNo, StudyArrRec[i].StudyArr2[XVal].UpColor);
                                        }

                                        continue;
                                    }

                                case chartTypes1.VolumeIndicator:
                                    {
                                        // Series 0 of a volume indicator uses its DownColor, and
                                        // every other series its UpColor.
                                        if ((XVal == 0))
                                        {
                                            VolumeIndicator(a, i, XVal, StudyArrRec[i].StudyArr2[XVal].Data, this.Studies[i].SGNo, StudyArrRec[i].StudyArr2[XVal].DownColor);
                                        }
                                        else
                                        {
                                            VolumeIndicator(a, i, XVal, StudyArrRec[i].StudyArr2[XVal].Data, this.Studies[i].SGNo, StudyArrRec[i].StudyArr2[XVal].UpColor);
                                        }

                                        continue;
                                    }

                                case chartTypes1.BarTriangle:
                                    {
                                        DrawTriangleStudy(a, i, XVal, StudyArrRec[i].StudyArr2[XVal].Data, this.Studies[i].SGNo, StudyArrRec[i].StudyArr2[XVal].UpColor);
                                        continue;
                                    }

                                case chartTypes1.ColoredVolumeChart:
                                    {
                                        if ((this.Studies[i].UID == 29017))
                                        {
                                            DrawCrossoverStudy(a, i, XVal, this.Studies[i].SGNo);
                                            XVal = 3;
                                        }
                                        else
                                        {
                                            DrawTradeMarkers(a, i, XVal, this.Studies[i].SGNo);
                                            XVal = 5;
                                        }
                                        break;
                                    }
                            }

                            // Stops this study's series loop once XVal has been moved to EndPos or
                            // beyond, so the string switch never reads past the last series.
                            if (!(XVal < StudyArrRec[i].EndPos))
                            {
                                break;
                            }

                            // The per-series ChartType string picks a renderer for output types
                            // the enum switch did not handle. "Coppock_Chart" and any unmatched
                            // string draw nothing.
                            switch (StudyArrRec[i].StudyArr2[XVal].ChartType)
                            {
                                case "Volume":
                                    {
                                        DrawStudyLines(a, i, StudyArrRec[i].StudyArr2[XVal].Data, StudyArrRec[i].StudyArr2[XVal].UpColor, StudyArrRec[i].StudyArr2[XVal].DownColor);
                                        break;
                                    }

                                case "BandesChart":
                                    {
                                        DrawColoredBars(StudyArrRec[i].StudyArr2[XVal].Data, this.Studies[i].SGNo, a, StudyArrRec[i].StudyArr2[XVal].UpColor, StudyArrRec[i].StudyArr2[XVal].DownColor, this.Studies[i].Reserved3);
                                        break;
                                    }

                                case "Open Interest":
                                    {
                                        DrawCandles(a, i, XVal, this.Studies[i].SGNo);
                                        break;
                                    }

                                case "Coppock_Chart":
                                    {
                                        break;
                                    }

                                case "Line":
                                    {
                                        DrawColoredLine(a, i, StudyArrRec[i].StudyArr2[XVal].Data, StudyArrRec[i].StudyArr2[XVal].UpColor, StudyArrRec[i].StudyArr2[XVal].DownColor);
                                        break;
                                    }
                            }
                        }
                    }

                    // Extra lines are vertical connectors between series 2 and series 3 at each
                    // visible bar. The study needs at least four series whose Data covers the
                    // visible range.
                    if ((StudyArrRec[i].ShowExtraLines))
                    {
                        int fdrawx;
                        int px;
                        int py;
                        // The upper bound is exclusive, so LastVisibleRecord itself gets no
                        // connector.
                        for (int trd = FirstVisibleRecord; trd <= LastVisibleRecord - 1; trd += 1)
                        {
                            // A bar is skipped if either end is NaN; the non-short-circuit |
                            // evaluates both tests.
                            if ((!(float.IsNaN(StudyArrRec[i].StudyArr2[2].Data[trd]) | float.IsNaN(StudyArrRec[i].StudyArr2[3].Data[trd]))))
                            {
                                fdrawx = GetBarXPosition(trd);
                                px = ValueToPixelY(StudyArrRec[i].StudyArr2[2].Data[trd], this.Studies[i].SGNo);
                                py = ValueToPixelY(StudyArrRec[i].StudyArr2[3].Data[trd], this.Studies[i].SGNo);
                                // The shared ChartPen is restyled before every connector because
                                // other drawing code changes its style.
                                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Regular);
                                a.DrawLine(ChartPen, fdrawx, px, fdrawx, py);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the ColoredVolumeChart studies that DrawStudies leaves out, dispatching by UID to
        /// the crossover or trade-marker renderer.
        /// </summary>
        private void DrawSpecialStudies(Graphics a)
        {
            for (int i = 2; i < this.Studies.Length; i++)
            {
                if ((this.Studies[i].OutputType == (byte)chartTypes1.ColoredVolumeChart) && ((Studies[i].isAssigned)) && Studies[i].isVisible)
                {
                    if (CalledFrmTradeGuide)
                    {
                        return;
                    }
                    // The body runs at most once. A null first series breaks with nothing drawn;
                    // otherwise one renderer is called with XVal 0 and the loop breaks. The
                    // callees then reach later series by fixed offsets from 0.
                    for (int XVal = 0; (XVal <= StudyArrRec[i].EndPos - 1); XVal += 1)
                    {
                        if ((StudyArrRec[i].StudyArr2[XVal].Data == null))
                        {
                            break;
                        }

                        if ((Studies[i].UID == 29017))
                        {
                            DrawCrossoverStudy(a, i, XVal, Studies[i].SGNo);
                        }
                        else
                        {
                            DrawTradeMarkers(a, i, XVal, Studies[i].SGNo);
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Combines a bar chart, a bar-close chart and a triangle study with a connecting line
        /// through series XVal+3. When called from DrawSpecialStudies, XVal is 0, so the triangle
        /// uses series 2 and the line uses series 3.
        /// </summary>
        private void DrawCrossoverStudy(Graphics a, int i, int XVal, byte SGNo)
        {
            int fdrawx = 0;
            int py = 0;
            int prevx = 0;
            int prevy = 0;
            float[] firstSeries = SelectSourceSeries(1);
            float[] secondSeries = SelectSourceSeries(2);
            // The line's colour comes from series XVal+3's UpColor.
            Pen linePen = new Pen(StudyArrRec[i].StudyArr2[XVal + 3].UpColor);
            // These three calls draw on subgraph 0 with fixed series slots 0, 1 and 2, while the
            // connecting line below uses SGNo.
            NormalBarChart(a, i, 0, firstSeries, 0, StudyArrRec[i].StudyArr2[0].DownColor);
            BarCloseChart(a, i, 1, secondSeries, 0, StudyArrRec[i].StudyArr2[1].UpColor);
            DrawTriangleStudy(a, i, 2, StudyArrRec[i].StudyArr2[XVal + 2].Data, 0, StudyArrRec[i].StudyArr2[XVal + 2].UpColor);
            // Starting one bar after FirstVisibleRecord keeps trd-1 inside the visible window.
            // With FirstVisibleRecord 100 and LastVisibleRecord 110, segments run from 100→101
            // through 108→109.
            for (int trd = FirstVisibleRecord + 1; trd < LastVisibleRecord; trd += 1)
            {
                fdrawx = GetBarXPosition(trd);
                prevx = GetBarXPosition(trd - 1);
                prevy = ValueToPixelY(StudyArrRec[i].StudyArr2[XVal + 3].Data[trd - 1], SGNo);
                py = ValueToPixelY(StudyArrRec[i].StudyArr2[XVal + 3].Data[trd], SGNo);
                a.DrawLine(linePen, prevx, prevy, fdrawx, py);
            }
        }

        /// <summary>
        /// Draws data as a polyline whose segments are coloured by direction: upColor when the
        /// value rises and downColor otherwise.
        /// </summary>
        private void DrawColoredLine(Graphics a, int i, float[] data, Color upColor, Color downColor)
        {
            float lastValue = 0f;
            int lastX = 0;
            int lastY;
            Pen upPen = new Pen(upColor);
            Pen downPen = new Pen(downColor);
            // Drawing is clipped to a rectangle running from x=0 to the right edge of the study's
            // plot area, over the plot area's top and height.
            a.Clip = new Region(new Rectangle(0, subgraph[this.Studies[i].SGNo].PlotArea.Top, subgraph[this.Studies[i].SGNo].PlotArea.Right, subgraph[this.Studies[i].SGNo].PlotArea.Height));
            int fdrawx;
            int py;
            // The whole record range is walked, not just the visible window, so data needs at
            // least DataArray.Length entries.
            for (int trd = 0; trd < DataArray.Length; trd += 1)
            {
                // Zero values are treated as missing. They are skipped without breaking the line,
                // so the next segment bridges the gap.
                if (data[trd] != 0)
                {
                    // lastValue of 0 means no starting point yet. Only non-zero values are stored,
                    // so once anchored the line stays anchored. For example, 0, 10, 0, 12, 11
                    // gives an up segment from bar 1 to bar 3, then a down segment to bar 4.
                    if (lastValue == 0)
                    {
                        lastValue = data[trd];
                        lastX = GetBarXPosition(trd);
                    }
                    else
                    {
                        fdrawx = GetBarXPosition(trd);
                        py = ValueToPixelY(data[trd], this.Studies[i].SGNo);
                        lastY = ValueToPixelY(lastValue, this.Studies[i].SGNo);
                        // The comparison is strict, so a flat segment (equal values) gets
                        // downColor.
                        if (lastValue < data[trd])
                        {
                            a.DrawLine(upPen, lastX, lastY, fdrawx, py);
                        }
                        else
                        {
                            a.DrawLine(downPen, lastX, lastY, fdrawx, py);
                        }
                        lastValue = data[trd];
                        lastX = GetBarXPosition(trd);
                    }
                }
            }
            // The clip is reset so later drawing on the same Graphics is not confined to this plot
            // area.
            a.ResetClip();
        }

        /// <summary>
        /// Joins non-zero points from two series in pairs across the visible window. The series of
        /// the closing point decides the pen: a first-series close draws solid in secondColor, and
        /// a second-series close draws dashed in firstColor.
        /// </summary>
        private void DrawDashedSegments(Graphics a, float[] firstData, float[] secondData, byte SGNo, Color firstColor, Color secondColor)
        {
            int fdrawx;
            int py;
            int startX = 0;
            int startY = 0;
            Pen dashPen = new Pen(firstColor);
            Pen solidPen = new Pen(secondColor);
            // Only the pen built from firstColor is dashed.
            dashPen.DashStyle = DashStyle.Dash;
            for (int trd = FirstVisibleRecord; trd < LastVisibleRecord; trd += 1)
            {
                // Bars where both series are zero are ignored. When both are non-zero, the first
                // series is used.
                if (firstData[trd] != 0f || secondData[trd] != 0f)
                {
                    fdrawx = GetBarXPosition(trd);
                    if (firstData[trd] != 0)
                    {
                        py = ValueToPixelY(firstData[trd], SGNo);
                        // startX of 0 means no open point. The next qualifying bar opens a pair,
                        // and the one after closes it, whichever series each came from.
                        if (startX == 0)
                        {
                            startX = fdrawx;
                            startY = py;
                        }
                        else
                        {
                            // After a line is drawn the start is cleared, so pairs never share a
                            // point. For example, marks at bars 10, 14 and 20 join 10 to 14 and
                            // leave 20 open.
                            a.DrawLine(solidPen, startX, startY, fdrawx, py);
                            startX = 0;
                            startY = 0;
                        }
                    }
                    else
                    {
                        py = ValueToPixelY(secondData[trd], SGNo);
                        if (startX == 0)
                        {
                            startX = fdrawx;
                            startY = py;
                        }
                        else
                        {
                            a.DrawLine(dashPen, startX, startY, fdrawx, py);
                            startX = 0;
                            startY = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws a strategy overlay from seven series at offsets XVal to XVal+6. These are two mark
        /// series, the link-condition series XVal+2 and XVal+3, the line series XVal+4, quantity
        /// labels from XVal+5 and a stop series at XVal+6. StrategySignals supply the long or short
        /// side used for colouring, and checkboxes on StrategyDisplayFrm switch parts on or off.
        /// </summary>
        private void DrawTradeMarkers(Graphics a, int i, int XVal, byte SGNo)
        {
            int fdrawx = 0;
            int py = 0;
            int prevx = 0;
            int prevy = 0;
            int lastMarkX = 0;
            int lastMarkY = 0;
            Pen levelPen = new Pen(StudyArrRec[i].StudyArr2[XVal + 3].UpColor);
            Pen longLinkPen = new Pen(Color.Yellow, 1.5f);
            Pen shortLinkPen = new Pen(Color.DeepPink, 1.5f);
            Pen longPen = new Pen(Color.Yellow, 1.5f);
            Pen shortPen = new Pen(Color.DeepPink, 1.5f);
            longLinkPen.DashStyle = DashStyle.DashDot;
            shortLinkPen.DashStyle = DashStyle.DashDot;
            Pen longStopPen = new Pen(Color.Yellow, 2f);
            Pen shortStopPen = new Pen(Color.DeepPink, 2f);
            SolidBrush textBrush = new SolidBrush(Color.WhiteSmoke);
            bool isLong = false;
            bool isShort = false;
            // Starting at FirstVisibleRecord+1 keeps every trd-1 read inside the visible window.
            for (int trd = FirstVisibleRecord + 1; trd < LastVisibleRecord; trd += 1)
            {
                // The first signal whose half-open range StartBarofTrade ≤ trd < EndBarofTrade
                // holds sets the side. TradeType 0 is long and 1 is short; other values leave the
                // flags unchanged. If no signal covers the bar, the flags keep their previous
                // values.
                for (int sig = 0; sig < StrategySignals.Length; sig += 1)
                {
                    if (StrategySignals[sig].StartBarofTrade <= trd && StrategySignals[sig].EndBarofTrade > trd)
                    {
                        if (StrategySignals[sig].TradeType == 0)
                        {
                            isLong = true;
                            isShort = false;
                        }
                        else if (StrategySignals[sig].TradeType == 1)
                        {
                            isLong = false;
                            isShort = true;
                        }
                        break;
                    }
                }

                // Candles are drawn one bar behind (trd-1) using the current bar's side flags. The
                // last bar is handled after the loop.
                if (ChartType == chartTypes.CandleStick && !StrategyDisplayFrm.chk_Colorfulchart.Checked)
                {
                    DrawCandle(a, trd - 1, isLong, isShort);
                }

                fdrawx = GetBarXPosition(trd);
                prevx = GetBarXPosition(trd - 1);
                // The stop line joins consecutive non-zero values of series XVal+6 on subgraph 0.
                // It is drawn only when a side is set and the stop-loss box is unchecked.
                if (StudyArrRec[i].StudyArr2[XVal + 6].Data[trd] != 0 && StudyArrRec[i].StudyArr2[XVal + 6].Data[trd - 1] != 0 && !StrategyDisplayFrm.chkHideStoppLossLine.Checked)
                {
                    prevy = ValueToPixelY(StudyArrRec[i].StudyArr2[XVal + 6].Data[trd - 1], 0);
                    py = ValueToPixelY(StudyArrRec[i].StudyArr2[XVal + 6].Data[trd], 0);
                    if (isLong)
                    {
                        a.DrawLine(longStopPen, prevx, prevy, fdrawx, py);
                    }
                    if (isShort)
                    {
                        a.DrawLine(shortStopPen, prevx, prevy, fdrawx, py);
                    }
                }

                // When series XVal+3 is non-zero on both bars, a horizontal line is drawn at the
                // current bar's value, spanning from the previous bar to the current one.
                if (StudyArrRec[i].StudyArr2[XVal + 3].Data[trd] != 0 && StudyArrRec[i].StudyArr2[XVal + 3].Data[trd - 1] != 0)
                {
                    py = ValueToPixelY(StudyArrRec[i].StudyArr2[XVal + 3].Data[trd], 0);
                    a.DrawLine(levelPen, prevx, py, fdrawx, py);
                }

                fdrawx = GetBarXPosition(trd);
                prevx = GetBarXPosition(trd - 1);
                // Series XVal+4 is plotted on the study's own subgraph, not on subgraph 0 like the
                // other series.
                prevy = ValueToPixelY(StudyArrRec[i].StudyArr2[XVal + 4].Data[trd - 1], SGNo);
                py = ValueToPixelY(StudyArrRec[i].StudyArr2[XVal + 4].Data[trd], SGNo);
                // The line and every mark inside this block are limited to bars up to
                // FNextRHSBarTick.
                if (trd <= FNextRHSBarTick)
                {
                    // This block also changes the subgraph's isVisible flag while painting. An
                    // unchecked profitability box shows the subgraph and draws the segment, and a
                    // checked one hides it. The flag keeps that value afterwards.
                    if (!StrategyDisplayFrm.chkProfitabilityGraph.Checked)
                    {
                        if (!subgraph[SGNo].isVisible)
                        {
                            subgraph[SGNo].isVisible = true;
                        }
                        if (isLong)
                        {
                            a.DrawLine(longPen, prevx, prevy, fdrawx, py);
                        }
                        else if (isShort)
                        {
                            a.DrawLine(shortPen, prevx, prevy, fdrawx, py);
                        }
                        else
                        {
                            // Segments with no active side use the shared ChartPen in its
                            // ExitTradeLine style.
                            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.ExitTradeLine);
                            a.DrawLine(ChartPen, prevx, prevy, fdrawx, py);
                        }
                    }
                    else
                    {
                        subgraph[SGNo].isVisible = false;
                    }

                    // Bars with a non-zero value in series XVal or XVal+1 get trade marks;
                    // afterwards both side flags are cleared.
                    if (StudyArrRec[i].StudyArr2[XVal].Data[trd] != 0f || StudyArrRec[i].StudyArr2[XVal + 1].Data[trd] != 0f)
                    {
                        if (StudyArrRec[i].StudyArr2[XVal].Data[trd] != 0)
                        {
                            py = ValueToPixelY(StudyArrRec[i].StudyArr2[XVal].Data[trd], 0);
                            fdrawx = GetBarXPosition(trd);
                            if (!StrategyDisplayFrm.chkTradeLine.Checked)
                            {
                                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.ExitTradeLine);
                                // Each mark is an X about 6 pixels across, centred on the bar and
                                // value, on subgraph 0.
                                a.DrawLine(ChartPen, fdrawx - 3, py + 3, fdrawx + 3, py - 3);
                                a.DrawLine(ChartPen, fdrawx - 3, py - 3, fdrawx + 3, py + 3);
                                // A dash-dot link from the previous mark is drawn only when series
                                // XVal+2 or XVal+3 is non-zero on both this bar and the one
                                // before.
                                if ((StudyArrRec[i].StudyArr2[XVal + 2].Data[trd - 1] != 0 && StudyArrRec[i].StudyArr2[XVal + 2].Data[trd] != 0) || (StudyArrRec[i].StudyArr2[XVal + 3].Data[trd - 1] != 0 && StudyArrRec[i].StudyArr2[XVal + 3].Data[trd] != 0))
                                {
                                    // With no earlier mark, the link starts from the point (0,
                                    // 45).
                                    if (lastMarkX == 0 && lastMarkY == 0)
                                    {
                                        lastMarkY = 45;
                                    }
                                    if (isLong)
                                    {
                                        a.DrawLine(longLinkPen, lastMarkX, lastMarkY, fdrawx, py);
                                    }
                                    else if (isShort)
                                    {
                                        a.DrawLine(shortLinkPen, lastMarkX, lastMarkY, fdrawx, py);
                                    }
                                }
                            }
                            if (!StrategyDisplayFrm.chk_SpanLine.Checked)
                            {
                                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.ExitTradeLine);
                                // The vertical span runs from the top of subgraph 0's plot area
                                // down to the panel height minus PeriodDisplayHeight.
                                a.DrawLine(ChartPen, fdrawx, subgraph[0].PlotArea.Top, fdrawx, panelMainForm.Height - PeriodDisplayHeight);
                            }
                            // This mark becomes the starting point of the next link line.
                            lastMarkX = fdrawx;
                            lastMarkY = py;
                            // The quantity label from series XVal+5 is drawn at the bar's High, 10
                            // pixels to the right of the bar.
                            py = ValueToPixelY(DataArray[trd].High, 0);
                            if (StrategyDisplayFrm.chkShowPositionQty.Checked)
                            {
                                a.DrawString(StudyArrRec[i].StudyArr2[XVal + 5].Data[trd].ToString(), Constants.Font_ForeGround, textBrush, fdrawx + 10, py);
                            }
                        }

                        // A mark from series XVal+1 draws the same X but never a link line. Its
                        // span line takes the buy or sell style by side, and none is drawn when no
                        // side is set. It still becomes the start of the next link.
                        if (StudyArrRec[i].StudyArr2[XVal + 1].Data[trd] != 0)
                        {
                            py = ValueToPixelY(StudyArrRec[i].StudyArr2[XVal + 1].Data[trd], 0);
                            fdrawx = GetBarXPosition(trd);
                            if (!StrategyDisplayFrm.chkTradeLine.Checked)
                            {
                                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.ExitTradeLine);
                                a.DrawLine(ChartPen, fdrawx - 3, py + 3, fdrawx + 3, py - 3);
                                a.DrawLine(ChartPen, fdrawx - 3, py - 3, fdrawx + 3, py + 3);
                            }
                            if (!StrategyDisplayFrm.chk_SpanLine.Checked)
                            {
                                if (isLong)
                                {
                                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.BuyTradeLine);
                                    a.DrawLine(ChartPen, fdrawx, subgraph[0].PlotArea.Top, fdrawx, panelMainForm.Height - PeriodDisplayHeight);
                                }
                                else if (isShort)
                                {
                                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.SellTradeLine);
                                    a.DrawLine(ChartPen, fdrawx, subgraph[0].PlotArea.Top, fdrawx, panelMainForm.Height - PeriodDisplayHeight);
                                }
                            }
                            lastMarkX = fdrawx;
                            lastMarkY = py;
                            py = ValueToPixelY(DataArray[trd].High, 0);
                            if (StrategyDisplayFrm.chkShowPositionQty.Checked)
                            {
                                a.DrawString(StudyArrRec[i].StudyArr2[XVal + 5].Data[trd].ToString(), Constants.Font_ForeGround, textBrush, fdrawx + 10, py);
                            }
                        }
                        // Clearing both flags means the next bar's side comes only from
                        // StrategySignals; with no covering signal that bar is drawn flat.
                        isLong = false;
                        isShort = false;
                    }
                }
            }

            // The loop only drew candles up to LastVisibleRecord-2, so this call draws the final
            // visible bar. Unlike the loop, it does not check the colourful-chart box.
            if (ChartType == chartTypes.CandleStick)
            {
                DrawCandle(a, LastVisibleRecord - 1, isLong, isShort);
            }
        }
    }
}
