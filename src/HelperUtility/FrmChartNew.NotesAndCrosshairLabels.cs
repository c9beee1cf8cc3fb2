/*
 * Paints chart overlays onto a supplied Graphics: user notes for the current exchange and code, a
 * dot on one bar's price or quantity, boxed crosshair labels on the price axis and along the top,
 * and study readouts beside a bar. The methods share form state: ChartPen is restyled through
 * PenBrushSettings before each draw, ChartSize and the four SubgraphPoints are overwritten by
 * every label method, and numbers are formatted with the Precision of exchangeData[FExchPos]. The
 * crosshair label methods read CrosshairPoint, so it must hold the current position before they
 * are called.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using RestSharp;
using Newtonsoft.Json;
using WeifenLuo.WinFormsUI.Docking;
using System.ServiceModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms.DataVisualization.Charting;

namespace HelperUtility
{
    partial class FrmChartNew : DockContent
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawNotes(Graphics gr)
        {
            // Walks every stored note but paints only those whose Exch and ScripCode match the
            // chart's FExch and FCode, and skips notes that are being edited.
            for (Int32 i = 0; i < NotesListing.Count; i++)
            {
                if (NotesListing[i].Exch == FExch && NotesListing[i].ScripCode == FCode)
                {
                    if (NotesListing[i].isEditing == false)
                    {
                        // The foreground is opaque, while the background takes its alpha from
                        // Transparency, so a note box can let the chart show through.
                        SolidBrush forecolor = new SolidBrush(Color.FromArgb(NotesListing[i].ForeColorR, NotesListing[i].ForeColorG, NotesListing[i].ForeColorB));
                        SolidBrush backcolor = new SolidBrush(Color.FromArgb(NotesListing[i].Transparency, NotesListing[i].BackColorR, NotesListing[i].BackColorG, NotesListing[i].BackColorB));
                        Font font;
                        FontStyle fs = FontStyle.Regular;
                        if (NotesListing[i].Bold)
                        {
                            fs |= FontStyle.Bold;
                        }
                        if (NotesListing[i].Italic)
                        {
                            fs |= FontStyle.Italic;
                        }
                        if (NotesListing[i].Underline)
                        {
                            fs |= FontStyle.Underline;
                        }
                        if (NotesListing[i].StrikeOut)
                        {
                            fs |= FontStyle.Strikeout;
                        }
                        if (
                                NotesListing[i].Bold == false &&
                                NotesListing[i].Italic == false &&
                                NotesListing[i].Underline == false &&
                                NotesListing[i].StrikeOut == false
                            )
                        {
                            fs = FontStyle.Regular;
                        }
                        // Font_Family is a char array; it is turned into a string and trimmed so
                        // any padding is not part of the family name.
                        font = new Font((new string(NotesListing[i].Font_Family)).Trim(), (Single)(NotesListing[i].Size), fs);

                        SizeF datasiz = gr.MeasureString(NotesListing[i].Text, font);
                        // A zero width or height counts as not yet sized: the measured text size
                        // is stored back into the list at i, so later paints keep that size
                        // instead of measuring again.
                        if (NotesListing[i].Width == 0 || NotesListing[i].Height == 0)
                        {
                            NotesText modified = NotesListing[i];
                            modified.Width = datasiz.Width;
                            modified.Height = datasiz.Height;
                            NotesListing[i] = modified;
                        }
                        // The box uses the stored Width and Height, which can differ from the
                        // text's measured size once set, and the text is drawn from the same
                        // top-left corner.
                        gr.FillRectangle(backcolor, NotesListing[i].DrawArea.XCo, NotesListing[i].DrawArea.YCo, NotesListing[i].Width, NotesListing[i].Height);
                        gr.DrawString(NotesListing[i].Text, font, forecolor, NotesListing[i].DrawArea.XCo, NotesListing[i].DrawArea.YCo);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawPricePoint(Graphics gr, int dataIndex, int dg)
        {
            // Only series 0 and 1 get a dot; any higher dg draws nothing.
            if (dg <= 1)
            {
                // For series 1 with volume bars shown, the dot marks the bar's Qty and the method
                // returns. Series 1 without volume bars falls through to the price branch below.
                if (dg == 1 && ShowVolumeBars)   // series2
                {
                    YposfrDot = ValueToPixelY(DataArray[dataIndex].Qty, dg) - 5;
                    PenBrushSettings.SetPenStyle(ChartPen, PenTypes.PricePoint);

                    // The 7.2 px dot is shifted 3.5 px left so it sits about centred on the bar: a
                    // bar at x=100 gives a dot spanning 96.5 to 103.7. The -5 on Y raises it
                    // slightly above the value.
                    gr.FillEllipse(ChartPen.Brush, (float)(GetBarXPosition(dataIndex) - 3.5), (float)(YposfrDot), 7.2f, 7.2f);
                    return;
                }
                // Candlesticks mark the High so the dot sits at the top of the bar; other chart
                // types mark the Close.
                if (ChartType == chartTypes.CandleStick)
                {
                    YposfrDot = ValueToPixelY(DataArray[dataIndex].High, dg) - 5;
                }
                else
                {
                    YposfrDot = ValueToPixelY(DataArray[dataIndex].Close, dg) - 5;
                }
                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.PricePoint);

                gr.FillEllipse(ChartPen.Brush, (float)(GetBarXPosition(dataIndex) - 3.5), (float)(YposfrDot), 7.2f, 7.2f);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawPriceScale(Graphics gr, float STempY,int dg)
        {
            // The box width follows the formatted value's measured width, so the label hugs the
            // axis from x=0 to that width.
            ChartSize = TextRenderer.MeasureText(STempY.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);

            SubgraphPoints[0].X = 0;
            // The box is 20 px tall and ends at the crosshair line: with CrosshairPoint.Y at 200
            // it spans y 180 to 200, and the text is drawn from y 180.
            SubgraphPoints[0].Y = CrosshairPoint.Y;
            SubgraphPoints[1].X = ChartSize.Width;
            SubgraphPoints[1].Y = CrosshairPoint.Y;
            SubgraphPoints[2].X = ChartSize.Width;
            SubgraphPoints[2].Y = CrosshairPoint.Y - 20;
            SubgraphPoints[3].X = 0;
            SubgraphPoints[3].Y = CrosshairPoint.Y - 20;

            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Scale_Fore);
            gr.DrawString(STempY.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, 0, CrosshairPoint.Y - 20);
            gr.DrawPolygon(ChartPen, SubgraphPoints);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawTitleScale(Graphics newgraphics, string date, int dg)
        {
            // The date box starts at the crosshair's X and spans from y=30 down to 30 plus the
            // text height, so it tracks the crosshair along the top of the chart.
            ChartSize = TextRenderer.MeasureText(date, Constants.Font_ForeGround);

            SubgraphPoints[0].X = CrosshairPoint.X;
            SubgraphPoints[0].Y = ChartSize.Height + 30;
            SubgraphPoints[1].X = CrosshairPoint.X + ChartSize.Width;
            SubgraphPoints[1].Y = ChartSize.Height + 30;
            SubgraphPoints[2].X = CrosshairPoint.X + ChartSize.Width;
            SubgraphPoints[2].Y = 30;
            SubgraphPoints[3].X = CrosshairPoint.X;
            SubgraphPoints[3].Y = 30;

            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Scale);
            newgraphics.DrawPolygon(ChartPen, SubgraphPoints);

            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Scale_Fore);
            newgraphics.DrawString(date, Constants.Font_ForeGround, ChartPen.Brush, CrosshairPoint.X, 30);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawStudyValues(Graphics newgraphics, int dataIndex)
        {
            int Xpos, Ypos;
            int add = 0;

            // Nothing is drawn when there is no OpenPrices array, the index is past its end, or
            // the open price is zero or negative.
            if (OpenPrices == null)
            {
                return;
            }
            if (OpenPrices.Length - 1 < dataIndex)
            {
                return;
            }
            if (OpenPrices[dataIndex] <= 0)
            {
                return;
            }

            Xpos = GetBarXPosition(dataIndex);
            Ypos = ValueToPixelY(OpenPrices[dataIndex], 0); // Only for series 0

            // The value column's x offset comes from the width of resource string 77586, so both
            // rows place their values at the same x whichever label precedes them.
            ChartSize = TextRenderer.MeasureText(StringResources.Strings.GetString(77586), Constants.Font_ForeGround);
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Study_Down);
            newgraphics.DrawString(StringResources.Strings.GetString(77604), Constants.Font_ForeGround, ChartPen.Brush, Xpos + 10, Ypos + add);
            newgraphics.DrawString(OpenPrices[dataIndex].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, Xpos + 10 + ChartSize.Width, Ypos + add);
            // Moves the second row 15 px below the first.
            add += 15;
            ChartSize = TextRenderer.MeasureText(StringResources.Strings.GetString(77586), Constants.Font_ForeGround);

            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Study_Down);
            newgraphics.DrawString(StringResources.Strings.GetString(77624), Constants.Font_ForeGround, ChartPen.Brush, Xpos + 10, Ypos + add);
            newgraphics.DrawString(ReturnPercents[dataIndex].ToString(exchangeData[FExchPos].Precision) + StringResources.Strings.GetString(77466), Constants.Font_ForeGround, ChartPen.Brush, Xpos + 10 + ChartSize.Width, Ypos + add);
            add += 15;
        }
    }
}
