/*
 * Saves the chart settings dialog's current state to an INI file under the application's settings
 * path, and also pushes some values into shared static state used by the charts. Saveini writes
 * one key per control into a main section, then fills further sections from static defaults:
 * per-tool settings, price extension, retracement and fair-band arrays, trend-line extension
 * flags, line settings, a sync flag, index settings and exchange session times. Every section and
 * key name comes from the resource string table. Along the way it moves the colour picker's
 * selection to copy five colours into FrmChartNew.PivotColor, and copies each non-skipped
 * exchange's times from dataTable into Constants.ExchStartEndTime.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Drawing.Printing;
using HelperUtility;
using Ini;


namespace HelperUtility
{
	internal partial class ChartSettings : Form
	{
		/// <summary>
		/// Writes every setting in one pass with no return value. Each key is a separate
		/// IniWriteValue call on the same IniFile, and no value is checked before it is written.
		/// Some values are read from this form's controls and others from static Constants members,
		/// so those statics must already hold the values to be saved when this runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Saveini()
		{
			// The file path is the settings folder plus a file name from the resource table. Most
			// keys below go into the section named by resource 28352.
			IniFile iniFile = new IniFile(BroadCastConverterObj.SettingPath + StringResources.Strings.GetString(28316));
			// Value is a decimal, so its text follows the current culture's number format.
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(28384), this.numericIntraDaysCnt.Value.ToString());
			// SelectedIndex is -1 when nothing is selected, and -1 is then written as the style.
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(28414), this.comboBox_ChrtSty.SelectedIndex.ToString());
			// The logarithmic and arithmetic radio buttons are saved as two separate keys rather
			// than one choice, so a reader gets both "True"/"False" flags.
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(28452), this.radioButton_Log.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(28478), this.radioButton_Airth.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(28502), this.checkBox_Gap.Checked.ToString());
			// This key is written as False on every save, whatever the dialog shows.
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(28538), false.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(28590), this.checkBox_StudyParam.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(28636), this.checkBox_Horizontal.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(28680), this.checkBox_Vertical.Checked.ToString());
			// The same checkbox is written again later under the pivot-levels section, so the
			// value appears in two places.
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(28720), this.checkBox_Pivot.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(28758), this.checkBox_Pclose.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(28800), this.chk_AvgRate.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(28838), this.chk_VolumeDisplay.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(28874), this.checkBox_ChrtWin.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(28928), this.numericPeriodCount.Value.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(28954), this.checkBoxToolsEnabled.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29008), this.chk_FloatDataWin.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29052), this.chkShowStudyDescOnTooltip.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29122), this.chkShowIndicesOnHeader.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29170), this.chkApplyMarketTimings.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29214), this.chkAlwaysShowCrossHair.Checked.ToString());
			// Colours are stored as R, G and B joined by the resource separator, with alpha
			// dropped. For example, a BackColor of (255, 128, 0) becomes "255", separator, "128",
			// separator, "0".
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29262), this.labelSupportTitle.BackColor.R.ToString() + StringResources.Strings.GetString(1280) + this.labelSupportTitle.BackColor.G.ToString() + StringResources.Strings.GetString(1280) + this.labelSupportTitle.BackColor.B.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29298), this.labelPivotTitle.BackColor.R.ToString() + StringResources.Strings.GetString(1280) + this.labelPivotTitle.BackColor.G.ToString() + StringResources.Strings.GetString(1280) + this.labelPivotTitle.BackColor.B.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29334), this.labelSettingsTitle.BackColor.R.ToString() + StringResources.Strings.GetString(1280) + this.labelSettingsTitle.BackColor.G.ToString() + StringResources.Strings.GetString(1280) + this.labelSettingsTitle.BackColor.B.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29352), this.labelStudiesTitle.BackColor.R.ToString() + StringResources.Strings.GetString(1280) + this.labelStudiesTitle.BackColor.G.ToString() + StringResources.Strings.GetString(1280) + this.labelStudiesTitle.BackColor.B.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29374), this.labelFontPreviewTitle.BackColor.R.ToString() + StringResources.Strings.GetString(1280) + this.labelFontPreviewTitle.BackColor.G.ToString() + StringResources.Strings.GetString(1280) + this.labelFontPreviewTitle.BackColor.B.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29400), this.labelResistanceHeader.BackColor.R.ToString() + StringResources.Strings.GetString(1280) + this.labelResistanceHeader.BackColor.G.ToString() + StringResources.Strings.GetString(1280) + this.labelResistanceHeader.BackColor.B.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29430), this.labelPivotHeader.BackColor.R.ToString() + StringResources.Strings.GetString(1280) + this.labelPivotHeader.BackColor.G.ToString() + StringResources.Strings.GetString(1280) + this.labelPivotHeader.BackColor.B.ToString());
			// Font style and size are stored as list positions, not names, so reordering either
			// combo box's items changes what saved indices mean.
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29464), this.comboBox_FontStyle.SelectedIndex.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29488), this.comboBox_FontSize.SelectedIndex.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29508), this.checkBoxShowClose.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29530), this.checkBoxShowHigh.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29562), this.checkBoxShowOpen.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29594), this.checkBoxShowLow.Checked.ToString());
			// Each of the five picker colours is read by selecting its index in turn, which
			// changes the picker's visible selection and leaves it on index 4 afterwards. The
			// sequence relies on indices 0 to 4 existing in the picker.
			this.colorPicker.SelectedIndex = 0;
			Color color = this.colorPicker.SelectedItem.Color;
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29620), color.R.ToString() + StringResources.Strings.GetString(1280) + color.G.ToString() + StringResources.Strings.GetString(1280) + color.B.ToString());
			// Updating the static array lets charts use the new colour at once, without reading
			// the file again.
			FrmChartNew.PivotColor[0] = color;
			this.colorPicker.SelectedIndex = 1;
			color = this.colorPicker.SelectedItem.Color;
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29628), color.R.ToString() + StringResources.Strings.GetString(1280) + color.G.ToString() + StringResources.Strings.GetString(1280) + color.B.ToString());
			FrmChartNew.PivotColor[1] = color;
			this.colorPicker.SelectedIndex = 2;
			color = this.colorPicker.SelectedItem.Color;
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29636), color.R.ToString() + StringResources.Strings.GetString(1280) + color.G.ToString() + StringResources.Strings.GetString(1280) + color.B.ToString());
			FrmChartNew.PivotColor[2] = color;
			this.colorPicker.SelectedIndex = 3;
			color = this.colorPicker.SelectedItem.Color;
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29644), color.R.ToString() + StringResources.Strings.GetString(1280) + color.G.ToString() + StringResources.Strings.GetString(1280) + color.B.ToString());
			FrmChartNew.PivotColor[3] = color;
			this.colorPicker.SelectedIndex = 4;
			color = this.colorPicker.SelectedItem.Color;
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29652), color.R.ToString() + StringResources.Strings.GetString(1280) + color.G.ToString() + StringResources.Strings.GetString(1280) + color.B.ToString());
			FrmChartNew.PivotColor[4] = color;
			// The line width is the track bar's integer value.
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(29660), this.trackBarLineWidth.Value.ToString());
			// Tool defaults come from Constants.ToolDefaults, not from this form's controls. Keys
			// put the tool index first and then a suffix. For example, tool 2's keys all begin
			// with "2", followed by the colour, thickness, style or percentage suffix.
			for (int i = 0; i < Constants.ToolDefaults.Length; i++)
			{
				iniFile.IniWriteValue(StringResources.Strings.GetString(29706), i.ToString() + StringResources.Strings.GetString(29736), Constants.ToolDefaults[i].TCOLOR.R.ToString() + StringResources.Strings.GetString(1280) + Constants.ToolDefaults[i].TCOLOR.G.ToString() + StringResources.Strings.GetString(1280) + Constants.ToolDefaults[i].TCOLOR.B.ToString());
				iniFile.IniWriteValue(StringResources.Strings.GetString(29706), i.ToString() + StringResources.Strings.GetString(29768), Constants.ToolDefaults[i].TThickness.ToString());
				// The dash style is stored as the position chartForm.GetPosFromDashStyle returns
				// for it, so reading it back needs the matching lookup from position to style.
				iniFile.IniWriteValue(StringResources.Strings.GetString(29706), i.ToString() + StringResources.Strings.GetString(29800), this.chartForm.GetPosFromDashStyle(Constants.ToolDefaults[i].TStyle).ToString());
				iniFile.IniWriteValue(StringResources.Strings.GetString(29706), i.ToString() + StringResources.Strings.GetString(29832), Constants.ToolDefaults[i].Point_Percentage.ToString());
			}
			// The loop bound comes from PriceExtensionArr alone, but the same index also reads
			// PriceRetracementArr and FairBandArr. Both must be at least as long, or indexing
			// throws IndexOutOfRangeException partway through the save, after the earlier writes
			// have already been made.
			for (int i = 0; i < Constants.PriceExtensionArr.Length; i++)
			{
				iniFile.IniWriteValue(StringResources.Strings.GetString(29706), i.ToString() + StringResources.Strings.GetString(29864), Constants.PriceExtensionArr[i].ToString());
				iniFile.IniWriteValue(StringResources.Strings.GetString(29706), i.ToString() + StringResources.Strings.GetString(29900), Constants.PriceRetracementArr[i].ToString());
				iniFile.IniWriteValue(StringResources.Strings.GetString(29706), i.ToString() + StringResources.Strings.GetString(29940), Constants.FairBandArr[i].ToString());
			}
			// The trend-line extension flags have their own section and also come from static
			// defaults.
			iniFile.IniWriteValue(StringResources.Strings.GetString(29974), StringResources.Strings.GetString(30014), Constants.TrendLineDefaults.TrendLineExtendForward.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(29974), StringResources.Strings.GetString(30062), Constants.TrendLineDefaults.TrendLineExtendBackward.ToString());
			// This section holds the line-width title colour, the down colour and the line style
			// index, using the same R-separator-G-separator-B form as the other colours.
			iniFile.IniWriteValue(StringResources.Strings.GetString(30112), StringResources.Strings.GetString(30144), this.labelLineWidthTitle.BackColor.R.ToString() + StringResources.Strings.GetString(1280) + this.labelLineWidthTitle.BackColor.G.ToString() + StringResources.Strings.GetString(1280) + this.labelLineWidthTitle.BackColor.B.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(30112), StringResources.Strings.GetString(30164), this.downColorLabel.BackColor.R.ToString() + StringResources.Strings.GetString(1280) + this.downColorLabel.BackColor.G.ToString() + StringResources.Strings.GetString(1280) + this.downColorLabel.BackColor.B.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(30112), StringResources.Strings.GetString(30188), this.comboBoxLineStyle.SelectedIndex.ToString());
			// Unlike the other booleans, which are written as "True"/"False", this flag is written
			// as 1 or 0 through Convert.ToInt32, so a reader must parse it as a number.
			iniFile.IniWriteValue(StringResources.Strings.GetString(30222), StringResources.Strings.GetString(30252), Convert.ToInt32(this.checkBoxSyncPeriod.Checked).ToString());
			// Index settings put the index after the key prefix, the reverse of the tool keys
			// above. For example, entry 0's keys are each prefix followed by "0".
			for (int i = 0; i < Constants.IndicesSetiings.Length; i++)
			{
				iniFile.IniWriteValue(StringResources.Strings.GetString(30276), StringResources.Strings.GetString(30312) + i.ToString(), Constants.IndicesSetiings[i].ShowIndexOnChart.ToString());
				iniFile.IniWriteValue(StringResources.Strings.GetString(30276), StringResources.Strings.GetString(30348) + i.ToString(), Constants.IndicesSetiings[i].IndexCode.ToString());
				iniFile.IniWriteValue(StringResources.Strings.GetString(30276), StringResources.Strings.GetString(30370) + i.ToString(), Constants.IndicesSetiings[i].ULToken.ToString());
				iniFile.IniWriteValue(StringResources.Strings.GetString(30276), StringResources.Strings.GetString(30388) + i.ToString(), Constants.IndicesSetiings[i].ExchPos.ToString());
				iniFile.IniWriteValue(StringResources.Strings.GetString(30276), StringResources.Strings.GetString(30406) + i.ToString(), Constants.IndicesSetiings[i].InstType.ToString());
				iniFile.IniWriteValue(StringResources.Strings.GetString(30276), StringResources.Strings.GetString(30426) + i.ToString(), Constants.IndicesSetiings[i].ExpiryDate.ToString());
			}
			// Each row's exchange column is used directly as an index into
			// Constants.ExchStartEndTime, so it must be within that array's bounds. Field<int> and
			// Field<TimeSpan> throw InvalidCastException if a cell holds DBNull.
			for (int rowIndex = 0; rowIndex < this.dataTable.Rows.Count; rowIndex++)
			{
				int exchange = this.dataTable.Rows[rowIndex].Field<int>(StringResources.Strings.GetString(30450));
				// Skipped exchanges are neither updated in memory nor written, so any times
				// already in the file for them stay as they were.
				if (!Constants.ExchStartEndTime[exchange].SkipExch)
				{
					TimeSpan startTime = this.dataTable.Rows[rowIndex].Field<TimeSpan>(StringResources.Strings.GetString(30466));
					TimeSpan endTime = this.dataTable.Rows[rowIndex].Field<TimeSpan>(StringResources.Strings.GetString(30488));
					// The enum name becomes the key prefix. If the number matches no enum member,
					// ToString gives the number as text instead, and that becomes the prefix.
					string stringName = ((TNewExchangesIntellect)exchange).ToString();
					// The in-memory times are anchored to today's date. For example, a start of
					// 09:15 becomes today at 09:15, and a TimeSpan of 24 hours or more rolls into
					// a later day.
					Constants.ExchStartEndTime[exchange].StartTime = DateTime.Today.Add(startTime);
					Constants.ExchStartEndTime[exchange].EndTime = DateTime.Today.Add(endTime);
					// The file stores what ToExchTimeInSeconds returns for the TimeSpan from the
					// row, not the dated DateTime set just above.
					iniFile.IniWriteValue(StringResources.Strings.GetString(30506), stringName + StringResources.Strings.GetString(30542), startTime.ToExchTimeInSeconds().ToString());
					iniFile.IniWriteValue(StringResources.Strings.GetString(30506), stringName + StringResources.Strings.GetString(30566), endTime.ToExchTimeInSeconds().ToString());
				}
			}
			// These three price-line flags go back into the main section, after the exchange loop.
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(30586), this.checkBoxPLow.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(30624), this.checkBoxPHigh.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(28352), StringResources.Strings.GetString(30664), this.checkBoxPOpen.Checked.ToString());
			// The pivot-levels section repeats the pivot checkbox, then stores one flag for each
			// resistance and support level from R1/S1 to R4/S4.
			iniFile.IniWriteValue(StringResources.Strings.GetString(30704), StringResources.Strings.GetString(30736), this.checkBox_Pivot.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(30704), StringResources.Strings.GetString(30760), this.checkBoxR1.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(30704), StringResources.Strings.GetString(30778), this.checkBoxS1.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(30704), StringResources.Strings.GetString(30796), this.checkBoxR2.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(30704), StringResources.Strings.GetString(30814), this.checkBoxS2.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(30704), StringResources.Strings.GetString(30832), this.checkBoxR3.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(30704), StringResources.Strings.GetString(30850), this.checkBoxS3.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(30704), StringResources.Strings.GetString(30868), this.checkBoxR4.Checked.ToString());
			iniFile.IniWriteValue(StringResources.Strings.GetString(30704), StringResources.Strings.GetString(30886), this.checkBoxS4.Checked.ToString());
		}
	}
}
