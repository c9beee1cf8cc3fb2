/*
 * Chart settings form logic. GetSettingsfromChart copies the shared static chart options (fields
 * of FrmChartNew and Constants) into the form's controls. Each On* handler writes one control's
 * new state back to those shared fields and then calls RefreshAllCharts, so every open chart sees
 * the change. Handlers for drawing tools and studies edit either a default entry or one item
 * chosen by the number before the first '.' of the combo text, then call chartForm.ClearPanel. The
 * Pick* handlers seed colorDialog1 with a label's back colour and store the chosen colour only
 * when the dialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HelperUtility
{
	internal partial class ChartSettings : System.Windows.Forms.Form
	{
		/// <summary>
		/// Fills every control from the static chart options. Several labels carry a colour in
		/// their BackColor rather than text, and the colour picker list is rebuilt from scratch on
		/// each call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void GetSettingsfromChart()
		{
			// The cast to decimal is needed because NumericUpDown.Value is decimal; a count
			// outside the control's Minimum/Maximum makes the setter throw
			// ArgumentOutOfRangeException.
			this.numericIntraDaysCnt.Value = (decimal)Constants.USER_CHART_DAY_COUNT;
			// Chooses the style index. An intraday period ('I') with a bar size of 0 maps to 2
			// whatever ChartType is; otherwise CandleStick maps to 0, OHLC to 1 and any other type
			// to 2. For example, period 'D' with OHLC gives index 1.
			if (this.chartForm.IDayBarSize == 0 && this.chartForm.FChartPeriod == 'I')
			{
				this.comboBox_ChrtSty.SelectedIndex = 2;
			}
			else if (FrmChartNew.ChartType == FrmChartNew.chartTypes.CandleStick)
			{
				if (this.chartForm.IDayBarSize == 0 && this.chartForm.FChartPeriod == 'I')
				{
					return;
				}
				this.comboBox_ChrtSty.SelectedIndex = 0;
			}
			else if (FrmChartNew.ChartType == FrmChartNew.chartTypes.OHLC)
			{
				if (this.chartForm.IDayBarSize == 0 && this.chartForm.FChartPeriod == 'I')
				{
					return;
				}
				this.comboBox_ChrtSty.SelectedIndex = 1;
			}
			else
			{
				this.comboBox_ChrtSty.SelectedIndex = 2;
			}
			// 'L' selects the log radio button; every other scale character selects the arithmetic
			// one.
			if (FrmChartNew.FScaleType == 'L')
			{
				this.radioButton_Log.Checked = true;
			}
			else
			{
				this.radioButton_Airth.Checked = true;
			}
			if (FrmChartNew.ShowGaps)
			{
				this.checkBox_Gap.Checked = true;
			}
			else
			{
				this.checkBox_Gap.Checked = false;
			}
			// The ShowVerticalGridlines step below sets the same check box again in both branches,
			// so the gridline flag decides its final state.
			if (FrmChartNew.DaySep)
			{
				this.checkBox_Vertical.Checked = true;
			}
			if (FrmChartNew.ShowStudyParam)
			{
				this.checkBox_StudyParam.Checked = true;
			}
			else
			{
				this.checkBox_StudyParam.Checked = false;
			}
			if (FrmChartNew.ShowHorizontalGridlines)
			{
				this.checkBox_Horizontal.Checked = true;
			}
			else
			{
				this.checkBox_Horizontal.Checked = false;
			}
			if (FrmChartNew.ShowVerticalGridlines)
			{
				this.checkBox_Vertical.Checked = true;
			}
			else
			{
				this.checkBox_Vertical.Checked = false;
			}
			if (FrmChartNew.ShowPivot)
			{
				this.checkBox_Pivot.Checked = true;
			}
			else
			{
				this.checkBox_Pivot.Checked = false;
			}
			if (FrmChartNew.ShowPrevCloseLine)
			{
				this.checkBox_Pclose.Checked = true;
			}
			else
			{
				this.checkBox_Pclose.Checked = false;
			}
			if (FrmChartNew.ShowAvgLine)
			{
				this.chk_AvgRate.Checked = true;
			}
			else
			{
				this.chk_AvgRate.Checked = false;
			}
			if (FrmChartNew.ShowVolumeBars)
			{
				this.chk_VolumeDisplay.Checked = true;
			}
			else
			{
				this.chk_VolumeDisplay.Checked = false;
			}
			if (FrmChartNew.isDataWindow)
			{
				this.checkBox_ChrtWin.Checked = true;
			}
			else
			{
				this.checkBox_ChrtWin.Checked = false;
			}
			if (FrmChartNew.PricePoint)
			{
				this.checkBoxToolsEnabled.Checked = true;
			}
			else
			{
				this.checkBoxToolsEnabled.Checked = false;
			}
			if (FrmChartNew.floatingDataWindow)
			{
				this.chk_FloatDataWin.Checked = true;
			}
			else
			{
				this.chk_FloatDataWin.Checked = false;
			}
			// Each colour setting lives in a label's back colour: background, foreground, up,
			// down, volume, volume-up and volume-down, in that order. The colour handlers below
			// read them back from these same labels.
			this.labelSupportTitle.BackColor = Constants.Bckgrnd;
			this.labelPivotTitle.BackColor = Constants.Frgrnd;
			this.labelSettingsTitle.BackColor = Constants.UpColor;
			this.labelStudiesTitle.BackColor = Constants.DownColor;
			this.labelFontPreviewTitle.BackColor = Constants.VolumeBarsColor;
			this.labelResistanceHeader.BackColor = Constants.VolumeBarsUpColor;
			this.labelPivotHeader.BackColor = Constants.VolumeBarsDownColor;
			// Font items are matched by value, so the family name and the float size must equal
			// entries added by PopulateFontAndStyleLists for the boxes to show a selection.
			this.comboBox_FontStyle.SelectedItem = Constants.Font_ForeGround.FontFamily.Name;
			this.comboBox_FontSize.SelectedItem = Constants.Font_ForeGround.Size;
			// The four check boxes stand for font flags: ShowClose is Bold, ShowHigh is Underline,
			// ShowOpen is Strikeout and ShowLow is Italic. OnFontStyleCheckChanged uses the same
			// pairing.
			this.checkBoxShowClose.Checked = Constants.Font_ForeGround.Bold;
			this.checkBoxShowHigh.Checked = Constants.Font_ForeGround.Underline;
			this.checkBoxShowOpen.Checked = Constants.Font_ForeGround.Strikeout;
			this.checkBoxShowLow.Checked = Constants.Font_ForeGround.Italic;
			// Clearing first keeps repeated calls from adding the five pivot entries again.
			// PivotColor must hold at least five colours, indexed 0 to 4.
			this.colorPicker.Items.Clear();
			this.colorPicker.Items.Add(new TestColorPicker.ColorPicker.ColorInfo("Pivot", FrmChartNew.PivotColor[0]));
			this.colorPicker.Items.Add(new TestColorPicker.ColorPicker.ColorInfo("R 1", FrmChartNew.PivotColor[1]));
			this.colorPicker.Items.Add(new TestColorPicker.ColorPicker.ColorInfo("R 2", FrmChartNew.PivotColor[2]));
			this.colorPicker.Items.Add(new TestColorPicker.ColorPicker.ColorInfo("S 1", FrmChartNew.PivotColor[3]));
			this.colorPicker.Items.Add(new TestColorPicker.ColorPicker.ColorInfo("S 2", FrmChartNew.PivotColor[4]));
			// The track bar takes Constants.Transparency; a value outside its Minimum/Maximum
			// throws ArgumentOutOfRangeException.
			this.trackBarLineWidth.Value = Constants.Transparency;
			if (FrmChartNew.ShowPrevLowLine)
			{
				this.checkBoxPLow.Checked = true;
			}
			else
			{
				this.checkBoxPLow.Checked = false;
			}
			if (FrmChartNew.ShowPrevHighLine)
			{
				this.checkBoxPHigh.Checked = true;
			}
			else
			{
				this.checkBoxPHigh.Checked = false;
			}
			// The early return in the true branch only skips the false assignment; this is the
			// last step of the method.
			if (FrmChartNew.ShowPrevOpenLine)
			{
				this.checkBoxPOpen.Checked = true;
				return;
			}
			this.checkBoxPOpen.Checked = false;
		}

		/// <summary>
		/// Mirrors the gap check box into FrmChartNew.ShowGaps. The same pattern of flag copy plus
		/// RefreshAllCharts repeats for the plain check box handlers below.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnGapCheckChanged(object sender, System.EventArgs e)
		{
			if (this.checkBox_Gap.Checked)
			{
				FrmChartNew.ShowGaps = true;
			}
			else
			{
				FrmChartNew.ShowGaps = false;
			}
			this.RefreshAllCharts();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnRefreshRequested(object sender, System.EventArgs e)
		{
			this.RefreshAllCharts();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnStudyParamCheckChanged(object sender, System.EventArgs e)
		{
			if (this.checkBox_StudyParam.Checked)
			{
				FrmChartNew.ShowStudyParam = true;
			}
			else
			{
				FrmChartNew.ShowStudyParam = false;
			}
			this.RefreshAllCharts();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnHorizontalGridlinesCheckChanged(object sender, System.EventArgs e)
		{
			if (this.checkBox_Horizontal.Checked)
			{
				FrmChartNew.ShowHorizontalGridlines = true;
			}
			else
			{
				FrmChartNew.ShowHorizontalGridlines = false;
			}
			this.RefreshAllCharts();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnVerticalGridlinesCheckChanged(object sender, System.EventArgs e)
		{
			if (this.checkBox_Vertical.Checked)
			{
				FrmChartNew.ShowVerticalGridlines = true;
			}
			else
			{
				FrmChartNew.ShowVerticalGridlines = false;
			}
			this.RefreshAllCharts();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnPivotCheckChanged(object sender, System.EventArgs e)
		{
			if (this.checkBox_Pivot.Checked)
			{
				FrmChartNew.ShowPivot = true;
			}
			else
			{
				FrmChartNew.ShowPivot = false;
			}
			this.RefreshAllCharts();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnPrevCloseCheckChanged(object sender, System.EventArgs e)
		{
			if (this.checkBox_Pclose.Checked)
			{
				FrmChartNew.ShowPrevCloseLine = true;
			}
			else
			{
				FrmChartNew.ShowPrevCloseLine = false;
			}
			this.RefreshAllCharts();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnAvgLineCheckChanged(object sender, System.EventArgs e)
		{
			if (this.chk_AvgRate.Checked)
			{
				FrmChartNew.ShowAvgLine = true;
			}
			else
			{
				FrmChartNew.ShowAvgLine = false;
			}
			this.RefreshAllCharts();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnVolumeDisplayCheckChanged(object sender, System.EventArgs e)
		{
			// While settings are loading, a change to the box leaves ShowVolumeBars and every
			// chart's study count alone, so filling the controls cannot add to or remove from
			// StudyCnt.
			if (this.isLoadingSettings)
			{
				return;
			}
			if (this.chk_VolumeDisplay.Checked)
			{
				FrmChartNew.ShowVolumeBars = true;
				// Subgraph 1 and study 1 of each chart in broadCastConverter.ChartList hold the
				// volume bars. Turning them on makes both visible and adds one to the subgraph's
				// StudyCnt before RefreshSG redraws that chart.
				for (int num = 0; num < this.broadCastConverter.ChartList.Count; num++)
				{
					this.broadCastConverter.ChartList[num].subgraph[1].isVisible = true;
					this.broadCastConverter.ChartList[num].subgraph[1].StudyCnt++;
					this.broadCastConverter.ChartList[num].Studies[1].isVisible = true;
					this.broadCastConverter.ChartList[num].RefreshSG();
				}
			}
			else
			{
				FrmChartNew.ShowVolumeBars = false;
				for (int num3 = 0; num3 < this.broadCastConverter.ChartList.Count; num3++)
				{
					// The count drops by one but never below 0. The subgraph hides only when it
					// reaches 0: a StudyCnt of 2 becomes 1 and stays visible, 1 becomes 0 and
					// hides, and 0 stays 0 and hides.
					this.broadCastConverter.ChartList[num3].subgraph[1].StudyCnt = ((this.broadCastConverter.ChartList[num3].subgraph[1].StudyCnt <= 0) ? 0 : (this.broadCastConverter.ChartList[num3].subgraph[1].StudyCnt - 1));
					if (this.broadCastConverter.ChartList[num3].subgraph[1].StudyCnt <= 0)
					{
						this.broadCastConverter.ChartList[num3].subgraph[1].isVisible = false;
						this.broadCastConverter.ChartList[num3].Studies[1].isVisible = false;
					}
					this.broadCastConverter.ChartList[num3].RefreshSG();
				}
			}
			this.RefreshAllCharts();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnFloatDataWindowCheckChanged(object sender, System.EventArgs e)
		{
			if (this.chk_FloatDataWin.Checked)
			{
				FrmChartNew.floatingDataWindow = true;
			}
			else
			{
				// Turning the floating window off also moves its stored rectangle back to (60,
				// 60), so the next time it floats it starts from that corner.
				FrmChartNew.floatingDataWindow = false;
				FrmChartNew.RectofWindow.X = 60;
				FrmChartNew.RectofWindow.Y = 60;
			}
			this.RefreshAllCharts();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnPricePointCheckChanged(object sender, System.EventArgs e)
		{
			if (this.checkBoxToolsEnabled.Checked)
			{
				FrmChartNew.PricePoint = true;
			}
			else
			{
				FrmChartNew.PricePoint = false;
			}
			this.RefreshAllCharts();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnDataWindowCheckChanged(object sender, System.EventArgs e)
		{
			// With the data window on, the right margin of the charts becomes the period count
			// box's value; turning it off sets the margin back to 50.
			if (this.checkBox_ChrtWin.Checked)
			{
				FrmChartNew.isDataWindow = true;
				FrmChartNew.RightSpace = System.Convert.ToInt32(this.numericPeriodCount.Value);
			}
			else
			{
				FrmChartNew.isDataWindow = false;
				FrmChartNew.RightSpace = 50;
			}
			this.RefreshAllCharts();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnScaleTypeChanged(object sender, System.EventArgs e)
		{
			if (this.radioButton_Log.Checked)
			{
				FrmChartNew.FScaleType = 'L';
			}
			else
			{
				FrmChartNew.FScaleType = 'A';
			}
			this.RefreshAllCharts();
		}

		/// <summary>
		/// Fills the lists once. Font families come from the installed fonts. Font sizes are floats
		/// 2, 4, ... 72 (36 items). Thickness values are 0.5 to 24.5 in steps of 0.5 (49 items).
		/// Dash styles are the DashStyle names without "Custom".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PopulateFontAndStyleLists()
		{
			System.Drawing.Text.InstalledFontCollection installedFontCollection = new System.Drawing.Text.InstalledFontCollection();
			System.Drawing.FontFamily[] families = installedFontCollection.Families;
			for (int i = 0; i < families.Length; i++)
			{
				System.Drawing.FontFamily fontFamily = families[i];
				this.comboBox_FontStyle.Items.Add(fontFamily.Name);
			}
			int num = 2;
			for (int j = 1; j <= 36; j++)
			{
				// Items are boxed floats, which OnFontSizeChanged unboxes with a float cast;
				// adding ints here would make that cast throw.
				this.comboBox_FontSize.Items.Add((float)num);
				num += 2;
			}
			float num2 = 0.5f;
			for (float num3 = 1f; num3 < 50f; num3 += 1f)
			{
				this.comboBoxPrimaryStyle.Items.Add(num2);
				num2 += 0.5f;
			}
			string[] array = System.Enum.GetNames(typeof(System.Drawing.Drawing2D.DashStyle));
			for (int j = 0; j < array.Length; j++)
			{
				// Custom is the last DashStyle member, so leaving it out keeps each remaining
				// item's index equal to its enum value. Solid, at value 0, is at index 0.
				if (!(array[j] == "Custom"))
				{
					this.comboBoxChartTypeTwo.Items.Add(array[j]);
				}
			}
		}

		/// <summary>
		/// Applies the chosen thickness. When no tool or the Strings.Get(28228) entry is selected
		/// in comboBoxTools, it sets the default of the tool named in listBoxTools. Otherwise it
		/// sets the size of one drawn tool.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnToolThicknessChanged(object sender, System.EventArgs e)
		{
			float num = System.Convert.ToSingle(this.comboBoxPrimaryStyle.SelectedItem);
			if (this.comboBoxTools.SelectedItem == null || this.comboBoxTools.SelectedItem.ToString() == StringResources.Strings.Get(28228))
			{
				if (this.listBoxTools.SelectedItem == null)
				{
					return;
				}
				Constants.ToolDefaults[this.GivePosofTool(this.listBoxTools.SelectedItem.ToString())].TThickness = num;
				return;
			}
			else
			{
				// The number before the first '.' of the item text is the tool number; "7.abc"
				// gives 7. Text that is not a number throws FormatException, and the byte cast
				// keeps only the low 8 bits of larger numbers.
				byte b = (byte)System.Convert.ToInt32(this.comboBoxTools.SelectedItem.ToString().Split(new char[]
				{
					'.'
				})[0]);
				// Only the first visible tool on this chart's code (FCode) with that number is
				// changed. If none matches, nothing changes, but the panel is still cleared.
				for (int num2 = 0; num2 < FrmChartNew.ToolsArray.Length; num2++)
				{
					if (FrmChartNew.ToolsArray[num2].isVisible && FrmChartNew.ToolsArray[num2].ScripCode == this.chartForm.FCode && FrmChartNew.ToolsArray[num2].ToolNo == b)
					{
						FrmChartNew.ToolsArray[num2].Size = System.Convert.ToSingle(this.comboBoxPrimaryStyle.SelectedItem);
						break;
					}
				}
				this.chartForm.ClearPanel();
				return;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnToolDashStyleChanged(object sender, System.EventArgs e)
		{
			// Defaults store a DashStyle made by chartForm.GetDashStyle from the list index, while
			// a drawn tool stores the raw index as a byte.
			int num = System.Convert.ToInt32(this.comboBoxChartTypeTwo.SelectedIndex);
			if (this.comboBoxTools.SelectedItem == null || this.comboBoxTools.SelectedItem.ToString() == StringResources.Strings.Get(28228))
			{
				if (this.listBoxTools.SelectedItem == null)
				{
					return;
				}
				Constants.ToolDefaults[this.GivePosofTool(this.listBoxTools.SelectedItem.ToString())].TStyle = this.chartForm.GetDashStyle(num);
				return;
			}
			else
			{
				byte b = (byte)System.Convert.ToInt32(this.comboBoxTools.SelectedItem.ToString().Split(new char[]
				{
					'.'
				})[0]);
				for (int num2 = 0; num2 < FrmChartNew.ToolsArray.Length; num2++)
				{
					if (FrmChartNew.ToolsArray[num2].isVisible && FrmChartNew.ToolsArray[num2].ScripCode == this.chartForm.FCode && FrmChartNew.ToolsArray[num2].ToolNo == b)
					{
						FrmChartNew.ToolsArray[num2].Style = (byte)this.comboBoxChartTypeTwo.SelectedIndex;
						break;
					}
				}
				this.chartForm.ClearPanel();
				return;
			}
		}

		/// <summary>
		/// Loads the editing controls from the selected tool's settings. It reads the default when
		/// comboBoxTools shows no tool or the Strings.Get(28228) entry, and otherwise reads the
		/// first visible tool on this chart with the parsed number.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnToolSelectionChanged(object sender, System.EventArgs e)
		{
			if (this.comboBoxTools.SelectedIndex < 0)
			{
				return;
			}
			if (this.comboBoxTools.SelectedItem == null || this.comboBoxTools.SelectedItem.ToString() == StringResources.Strings.Get(28228))
			{
				// The default's colour, thickness, dash style and point mode fill the editing
				// controls. A name of the list that is none of the tools of the settings
				// (GivePosofTool gives -1) has no defaults.
				if (this.listBoxTools.SelectedItem == null)
				{
					return;
				}
				if (this.GivePosofTool(this.listBoxTools.SelectedItem.ToString()) < 0)
				{
					return;
				}
				this.labelResistanceTitle.BackColor = Constants.ToolDefaults[this.GivePosofTool(this.listBoxTools.SelectedItem.ToString())].TCOLOR;
				this.comboBoxPrimaryStyle.SelectedItem = Constants.ToolDefaults[this.GivePosofTool(this.listBoxTools.SelectedItem.ToString())].TThickness;
				this.comboBoxChartTypeTwo.SelectedIndex = this.chartForm.GetPosFromDashStyle(Constants.ToolDefaults[this.GivePosofTool(this.listBoxTools.SelectedItem.ToString())].TStyle);
				if (Constants.ToolDefaults[this.GivePosofTool(this.listBoxTools.SelectedItem.ToString())].Point_Percentage == 0)
				{
					this.pointPercentRadio.Checked = true;
				}
				else
				{
					this.pointValueRadio.Checked = true;
				}
				// The extend check boxes come from the shared TrendLineDefaults rather than from
				// the tool's entry, and they are set only in this defaults branch.
				if (Constants.TrendLineDefaults.TrendLineExtendForward)
				{
					this.chkExtendForward.Checked = true;
				}
				else
				{
					this.chkExtendForward.Checked = false;
				}
				if (Constants.TrendLineDefaults.TrendLineExtendBackward)
				{
					this.chkExtendBackward.Checked = true;
					return;
				}
				this.chkExtendBackward.Checked = false;
				return;
			}
			else
			{
				byte b = (byte)System.Convert.ToInt32(this.comboBoxTools.SelectedItem.ToString().Split(new char[]
				{
					'.'
				})[0]);
				for (int num = 0; num < FrmChartNew.ToolsArray.Length; num++)
				{
					if (FrmChartNew.ToolsArray[num].isVisible && FrmChartNew.ToolsArray[num].ScripCode == this.chartForm.FCode && FrmChartNew.ToolsArray[num].ToolNo == b)
					{
						// Tools keep only red, green and blue bytes, so the label colour is
						// rebuilt fully opaque with alpha 255.
						this.labelResistanceTitle.BackColor = System.Drawing.Color.FromArgb(255, (int)FrmChartNew.ToolsArray[num].UpColorR, (int)FrmChartNew.ToolsArray[num].UpColorG, (int)FrmChartNew.ToolsArray[num].UpColorB);
						this.comboBoxPrimaryStyle.SelectedItem = FrmChartNew.ToolsArray[num].Size;
						this.comboBoxChartTypeTwo.SelectedIndex = (int)FrmChartNew.ToolsArray[num].Style;
						// A Point_Percent of 0 selects the percent radio button and any other
						// value selects the value button; the break leaves the loop after the
						// first match either way.
						if (FrmChartNew.ToolsArray[num].Point_Percent == 0)
						{
							this.pointPercentRadio.Checked = true;
							break;
						}
						this.pointValueRadio.Checked = true;
						break;
					}
				}
				return;
			}
		}

		/// <summary>
		/// Builds the font style from the four check boxes: for example, ShowClose and ShowLow
		/// checked give Bold | Italic. It then calls MakeFont. Errors are logged, and the finally
		/// block refreshes the charts even when building fails.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnFontStyleCheckChanged(object sender, System.EventArgs e)
		{
			try
			{
				bool flag = false;
				bool flag2 = false;
				bool flag3 = false;
				bool flag4 = false;
				this.fontStyle = System.Drawing.FontStyle.Regular;
				if (this.checkBoxShowClose.Checked)
				{
					flag = true;
				}
				if (this.checkBoxShowLow.Checked)
				{
					flag2 = true;
				}
				if (this.checkBoxShowHigh.Checked)
				{
					flag3 = true;
				}
				if (this.checkBoxShowOpen.Checked)
				{
					flag4 = true;
				}
				if (flag)
				{
					this.fontStyle |= System.Drawing.FontStyle.Bold;
				}
				if (flag2)
				{
					this.fontStyle |= System.Drawing.FontStyle.Italic;
				}
				if (flag3)
				{
					this.fontStyle |= System.Drawing.FontStyle.Underline;
				}
				if (flag4)
				{
					this.fontStyle |= System.Drawing.FontStyle.Strikeout;
				}
				// Regular is the zero flag, so with no box checked the style stays Regular.
				if (!flag && !flag2 && !flag3 && !flag4)
				{
					this.fontStyle = System.Drawing.FontStyle.Regular;
				}
				this.MakeFont();
			}
			catch (System.Exception ex)
			{
				IntellectExtensions.Log(ex);
			}
			finally
			{
				this.RefreshAllCharts();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnFontSizeChanged(object sender, System.EventArgs e)
		{
			try
			{
				// SelectedItem holds a boxed float, so this unboxing works; a null selection
				// throws NullReferenceException, which is caught and logged, and the charts are
				// still refreshed.
				this.foregroundFontSize = (float)this.comboBox_FontSize.SelectedItem;
				this.MakeFont();
			}
			catch (System.Exception ex)
			{
				IntellectExtensions.Log(ex);
			}
			finally
			{
				this.RefreshAllCharts();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnFontFamilyChanged(object sender, System.EventArgs e)
		{
			try
			{
				// A null selection throws NullReferenceException here. It is caught and logged,
				// fontFaceName keeps its old value, and RefreshAllCharts still runs.
				this.fontFaceName = this.comboBox_FontStyle.SelectedItem.ToString();
				this.MakeFont();
			}
			catch (System.Exception ex)
			{
				IntellectExtensions.Log(ex);
			}
			finally
			{
				this.RefreshAllCharts();
			}
		}

		/// <summary>
		/// The five colour handlers that follow copy one label's back colour into its Constants
		/// field and refresh the charts. This uses the same label-to-setting pairing as
		/// GetSettingsfromChart.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnBackgroundColorChanged(object sender, System.EventArgs e)
		{
			Constants.Bckgrnd = this.labelSupportTitle.BackColor;
			this.RefreshAllCharts();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnForegroundColorChanged(object sender, System.EventArgs e)
		{
			Constants.Frgrnd = this.labelPivotTitle.BackColor;
			this.RefreshAllCharts();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnUpColorChanged(object sender, System.EventArgs e)
		{
			Constants.UpColor = this.labelSettingsTitle.BackColor;
			this.RefreshAllCharts();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnDownColorChanged(object sender, System.EventArgs e)
		{
			Constants.DownColor = this.labelStudiesTitle.BackColor;
			this.RefreshAllCharts();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnVolumeColorChanged(object sender, System.EventArgs e)
		{
			Constants.VolumeBarsColor = this.labelFontPreviewTitle.BackColor;
			this.RefreshAllCharts();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnToolColorChanged(object sender, System.EventArgs e)
		{
			// Applies the tool colour label in the same two ways as thickness and dash style.
			// Defaults keep the full Color; a drawn tool keeps only its R, G and B bytes, so alpha
			// is not stored.
			if (this.comboBoxTools.SelectedItem == null || this.comboBoxTools.SelectedItem.ToString() == StringResources.Strings.Get(28228))
			{
				if (this.listBoxTools.SelectedItem == null)
				{
					return;
				}
				Constants.ToolDefaults[this.GivePosofTool(this.listBoxTools.SelectedItem.ToString())].TCOLOR = this.labelResistanceTitle.BackColor;
				return;
			}
			else
			{
				byte b = (byte)System.Convert.ToInt32(this.comboBoxTools.SelectedItem.ToString().Split(new char[]
				{
					'.'
				})[0]);
				for (int num = 0; num < FrmChartNew.ToolsArray.Length; num++)
				{
					if (FrmChartNew.ToolsArray[num].isVisible && FrmChartNew.ToolsArray[num].ScripCode == this.chartForm.FCode && FrmChartNew.ToolsArray[num].ToolNo == b)
					{
						FrmChartNew.ToolsArray[num].UpColorR = this.labelResistanceTitle.BackColor.R;
						FrmChartNew.ToolsArray[num].UpColorG = this.labelResistanceTitle.BackColor.G;
						FrmChartNew.ToolsArray[num].UpColorB = this.labelResistanceTitle.BackColor.B;
						break;
					}
				}
				this.chartForm.ClearPanel();
				return;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnStudyUpColorChanged(object sender, System.EventArgs e)
		{
			// With no study or the Strings.Get(28228) entry selected, the label sets the shared
			// default up colour. Otherwise the number before the first '.' indexes
			// chartForm.Studies directly, and only that study's RGB changes.
			if (this.comboBoxStudies.SelectedItem == null || this.comboBoxStudies.SelectedItem.ToString() == StringResources.Strings.Get(28228))
			{
				Constants.StudyUpColor = this.labelLineWidthTitle.BackColor;
				return;
			}
			byte num = (byte)System.Convert.ToInt32(this.comboBoxStudies.SelectedItem.ToString().Split(new char[]
			{
				'.'
			})[0]);
			this.chartForm.Studies[(int)num].UpColorR = this.labelLineWidthTitle.BackColor.R;
			this.chartForm.Studies[(int)num].UpColorG = this.labelLineWidthTitle.BackColor.G;
			this.chartForm.Studies[(int)num].UpColorB = this.labelLineWidthTitle.BackColor.B;
			this.chartForm.ClearPanel();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnStudyDownColorChanged(object sender, System.EventArgs e)
		{
			if (this.comboBoxStudies.SelectedItem == null || this.comboBoxStudies.SelectedItem.ToString() == StringResources.Strings.Get(28228))
			{
				Constants.StudyDownColor = this.downColorLabel.BackColor;
				return;
			}
			// Same parsing as the up colour: "3.abc" selects Studies[3]. The number must be a
			// valid index into chartForm.Studies.
			byte num = (byte)System.Convert.ToInt32(this.comboBoxStudies.SelectedItem.ToString().Split(new char[]
			{
				'.'
			})[0]);
			this.chartForm.Studies[(int)num].DownColorR = this.downColorLabel.BackColor.R;
			this.chartForm.Studies[(int)num].DownColorG = this.downColorLabel.BackColor.G;
			this.chartForm.Studies[(int)num].DownColorB = this.downColorLabel.BackColor.B;
			this.chartForm.ClearPanel();
		}

		/// <summary>
		/// Seeds the dialog with the current background colour. On OK it stores the new colour and
		/// shows it on the label; on Cancel nothing changes. Unlike the up, down and volume
		/// pickers, this one does not call RefreshAllCharts itself.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PickBackgroundColor(object sender, System.EventArgs e)
		{
			this.colorDialog1.Color = this.labelSupportTitle.BackColor;
			if (this.colorDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				return;
			}
			Constants.Bckgrnd = this.colorDialog1.Color;
			this.labelSupportTitle.BackColor = Constants.Bckgrnd;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PickForegroundColor(object sender, System.EventArgs e)
		{
			this.colorDialog1.Color = this.labelPivotTitle.BackColor;
			if (this.colorDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				return;
			}
			Constants.Frgrnd = this.colorDialog1.Color;
			this.labelPivotTitle.BackColor = Constants.Frgrnd;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PickUpColor(object sender, System.EventArgs e)
		{
			this.colorDialog1.Color = this.labelSettingsTitle.BackColor;
			if (this.colorDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				return;
			}
			Constants.UpColor = this.colorDialog1.Color;
			this.labelSettingsTitle.BackColor = Constants.UpColor;
			this.RefreshAllCharts();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PickDownColor(object sender, System.EventArgs e)
		{
			this.colorDialog1.Color = this.labelStudiesTitle.BackColor;
			if (this.colorDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				return;
			}
			Constants.DownColor = this.colorDialog1.Color;
			this.labelStudiesTitle.BackColor = Constants.DownColor;
			this.RefreshAllCharts();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PickVolumeColor(object sender, System.EventArgs e)
		{
			this.colorDialog1.Color = this.labelFontPreviewTitle.BackColor;
			if (this.colorDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				return;
			}
			Constants.VolumeBarsColor = this.colorDialog1.Color;
			this.labelFontPreviewTitle.BackColor = Constants.VolumeBarsColor;
			this.RefreshAllCharts();
		}

		/// <summary>
		/// Changes only the label's back colour here. The tool or default colour is written when
		/// OnToolColorChanged reads this label.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PickToolColor(object sender, System.EventArgs e)
		{
			this.colorDialog1.Color = this.labelResistanceTitle.BackColor;
			if (this.colorDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				return;
			}
			this.labelResistanceTitle.BackColor = this.colorDialog1.Color;
		}
	}
}
