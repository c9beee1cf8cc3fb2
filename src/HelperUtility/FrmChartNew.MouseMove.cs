/*
 * Turns mouse input on the chart into edits of drawing tools, panning, range selection, dragging
 * of windows and notes, and zoom, and also holds routines that draw study lines and zero lines.
 * The move handler updates the current tool in ToolsArray from the pointer, then handles panning,
 * moving a line, tool-panel visibility and dragging, and ends with ClearPanel. State set by the
 * move handler is read or reset by the up handler. Tool points are stored as price and bar time,
 * converted with PixelToPrice and GetBarTimeSeconds(OffsetToRecordIndex(...)).
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
	internal partial class FrmChartNew : DockContent
	{
		private void OnChartMouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				// The pointer position is stored in mouseLocation before any tool logic runs.
				mouseLocation.X = e.Location.X;
				mouseLocation.Y = e.Location.Y;
				IsResizing = false;
				// Only the tool at CurrToolIndex is edited, and only the point that follows the
				// pointer.
				switch (currentTool)
				{
				case TnewToolsValues.Rectangle:
				case TnewToolsValues.Circle:
					if (IsMouseDown)
					{
						// Points2 is stored in chart units: price in the tool's own subgraph
						// (SGNo) and the time of the bar under the pointer, not pixels.
						ToolsArray[CurrToolIndex].PointsRect.Points2.YCo = PixelToPrice(e.Location.Y, ToolsArray[CurrToolIndex].SGNo);
						ToolsArray[CurrToolIndex].PointsRect.Points2.XCo = GetBarTimeSeconds(OffsetToRecordIndex(e.Location.X));
						ToolsArray[CurrToolIndex].ToDraw = true;
					}
					break;
				case TnewToolsValues.Speed_Lines:
				case TnewToolsValues.Line:
				case TnewToolsValues.TrendLine:
				case TnewToolsValues.Arrow:
				case TnewToolsValues.Ray:
					if (IsMouseDown)
					{
						ToolsArray[CurrToolIndex].PointsT.Points2.YCo = PixelToPrice(e.Location.Y, ToolsArray[CurrToolIndex].SGNo);
						ToolsArray[CurrToolIndex].PointsT.Points2.XCo = GetBarTimeSeconds(OffsetToRecordIndex(e.Location.X));
						ToolsArray[CurrToolIndex].ToDraw = true;
					}
					break;
				case TnewToolsValues.Speed_LinesP:
					// Only the price follows the pointer, and Points1 copies it, so both points
					// share one price.
					if (IsMouseDown)
					{
						ToolsArray[CurrToolIndex].PointsT.Points2.YCo = PixelToPrice(e.Location.Y, ToolsArray[CurrToolIndex].SGNo);
						ToolsArray[CurrToolIndex].PointsT.Points1.YCo = ToolsArray[CurrToolIndex].PointsT.Points2.YCo;
					}
					break;
				case TnewToolsValues.Vertical:
					// Only the bar time follows the pointer, and Points1 copies it, so both points
					// share one time.
					if (IsMouseDown)
					{
						ToolsArray[CurrToolIndex].PointsT.Points2.XCo = GetBarTimeSeconds(OffsetToRecordIndex(e.Location.X));
						ToolsArray[CurrToolIndex].PointsT.Points1.XCo = ToolsArray[CurrToolIndex].PointsT.Points2.XCo;
					}
					break;
				case TnewToolsValues.fibpitchfork:
					// No IsMouseDown check: the number of points already placed picks which point
					// follows the pointer. With 1 placed, Points2 follows; with 2, Points3
					// follows.
					switch (ToolsArray[CurrToolIndex].PointsPExt.PCount)
					{
					case 1:
						ToolsArray[CurrToolIndex].PointsPExt.Points2.YCo = PixelToPrice(e.Location.Y, ToolsArray[CurrToolIndex].SGNo);
						ToolsArray[CurrToolIndex].PointsPExt.Points2.XCo = GetBarTimeSeconds(OffsetToRecordIndex(e.Location.X));
						break;
					case 2:
						ToolsArray[CurrToolIndex].PointsPExt.Points3.YCo = PixelToPrice(e.Location.Y, ToolsArray[CurrToolIndex].SGNo);
						ToolsArray[CurrToolIndex].PointsPExt.Points3.XCo = GetBarTimeSeconds(OffsetToRecordIndex(e.Location.X));
						break;
					}
					break;
				case TnewToolsValues.pitchfork:
				case TnewToolsValues.fibretracement:
					if (IsMouseDown)
					{
						ToolsArray[CurrToolIndex].PointsR.Points2.YCo = PixelToPrice(e.Location.Y, ToolsArray[CurrToolIndex].SGNo);
						ToolsArray[CurrToolIndex].PointsR.Points2.XCo = GetBarTimeSeconds(OffsetToRecordIndex(e.Location.X));
						// UpdateLevelValues runs after each move of Points2.
						UpdateLevelValues();
					}
					break;
				case TnewToolsValues.andrewspitchfork:
					// As with the Fibonacci pitchfork, the point count and not the mouse button
					// picks Points2 or Points3.
					switch (ToolsArray[CurrToolIndex].PointsAndPitch.PointCount)
					{
					case 1:
						ToolsArray[CurrToolIndex].PointsAndPitch.Points2.YCo = PixelToPrice(e.Location.Y, ToolsArray[CurrToolIndex].SGNo);
						ToolsArray[CurrToolIndex].PointsAndPitch.Points2.XCo = GetBarTimeSeconds(OffsetToRecordIndex(e.Location.X));
						break;
					case 2:
						ToolsArray[CurrToolIndex].PointsAndPitch.Points3.YCo = PixelToPrice(e.Location.Y, ToolsArray[CurrToolIndex].SGNo);
						ToolsArray[CurrToolIndex].PointsAndPitch.Points3.XCo = GetBarTimeSeconds(OffsetToRecordIndex(e.Location.X));
						break;
					}
					break;
				case TnewToolsValues.Channel:
				{
					int index1;
					int index3;
					int y1;
					int y3;
					int y2;
					int index2;
					// PointCount 1 moves Points2; PointCount 3 moves Points3 and derives Points4;
					// any other count changes nothing here.
					switch (ToolsArray[CurrToolIndex].Pointschannel.PointCount)
					{
					case 1:
						ToolsArray[CurrToolIndex].Pointschannel.Points2.YCo = PixelToPrice(e.Location.Y, ToolsArray[CurrToolIndex].SGNo);
						ToolsArray[CurrToolIndex].Pointschannel.Points2.XCo = GetBarTimeSeconds(OffsetToRecordIndex(e.Location.X));
						break;
					case 3:
					{
						ToolsArray[CurrToolIndex].Pointschannel.Points3.XCo = GetBarTimeSeconds(OffsetToRecordIndex(e.Location.X));
						ToolsArray[CurrToolIndex].Pointschannel.Points3.YCo = PixelToPrice(e.Location.Y, ToolsArray[CurrToolIndex].SGNo);
						// Prices go back to pixels and times back to bar indexes, so Points4 is
						// Points3 shifted by the vector from Points1 to Points2.
						y1 = ValueToPixelY(ToolsArray[CurrToolIndex].Pointschannel.Points1.YCo, ToolsArray[CurrToolIndex].SGNo);
						y2 = ValueToPixelY(ToolsArray[CurrToolIndex].Pointschannel.Points2.YCo, ToolsArray[CurrToolIndex].SGNo);
						y3 = ValueToPixelY(ToolsArray[CurrToolIndex].Pointschannel.Points3.YCo, ToolsArray[CurrToolIndex].SGNo);
						index1 = FindBarIndexByDate2(ToOADateKey(ToolsArray[CurrToolIndex].Pointschannel.Points1.XCo));
						index2 = FindBarIndexByDate2(ToOADateKey(ToolsArray[CurrToolIndex].Pointschannel.Points2.XCo));
						index3 = FindBarIndexByDate2(ToOADateKey(ToolsArray[CurrToolIndex].Pointschannel.Points3.XCo));
						// Example: Points1 at bar 10, Points2 at bar 20, Points3 at bar 15 gives
						// shiftedIndex = 20 - (10 - 15) = 25 and span = 10.
						int shiftedIndex = index2 - (index1 - index3);
						int span = index2 - index1;
						// Past the last bar, Points4 is pinned to the last bar and Points3 is
						// pulled back by span. With 22 bars in the example, Points3 goes to bar 11
						// and Points4 to bar 21.
						if (DataArray.Length <= shiftedIndex)
						{
							ToolsArray[CurrToolIndex].Pointschannel.Points3.XCo = GetBarTimeSeconds(DataArray.Length - 1 - span);
							ToolsArray[CurrToolIndex].Pointschannel.Points3.YCo = PixelToPrice(e.Location.Y, ToolsArray[CurrToolIndex].SGNo);
							ToolsArray[CurrToolIndex].Pointschannel.Points4.XCo = GetBarTimeSeconds(DataArray.Length - 1);
						}
						else if (shiftedIndex < 0)
						{
							// Before the first bar, Points4 is pinned to bar 0 and Points3 is
							// placed span bars before it.
							ToolsArray[CurrToolIndex].Pointschannel.Points3.XCo = GetBarTimeSeconds(0 - span);
							ToolsArray[CurrToolIndex].Pointschannel.Points3.YCo = PixelToPrice(e.Location.Y, ToolsArray[CurrToolIndex].SGNo);
							ToolsArray[CurrToolIndex].Pointschannel.Points4.XCo = GetBarTimeSeconds(0);
						}
						else
						{
							// The bar index here equals shiftedIndex, recomputed from the stored
							// times.
							ToolsArray[CurrToolIndex].Pointschannel.Points4.XCo = GetBarTimeSeconds(FindBarIndexByDate2(ToOADateKey(ToolsArray[CurrToolIndex].Pointschannel.Points2.XCo)) - (FindBarIndexByDate2(ToOADateKey(ToolsArray[CurrToolIndex].Pointschannel.Points1.XCo)) - FindBarIndexByDate2(ToOADateKey(ToolsArray[CurrToolIndex].Pointschannel.Points3.XCo))));
						}
						// Price uses the same shift in pixels. Example: y1 = 100, y2 = 60, y3 =
						// 140 gives 60 - (100 - 140) = 100.
						ToolsArray[CurrToolIndex].Pointschannel.Points4.YCo = PixelToPrice(y2 - (y1 - y3), ToolsArray[CurrToolIndex].SGNo);
						break;
					}
					}
					break;
				}
				case TnewToolsValues.fan:
					if (IsMouseDown)
					{
						ToolsArray[CurrToolIndex].GannFan.Points2.YCo = PixelToPrice(e.Location.Y, ToolsArray[CurrToolIndex].SGNo);
						ToolsArray[CurrToolIndex].GannFan.Points2.XCo = GetBarTimeSeconds(OffsetToRecordIndex(e.Location.X));
						ToolsArray[CurrToolIndex].ToDraw = true;
					}
					break;
				case TnewToolsValues.off:
				case TnewToolsValues.Delete:
					base.Cursor = Cursors.Hand;
					break;
				case TnewToolsValues.DrawText:
				case TnewToolsValues.PriceLabel:
					if (IsMouseDown)
					{
						ToolsArray[CurrToolIndex].PointsT.Points2.YCo = PixelToPrice(e.Location.Y, ToolsArray[CurrToolIndex].SGNo);
					}
					break;
				// No IsMouseDown check: Points2's time follows the pointer on every move.
				case TnewToolsValues.Risk_Rew_Short:
				case TnewToolsValues.Risk_Reward_Long:
					ToolsArray[CurrToolIndex].Risk_Reward_Tool.Points2.XCo = GetBarTimeSeconds(OffsetToRecordIndex(e.Location.X));
					break;
				}
				ClearPanel();
				if (isDataWindow)
				{
					ClearPanel();
				}
				// With IsLoadingData set, DataCount alternates between 0 and 1, so the pan block
				// below runs on every second move event and resets the counter.
				if (DataCount > 0 && IsLoadingData)
				{
					// Horizontal panning is only done left of the right-hand strip of width
					// RightSpace, with FirstDataIndex as the x anchor.
					if (FirstDataIndex != 0 && IsLoadingData && e.X < panelMainForm.Width - RightSpace)
					{
						base.Cursor = Cursors.NoMoveHoriz;
						// Right of the anchor the view moves one bar forward. At the end,
						// LastVisibleRecord is set to DataBarCnt and FirstVisibleRecord stays put.
						if (e.X > FirstDataIndex)
						{
							int step = 1;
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
							ClearPanel();
						}
						// Left of the anchor the view moves one bar back. At the start,
						// FirstVisibleRecord is set to 0 and LastVisibleRecord stays put.
						if (e.X < FirstDataIndex)
						{
							int step = 1;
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
							ClearPanel();
						}
						base.Cursor = Cursors.Default;
					}
					DataCount = 0;
				}
				else
				{
					DataCount++;
				}
				// Inside the right-hand strip, the pointer's y against LastDataIndex sets
				// IsDataReady true (below) or false (above) before the min/max are recalculated.
				if (LastDataIndex != 0 && IsLoadingData)
				{
					if (e.Y > LastDataIndex && e.X >= panelMainForm.Width - RightSpace)
					{
						base.Cursor = Cursors.NoMoveVert;
						IsDataReady = true;
						BasicsMinMax();
						ClearPanel();
						base.Cursor = Cursors.Default;
					}
					if (e.Y < LastDataIndex && e.X >= panelMainForm.Width - RightSpace)
					{
						base.Cursor = Cursors.NoMoveVert;
						IsDataReady = false;
						BasicsMinMax();
						ClearPanel();
						base.Cursor = Cursors.Default;
					}
				}
				CrosshairPoint = (PointF)e.Location;
				if (!IsMouseDown)
				{
					// Line moving happens only while no button is held, once moveInfo and
					// activeLine are both set.
					if (moveInfo != null && activeLine != null)
					{
						// Both endpoints are offset by the total mouse travel since
						// StartMoveMousePoint, added to the saved start positions, so repeated
						// events do not build up rounding.
						moveInfo.Line.StartPoint = new PointF(moveInfo.StartLinePoint.X + (float)e.Location.X - moveInfo.StartMoveMousePoint.X, moveInfo.StartLinePoint.Y + (float)e.Location.Y - moveInfo.StartMoveMousePoint.Y);
						moveInfo.Line.EndPoint = new PointF(moveInfo.EndLinePoint.X + (float)e.Location.X - moveInfo.StartMoveMousePoint.X, moveInfo.EndLinePoint.Y + (float)e.Location.Y - moveInfo.StartMoveMousePoint.Y);
						// Only lines with Toolid 84 get a recomputed TrendPoint.
						if (moveInfo.Line.Toolid == 84)
						{
							int toolArrLocation = moveInfo.Line.ToolArrLocation;
							Point trendPoint;
							Point otherPoint;
							// Endpoints go to ComputeSegmentPoints ordered by which stored point
							// has the earlier time. That order passes LastVisibleRecord and true;
							// the reverse passes 0 and false.
							if (ToolsArray[toolArrLocation].PointsT.Points1.XCo < ToolsArray[toolArrLocation].PointsT.Points2.XCo)
							{
								ComputeSegmentPoints((int)moveInfo.Line.StartPoint.X, (int)moveInfo.Line.StartPoint.Y, (int)moveInfo.Line.EndPoint.X, (int)moveInfo.Line.EndPoint.Y, LastVisibleRecord, out trendPoint, out otherPoint, ToolsArray[toolArrLocation].SGNo, true);
							}
							else
							{
								ComputeSegmentPoints((int)moveInfo.Line.EndPoint.X, (int)moveInfo.Line.EndPoint.Y, (int)moveInfo.Line.StartPoint.X, (int)moveInfo.Line.StartPoint.Y, 0, out trendPoint, out otherPoint, ToolsArray[toolArrLocation].SGNo, false);
							}
							moveInfo.Line.TrendPoint = trendPoint;
						}
					}
					UpdateCursorAt(e.Location);
				}
				if (IsRedrawNeeded)
				{
					// During range selection MouseUpLocation follows the pointer, so the selection
					// end is current before the button is released.
					MouseUpLocation = e.Location;
				}
				bool hasStudies = false;
				// Study slots from index 2 onward are checked; the first one with isAssigned set
				// or a nonzero Reserved5 ends the scan. An exception on a slot clears the flag and
				// the scan goes on.
				for (int i = 2; i < Studies.Length; i++)
				{
					try
					{
						if (Studies[i].isAssigned || Studies[i].Reserved5 != 0)
						{
							hasStudies = true;
							break;
						}
					}
					catch
					{
						hasStudies = false;
					}
				}
				// With any such study, ToolPanel is shown only while the pointer is inside the
				// bounds stored in Studies[0].
				if (hasStudies)
				{
					if (PointInPlotArea(e.Location.X, e.Location.Y, Studies[0].Left, Studies[0].Right, Studies[0].Top, Studies[0].Bottom))
					{
						ToolPanel.Visible = true;
					}
					else
					{
						ToolPanel.Visible = false;
					}
				}
				else
				{
					ToolPanel.Visible = false;
				}
				if (IsDrawing)
				{
					bool clampedRight = false;
					bool clampedLeft = false;
					// RectofWindow moves by the mouse travel since the last event;
					// ContextMenuLocation is then set to the pointer, so each event applies only
					// the new delta.
					Point newLocation = new Point(e.X - ContextMenuLocation.X + RectofWindow.Left, e.Y - ContextMenuLocation.Y + RectofWindow.Top);
					// Limits are the x of the first and last visible bars and the top of subgraph
					// 0. If an edge lands exactly on a limit, the inner checks use strict
					// comparisons and the window keeps its last position for that event.
					if (newLocation.X + RectofWindow.Width >= GetBarXPosition(LastVisibleRecord) || newLocation.X <= GetBarXPosition(FirstVisibleRecord) || newLocation.Y <= subgraph[0].PlotArea.Top)
					{
						if (newLocation.X + RectofWindow.Width > GetBarXPosition(LastVisibleRecord))
						{
							RectofWindow.X = GetBarXPosition(LastVisibleRecord) - RectofWindow.Width;
							RectofWindow.Y = newLocation.Y;
							clampedRight = true;
						}
						if (newLocation.X < GetBarXPosition(FirstVisibleRecord))
						{
							RectofWindow.X = GetBarXPosition(FirstVisibleRecord);
							RectofWindow.Y = newLocation.Y;
							clampedLeft = true;
						}
						if (newLocation.Y < subgraph[0].PlotArea.Top)
						{
							// When clamped at the top, x follows the pointer only if no side clamp
							// already set it.
							if (!clampedRight && !clampedLeft)
							{
								RectofWindow.X = newLocation.X;
							}
							RectofWindow.Y = subgraph[0].PlotArea.Top;
						}
					}
					else
					{
						RectofWindow.X = newLocation.X;
						RectofWindow.Y = newLocation.Y;
					}
					ContextMenuLocation.X = e.X;
					ContextMenuLocation.Y = e.Y;
				}
				// A selected note is dragged the same way, bounded by the visible bars and by its
				// own subgraph's plot area, top and bottom. Each change is stored back into
				// NotesListing.
				if (IsSelectingRange && selectedNoteIndex >= 0)
				{
					bool noteClampedRight = false;
					bool noteClampedLeft = false;
					NotesText note = NotesListing[selectedNoteIndex];
					Point newNoteLocation = new Point(e.X - ContextMenuLocation.X + note.DrawArea.XCo, e.Y - ContextMenuLocation.Y + (int)note.DrawArea.YCo);
					if (newNoteLocation.X + NotesListing[selectedNoteIndex].Width >= GetBarXPosition(LastVisibleRecord) || newNoteLocation.X <= GetBarXPosition(FirstVisibleRecord) || newNoteLocation.Y <= subgraph[NotesListing[selectedNoteIndex].SGNo].PlotArea.Top || newNoteLocation.Y + NotesListing[selectedNoteIndex].Height >= subgraph[NotesListing[selectedNoteIndex].SGNo].PlotArea.Bottom)
					{
						if (newNoteLocation.X + NotesListing[selectedNoteIndex].Width > GetBarXPosition(LastVisibleRecord))
						{
							note.DrawArea.XCo = GetBarXPosition(LastVisibleRecord) - (int)NotesListing[selectedNoteIndex].Width;
							note.DrawArea.YCo = newNoteLocation.Y;
							NotesListing[selectedNoteIndex] = note;
							noteClampedRight = true;
						}
						if (newNoteLocation.X < GetBarXPosition(FirstVisibleRecord))
						{
							note.DrawArea.XCo = GetBarXPosition(FirstVisibleRecord);
							note.DrawArea.YCo = newNoteLocation.Y;
							NotesListing[selectedNoteIndex] = note;
							noteClampedLeft = true;
						}
						if (newNoteLocation.Y < subgraph[NotesListing[selectedNoteIndex].SGNo].PlotArea.Top)
						{
							if (!noteClampedRight && !noteClampedLeft)
							{
								note.DrawArea.XCo = newNoteLocation.X;
							}
							note.DrawArea.YCo = subgraph[NotesListing[selectedNoteIndex].SGNo].PlotArea.Top;
							NotesListing[selectedNoteIndex] = note;
						}
						if (newNoteLocation.Y + NotesListing[selectedNoteIndex].Height > subgraph[NotesListing[selectedNoteIndex].SGNo].PlotArea.Bottom)
						{
							if (!noteClampedRight && !noteClampedLeft)
							{
								note.DrawArea.XCo = newNoteLocation.X;
							}
							note.DrawArea.YCo = subgraph[NotesListing[selectedNoteIndex].SGNo].PlotArea.Bottom - (int)NotesListing[selectedNoteIndex].Height;
							NotesListing[selectedNoteIndex] = note;
						}
					}
					else
					{
						note.DrawArea.XCo = newNoteLocation.X;
						note.DrawArea.YCo = newNoteLocation.Y;
						NotesListing[selectedNoteIndex] = note;
					}
					ContextMenuLocation.X = e.X;
					ContextMenuLocation.Y = e.Y;
				}
				ClearPanel();
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
			}
		}

		private void OnChartMouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				if (e.Button == MouseButtons.Left)
				{
					IsDrawing = false;
					// The crosshair drag is cleared only when the crosshair is not set to always
					// show.
					if (IsDragging && !AlwaysShowCrossHair)
					{
						IsDragging = false;
						ClearPanel();
					}
					// Ending a line move releases mouse capture and clears both moveInfo and
					// activeLine, which stops the move branch in the move handler.
					if (moveInfo != null)
					{
						activeLine = null;
						base.Capture = false;
						moveInfo = null;
					}
					UpdateCursorAt(e.Location);
					if (IsRedrawNeeded)
					{
						MouseUpLocation = e.Location;
						// A selection under 3 bars wide is dropped and both stored points are
						// reset. A wider one saves the old range in PrevFirstVisible and
						// PrevLastVisible before the new range is set.
						if (OffsetToRecordIndex(MouseUpLocation.X) - OffsetToRecordIndex(MouseDownLocation.X) < 3)
						{
							IsRedrawNeeded = false;
							MouseDownLocation = new Point(0);
							MouseUpLocation = new Point(0);
						}
						else
						{
							PrevFirstVisible = FirstVisibleRecord;
							PrevLastVisible = LastVisibleRecord;
							FirstVisibleRecord = OffsetToRecordIndex(MouseDownLocation.X);
							LastVisibleRecord = OffsetToRecordIndex(MouseUpLocation.X - MouseDownLocation.X) + 1;
							IsRedrawNeeded = false;
						}
					}
					if (IsDraggingSplitter)
					{
						IsDraggingSplitter = false;
						DraggedLineIndex = -1;
					}
					IsSelectingRange = false;
					selectedNoteIndex = -1;
				}
				// Releasing the middle button ends panning: IsLoadingData is cleared, both anchors
				// are zeroed, and IsDataReady goes back to null.
				if (e.Button == MouseButtons.Middle)
				{
					IsLoadingData = false;
					FirstDataIndex = 0;
					LastDataIndex = 0;
					IsDataReady = null;
				}
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
			}
		}

		private void OnChartMouseWheel(object sender, MouseEventArgs e)
		{
			try
			{
				// Scrolling the wheel forward calls DecreaseBars and backward calls
				// ScrollViewBack; a zero delta only recalculates and clears.
				if (e.Delta > 0)
				{
					DecreaseBars();
				}
				else if (e.Delta < 0)
				{
					ScrollViewBack();
				}
				BasicsMinMax();
				ClearPanel();
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
			}
		}

		private bool IsPointInPlot(float x, float y, int subgraphIndex)
		{
			// Bounds are inclusive on all four sides of the subgraph's PlotArea.
			if (x >= subgraph[subgraphIndex].PlotArea.Left && x <= subgraph[subgraphIndex].PlotArea.Right && y >= subgraph[subgraphIndex].PlotArea.Top && y <= subgraph[subgraphIndex].PlotArea.Bottom)
			{
				return true;
			}
			return false;
		}

		private void DrawColoredLine(Graphics g, float[] DataPoint, Color ClrUp, Color ClrDn)
		{
			// ChartOrigin.X of 0 means no point yet, so the first valid value only sets the start
			// of the line.
			ChartOrigin.X = 0f;
			ChartOrigin.Y = 0f;
			Pen upPen = new Pen(ClrUp, 1f);
			Pen downPen = new Pen(ClrDn, 1f);
			for (int i = FirstVisibleRecord; i < LastVisibleRecord; i++)
			{
				// NaN and zero values are skipped and break the colour sequence only through
				// DataPoint[i - 1], which is the previous array element and not the last drawn
				// point.
				if (float.IsNaN(DataPoint[i]) || DataPoint[i] == 0.0)
				{
					continue;
				}
				// Drawing stops at the first bar past FNextRHSBarTick.
				if (i > FNextRHSBarTick)
				{
					break;
				}
				int x = GetBarXPosition(i);
				int y = ValueToPixelY(DataPoint[i], 0);
				if (ChartOrigin.X == 0.0)
				{
					ChartOrigin.X = x;
					ChartOrigin.Y = y;
				}
				else if (DataPoint[i] < DataPoint[i - 1])
				{
					g.DrawLine(downPen, ChartOrigin.X, ChartOrigin.Y, x, y);
					PrevColor = StringResources.Strings.GetString(19978);
				}
				else if (DataPoint[i] > DataPoint[i - 1])
				{
					g.DrawLine(upPen, ChartOrigin.X, ChartOrigin.Y, x, y);
					PrevColor = StringResources.Strings.GetString(20048);
				}
				else if (PrevColor == StringResources.Strings.GetString(19978))
				{
					g.DrawLine(downPen, ChartOrigin.X, ChartOrigin.Y, x, y);
				}
				else
				{
					g.DrawLine(upPen, ChartOrigin.X, ChartOrigin.Y, x, y);
				}
				ChartOrigin.X = x;
				ChartOrigin.Y = y;
			}
		}

		private void DrawStudyLines(Graphics g, int sg, float[] DataPoint, Color ClrUp, Color ClrDn)
		{
			ChartOrigin.X = 0f;
			ChartOrigin.Y = 0f;
			// Line width comes from the study's Reserved3, and both ends get triangle caps.
			Pen upPen = new Pen(ClrUp, Convert.ToSingle(Studies[sg].Reserved3))
			{
				EndCap = System.Drawing.Drawing2D.LineCap.Triangle,
				StartCap = System.Drawing.Drawing2D.LineCap.Triangle
			};
			Pen downPen = new Pen(ClrDn, Convert.ToSingle(Studies[sg].Reserved3))
			{
				EndCap = System.Drawing.Drawing2D.LineCap.Triangle,
				StartCap = System.Drawing.Drawing2D.LineCap.Triangle
			};
			for (int i = FirstVisibleRecord; i < LastVisibleRecord; i++)
			{
				// Unlike DrawColoredLine, bars past FNextRHSBarTick are skipped rather than ending
				// the loop, and infinite values are skipped too. The y scale is the study's own
				// subgraph.
				if (i <= FNextRHSBarTick && !float.IsNaN(DataPoint[i]) && DataPoint[i] != 0.0 && !float.IsInfinity(DataPoint[i]))
				{
					int x = GetBarXPosition(i);
					int y = ValueToPixelY(DataPoint[i], Studies[sg].SGNo);
					if (ChartOrigin.X == 0.0)
					{
						ChartOrigin.X = x;
						ChartOrigin.Y = y;
					}
					else if (DataPoint[i] < DataPoint[i - 1])
					{
						g.DrawLine(downPen, ChartOrigin.X, ChartOrigin.Y, x, y);
						PrevColor = StringResources.Strings.GetString(19978);
					}
					else if (DataPoint[i] > DataPoint[i - 1])
					{
						g.DrawLine(upPen, ChartOrigin.X, ChartOrigin.Y, x, y);
						PrevColor = StringResources.Strings.GetString(20048);
					}
					else if (PrevColor == StringResources.Strings.GetString(19978))
					{
						g.DrawLine(downPen, ChartOrigin.X, ChartOrigin.Y, x, y);
					}
					else
					{
						g.DrawLine(upPen, ChartOrigin.X, ChartOrigin.Y, x, y);
					}
					ChartOrigin.X = x;
					ChartOrigin.Y = y;
				}
			}
		}

		private void DrawZeroLine(Graphics g, int sg, float CurrentY)
		{
			// Nothing is drawn when the value lies outside the subgraph's scale range.
			if (!IsInScaleRange(CurrentY, sg))
			{
				return;
			}
			PenBrushSettings.SetPenStyle(ChartPen, PenTypes.ZeroLine);
			int y = ValueToPixelY(CurrentY, sg);
			g.DrawLine(ChartPen, subgraph[sg].PlotArea.Left, y, subgraph[sg].PlotArea.Right, y);
		}

		private void DrawZeroLineWithFill(Graphics g, int sg, float CurrentY, string OSOB)
		{
			if (!IsInScaleRange(CurrentY, sg))
			{
				return;
			}
			PenBrushSettings.SetPenStyle(ChartPen, PenTypes.ZeroLine);
			int y = ValueToPixelY(CurrentY, sg);
			g.DrawLine(ChartPen, subgraph[sg].PlotArea.Left, y, subgraph[sg].PlotArea.Right, y);
			Point location;
			Size size;
			// If OSOB matches resource string 77990, the area from the plot top down to the line
			// is filled with the OB style; otherwise the area from the line down to the plot
			// bottom is filled with the OS style.
			if (OSOB == StringResources.Strings.GetString(77990))
			{
				PenBrushSettings.SetPenStyle(ChartPen, PenTypes.OB);
				location = subgraph[sg].PlotArea.Location;
				size = new Size(subgraph[sg].PlotArea.Right, y - subgraph[sg].PlotArea.Top);
			}
			else
			{
				PenBrushSettings.SetPenStyle(ChartPen, PenTypes.OS);
				Point plotLocation = subgraph[sg].PlotArea.Location;
				location = new Point(plotLocation.X, y);
				size = new Size(subgraph[sg].PlotArea.Right, subgraph[sg].PlotArea.Bottom - y);
			}
			// The fill uses the brush of ChartPen as set by the last SetPenStyle call.
			g.FillRectangle(ChartPen.Brush, new Rectangle(location, size));
		}
	}
}
