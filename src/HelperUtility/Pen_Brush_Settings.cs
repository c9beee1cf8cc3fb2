/*
 * Restyles System.Drawing pens for a chart form. SetPenStyle takes a pen the caller already owns
 * and a PenTypes value, and overwrites the pen's colour, fill, dash style and width for that kind
 * of chart element. Colours come from Constants, from the static FrmChartNew.PivotColor table,
 * from fixed named colours, or from how bright the background is. A few kinds switch to fixed
 * green or red when the form given to the constructor has CalledFrmTradeGuide set. SetCustomPen
 * applies caller-chosen colours the same way, and SetBrush returns a new solid brush. No pen or
 * brush is stored: the only state is the form reference and the default width, both fixed at
 * construction.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace HelperUtility
{
    /// <summary>
    /// Holds a chart form and a default width, and can restyle any number of pens; no call depends
    /// on an earlier one.
    /// </summary>
    class Pen_Brush_Settings
    {
        /// <summary>
        /// Width used by most pen kinds, 1.75, set only in the constructor, so every case that uses
        /// it draws at the same thickness. Cases that need another width write a literal instead
        /// (1, 1.5 or 2).
        /// </summary>
        private float R0_5_Width;
        /// <summary>
        /// Form whose CalledFrmTradeGuide flag is read on each SetPenStyle call rather than copied,
        /// so a change to the flag shows on the next restyle. Only the Up/Down and
        /// Header_H/Header_L cases dereference it, so a null form fails only there, with an
        /// exception that is caught and logged.
        /// </summary>
        private FrmChartNew mdiform;

        public Pen_Brush_Settings(FrmChartNew FN)
        {
            R0_5_Width = 1.75F;
            mdiform = FN;

        }



        /// <summary>
        /// Restyles a caller-owned pen in place by setting its colour, brush, dash style and width.
        /// A type with no case here leaves the pen untouched. A case that gives a pen a solid fill
        /// of its own colour sets that colour last (the same solid fill a new SolidBrush gives):
        /// libgdiplus keeps a pen's brush by reference, so a brush made here and dropped would be
        /// freed under the pen. So where a case gives two colours, the last is what gets drawn.
        /// </summary>
        internal void SetPenStyle(Pen MyPen, PenTypes Type)
        {
            // Any exception thrown while restyling is logged and swallowed, and the caller never
            // sees it; properties set before the throw stay set. A stock pen from Pens, which
            // System.Drawing makes read-only, throws on the first assignment and so comes back
            // unchanged.
            try
            {

                // Stacked labels share one body. Every case that has a body also sets dash style
                // and width, so nothing from the pen's earlier use carries into those two
                // properties.
                switch (Type)
                {
                    case PenTypes.Up:
                    case PenTypes.DataWindow_H:
                    case PenTypes.DataWindow_Qty:

                        // With the trade guide flag set, fixed Green replaces Constants.UpColor.
                        // For example, flag true gives Color.Green at width 1.75, and flag false
                        // gives whatever Constants.UpColor holds at the same width.
                        if (mdiform.CalledFrmTradeGuide == true)
                            MyPen.Color = Color.Green;
                        else
                            MyPen.Color = Constants.UpColor;

                        // The fill follows MyPen.Color, whichever branch above ran.
                        MyPen.Color = MyPen.Color;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;

                        break;

                    case PenTypes.Down:
                    case PenTypes.DataWindow_L:

                        // Mirror of the up case: Color.Red under the trade guide flag, otherwise
                        // Constants.DownColor, both at 1.75.
                        if (mdiform.CalledFrmTradeGuide == true)
                            MyPen.Color = Color.Red;
                        else
                            MyPen.Color = Constants.DownColor;

                        MyPen.Color = MyPen.Color;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;

                        break;

                    // Scale draws at 1.5, a little thinner than Scale_Fore's 1.75; in every other
                    // property the two match.
                    case PenTypes.Scale:

                        MyPen.Color = Constants.Frgrnd;
                        MyPen.Color = Constants.Frgrnd;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = 1.5F;
                        break;

                    case PenTypes.Scale_Fore:

                        MyPen.Color = Constants.Frgrnd;
                        MyPen.Color = Constants.Frgrnd;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;

                    // ZeroLine, CrossHair and IntraDay_Saperator all use the foreground colour at
                    // 1.75 and differ only in dash style: Dash, Dot and DashDot.
                    case PenTypes.ZeroLine:

                        MyPen.Color = Constants.Frgrnd;
                        MyPen.Color = Constants.Frgrnd;
                        MyPen.DashStyle = DashStyle.Dash;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.CrossHair:

                        MyPen.Color = Constants.Frgrnd;
                        MyPen.Color = Constants.Frgrnd;
                        MyPen.DashStyle = DashStyle.Dot;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.IntraDay_Saperator:

                        MyPen.Color = Constants.Frgrnd;
                        MyPen.Color = Constants.Frgrnd;
                        MyPen.DashStyle = DashStyle.DashDot;
                        MyPen.Width = R0_5_Width;
                        break;

                    // Pivot levels take FrmChartNew.PivotColor by fixed slot: R2 0, R1 1, Pivot 2,
                    // S1 3, S2 4, and further down R3 5, S3 6, R4 7, S4 8. So the table needs nine
                    // entries, and reordering it recolours the levels. All of them are DashDot at
                    // 1.75.
                    case PenTypes.R2:

                        MyPen.Color = FrmChartNew.PivotColor[0];
                        MyPen.Color = FrmChartNew.PivotColor[0];
                        MyPen.DashStyle = DashStyle.DashDot;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.R1:

                        MyPen.Color = FrmChartNew.PivotColor[1];
                        MyPen.Color = FrmChartNew.PivotColor[1];
                        MyPen.DashStyle = DashStyle.DashDot;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.Pivot:

                        MyPen.Color = FrmChartNew.PivotColor[2];
                        MyPen.Color = FrmChartNew.PivotColor[2];
                        MyPen.DashStyle = DashStyle.DashDot;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.S1:

                        MyPen.Color = FrmChartNew.PivotColor[3];
                        MyPen.Color = FrmChartNew.PivotColor[3];
                        MyPen.DashStyle = DashStyle.DashDot;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.S2:

                        MyPen.Color = FrmChartNew.PivotColor[4];
                        MyPen.Color = FrmChartNew.PivotColor[4];
                        MyPen.DashStyle = DashStyle.DashDot;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.VolumeBars:

                        MyPen.Color = Constants.VolumeBarsColor;
                        MyPen.Color = Constants.VolumeBarsColor;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;

                    // No property is set here: the pen keeps the colour, dash style and width it
                    // arrived with.
                    case PenTypes.OIBars:



                        break;

                    // Takes a stock brush from Brushes rather than one built here, so the pen
                    // never holds a brush this method created.
                    case PenTypes.Highlighter:

                        MyPen.Brush = Brushes.Orange;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = 2.0F;
                        break;

                    case PenTypes.Study_Header:

                        // Gray is overwritten at once, so the pen ends in Constants.Frgrnd.
                        // Likewise, PricePoint ends in Frgrnd, and the Main_Header cases end in
                        // LimeGreen and Red; the Black written before each is replaced.
                        MyPen.Color = Color.Gray;
                        MyPen.Color = Constants.Frgrnd;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.Study_Up:

                        MyPen.Color = Constants.UpColor;
                        MyPen.Color = Constants.DownColor;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.Study_Down:

                        MyPen.Color = Constants.DownColor;
                        MyPen.Color = Constants.DownColor;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.Study_Profit:

                        // The colour comes first and a stock brush of the same colour last, so the
                        // fill drawn is the stock DeepSkyBlue brush. The DataWindow and Header
                        // cases that set Brush keep the same order.
                        MyPen.Color = Color.DeepSkyBlue;
                        MyPen.Brush = Brushes.DeepSkyBlue;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.PriceHighLighter_Font:

                        // Only the stock black brush is set; Color is not assigned on its own
                        // here.
                        MyPen.Brush = Brushes.Black;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.PricePoint:

                        MyPen.Color = Color.Black;
                        MyPen.Color = Constants.Frgrnd;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.SelectionBox:

                        // Color.FromArgb(alpha, base) keeps White's RGB and puts
                        // Constants.Transparency in the alpha channel. That value must lie in
                        // 0..255, or FromArgb throws and the catch logs it. OB and OS below apply
                        // the same alpha to the up and down colours.
                        MyPen.Color = Color.FromArgb(Constants.Transparency, Color.White);
                        MyPen.Color = Color.FromArgb(Constants.Transparency, Color.White);
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = 2F;
                        break;

                    case PenTypes.SelectionBox_Border:

                        MyPen.Color = Color.Brown;
                        MyPen.Color = Color.Brown;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = 2F;
                        break;

                    case PenTypes.DataWindow_O:
                        // Contrast pick: the background counts as dark only when all three
                        // channels are at most 190. For example, (30, 30, 60) gives white, while
                        // (200, 40, 40) has R above 190 and so gives black, as does any light
                        // background.
                        if (Constants.Bckgrnd.R <= 190 && Constants.Bckgrnd.G <= 190 && Constants.Bckgrnd.B <= 190)
                        {
                            MyPen.Color = Color.White;
                            MyPen.Brush = Brushes.White;
                        }
                        else
                        {
                            MyPen.Color = Color.Black;
                            MyPen.Brush = Brushes.Black;
                        }
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.DataWindow_C:
                    case PenTypes.DataWindow_CurrentBar:

                        // Same darkness test as DataWindow_O, but a dark background gets yellow
                        // instead of white.
                        if (Constants.Bckgrnd.R <= 190 && Constants.Bckgrnd.G <= 190 && Constants.Bckgrnd.B <= 190)
                        {
                            MyPen.Color = Color.Yellow;
                            MyPen.Brush = Brushes.Yellow;
                        }
                        else
                        {
                            MyPen.Color = Color.Black;
                            MyPen.Brush = Brushes.Black;
                        }

                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.DataWindow_Avg:

                        // Fixed sky blue in both colour and brush, with no dependence on the
                        // background.
                        MyPen.Color = Color.SkyBlue;
                        MyPen.Brush = Brushes.SkyBlue;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.CorpAct:

                        MyPen.Color = Constants.Frgrnd;
                        MyPen.Color = Constants.Frgrnd;
                        MyPen.DashStyle = DashStyle.Dot;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.VerticalLines:

                    case PenTypes.DaySeparation:

                        // Alpha 100 of 255, about 39 percent opacity, over the foreground colour,
                        // dotted at width 2. VerticalLines falls through to share this body; the
                        // blank line between the two labels does not split them.
                        MyPen.Color = Color.FromArgb(100, Constants.Frgrnd);
                        MyPen.Color = Color.FromArgb(100, Constants.Frgrnd);
                        MyPen.DashStyle = DashStyle.Dot;
                        MyPen.Width = 2F;
                        break;

                    // Foreground at width 1 instead of the 1.75 default.
                    case PenTypes.Regular:

                        MyPen.Color = Constants.Frgrnd;
                        MyPen.Color = Constants.Frgrnd;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = 1F;
                        break;

                    case PenTypes.Main_HeaderUp:

                        MyPen.Color = Color.Black;
                        MyPen.Color = Color.LimeGreen;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = 1F;
                        break;

                    case PenTypes.Main_HeaderDown:

                        MyPen.Color = Color.Black;
                        MyPen.Color = Color.Red;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = 1F;
                        break;

                    case PenTypes.DaySeparation_Fore:

                        MyPen.Color = Constants.Frgrnd;
                        MyPen.Color = Constants.Frgrnd;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.OB:

                        MyPen.Color = Color.FromArgb(Constants.Transparency, Constants.UpColor);
                        MyPen.Color = Color.FromArgb(Constants.Transparency, Constants.UpColor);
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.OS:

                        MyPen.Color = Color.FromArgb(Constants.Transparency, Constants.DownColor);
                        MyPen.Color = Color.FromArgb(Constants.Transparency, Constants.DownColor);
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.TOOLS:

                        MyPen.Color = Constants.DownColor;
                        MyPen.Color = Constants.DownColor;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;

                    // Header_FORECOLOR and Header_Border are both solid black and differ only in
                    // width: 1.75 against 1.5.
                    case PenTypes.Header_FORECOLOR:

                        MyPen.Color = Color.Black;
                        MyPen.Brush = Brushes.Black;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.Header_Border:

                        MyPen.Color = Color.Black;
                        MyPen.Brush = Brushes.Black;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = 1.5F;
                        break;

                    case PenTypes.Header_O:

                        MyPen.Color = Color.White;
                        MyPen.Brush = Brushes.White;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.Header_H:

                        // Same trade guide switch and result as the PenTypes.Up case.
                        if (mdiform.CalledFrmTradeGuide == true)
                            MyPen.Color = Color.Green;
                        else
                            MyPen.Color = Constants.UpColor;

                        MyPen.Color = MyPen.Color;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;

                        break;

                    case PenTypes.Header_L:

                        // Same trade guide switch and result as the PenTypes.Down case.
                        if (mdiform.CalledFrmTradeGuide == true)
                            MyPen.Color = Color.Red;
                        else
                            MyPen.Color = Constants.DownColor;

                        MyPen.Color = MyPen.Color;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;

                        break;

                    case PenTypes.Header_C:

                        MyPen.Color = Color.Yellow;
                        MyPen.Brush = Brushes.Yellow;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.Gaps:

                        MyPen.Color = Color.White;
                        MyPen.Color = Color.White;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = 1F;
                        break;

                    // The OHLC, candle and line up kinds share one body: Constants.UpColor, solid,
                    // 1.75, with no trade guide switch, unlike PenTypes.Up.
                    case PenTypes.OHLC_UP:
                    case PenTypes.CANDLE_UP:
                    case PenTypes.LINE_UP:

                        MyPen.Color = Constants.UpColor;
                        MyPen.Color = Constants.UpColor;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;

                    // Down counterpart of the shared up body, in Constants.DownColor with no trade
                    // guide switch.
                    case PenTypes.OHLC_DOWN:
                    case PenTypes.CANDLE_DOWN:
                    case PenTypes.LINE_DOWN:

                        MyPen.Color = Constants.DownColor;
                        MyPen.Color = Constants.DownColor;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;

                    // Solid dark orange at width 2, thicker than the 1.75 trade lines below.
                    case PenTypes.StopLossIndicator:
                        MyPen.Color = Color.DarkOrange;
                        MyPen.Color = Color.DarkOrange;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = 2F;
                        break;

                    // BuyTradeLine, SellTradeLine and ExitTradeLine differ only in colour: yellow,
                    // deep pink and white.
                    case PenTypes.BuyTradeLine:
                        MyPen.Color = Color.Yellow;
                        MyPen.Color = Color.Yellow;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;
                    case PenTypes.SellTradeLine:
                        MyPen.Color = Color.DeepPink;
                        MyPen.Color = Color.DeepPink;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;
                    case PenTypes.ExitTradeLine:
                        MyPen.Color = Color.White;
                        MyPen.Color = Color.White;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;
                    // Fixed Green and Red, whatever Constants.UpColor and DownColor hold and
                    // whatever the trade guide flag says.
                    case PenTypes.Up_ColorfulChart:

                        MyPen.Color = Color.Green;
                        MyPen.Color = Color.Green;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;
                    case PenTypes.Down_ColorfulChart:

                        MyPen.Color = Color.Red;
                        MyPen.Color = Color.Red;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;
                    // Continues the pivot slot table with slots 5 to 8, in the same DashDot style
                    // at 1.75.
                    case PenTypes.R3:

                        MyPen.Color = FrmChartNew.PivotColor[5];
                        MyPen.Color = FrmChartNew.PivotColor[5];
                        MyPen.DashStyle = DashStyle.DashDot;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.S3:

                        MyPen.Color = FrmChartNew.PivotColor[6];
                        MyPen.Color = FrmChartNew.PivotColor[6];
                        MyPen.DashStyle = DashStyle.DashDot;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.R4:

                        MyPen.Color = FrmChartNew.PivotColor[7];
                        MyPen.Color = FrmChartNew.PivotColor[7];
                        MyPen.DashStyle = DashStyle.DashDot;
                        MyPen.Width = R0_5_Width;
                        break;

                    case PenTypes.S4:

                        MyPen.Color = FrmChartNew.PivotColor[8];
                        MyPen.Color = FrmChartNew.PivotColor[8];
                        MyPen.DashStyle = DashStyle.DashDot;
                        MyPen.Width = R0_5_Width;
                        break;
                    // Volume bars split by direction, each taking its own Constants colour at
                    // 1.75; plain VolumeBars above uses a third colour.
                    case PenTypes.VolumeBars_Up:
                        MyPen.Color = Constants.VolumeBarsUpColor;
                        MyPen.Color = Constants.VolumeBarsUpColor;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;
                    case PenTypes.VolumeBars_Down:
                        MyPen.Color = Constants.VolumeBarsDownColor;
                        MyPen.Color = Constants.VolumeBarsDownColor;
                        MyPen.DashStyle = DashStyle.Solid;
                        MyPen.Width = R0_5_Width;
                        break;
                }
            }
            catch (Exception ex)
            {

                // Logged through the exception's Log extension and not rethrown, so the caller
                // draws with whatever state the pen reached.
                ex.Log();
            }

        }

        /// <summary>
        /// Returns a new SolidBrush on each call. The caller owns it and must dispose it, and, per
        /// the note on SetPenStyle, must keep it alive as long as any pen it is given to.
        /// </summary>
        internal SolidBrush SetBrush(Color ColorBrush)
        {
            return new SolidBrush(ColorBrush);
        }

        /// <summary>
        /// Restyles the pen to a solid line of width 1, writing the two colours in the same order
        /// as SetPenStyle's cases, so BrushChangeColor, written last, is the colour the pen keeps.
        /// There is no try/catch here: a null pen or a read-only stock pen throws to the caller.
        /// </summary>
        internal void SetCustomPen(Pen MyPen, Color PenChangeColor, Color BrushChangeColor)
        {

            MyPen.Color = PenChangeColor;
            MyPen.Color = BrushChangeColor;
            MyPen.DashStyle = DashStyle.Solid;
            MyPen.Width = 1F;

        }

    }
}
