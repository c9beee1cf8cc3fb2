/*
 * Draws the chart's overlays and does the line geometry behind them. The overlays are crosshair
 * price and time labels, value tags for study outputs at the right edge, the OHLC header of the
 * last bar, study headings and candle bodies. The geometry routines extend or clip a line through
 * two pixel points against a subgraph's PlotArea, and convert pixels back to prices or record
 * indexes. The label, tag, header and candle routines restyle the shared ChartPen through
 * PenBrushSettings.SetPenStyle right before each fill or stroke, so each style call must stay
 * directly ahead of the draw it serves. The line routines share one model, y = m*x + c in pixel
 * space, and most of them replace slopes between -0.001 and 0.001 with ±0.1 so later divisions by
 * m stay finite.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HelperUtility
{
	/// <summary>
	/// Chart window.
	/// </summary>
	internal partial class FrmChartNew : WeifenLuo.WinFormsUI.Docking.DockContent
	{
		/// <summary>
		/// Draws a box against the right edge of subgraph SGNo, level with the crosshair, holding
		/// price formatted with the exchange's Precision. The box is 20 pixels tall, from
		/// CrosshairPoint.Y - 10 to CrosshairPoint.Y + 10, and as wide as the measured text. For
		/// example, Right = 600, Y = 200 and a 50-pixel text give corners (600,190) and (650,210).
		/// The text starts 8 pixels above the crosshair so it sits inside the box.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DrawPriceLabel(Graphics lv, float price, int SGNo)
		{
			// ChartSize is a class field, so each label call overwrites the size left by the
			// previous one.
			ChartSize = TextRenderer.MeasureText(price.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
			PointF[] p = new PointF[4];
			p[0].X = subgraph[SGNo].PlotArea.Right;
			p[0].Y = CrosshairPoint.Y - 10;
			p[1].X = subgraph[SGNo].PlotArea.Right + ChartSize.Width;
			p[1].Y = CrosshairPoint.Y - 10;
			p[2].X = subgraph[SGNo].PlotArea.Right + ChartSize.Width;
			p[2].Y = CrosshairPoint.Y + 10;
			p[3].X = subgraph[SGNo].PlotArea.Right;
			p[3].Y = CrosshairPoint.Y + 10;

			// SetPenStyle changes ChartPen itself, so the brush read on the next line is the
			// Highlighter one; the second call below switches it to the font colour before the
			// text is drawn.
			PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Highlighter);
			lv.FillPolygon(ChartPen.Brush, p);

			PenBrushSettings.SetPenStyle(ChartPen, PenTypes.PriceHighLighter_Font);
			lv.DrawString(price.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, subgraph[SGNo].PlotArea.Right, CrosshairPoint.Y - 8);
		}

		/// <summary>
		/// Draws a 16-pixel-tall box along the bottom of panelMainForm, centred on the crosshair's
		/// X, with the time text st at its top-left corner. ChartSize.Width / 2 is integer
		/// division, so an odd width loses a pixel: a 51-pixel text gives 25 on each side and a
		/// 50-pixel box.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DrawTimeLabel(Graphics lv, string st, int SGNo)
		{
			ChartSize = TextRenderer.MeasureText(st, Constants.Font_ForeGround);
			PointF[] p = new PointF[4];
			p[0].X = (CrosshairPoint.X) - ChartSize.Width / 2;
			p[0].Y = (panelMainForm.Height) - 16;
			p[1].X = (CrosshairPoint.X) + ChartSize.Width / 2;
			p[1].Y = (panelMainForm.Height) - 16;
			p[2].X = (CrosshairPoint.X) + ChartSize.Width / 2;
			p[2].Y = (panelMainForm.Height);
			p[3].X = (CrosshairPoint.X) - ChartSize.Width / 2;
			p[3].Y = (panelMainForm.Height);

			PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Highlighter);
			lv.FillPolygon(ChartPen.Brush, p);

			PenBrushSettings.SetPenStyle(ChartPen, PenTypes.PriceHighLighter_Font);
			lv.DrawString(st, Constants.Font_ForeGround, ChartPen.Brush, p[0].X, p[0].Y);
		}

		/// <summary>
		/// Puts a value tag at the right edge for each output series of each assigned, visible
		/// study, using the value at index FNextRHSBarTick. Studies and StudyArrRec are walked in
		/// step by the same index, so Studies needs at least as many entries as StudyArrRec. Each
		/// tag goes to the study's own subgraph through DrawValueTag.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DrawStudyValues(Graphics lv)
		{
			for (int i = 0; i < StudyArrRec.Length; i++)
			{
				if (Studies[i].isAssigned && Studies[i].isVisible)
				{
					// Both ranges are exclusive, so UIDs 28000, 28999, 13000 and 13999 themselves
					// still get tags; the single UIDs listed below are skipped outright.
					if ((Studies[i].UID > 28000 && Studies[i].UID < 28999))
						continue;
					if ((Studies[i].UID > 13000 && Studies[i].UID < 13999))
						continue;
					if (Studies[i].UID == 29015 || Studies[i].UID == 29016 || Studies[i].UID == 29001 || Studies[i].UID == 29002 ||
						Studies[i].UID == 29019 || Studies[i].UID == 29020 ||
						Studies[i].UID == 14004)
						continue;

					for (int j = 0; j < StudyArrRec[i].EndPos; j++)
					{
						if (Studies[i].UID == 32002)
						{
							// In C# a continue inside a switch continues the enclosing for loop,
							// so series 0, 1, 4 and 5 of UID 32002 get no tag while its other
							// series go on to the drawing below.
							switch (j)
							{
								case 0: continue;
								case 1: continue;
								case 4: continue;
								case 5: continue;
							}
						}

						// Series whose Data array is null are skipped; a non-null array must reach
						// index FNextRHSBarTick.
						if (StudyArrRec[i].StudyArr2[j].Data != null)
						{
							float mValue = StudyArrRec[i].StudyArr2[j].Data[FNextRHSBarTick];
							DrawValueTag(lv, mValue, Studies[i].SGNo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws a five-point arrow tag pointing left at the right edge of the plot, at the height
		/// of FPrice. The tip is at (Right, y). The shape widens to ±10 pixels 10 pixels further
		/// right and ends at Right + text width + 4, so a 40-pixel text ends the tag 44 pixels past
		/// the edge. The outline is stroked, the shape is filled black, and the value is then
		/// written in the Highlighter colour from Right + 5, 7 pixels above the tip.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DrawValueTag(Graphics lv, float FPrice, int SGNo)
		{
			float FYValue;
			FYValue = ValueToPixelY(FPrice, SGNo);
			// x is passed as 0; the tag is drawn only when IsPointInPlot accepts the pixel y for
			// this subgraph.
			if (!IsPointInPlot(0, FYValue, SGNo))
				return;

			SizeF fSize = lv.MeasureString(FPrice.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround);
			PointF[] p = new PointF[5];
			{
				p[0].X = subgraph[SGNo].PlotArea.Right;
				p[0].Y = FYValue;
				p[1].X = subgraph[SGNo].PlotArea.Right + 10;
				p[1].Y = FYValue - 10;
				p[2].X = subgraph[SGNo].PlotArea.Right + fSize.Width + 4;
				p[2].Y = FYValue - 10;
				p[3].X = subgraph[SGNo].PlotArea.Right + fSize.Width + 4;
				p[3].Y = FYValue + 10;
				p[4].X = subgraph[SGNo].PlotArea.Right + 10;
				p[4].Y = FYValue + 10;
			}
			PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Highlighter);
			lv.DrawPolygon(ChartPen, p);
			lv.FillPolygon(Brushes.Black, p);
			PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Highlighter);
			lv.DrawString(FPrice.ToString(exchangeData[FExchPos].Precision), Constants.Font_ForeGround, ChartPen.Brush, (subgraph[SGNo].PlotArea.Right + 5), FYValue - 7);
		}

		/// <summary>
		/// Draws a line from (x1, y1) through (x2, y2) out to the right edge of the plot, stopping
		/// at the top or bottom edge instead if the line would leave the plot there first. Nothing
		/// is drawn when the start is already right of the plot. A vertical pair is drawn as given,
		/// unclipped, with ChartPen in the Regular style.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DrawClippedLine(float x1, float y1, float x2, float y2, Graphics lv, int SGNo, System.Drawing.Pen myPen)
		{
			float Right, Y;
			float sx = 0;
			float sy = 0;

			if (x1 > subgraph[SGNo].PlotArea.Right)
				return;

			if (x1 == x2)
			{
				PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Regular);
				lv.DrawLine(ChartPen, x1, y1, x2, y2);
			}
			else
			{
				float m = (y2 - y1) / (x2 - x1);
				// A slope this close to zero is replaced by ±0.1 so the division by m below stays
				// finite. An exact 0 is not negative, so it becomes +0.1.
				if (m > -0.001 && m < 0.001)
				{
					if (m < 0)
					{
						m = (float)(-0.1);
					}
					else
					{
						m = (float)(0.1);
					}
				}
				float c = y1 - (m * x1);
				sx = x1; sy = y1;
				Right = subgraph[SGNo].PlotArea.Right;
				// Worked example: (100,300) and (200,200) give m = -1 and c = 400. At Right = 600,
				// Y is -200, above a Top of 0, so since y1 > y2 Y snaps to Top and Right becomes
				// (0 - 400) / -1 = 400. The line is drawn from (100,300) to (400,0).
				Y = (int)System.Math.Truncate((m * Right) + c);
				if (Y < subgraph[SGNo].PlotArea.Top || Y > subgraph[SGNo].PlotArea.Bottom)
				{
					if (y1 > y2)
					{
						Y = subgraph[SGNo].PlotArea.Top;
					}
					else
					{
						Y = subgraph[SGNo].PlotArea.Bottom;
					}
					Right = (int)System.Math.Truncate((double)((Y - c) / m));
				}

				lv.DrawLine(myPen, sx, sy, Right, Y);
			}
		}

		/// <summary>
		/// Draws one end of the line through (x1, y1) and (x2, y2) out to the X of a bar edge
		/// picked by offsetBarsToLeft. An offset of 0 or less is treated as 0, and larger offsets
		/// are reduced by one before GetBarTimeSeconds. That bar time is turned into a date key and
		/// back into a bar index, and the index's edge X is the stopping point. With firstsegment
		/// the piece runs from (x1, y1) to that point; otherwise it runs from that point to (x2,
		/// y2).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DrawSegment(int x1, int y1, int x2, int y2, int offsetBarsToLeft, Graphics lv, int SGNo, System.Drawing.Pen myPen, bool firstsegment)
		{
			int X = offsetBarsToLeft;
			if (offsetBarsToLeft <= 0)
			{
				offsetBarsToLeft = 0;
				X = GetBarEdgeX(FindBarIndexByDate2(ToOADateKey(GetBarTimeSeconds(offsetBarsToLeft))));
			}
			else
			{
				X = GetBarEdgeX(FindBarIndexByDate2(ToOADateKey(GetBarTimeSeconds(offsetBarsToLeft - 1))));
			}
			int Y;

			// A horizontal pair keeps y1. A vertical pair moves X onto the line and runs to the
			// pixel of yMin when y1 > y2, or of yMax otherwise.
			if (y1 == y2)
			{
				Y = y1;
			}
			else if (x1 == x2)
			{
				X = x2;
				if (y1 > y2)
				{
					Y = System.Convert.ToInt32(ValueToPixelY(yMin, SGNo));
				}
				else
				{
					Y = System.Convert.ToInt32(ValueToPixelY(yMax, SGNo));
				}
			}
			else
			{
				// Integer interpolation truncates toward zero. For example, x1 = 100, y1 = 200, x2
				// = 300, y2 = 100 and X = 500 give (-100 * 400) / 200 = -200, so Y = 0.
				Y = (int)(((y2 - y1) * (X - x1) / (x2 - x1)) + y1);
			}

			if (firstsegment)
			{
				lv.DrawLine(myPen, new Point(x1, y1), new Point(X, Y));
			}
			else
			{
				lv.DrawLine(myPen, new Point(X, Y), new Point(x2, y2));
			}
		}

		/// <summary>
		/// Draws the segment between the two points and, when asked, extends it. The left extension
		/// reaches the bar picked by passing 0 to GetBarTimeSeconds, and the right extension
		/// reaches the bar at LastVisibleRecord - 1. Unlike DrawSegment, the stopping X comes from
		/// GetBarXPosition rather than GetBarEdgeX. Each extension uses the same horizontal,
		/// vertical and interpolated cases as DrawSegment.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DrawExtendedLine(int x1, int y1, int x2, int y2, int offsetBarsToLeft, Graphics lv, int SGNo, System.Drawing.Pen myPen, bool extendLeft, bool extendRight)
		{
			lv.DrawLine(myPen, new Point(x1, y1), new Point(x2, y2));

			if (extendLeft)
			{
				offsetBarsToLeft = 0;
				int X = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(GetBarTimeSeconds(offsetBarsToLeft))));
				int Y;
				if (y1 == y2)
				{
					Y = y1;

				}
				else if (x1 == x2)
				{
					X = x2;
					if (y1 > y2)
					{
						Y = System.Convert.ToInt32(ValueToPixelY(yMin, SGNo));
					}
					else
					{
						Y = System.Convert.ToInt32(ValueToPixelY(yMax, SGNo));
					}
				}
				else
				{
					Y = (int)(((y2 - y1) * (X - x1) / (x2 - x1)) + y1);
				}
				lv.DrawLine(myPen, new Point(X, Y), new Point(x1, y1));
			}
			if (extendRight)
			{
				// The right extension aims at the last visible bar and is skipped when that bar's
				// X is left of x1 or left of x2.
				offsetBarsToLeft = LastVisibleRecord - 1;
				int X = GetBarXPosition(FindBarIndexByDate2(ToOADateKey(GetBarTimeSeconds(offsetBarsToLeft))));
				// This return leaves the whole method, which works only because the right
				// extension is its last step. Code added after this block would be skipped
				// whenever that bar lies left of either point.
				if (X < x1 || X < x2)
					return;
				int Y;
				if (y1 == y2)
				{
					Y = y1;
				}
				else if (x1 == x2)
				{
					X = x2;
					if (y1 > y2)
					{
						Y = System.Convert.ToInt32(ValueToPixelY(yMin, SGNo));
					}
					else
					{
						Y = System.Convert.ToInt32(ValueToPixelY(yMax, SGNo));
					}
				}
				else
				{
					Y = (int)(((y2 - y1) * (X - x1) / (x2 - x1)) + y1);
				}

				lv.DrawLine(myPen, new Point(x1, y1), new Point(X, Y));
			}

		}

		/// <summary>
		/// Computes, without drawing, the same piece DrawSegment would draw, but the caller
		/// supplies the stopping X as edgeX. For example, x1 = 0, y1 = 100, x2 = 50, y2 = 0 and
		/// edgeX = 80 give Y = (-100 * 80) / 50 + 100 = -60. With firstsegment set, that yields p1
		/// = (0,100) and p2 = (80,-60).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ComputeSegmentPoints(int x1, int y1, int x2, int y2, int edgeX, out Point p1, out Point p2, int SGNo, bool firstsegment)
		{
			int X = edgeX;
			int Y;
			if (y1 == y2)
			{
				Y = y1;
			}
			else if (x1 == x2)
			{
				X = x2;
				if (y1 > y2)
				{
					Y = System.Convert.ToInt32(ValueToPixelY(yMin, SGNo));
				}
				else
				{
					Y = System.Convert.ToInt32(ValueToPixelY(yMax, SGNo));
				}
			}
			else
			{
				Y = (int)(((y2 - y1) * (X - x1) / (x2 - x1)) + y1);
			}
			if (firstsegment)
			{
				p1 = new Point(x1, y1);
				p2 = new Point(X, Y);
			}
			else
			{
				p1 = new Point(X, Y);
				p2 = new Point(x2, y2);
			}

		}

		/// <summary>
		/// Same edge-point calculation as ComputeSegmentPoints, with the two halves picked by
		/// separate flags. Both outputs start at (0,0) and stay there when neither flag is set.
		/// When both flags are set, otherSegment is applied last and wins, giving the edge point to
		/// (x2, y2).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ComputeExtendedPoints(int x1, int y1, int x2, int y2, int edgeX, out Point p1, out Point p2, int SGNo, bool otherSegment, bool firstsegment)
		{
			int X = edgeX;
			int Y;
			if (y1 == y2)
			{
				Y = y1;
			}
			else if (x1 == x2)
			{
				X = x2;
				if (y1 > y2)
				{
					Y = System.Convert.ToInt32(ValueToPixelY(yMin, SGNo));
				}
				else
				{
					Y = System.Convert.ToInt32(ValueToPixelY(yMax, SGNo));
				}
			}
			else
			{
				Y = (int)(((y2 - y1) * (X - x1) / (x2 - x1)) + y1);
			}
			p1 = new Point(0, 0);
			p2 = p1;
			if (firstsegment == true)
			{
				p1 = new Point(x1, y1);
				p2 = new Point(X, Y);
			}
			if (otherSegment == true)
			{
				p1 = new Point(X, Y);
				p2 = new Point(x2, y2);
			}
		}

		/// <summary>
		/// Returns the point where DrawClippedLine's line would stop, without drawing. That is the
		/// right edge of the plot, or the top or bottom crossing when the line leaves the plot
		/// first. Both outputs stay 0 when the start lies right of the plot or the points share an
		/// X.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ComputeRightEdgeIntercept(float x1, float y1, float x2, float y2, out float Right, out float Y, int SGNo)
		{
			Right = 0;
			Y = 0;

			if (x1 > subgraph[SGNo].PlotArea.Right)
				return;

			if (x1 == x2)
				return;

			float m = (float)(y2 - y1) / (float)(x2 - x1);
			if (m > -0.001 && m < 0.001)
			{
				if (m < 0)
				{
					m = (float)(-0.1);
				}
				else
				{
					m = (float)(0.1);
				}
			}
			float c = y1 - (m * x1);

			Right = subgraph[SGNo].PlotArea.Right;
			// Y is truncated to an int and stored back as a float, so the intercept lands on a
			// whole pixel, and so does Right when it is recomputed below.
			Y = (int)System.Math.Truncate((m * Right) + c);

			if (Y < subgraph[SGNo].PlotArea.Top || Y > subgraph[SGNo].PlotArea.Bottom)
			{
				if (y1 > y2)
				{
					Y = subgraph[SGNo].PlotArea.Top;
				}
				else
				{
					Y = subgraph[SGNo].PlotArea.Bottom;
				}
				Right = (int)System.Math.Truncate((double)((Y - c) / m));
			}
		}

		/// <summary>
		/// Draws from (x1, y1) toward the right edge of the plot along a line whose slope and
		/// intercept are taken from x2 and y2, giving Y = x2 * Right + y2, truncated. When the
		/// start is left of the edge, DrawSegment gets the offset LastVisibleRecord and draws the
		/// first piece from the start point. Otherwise the points are swapped, offset 0 is passed
		/// and the second piece is drawn.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DrawRayToEdge(float x1, float y1, float x2, float y2, Graphics lv, int SGNo, System.Drawing.Pen myPen)
		{
			float Right = 0;
			float Y = 0;
			Right = subgraph[SGNo].PlotArea.Right;
			Y = (float)(System.Math.Truncate(x2 * Right + y2));

			if (x1 < Right)
			{
				DrawSegment(System.Convert.ToInt32((int)x1), System.Convert.ToInt32((int)y1), System.Convert.ToInt32((int)Right), System.Convert.ToInt32((int)Y), LastVisibleRecord, lv, SGNo, ChartPen, true);
			}
			else
			{
				DrawSegment((int)Right, System.Convert.ToInt32((int)Y), System.Convert.ToInt32((int)x1), System.Convert.ToInt32((int)y1), 0, lv, SGNo, ChartPen, false);
			}
		}

		/// <summary>
		/// Draws the line through the two points across the whole plot, clipping each end to the
		/// top or bottom edge. The pair (Left, X) holds one end, with X carrying that end's y
		/// value, and (Right, Y) holds the other. When x1 &gt; x2, Left is the plot's left edge and
		/// Right its right edge; otherwise the two are swapped. Nothing is drawn when the start is
		/// right of the plot or the points share an X.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DrawInfiniteLine(float x1, float y1, float x2, float y2, Graphics lv, int SGNo, System.Drawing.Pen myPen)
		{
			float Right, X, Y;
			float Left = 0;

			if (x1 > subgraph[SGNo].PlotArea.Right)
				return;

			if (x1 == x2)
				return;

			float m = (float)(y2 - y1) / (float)(x2 - x1);
			if (m > -0.001 && m < 0.001)
			{
				if (m < 0)
				{
					m = (float)(-0.1);
				}
				else
				{
					m = (float)(0.1);
				}
			}
			float c = y1 - (m * x1);
			if (x1 > x2)
			{
				Left = subgraph[SGNo].PlotArea.Left;
				X = (int)System.Math.Truncate((m * Left) + c);
				Right = subgraph[SGNo].PlotArea.Right;
				Y = (int)System.Math.Truncate((m * Right) + c);
			}
			else
			{
				Left = subgraph[SGNo].PlotArea.Right;
				X = (int)System.Math.Truncate((m * Left) + c);
				Right = subgraph[SGNo].PlotArea.Left;
				Y = (int)System.Math.Truncate((m * Right) + c);

			}
			// Worked example: (100,300) and (200,200) give m = -1, c = 400 and x1 < x2, so Left =
			// PlotArea.Right = 600 and X = -200. With Top at 0 that end snaps to (400, 0). Right =
			// PlotArea.Left = 0 gives Y = 400, inside a Bottom of 500. The line runs from (0,400)
			// to (400,0).
			if (X < subgraph[SGNo].PlotArea.Top || X > subgraph[SGNo].PlotArea.Bottom)
			{
				if (y1 > y2)
				{
					X = subgraph[SGNo].PlotArea.Top;
				}
				else
				{
					X = subgraph[SGNo].PlotArea.Bottom;
				}
				Left = (int)System.Math.Truncate((double)((X - c) / m));
			}
			if (Y < subgraph[SGNo].PlotArea.Top || Y > subgraph[SGNo].PlotArea.Bottom)
			{
				if (y1 < y2)
				{
					Y = subgraph[SGNo].PlotArea.Top;
				}
				else
				{
					Y = subgraph[SGNo].PlotArea.Bottom;
				}
				Right = (int)System.Math.Truncate((double)((Y - c) / m));
			}
			lv.DrawLine(myPen, Right, Y, Left, X);
		}

		/// <summary>
		/// Returns the two clipped ends DrawInfiniteLine would draw, in the same (Left, X) and
		/// (Right, Y) pairing. All four outputs are 0 when the start is right of the plot or the
		/// points share an X. Unlike DrawInfiniteLine it keeps the raw slope with no ±0.1
		/// substitution, so a near-horizontal pair can give different ends here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ComputeLineClipPoints(float x1, float y1, float x2, float y2, out float Right, out float Y, out float Left, out float X, int SGNo)
		{
			Left = 0;
			Right = 0;
			X = 0;
			Y = 0;

			if (x1 > subgraph[SGNo].PlotArea.Right)
				return;

			if (x1 == x2)
				return;

			float m = (y2 - y1) / (x2 - x1);
			float c = y1 - (m * x1);
			if (x1 > x2)
			{
				Left = subgraph[SGNo].PlotArea.Left;
				X = (int)System.Math.Truncate((m * Left) + c);
				Right = subgraph[SGNo].PlotArea.Right;
				Y = (int)System.Math.Truncate((m * Right) + c);
			}
			else
			{
				Left = subgraph[SGNo].PlotArea.Right;
				X = (int)System.Math.Truncate((m * Left) + c);
				Right = subgraph[SGNo].PlotArea.Left;
				Y = (int)System.Math.Truncate((m * Right) + c);

			}
			if (X < subgraph[SGNo].PlotArea.Top || X > subgraph[SGNo].PlotArea.Bottom)
			{
				if (y1 > y2)
				{
					X = subgraph[SGNo].PlotArea.Top;
				}
				else
				{
					X = subgraph[SGNo].PlotArea.Bottom;
				}
				Left = (int)System.Math.Truncate((double)((X - c)) / m);
			}
			if (Y < subgraph[SGNo].PlotArea.Top || Y > subgraph[SGNo].PlotArea.Bottom)
			{
				if (y1 < y2)
				{
					Y = subgraph[SGNo].PlotArea.Top;
				}
				else
				{
					Y = subgraph[SGNo].PlotArea.Bottom;
				}
				Right = (int)System.Math.Truncate((double)((Y - c)) / m);
			}
		}

		/// <summary>
		/// Converts a pixel y in subgraph SGNo to a price. FScaleType 'A', and every subgraph other
		/// than 0, use the linear scale: price = VerticalScaleBottom + (Bottom - pixel) / YSpace.
		/// For example, Bottom = 500, pixel 400, YSpace 2 and a scale bottom of 100 give a price of
		/// 150. Otherwise subgraph 0 is read on a log10 scale.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private float PixelToPrice(float chartValue, int SGNo)
		{
			float YPrice;
			if ((FScaleType == 'A') || (SGNo > 0))
			{
				YPrice = subgraph[SGNo].VerticalScaleBottom + ((subgraph[SGNo].PlotArea.Bottom - chartValue) / subgraph[SGNo].YSpace);
			}
			else  //In case of Log Scale
			{
				float YSpace, LowestValDisp;
				if (subgraph[SGNo].VerticalScaleBottom == 0)  //Then keep minimum value -1
				{
					LowestValDisp = subgraph[SGNo].VerticalScaleTop - 1;
				}
				else
				{
					LowestValDisp = subgraph[SGNo].VerticalScaleBottom;
				}

				// YSpace here is pixels per decade. A plot from pixel 0 to 400 showing 10 to 1000
				// spans two decades, so YSpace = 200. Pixel 200 then gives log10(10) + 200 / 200 =
				// 2, which is a price of 100. A scale bottom of 0 is replaced by top - 1 first,
				// since log10(0) is not finite.
				YSpace = (float)((subgraph[SGNo].PlotArea.Bottom - subgraph[SGNo].PlotArea.Top) / ((System.Math.Log10(subgraph[SGNo].VerticalScaleTop) - System.Math.Log10(LowestValDisp))));
				LowestValDisp = (float)(System.Math.Log10(LowestValDisp) + ((subgraph[SGNo].PlotArea.Bottom - chartValue) / YSpace));
				//Value to be display on Y axis in case of Log scale
				YPrice = (float)(System.Math.Pow(10, (float)LowestValDisp));
			}
			return YPrice;
		}

		//This function Converts an x coordinate of the chart
		//to an array index starting from the left side
		//of chart i.e. first visible bar
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		private int PixelToRecordIndex(float x1)
		{
			int t_recordPos;
			// The product is truncated before dividing by the plot width, and Convert.ToInt32 then
			// rounds the quotient to the nearest integer, ties to even. For a plot starting at 0
			// and 500 wide with records 200 to 300 visible, x1 = 250 gives 25000 / 500 + 200 =
			// 250. Only the upper end is clamped, to LastVisibleRecord - 1; an x left of the plot
			// gives an index below FirstVisibleRecord.
			t_recordPos = Convert.ToInt32(System.Math.Truncate((double)((x1 - subgraph[0].PlotArea.X) * (LastVisibleRecord - FirstVisibleRecord))) / subgraph[0].PlotArea.Width + FirstVisibleRecord);
			if (t_recordPos >= LastVisibleRecord)
			{
				return (LastVisibleRecord - 1);
			}
			else
			{
				return t_recordPos;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int OffsetToRecordIndex(float x1)
		{
			int t_recordPos;
			// x1 is a pixel offset added to FirstVisibleRecord in whole bars, and the division
			// truncates. For example, XSpace = 5 and x1 = 23 give FirstVisibleRecord + 4. Results
			// at or past LastVisibleRecord - 1 are held there.
			t_recordPos = FirstVisibleRecord + (int)System.Math.Truncate(x1 / XSpace);
			if (t_recordPos >= (LastVisibleRecord - 1))
			{
				t_recordPos = LastVisibleRecord - 1;
			}
			return t_recordPos;
		}


		/// <summary>
		/// Draws four boxes from the top-left corner showing the open, high, low and close of the
		/// last bar, DataArray[DataBarCnt - 1]. Each box is filled in its own header colour,
		/// lettered in the header foreground colour and outlined. Nothing is drawn when there are
		/// no bars.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DrawOhlcHeader(Graphics lv)
		{
			if ((DataBarCnt <= 0))
			{
				return;
			}
			SizeF xSize;
			string sst;

			PointF[] h = new PointF[4];
			sst = "O=" + DataArray[DataBarCnt - 1].Open.ToString(exchangeData[FExchPos].Precision);
			xSize = lv.MeasureString(sst, Constants.Font_ForeGround);

			h[0].X = 0;
			h[0].Y = 0;
			h[1].X = xSize.Width;
			h[1].Y = 0;
			h[2].X = xSize.Width;
			h[2].Y = xSize.Height;
			h[3].X = 0;
			h[3].Y = xSize.Height;

			PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_O);
			lv.FillPolygon(ChartPen.Brush, h);
			PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_FORECOLOR);
			lv.DrawString(sst, Constants.Font_ForeGround, PenBrushSettings.SetBrush(ChartPen.Color), h[0].X, h[0].Y);
			PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_Border);
			lv.DrawRectangle(ChartPen, h[0].X, h[0].Y, xSize.Width, xSize.Height);

			// The four corners of h are reused: each new box takes the previous box's right edge
			// as its left edge and moves the other pair of corners right by its own text width.
			// With widths wO, wH, wL and wC the boxes start at 0, wO, wO + wH and wO + wH + wL.
			// The text and border therefore anchor alternately at h[1] and h[0].
			sst = "H=" + DataArray[DataBarCnt - 1].High.ToString(exchangeData[FExchPos].Precision);
			xSize = lv.MeasureString(sst, Constants.Font_ForeGround);

			h[0].X = h[1].X + xSize.Width;
			h[0].Y = h[1].Y;
			h[3].X = h[2].X + xSize.Width;
			h[3].Y = h[2].Y;

			PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_H);
			lv.FillPolygon(ChartPen.Brush, h);
			PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_FORECOLOR);
			lv.DrawString(sst, Constants.Font_ForeGround, PenBrushSettings.SetBrush(ChartPen.Color), h[1].X, h[1].Y);
			PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_Border);
			lv.DrawRectangle(ChartPen, h[1].X, h[1].Y, xSize.Width, xSize.Height);

			sst = "L=" + DataArray[DataBarCnt - 1].Low.ToString(exchangeData[FExchPos].Precision);
			xSize = lv.MeasureString(sst, Constants.Font_ForeGround);

			h[1].X = h[0].X + xSize.Width;
			h[1].Y = h[0].Y;
			h[2].X = h[3].X + xSize.Width;
			h[2].Y = h[3].Y;

			PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_L);
			lv.FillPolygon(ChartPen.Brush, h);
			PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_FORECOLOR);
			lv.DrawString(sst, Constants.Font_ForeGround, PenBrushSettings.SetBrush(ChartPen.Color), h[0].X, h[0].Y);
			PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_Border);
			lv.DrawRectangle(ChartPen, h[0].X, h[0].Y, xSize.Width, xSize.Height);

			sst = "C=" + DataArray[DataBarCnt - 1].Close.ToString(exchangeData[FExchPos].Precision);
			xSize = lv.MeasureString(sst, Constants.Font_ForeGround);

			h[0].X = h[1].X + xSize.Width;
			h[0].Y = h[1].Y;
			h[3].X = h[2].X + xSize.Width;
			h[3].Y = h[2].Y;

			PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_C);
			lv.FillPolygon(ChartPen.Brush, h);
			PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_FORECOLOR);
			lv.DrawString(sst, Constants.Font_ForeGround, PenBrushSettings.SetBrush(ChartPen.Color), h[1].X, h[1].Y);
			PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Header_Border);
			lv.DrawRectangle(ChartPen, h[1].X, h[1].Y, xSize.Width, xSize.Height);
		}

		/// <summary>
		/// Builds one heading line for subgraph SGNo from the descriptions of its assigned, visible
		/// studies, joined with two spaces and drawn at the plot's left edge on the subgraph's top
		/// line. Each study's heading box goes into Studies[i].Top, Left, Bottom and Right. The
		/// boxes are laid end to end from each description's measured width and are SGHeadingHeight
		/// tall. Study index 1 is left out unless ShowVolumeBars is set.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DrawStudyHeadings(Graphics lv, int SGNo)
		{
			Size theSize;
			string theDesc;
			string MyStudyHeading;
			int CurrentLeft = subgraph[SGNo].PlotArea.Left;
			MyStudyHeading = "";
			for (int i = 0; i < this.Studies.Length; i++)
			{
				if (this.Studies[i].isAssigned && (this.Studies[i].isVisible && this.Studies[i].SGNo == SGNo))
				{
					//Clip the study heading to the plot area
					lv.SetClip(new RectangleF(subgraph[SGNo].PlotArea.Left, subgraph[SGNo].Top, subgraph[SGNo].PlotArea.Width, TextRenderer.MeasureText(MakeStudyDesc(0), Constants.Font_ForeGround).Height), System.Drawing.Drawing2D.CombineMode.Intersect);

					theDesc = MakeStudyDesc(i);
					if ((i != 1) || ShowVolumeBars)
					{
						MyStudyHeading = MyStudyHeading + theDesc + "  ";
						this.Studies[i].Top = subgraph[SGNo].Top;
						this.Studies[i].Left = CurrentLeft;
						this.Studies[i].Bottom = this.Studies[i].Top + SGHeadingHeight;
						int tempVar = CurrentLeft;
						theSize = TextRenderer.MeasureText(theDesc, Constants.Font_ForeGround);
						CurrentLeft = tempVar + theSize.Width;
						this.Studies[i].Right = CurrentLeft;

					}
				}
			}
			PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Regular);
			lv.DrawString(MyStudyHeading, Constants.Font_ForeGround, ChartPen.Brush, subgraph[SGNo].PlotArea.Left, subgraph[SGNo].Top);
			// ResetClip clears the clip entirely rather than restoring an earlier one, so any clip
			// the caller set on lv is gone after this call.
			lv.ResetClip();
		}

		/// <summary>
		/// Draws candles for the visible records from four output series of study StudyNo, starting
		/// at FirstArr. FirstArr and FirstArr + 3 give the body's top and bottom, and FirstArr + 1
		/// and FirstArr + 2 give the wick's high and low. The colour comes from DataArray's open
		/// and close for the same record, not from the series. The body extends 0.3 * XSpace on
		/// each side, truncated, so XSpace = 10 gives a body 6 pixels wide.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DrawCandles(Graphics lv, int StudyNo, int FirstArr, byte SGNo)
		{
			PointF[] myPoints = new PointF[4];
			int x, highY, lowY, botY, topY;

			float BodyWidth = (float)System.Math.Truncate(0.3 * XSpace);

			for (int j = FirstVisibleRecord; j < LastVisibleRecord; j++)
			{
				x = GetBarXPosition(j);
				highY = ValueToPixelY(StudyArrRec[StudyNo].StudyArr2[FirstArr + 1].Data[j], SGNo);
				lowY = ValueToPixelY(StudyArrRec[StudyNo].StudyArr2[FirstArr + 2].Data[j], SGNo);
				topY = ValueToPixelY(StudyArrRec[StudyNo].StudyArr2[FirstArr].Data[j], SGNo);
				botY = ValueToPixelY(StudyArrRec[StudyNo].StudyArr2[FirstArr + 3].Data[j], SGNo);

				myPoints[0].X = x - BodyWidth;
				myPoints[0].Y = topY;
				myPoints[1].X = x + BodyWidth;
				myPoints[1].Y = topY;
				myPoints[2].X = x + BodyWidth;
				myPoints[2].Y = botY;
				myPoints[3].X = x - BodyWidth;
				myPoints[3].Y = botY;

				if (DataArray[j].Open > DataArray[j].Close)
				{
					PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Down);
					// Fill, wick, then outline, so the body's border is drawn over the wick where
					// the wick crosses the body.
					lv.FillPolygon(ChartPen.Brush, myPoints);
					lv.DrawLine(ChartPen, x, highY, x, lowY);
					lv.DrawPolygon(ChartPen, myPoints);
					// PrevColor is a field, so an unchanged first bar takes its colour from the
					// value PrevColor held before this call. A value matching neither resource
					// string falls to the Up style.
					PrevColor = StringResources.Strings.GetString(19978);
				}
				else if (DataArray[j].Open < DataArray[j].Close)
				{
					PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Up);
					lv.FillPolygon(ChartPen.Brush, myPoints);
					lv.DrawLine(ChartPen, x, highY, x, lowY);
					lv.DrawPolygon(ChartPen, myPoints);
					PrevColor = StringResources.Strings.GetString(20048);
				}
				else if (PrevColor == StringResources.Strings.GetString(19978))
				{
					//Unchanged bar keeps the colour of the previous one
					PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Down);
					lv.FillPolygon(ChartPen.Brush, myPoints);
					lv.DrawLine(ChartPen, x, highY, x, lowY);
					lv.DrawPolygon(ChartPen, myPoints);
				}
				else
				{
					PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Up);
					lv.FillPolygon(ChartPen.Brush, myPoints);
					lv.DrawLine(ChartPen, x, highY, x, lowY);
					lv.DrawPolygon(ChartPen, myPoints);
				}
			}

		}

		/// <summary>
		/// Draws one candle for record on subgraph 0 from the pixels ComputeOhlcPixels returns. The
		/// body spans open to close and the wick spans the top and bottom values. The colour comes
		/// from the flags, not the prices: ExitLong gives the Up style, ExitShort the Down style
		/// and neither the ExitTradeLine style. ExitLong wins when both are set.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DrawCandle(Graphics lv, int record, bool ExitLong, bool ExitShort)
		{
			PointF[] myPoints = new PointF[4];
			int x, topY, botY;
			int cCloseY = 0, cOpenY = 0;
			ChartOrigin.X = 0;
			ChartOrigin.Y = 0;
			// 0.36 * XSpace is truncated and converted to int before being stored as a float, so
			// XSpace = 10 gives a half-width of 3 and a 6-pixel body.
			float BodyWidth = System.Convert.ToInt32(System.Math.Truncate(0.36 * XSpace));
			x = GetBarXPosition(record);

			ComputeOhlcPixels(DataArray[record], out cOpenY, out topY, out botY, out cCloseY, 0);

			myPoints[0].X = x - BodyWidth;
			myPoints[0].Y = cOpenY;
			myPoints[1].X = x + BodyWidth;
			myPoints[1].Y = cOpenY;
			myPoints[2].X = x + BodyWidth;
			myPoints[2].Y = cCloseY;
			myPoints[3].X = x - BodyWidth;
			myPoints[3].Y = cCloseY;


			if (ExitLong)
			{
				//Up Bar
				PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Up);
				lv.FillPolygon(ChartPen.Brush, myPoints);
				lv.DrawLine(ChartPen, x, topY, x, botY);
				lv.DrawPolygon(ChartPen, myPoints);
			}
			else if (ExitShort)
			{
				PenBrushSettings.SetPenStyle(ChartPen, PenTypes.Down);
				lv.FillPolygon(ChartPen.Brush, myPoints);
				lv.DrawLine(ChartPen, x, topY, x, botY);
				lv.DrawPolygon(ChartPen, myPoints);
			}
			else
			{
				PenBrushSettings.SetPenStyle(ChartPen, PenTypes.ExitTradeLine);
				lv.FillPolygon(ChartPen.Brush, myPoints);
				lv.DrawLine(ChartPen, x, topY, x, botY);
				lv.DrawPolygon(ChartPen, myPoints);
			}
		}


		/// <summary>
		/// Acts only for chart periods 'I' and '7', where it shows IDayBarSize divided by 60 with
		/// integer division: 300 shows 5, 90 shows 1, and 0 shows 0. Other periods leave the label
		/// text unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void UpdateChartTypeLabel()
		{
			if ((FChartPeriod == 'I') || (FChartPeriod == '7'))
			{
				int DayBarSize = 0;
				if (IDayBarSize != 0)
					DayBarSize = IDayBarSize / 60;
				labelChartType.Text = "Day View : " + System.Convert.ToString(DayBarSize);
			}
		}


	}
}
