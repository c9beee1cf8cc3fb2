/*
 * Renders the chart form's floating data window for one bar. The box lists the bar's position in
 * the series, its date and time, the cursor value, open, high, low and close, and optionally
 * average traded price, quantity and two trade-guide rows, followed by current study outputs.
 * DrawDataWindow reads form state such as DataArray, exchangeData with FExchPos and FScripPos,
 * Studies, StudyArrRec, FStudyDefinition and StrategyDisplayFrm. It writes back RectofWindow's
 * width and height and the ChartSize field. Each row is drawn, then measured, and the measurement
 * advances a running vertical offset and a running maximum width, so the box is sized from what
 * was actually drawn.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;


namespace HelperUtility
{
    partial class FrmChartNew:WeifenLuo.WinFormsUI.Docking.DockContent {
        /// <summary>
        /// Draws the window for bar index i at the top-left corner of RectofWindow. ptX and ptY go
        /// to ValueToPixelY for the plot-area test, and ptX is also printed as the cursor value.
        /// Two running values drive the layout: LineMargin, later carried on as h for study rows,
        /// is the Y offset of the next row, and BlnkMargin is the widest row measured so far.
        /// </summary>
        private void DrawDataWindow(Graphics g, int i, float ptX, int ptY)
        {
            string prefix;
            float X, Y;
            // Widest measured row width. Because it starts at 10, the final window width is at
            // least 30 px (10 plus the 20 px pad added at the end).
            float BlnkMargin = 10;
            // Y offset of the next header row, relative to RectofWindow.Y; the first row sits 10
            // px below the top edge.
            float LineMargin = 10;
            string str;

            // Study UIDs whose rows show a sign label instead of a number: the first two
            // characters of the study description plus a plus or minus mark.
            int[]SpecialMomentumGauge = {13011, 13012, 13003,
                                             13004, 13005, 13006,
                                             13013, 13014};


            // Study UIDs whose outputs hold signal codes. Each value is rounded to an int and
            // shown as text when it is a defined SignalCategories member.
            int[]SpecialSignal = {28008, 28009};
            // Counts the outputs of UID 32002 studies across the whole call, not per study. The
            // first such output becomes 0, so the switch below keys on each output's running
            // position.
            int lastStrategyStudy = -1;
            // Set per study when its UID matches the StdId of its FStudyDefinition entry; it
            // selects the heading-plus-labelled-rows style for that study's outputs.
            bool CallBuyRuleScripTestStudyList = false;


            StudyDefFixed StudyDef = new StudyDefFixed();

            X = (float)RectofWindow.X;
            Y = (float)RectofWindow.Y;
            // The background is filled with the current RectofWindow, whose width and height are
            // only recomputed at the end of this method. A change in content size therefore shows
            // in the fill on the next paint.
            g.FillRectangle(new SolidBrush(Color.FromArgb(Constants.Transparency, Color.DimGray)), RectofWindow);

            // When bar i at the cursor value's pixel Y falls outside the plot area (panel width
            // minus RightSpace, by panel height), fall back to the last visible bar, capped at
            // FNextRHSBarTick.
            if (!PointInPlotArea(GetBarXPosition(i), ValueToPixelY(ptX, ptY), 0, panelMainForm.Width - RightSpace, 0, panelMainForm.Height))
            {
                i = Math.Min(LastVisibleRecord, this.FNextRHSBarTick);
                
            }
            // The clamps run in order: outside the plot area, then below the first visible record,
            // then above FNextRHSBarTick. Example: i = 120 inside the plot area, with
            // FirstVisibleRecord 40, LastVisibleRecord 95 and FNextRHSBarTick 100, passes this
            // check and becomes 95 in the next one.
            if (i < this.FirstVisibleRecord)
            {
                i = this.FirstVisibleRecord;
            }
            
            if (i >  FNextRHSBarTick)
            {
                
                    i = Math.Min(LastVisibleRecord, this.FNextRHSBarTick);
                    
                
            }
            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_CurrentBar);
            // The first row is the 1-based bar number and the count of records after it. With 200
            // records and i = 49 it shows 50, the slash text, 150, then the suffix.
            g.DrawString((i + 1) + StrRes.Slash + (DataArray.Length - i - 1) + StrRes.RecordSuffix, Constants.Font_ForeGround, ChartPen.Brush, new PointF(X + 10, Y + LineMargin));
            float LOrgtY =  LineMargin ;
            SizeF size = g.MeasureString((i + 1) + StrRes.Slash + (DataArray.Length - i - 1) + StrRes.RecordSuffix, Constants.Font_ForeGround);
            // Every row follows this pattern. Draw at X + 10 and the current offset, measure the
            // same text, add its height to the offset, then keep the larger of the widest width so
            // far and this text's width.
            LineMargin = LOrgtY + size.Height;



            float TOrgtX =  BlnkMargin ;
           size = g.MeasureString((i + 1) + StrRes.Slash + (DataArray.Length - i - 1) + StrRes.RecordSuffix, Constants.Font_ForeGround);
            // Keeps the running maximum, so a row narrower than an earlier one never shrinks the
            // window.
            BlnkMargin = Math.Max(TOrgtX, size.Width);


            // Period codes 'I' and '7' get an extra time-of-day row and, further down, the average
            // traded price row. All other periods show two date rows.
            if ((this.FChartPeriod == 'I') || (this.FChartPeriod == '7'))
             {
                // Returns before any date, price or study row is drawn, so RectofWindow keeps the
                // size from the previous call.
                if (DataArray == null) return;
                 if (DataArray.Length == 0) return;
                 PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_CurrentBar);
                  // This branch converts TradeDate with ToDateTime, while the other branch reads
                  // it as an OLE Automation date via DateTime.FromOADate.
                  DateTime NewDate = DataArray[i].TradeDate.ToDateTime();
                  // The same timestamp is printed three ways in turn: date, date with hour and
                  // minute, then time with seconds, each using its StrRes format.
                  g.DrawString(NewDate.ToString(StrRes._dd_MMM_yyyy), Constants.Font_ForeGround, ChartPen.Brush, new PointF(X + 10, Y + LineMargin));
                 
                 float VOrgtY = LineMargin;
                 size = g.MeasureString(NewDate.ToString(StrRes._dd_MMM_yyyy), Constants.Font_ForeGround);
                 LineMargin = VOrgtY + size.Height;


                 float VOrgtX = BlnkMargin;
                 size = g.MeasureString(NewDate.ToString(StrRes._dd_MMM_yyyy), Constants.Font_ForeGround);
                 BlnkMargin = Math.Max(VOrgtX, size.Width);

                 g.DrawString(NewDate.ToString(StrRes._dd_MMM_yyyy_HH_mm), Constants.Font_ForeGround, ChartPen.Brush, new PointF(X + 10, Y + LineMargin));
                 float XOrgtY = LineMargin;
                 size = g.MeasureString(StrRes._dd_MMM_yyyy_HH_mm, Constants.Font_ForeGround);

                
                 LineMargin = XOrgtY + size.Height;


                 float XOrgtX = BlnkMargin;
                 size = g.MeasureString(StrRes._dd_MMM_yyyy_HH_mm, Constants.Font_ForeGround);
                 BlnkMargin = Math.Max(XOrgtX, size.Width);

                g.DrawString(NewDate.ToString(StrRes.HH_mm_ss), Constants.Font_ForeGround, ChartPen.Brush, new PointF(X + 10, Y + LineMargin));
                 float POrgtY = LineMargin;
                 size = g.MeasureString(NewDate.ToString(StrRes.HH_mm_ss), Constants.Font_ForeGround);
                 LineMargin = POrgtY + size.Height;

                 float POrgtX =  BlnkMargin ;
                  size = g.MeasureString(NewDate.ToString(StrRes.HH_mm_ss), Constants.Font_ForeGround);
                BlnkMargin = Math.Max(POrgtX, size.Width);


             }
            else
            {
                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_CurrentBar);
                // TradeDate is taken as an OLE Automation date value. Below it are printed a date
                // row and a date-with-hour-and-minute row.
                DateTime NewDate = DateTime.FromOADate(DataArray[i].TradeDate);

                g.DrawString(NewDate.ToString(StrRes._dd_MMM_yyyy), Constants.Font_ForeGround, ChartPen.Brush, new PointF(X + 10, Y + LineMargin));
                float VOrgtY = LineMargin;
                size = g.MeasureString(NewDate.ToString(StrRes._dd_MMM_yyyy), Constants.Font_ForeGround);
                LineMargin = VOrgtY + size.Height;


                float VOrgtX =  BlnkMargin ;
                size = g.MeasureString(NewDate.ToString(StrRes._dd_MMM_yyyy), Constants.Font_ForeGround);
                BlnkMargin = Math.Max(VOrgtX, size.Width);

                 g.DrawString(NewDate.ToString(StrRes._dd_MMM_yyyy_HH_mm), Constants.Font_ForeGround, ChartPen.Brush, new PointF(X + 10, Y + LineMargin));
                 float Y1OrgtY = LineMargin;
                 size = g.MeasureString(NewDate.ToString(StrRes._dd_MMM_yyyy_HH_mm), Constants.Font_ForeGround);
                 LineMargin = (Y1OrgtY + size.Height) ;


                 float XOrgtX =  BlnkMargin ;
                 size = g.MeasureString(NewDate.ToString(StrRes._dd_MMM_yyyy_HH_mm), Constants.Font_ForeGround);
                 BlnkMargin = Math.Max(XOrgtX, size.Width);
            }

            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_CurrentBar);
            // Prints the cursor value ptX, not a bar field, using the exchange's Precision format
            // string.
            g.DrawString(ptX.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, new PointF(X + 10, Y + LineMargin));
            float Z1OrgtY = LineMargin;
            size = g.MeasureString(ptX.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
            LineMargin = Z1OrgtY + size.Height;


            float ZOrgtX =  BlnkMargin ;
            size = g.MeasureString(ptX.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
            BlnkMargin = Math.Max(ZOrgtX, size.Width);

             // Open, high, low and close each set their own pen style first, because every row
             // draws with ChartPen.Brush as it was last set.
             PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_O);
                 g.DrawString(StrRes.OC + DataArray[i].Open.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, new PointF(X + 10, Y + LineMargin));
            float AOrgtY = LineMargin;
            size = g.MeasureString(StrRes.OC + DataArray[i].Open.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
            LineMargin = AOrgtY + size.Height;


            float AOrgtX = BlnkMargin ;
               size = g.MeasureString(StrRes.OC + DataArray[i].Open.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
            BlnkMargin = Math.Max(AOrgtX, size.Width);

                 PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_H);
                 g.DrawString(StrRes.HC + DataArray[i].High.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, new PointF(X + 10, Y + LineMargin));
            float BOrgtY = LineMargin;
            size = g.MeasureString(StrRes.HC + DataArray[i].High.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
            LineMargin = BOrgtY + size.Height;


            float BOrgtX =  BlnkMargin ;
            size = g.MeasureString(StrRes.HC + DataArray[i].High.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
            BlnkMargin = Math.Max(BOrgtX, size.Width);

                 PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_L);
                 g.DrawString(StrRes.LC + DataArray[i].Low.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, new PointF(X + 10, Y + LineMargin));
            float COrgtY = LineMargin;
            size = g.MeasureString(StrRes.LC + DataArray[i].Low.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
            LineMargin = COrgtY + size.Height;


            float COrgtX = BlnkMargin ;
            size = g.MeasureString(StrRes.LC + DataArray[i].Low.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
            BlnkMargin = Math.Max(COrgtX, size.Width);

                 PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_C);
                 g.DrawString(StrRes.CC + DataArray[i].Close.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, new PointF(X + 10, Y + LineMargin));
            float DOrgtY = LineMargin;
            size = g.MeasureString(StrRes.CC + DataArray[i].Close.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
            LineMargin = DOrgtY + size.Height;


            float DOrgtX =  BlnkMargin;
            size = g.MeasureString(StrRes.CC + DataArray[i].Close.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
            BlnkMargin = Math.Max(DOrgtX, size.Width);


             if ((this.FChartPeriod == 'I') || (this.FChartPeriod == '7'))
             {
                 PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_Avg);
                 // The average traded price comes from the scrip record at FScripPos, not from
                 // DataArray[i], so this row shows the same value whichever bar is under the
                 // cursor.
                 g.DrawString(StrRes.Avg + exchangeData[FExchPos].ScripData[FScripPos].AvgTradedPrice.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, new PointF(X + 10, Y + LineMargin));
                float EOrgtY = LineMargin;
                size = g.MeasureString(StrRes.Avg + exchangeData[FExchPos].ScripData[FScripPos].AvgTradedPrice.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                LineMargin = EOrgtY + size.Height;


                float EOrgtX =  BlnkMargin;
                size = g.MeasureString(StrRes.Avg + exchangeData[FExchPos].ScripData[FScripPos].AvgTradedPrice.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                BlnkMargin = Math.Max(EOrgtX, size.Width);


             }

            // The quantity row appears only while volume bars are shown. It uses the default
            // numeric format rather than the exchange precision.
            if (ShowVolumeBars)
            {
                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.DataWindow_Qty);
                g.DrawString(StrRes.Qty + DataArray[i].Qty.ToString(), Constants.Font_ForeGround, ChartPen.Brush, new PointF(X + 10, Y + LineMargin));
                float FOrgtY = LineMargin;
                size = g.MeasureString(StrRes.Qty + DataArray[i].Qty.ToString(), Constants.Font_ForeGround);
                LineMargin = FOrgtY + size.Height;


                float FOrgtX =  BlnkMargin;
                size = g.MeasureString(StrRes.Qty + DataArray[i].Qty.ToString(), Constants.Font_ForeGround);
                BlnkMargin = Math.Max(FOrgtX, size.Width);

            }

            // Support lines S1 and S2 come from OpenPrices and ReturnPercents at index i. Both
            // arrays must be at least as long as DataArray whenever CalledFrmTradeGuide is set.
            if (CalledFrmTradeGuide)
            {
                // Both trade-guide rows draw with the Down pen style and the price precision
                // format.
                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Down);
                g.DrawString(StrRes.S1 + OpenPrices[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, new PointF(X + 10, Y + LineMargin));
                float GOrgtY = LineMargin;
                size = g.MeasureString(StrRes.S1 + OpenPrices[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                LineMargin = GOrgtY + size.Height;


                float GOrgtX = BlnkMargin ;
                size = g.MeasureString(StrRes.S1 + OpenPrices[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                BlnkMargin = Math.Max(GOrgtX, size.Width);

                PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Down);
                g.DrawString(StrRes.S2 + ReturnPercents[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, new PointF(X + 10, Y + LineMargin));
                float HOrgtY = LineMargin;
                size = g.MeasureString(StrRes.S2 + ReturnPercents[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                LineMargin = HOrgtY + size.Height;


                float HOrgtX = BlnkMargin ;
                size = g.MeasureString(StrRes.S2 + ReturnPercents[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                BlnkMargin = Math.Max(HOrgtX, size.Width);
            }

            // Provisional width from the header rows only; it is replaced by a 20 px pad after the
            // study rows.
            RectofWindow.Width = ((int)BlnkMargin) + 10;
            // A 10 px gap separates header rows from study rows. h carries the offset on as an
            // int, and the divider is drawn 5 px above this offset, inside the gap.
            LineMargin = LineMargin + 10;
            int h = Convert.ToInt32(LineMargin);


            // Study slots 0 and 1 are skipped. Each later slot is shown only when it is assigned,
            // visible and holding output arrays.
            for (int I=2; I< Studies.Length;I++)
            {
                
                if ((Studies[I].isAssigned) && (Studies[I].isVisible) )
                {

                    if (StudyArrRec[I].StudyArr2 == null) continue;

                    // Reset for each study, so one study's heading style does not carry over into
                    // the next.
                    CallBuyRuleScripTestStudyList = false;

                    prefix = MakeStudyDesc(I);

                    // The definition is looked up by the study's UID. When its StdId equals that
                    // UID, the study description is drawn in white as a heading, and the outputs
                    // follow as labelled, indented rows.
                    StudyDef = this.FStudyDefinition[Studies[I].UID];
                    if (Studies[I].UID == (int)StudyDef.StdId)
                    {
                        CallBuyRuleScripTestStudyList = true;
                        g.DrawString(prefix, Constants.Font_ForeGround, (Brush)PenBrushSettings.SetBrush(Color.White) , new PointF(X + 10, Y + h ));
                        int Q1OrgtY = h;
                        size = g.MeasureString(prefix, Constants.Font_ForeGround);
                        h = (int)(Q1OrgtY + size.Height);


                        float Q1OrgtX = BlnkMargin ;
                        size = g.MeasureString(prefix, Constants.Font_ForeGround);
                        // Study rows truncate the measured width to an int before comparing it
                        // with the widest row.
                        BlnkMargin = Math.Max(Q1OrgtX, (int)size.Width);

                    }

                    // Outputs are read in order until the first one without data. Outputs after
                    // that one are not shown, even if they hold data.
                    for (int J = 0; J < StudyArrRec[I].StudyArr2.Length; ++J)
                    {
                        if (StudyArrRec[I].StudyArr2[J].Data == null)
                            break;
                        // Every output row reads its value at the clamped bar index i, so each
                        // Data array must reach that index.
                        if (SpecialMomentumGauge.Contains(this.Studies[I].UID))
                        {
                            // A positive value gives the plus mark, while zero or a negative value
                            // gives minus; both use the output's UpColor. The description needs at
                            // least two characters, since prefix[0] and prefix[1] are read.
                            if (StudyArrRec[I].StudyArr2[J].Data[i] > 0)
                            {
                                g.DrawString(prefix[0].ToString() + prefix[1] + StrRes.plus, Constants.Font_ForeGround, (Brush)PenBrushSettings.SetBrush(StudyArrRec[I].StudyArr2[J].UpColor), new PointF(X + 10, Y + h));
                                int L1OrgtY = h;
                                size = g.MeasureString(prefix[0].ToString() + prefix[1] + StrRes.plus, Constants.Font_ForeGround);
                                h = (int)(L1OrgtY + size.Height);


                                float L1OrgtX =  BlnkMargin;
                                size = g.MeasureString(prefix[0].ToString() + prefix[1] + StrRes.plus, Constants.Font_ForeGround);
                                BlnkMargin = Math.Max(L1OrgtX, (int)size.Width);
                            }
                            else
                            {
                                g.DrawString(prefix[0].ToString() + prefix[1] + StrRes.minus, Constants.Font_ForeGround, (Brush)PenBrushSettings.SetBrush(StudyArrRec[I].StudyArr2[J].UpColor), new PointF(X + 10, Y + h));
                                int K1OrgtY = h;
                                size = g.MeasureString(prefix[0].ToString() + prefix[1] + StrRes.minus, Constants.Font_ForeGround);
                                h = (int)(K1OrgtY + size.Height);


                                float K1OrgtX =  BlnkMargin ;
                                size = g.MeasureString(prefix[0].ToString() + prefix[1] + StrRes.minus, Constants.Font_ForeGround);
                                BlnkMargin = Math.Max(K1OrgtX, (int)size.Width);
                            }
                        }
                        else if (SpecialSignal.Contains(this.Studies[I].UID))
                        {
                            // Convert.ToInt32 rounds the stored value to the nearest int with ties
                            // to even, so 2.5 becomes 2 and 3.5 becomes 4 before the
                            // SignalCategories check. Undefined codes print the output name with
                            // the not-available text.
                            if (!Enum.IsDefined(typeof(SignalCategories), Convert.ToInt32(StudyArrRec[I].StudyArr2[J].Data[i])))
                            {
                                str = StudyDef.OutDesc[J] + StrRes.Colon + StrRes.NdNa;
                                g.DrawString(str, Constants.Font_ForeGround, (Brush)PenBrushSettings.SetBrush(StudyArrRec[I].StudyArr2[J].UpColor), new PointF(X + 10, Y + h));
                                int J11OrgtY = h;
                                size = g.MeasureString(str, Constants.Font_ForeGround);
                                h = (int)(J11OrgtY + size.Height);


                                float J11OrgtX = BlnkMargin ;
                                size = g.MeasureString(str, Constants.Font_ForeGround);
                                BlnkMargin = Math.Max(J11OrgtX, (int)size.Width);
                            }
                            else
                            {

                                // Defined codes print the output name from OutDesc[J], the signal
                                // separator text and the description returned for that code.
                                // OutDesc needs an entry for every output index read here.
                                string Item2 = StudyDef.OutDesc[J];
                                string Item3 = GetSignalTextDescription(Convert.ToInt32(StudyArrRec[I].StudyArr2[J].Data[i]));
                                str = Item2 + StrRes._Signal1 + Item3;
                                g.DrawString(str, Constants.Font_ForeGround, (Brush)PenBrushSettings.SetBrush(StudyArrRec[I].StudyArr2[J].UpColor), new PointF(X + 10, Y + h));
                                int H2OrgtY = h;
                                size = g.MeasureString(str, Constants.Font_ForeGround);
                                h = (int)(H2OrgtY + size.Height);


                                float H2OrgtX = BlnkMargin ;
                                size = g.MeasureString(str, Constants.Font_ForeGround);
                                BlnkMargin = Math.Max(H2OrgtX, (int)size.Width);

                            }
                        }
                        else
                        {
                            // Strategy study 32002 does not print its outputs in general. Only
                            // running positions 3, 4 and 6 can produce a row, and each is hidden
                            // while its checkbox on StrategyDisplayFrm is ticked.
                            if(Studies[I].UID == 32002)
                            {
                                // Example: a first 32002 study with seven outputs counts 0 to 6
                                // and can show the target, ratio and stop rows. A second such
                                // study in the same call starts at 7 and so shows none.
                                lastStrategyStudy += 1;
                                switch (lastStrategyStudy)
                                {
                                    case 3 :
                                        if (StrategyDisplayFrm.chkTargetValue.Checked == false)
                                        {

                                            // ChartSize, a form field, is set from text measured
                                            // with StrRes.TargetMeasure. The row itself is drawn
                                            // and measured with StrRes.Target.
                                            ChartSize = TextRenderer.MeasureText(StrRes.TargetMeasure + StudyArrRec[I].StudyArr2[J].Data[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);

                                            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Study_Up);
                                            g.DrawString(StrRes.Target + StudyArrRec[I].StudyArr2[J].Data[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, new PointF(X + 10, Y + h));
                                            int K2OrgtY = h;
                                            size = g.MeasureString(StrRes.Target + StudyArrRec[I].StudyArr2[J].Data[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                                            h = (int)(K2OrgtY + size.Height);


                                            float K2OrgtX =  BlnkMargin;
                                            size = g.MeasureString(StrRes.Target + StudyArrRec[I].StudyArr2[J].Data[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                                            BlnkMargin = Math.Max(K2OrgtX, (int)size.Width);
                                        }
                                        break;
                                    case 4:
                                        if (StrategyDisplayFrm.chkCummProfit.Checked == false)
                                        {
                                            string ProfitPrefix;
                                            // ProfitType 1 labels the ratio Sortino; any other
                                            // value labels it Sharpe.
                                            if (this.Studies[I].SRecord.ProfitType == 1)
                                            {
                                                ProfitPrefix = StrRes.Sortino;
                                            }
                                            else
                                            {
                                                ProfitPrefix = StrRes.Sharpe;
                                            }
                                            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Study_Profit);
                                            g.DrawString(ProfitPrefix + StrRes.Colon + StudyArrRec[I].StudyArr2[J].Data[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, new PointF(X + 10, Y + h));
                                            int L2OrgtY = h;
                                            size = g.MeasureString(ProfitPrefix + StrRes.Colon + StudyArrRec[I].StudyArr2[J].Data[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                                            h = (int)(L2OrgtY + size.Height);


                                            float L2OrgtX =  BlnkMargin;
                                            size = g.MeasureString(ProfitPrefix + StrRes.Colon + StudyArrRec[I].StudyArr2[J].Data[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                                            BlnkMargin = Math.Max(L2OrgtX, (int)size.Width);
                                        }
                                        break;
                                    // Position 5, like any position outside 3, 4 and 6, draws
                                    // nothing.
                                    case 5:
                                        break;
                                    case 6:
                                        if (StrategyDisplayFrm.chkStopLoss.Checked == false)
                                        {
                                            // The value at position 6 uses the S1 label and the
                                            // Study_Down pen, and it also updates ChartSize.
                                            ChartSize = TextRenderer.MeasureText(StrRes.S1 + StudyArrRec[I].StudyArr2[J].Data[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);

                                            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Study_Down);
                                            g.DrawString(StrRes.S1 + StudyArrRec[I].StudyArr2[J].Data[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, new PointF(X + 10, Y + h));
                                            int M2OrgtY = h;
                                            size = g.MeasureString(StrRes.S1 + StudyArrRec[I].StudyArr2[J].Data[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                                            h = (int)(M2OrgtY + size.Height);


                                            float M2OrgtX =  BlnkMargin;
                                            size = g.MeasureString(StrRes.S1 + StudyArrRec[I].StudyArr2[J].Data[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                                            BlnkMargin = Math.Max(M2OrgtX, (int)size.Width);
                                        }
                                        break;
                                    default :
                                        break;
                                }
                            }
                            else
                            {
                                // Studies with a matched definition print OutDesc[J] and the
                                // value, indented an extra 5 px under the white heading. Otherwise
                                // each row repeats the study description, the Underline2 text and
                                // the value.
                                if (CallBuyRuleScripTestStudyList == true)
                                {
                                    string Item21 = StudyDef.OutDesc[J];
                                    string Item31 = StudyArrRec[I].StudyArr2[J].Data[i].ToString(exchangeData[FExchPos].Precision);
                                    str = Item21 + StrRes.OutputSeparator + Item31;
                                    g.DrawString(str, Constants.Font_ForeGround, (Brush)PenBrushSettings.SetBrush(StudyArrRec[I].StudyArr2[J].UpColor), new PointF(X + 10 + 5, Y + h));
                                    int N11OrgtY = h;
                                    size = g.MeasureString(str, Constants.Font_ForeGround);
                                    h = (int)(N11OrgtY + size.Height);


                                    float N11OrgtX =  BlnkMargin ;
                                    size = g.MeasureString(str, Constants.Font_ForeGround);
                                    BlnkMargin = Math.Max(N11OrgtX, (int)size.Width);
                                }
                                else
                                {
                                    g.DrawString(prefix + StrRes.Underline2 + StudyArrRec[I].StudyArr2[J].Data[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, (Brush)PenBrushSettings.SetBrush(StudyArrRec[I].StudyArr2[J].UpColor), new PointF(X + 10, Y + h));
                                    int O11OrgtY = h;
                                    size = g.MeasureString(prefix + StrRes.Underline2 + StudyArrRec[I].StudyArr2[J].Data[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                                    h = (int)(O11OrgtY + size.Height);



                                    float O11OrgtX =  BlnkMargin ;
                                    size = g.MeasureString(prefix + StrRes.Underline2 + StudyArrRec[I].StudyArr2[J].Data[i].ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
                                    BlnkMargin = Math.Max(O11OrgtX, (int)size.Width);
                                }

                            }
                        }
                    }

                }
            }
            // The final width pads the widest row by 20 px: a BlnkMargin of 143.6 gives 163. Text
            // starts at X + 10, which leaves about 10 px on the right.
            RectofWindow.Width = ((int)BlnkMargin) + 20;
            // The divider is drawn only if at least one study row was added, since only study rows
            // move h past the header offset.
            if (h > Convert.ToInt32(LineMargin))
                g.DrawLine(new Pen(Color.GhostWhite, 1), new Point(RectofWindow.Location.X, RectofWindow.Location.Y + (int)(LineMargin - 5)), new Point(RectofWindow.X + RectofWindow.Width, RectofWindow.Y + (int)(LineMargin - 5)));
            // Height is the offset after the last row, so it already includes the top margin and
            // the 10 px gap.
            RectofWindow.Height = h;

            // The measured size of the z glyph places it flush with the right edge at the top, and
            // the same size sets its small frame.
            size = g.MeasureString(@"z", Constants.Font_ForeGround);

            PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Regular);
            // Drawn 1 px right of its frame, so the glyph sits inside the WhiteSmoke box drawn
            // next.
            g.DrawString(@"z", Constants.Font_ForeGround, ChartPen.Brush, X + RectofWindow.Width - size.Width + 1, Y);
            PenBrushSettings.SetCustomPen(ChartPen, Color.WhiteSmoke, Color.WhiteSmoke);
            g.DrawRectangle(ChartPen, X + RectofWindow.Width - size.Width, Y,size.Width, size.Height-1);


            // The border uses the updated RectofWindow, so unlike the background fill it matches
            // this call's content size.
            g.DrawRectangle(new Pen(Color.GhostWhite, 2), RectofWindow);
        }
    }

}
