/*
 * Event handlers for a chart settings form that edit drawing-tool defaults, study line colours and
 * thickness, pivot colours, transparency and the index scrips shown on charts. Tool names from
 * StringResources are mapped by GiveCharfromTool to a one-character tool id and by GivePosofTool
 * to a slot in Constants.ToolDefaults. Those slots exist only after initDefaultTool has filled the
 * array. Most handlers follow one rule: when the combo's first placeholder entry (or nothing) is
 * selected, the edit goes to the global defaults in Constants. Otherwise the number before the
 * first '.' in the chosen entry picks one drawn tool or study, and the owning chart is redrawn
 * with ClearPanel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace HelperUtility
{
	internal partial class ChartSettings : Form
	{
		/// <summary>
		/// Seeds the colour dialog with the label's current colour, so cancelling leaves the label
		/// unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnUpColorLabelClick(object sender, EventArgs e)
		{
			this.colorDialog1.Color = this.labelLineWidthTitle.BackColor;
			if (this.colorDialog1.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			this.labelLineWidthTitle.BackColor = this.colorDialog1.Color;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnDownColorLabelClick(object sender, EventArgs e)
		{
			this.colorDialog1.Color = this.downColorLabel.BackColor;
			if (this.colorDialog1.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			this.downColorLabel.BackColor = this.colorDialog1.Color;
		}

		/// <summary>
		/// Rebuilds comboBoxTools for the tool kind chosen in listBoxTools. The placeholder entry
		/// is added and selected first, so the combo starts on "defaults" mode and the other
		/// handlers write to Constants rather than to a drawn tool.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnToolListSelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.listBoxTools.SelectedIndex < 0)
			{
				return;
			}
			this.comboBoxTools.Items.Clear();
			this.comboBoxTools.Items.Add(StringResources.Strings.Get(28228));
			this.comboBoxTools.SelectedIndex = 0;
			if (this.listBoxTools.SelectedItem != null)
			{
				System.Windows.Forms.ComboBox.ObjectCollection items = this.comboBoxTools.Items;
				Object[] toolItems = this.GetToolItems(this.listBoxTools.SelectedItem.ToString()).ToArray();
				items.AddRange(toolItems);
			}
			// The line-type group appears only for the tool named by resource 31614. Its radios
			// mirror that tool's default Point_Percentage: 0 selects percent, any other value
			// selects value.
			if (this.listBoxTools.SelectedItem.ToString() == StringResources.Strings.Get(31614))
			{
				this.groupBoxLineType.Visible = true;
				if (Constants.ToolDefaults[this.GivePosofTool(StringResources.Strings.Get(31614))].Point_Percentage == 0)
				{
					this.pointPercentRadio.Checked = true;
				}
				else
				{
					this.pointValueRadio.Checked = true;
				}
			}
			else
			{
				this.groupBoxLineType.Visible = false;
			}
			// The extend options are shown only for the tool that GiveCharfromTool maps to 'T'
			// (slot 0), and are loaded from the global trend-line defaults.
			if (this.listBoxTools.SelectedItem.ToString() == StringResources.Strings.Get(31648))
			{
				this.groupBoxExtend.Visible = true;
				this.chkExtendForward.Checked = Constants.TrendLineDefaults.TrendLineExtendForward;
				this.chkExtendBackward.Checked = Constants.TrendLineDefaults.TrendLineExtendBackward;
			}
			else
			{
				this.groupBoxExtend.Visible = false;
			}
			this.chartForm.RefreshToolId();
		}

		/// <summary>
		/// Adds a description for each visible tool of the requested kind on this chart straight
		/// into comboBoxTools. The returned list is not filled, so the caller's AddRange adds
		/// nothing further.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<string> GetToolItems(string toolName)
		{
			List<string> list = new List<string>();
			int num = Convert.ToInt32(this.GiveCharfromTool(toolName));
			// 'Z' is GiveCharfromTool's value for an unknown name, so no tools are listed.
			if (num == Convert.ToInt32('Z'))
			{
				return list;
			}
			// num2 counts every visible tool with a positive ScripCode on this chart, whatever its
			// kind. It is passed to MakeToolDesc as that tool's running position. For example,
			// with a trend line, a text box and a second trend line, the trend lines get 0 and 2.
			int num2 = 0;
			for (int i = 0; i < FrmChartNew.ToolsArray.Length; i++)
			{
				if (FrmChartNew.ToolsArray[i].isVisible && FrmChartNew.ToolsArray[i].ScripCode == this.chartForm.FCode && FrmChartNew.ToolsArray[i].ScripCode > 0)
				{
					if (FrmChartNew.ToolsArray[i].ToolId == num)
					{
						this.comboBoxTools.Items.Add(this.chartForm.MakeToolDesc(i, num2));
					}
					num2++;
				}
			}
			return list;
		}

		/// <summary>
		/// Replaces Constants.ToolDefaults with 20 fresh entries, discarding any earlier defaults.
		/// Each entry takes its ToolID by chaining GivePosofTool(int), which returns the enum
		/// description, into GiveCharfromTool. A position whose description matches no known tool
		/// name gets 'Z'.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void initDefaultTool()
		{
			Constants.ToolDefaults = new ToolsDefaultSetting[20];
			for (int i = 0; i < Constants.ToolDefaults.Length; i++)
			{
				// Slot 16 is the one GivePosofTool(string) assigns to the '$' tool, and it alone
				// gets the up colour.
				if (i == 16)
				{
					Constants.ToolDefaults[i].TCOLOR = Constants.UpColor;
				}
				else
				{
					Constants.ToolDefaults[i].TCOLOR = Constants.DownColor;
				}
				Constants.ToolDefaults[i].TThickness = 1f;
				Constants.ToolDefaults[i].TStyle = DashStyle.Solid;
				Constants.ToolDefaults[i].ToolID = Convert.ToInt32(this.GiveCharfromTool(this.GivePosofTool(i)));
			}
			Constants.TrendLineDefaults.TrendLineExtendForward = true;
			Constants.TrendLineDefaults.TrendLineExtendBackward = true;
		}

		/// <summary>
		/// Maps a localized tool name to its character id. Names are compared exactly, so a trimmed
		/// or differently cased name falls through to 'Z'.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal char GiveCharfromTool(string ToolName)
		{
			if (ToolName == StringResources.Strings.Get(31648))
			{
				return 'T';
			}
			if (ToolName == StringResources.Strings.Get(31670))
			{
				return 'N';
			}
			if (ToolName == StringResources.Strings.Get(31696))
			{
				return 'S';
			}
			if (ToolName == StringResources.Strings.Get(31738))
			{
				return 'E';
			}
			if (ToolName == StringResources.Strings.Get(31772))
			{
				return 'R';
			}
			if (ToolName == StringResources.Strings.Get(31810))
			{
				return 'F';
			}
			if (ToolName == StringResources.Strings.Get(31852))
			{
				return 'A';
			}
			if (ToolName == StringResources.Strings.Get(31890))
			{
				return 'C';
			}
			if (ToolName == StringResources.Strings.Get(31908))
			{
				return 'G';
			}
			if (ToolName == StringResources.Strings.Get(31928))
			{
				return 's';
			}
			if (ToolName == StringResources.Strings.Get(31614))
			{
				return 'd';
			}
			if (ToolName == StringResources.Strings.Get(31954))
			{
				return 'B';
			}
			if (ToolName == StringResources.Strings.Get(31976))
			{
				return 'a';
			}
			if (ToolName == StringResources.Strings.Get(32000))
			{
				return 'V';
			}
			if (ToolName == StringResources.Strings.Get(32030))
			{
				return 'c';
			}
			if (ToolName == StringResources.Strings.Get(32046))
			{
				return 'r';
			}
			if (ToolName == StringResources.Strings.Get(32068))
			{
				return '$';
			}
			if (ToolName == StringResources.Strings.Get(32096))
			{
				return '#';
			}
			if (ToolName == StringResources.Strings.Get(32130))
			{
				return 'L';
			}
			if (ToolName == StringResources.Strings.Get(32160))
			{
				return 'l';
			}
			return 'Z';
		}

		/// <summary>
		/// Maps a tool name to its slot in Constants.ToolDefaults, or returns -1 when the name is
		/// unknown. The slots are not in list order: the '#' tool is 19, while the 'L' and 'l'
		/// tools are 17 and 18. Indexing ToolDefaults with the -1 result would throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal int GivePosofTool(string ToolName)
		{
			if (ToolName == StringResources.Strings.Get(31648))
			{
				return 0;
			}
			if (ToolName == StringResources.Strings.Get(31670))
			{
				return 1;
			}
			if (ToolName == StringResources.Strings.Get(31696))
			{
				return 2;
			}
			if (ToolName == StringResources.Strings.Get(31738))
			{
				return 3;
			}
			if (ToolName == StringResources.Strings.Get(31772))
			{
				return 4;
			}
			if (ToolName == StringResources.Strings.Get(31810))
			{
				return 5;
			}
			if (ToolName == StringResources.Strings.Get(31852))
			{
				return 6;
			}
			if (ToolName == StringResources.Strings.Get(31890))
			{
				return 7;
			}
			if (ToolName == StringResources.Strings.Get(31908))
			{
				return 8;
			}
			if (ToolName == StringResources.Strings.Get(31928))
			{
				return 9;
			}
			if (ToolName == StringResources.Strings.Get(31614))
			{
				return 10;
			}
			if (ToolName == StringResources.Strings.Get(31954))
			{
				return 11;
			}
			if (ToolName == StringResources.Strings.Get(31976))
			{
				return 12;
			}
			if (ToolName == StringResources.Strings.Get(32000))
			{
				return 13;
			}
			if (ToolName == StringResources.Strings.Get(32030))
			{
				return 14;
			}
			if (ToolName == StringResources.Strings.Get(32046))
			{
				return 15;
			}
			if (ToolName == StringResources.Strings.Get(32068))
			{
				return 16;
			}
			if (ToolName == StringResources.Strings.Get(32096))
			{
				return 19;
			}
			if (ToolName == StringResources.Strings.Get(32130))
			{
				return 17;
			}
			if (ToolName == StringResources.Strings.Get(32160))
			{
				return 18;
			}
			return -1;
		}

		/// <summary>
		/// Casts the position to TnewTools and returns that member's DescriptionAttribute text. For
		/// a value with no named member, ToString yields the number, GetMember finds nothing and ""
		/// is returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string GivePosofTool(int ToolPos)
		{
			MemberInfo[] member = typeof(TnewTools).GetMember(((TnewTools)ToolPos).ToString());
			if (member.Length == 0)
			{
				return "";
			}
			return ((DescriptionAttribute)member[0].GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description;
		}

		/// <summary>
		/// Builds the two shared fonts in Constants. If either constructor throws, the catch
		/// supplies a replacement: a 10-point font from resource 2306 for the text-box font, or the
		/// same face and size in bold for the foreground font.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void MakeFont()
		{
			try
			{
				// lineThickness is used here as the font size in points.
				Constants.TextBox_Font = new Font(this.fontFamilyName, this.lineThickness);
			}
			catch
			{
				Constants.TextBox_Font = new Font(StringResources.Strings.Get(2306), 10f);
			}
			try
			{
				Constants.Font_ForeGround = new Font(this.fontFaceName, this.foregroundFontSize, this.fontStyle);
			}
			catch
			{
				Constants.Font_ForeGround = new Font(this.fontFaceName, this.foregroundFontSize, FontStyle.Bold);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPointPercentChanged(object sender, EventArgs e)
		{
			// In defaults mode, only the tool named by resource 31614 has a point/percent setting;
			// for any other tool, nothing is stored.
			if (this.comboBoxTools.SelectedItem == null || this.comboBoxTools.SelectedItem.ToString() == StringResources.Strings.Get(28228))
			{
				if (this.listBoxTools.SelectedItem.ToString().Trim() != StringResources.Strings.Get(31614))
				{
					return;
				}
				if (this.pointPercentRadio.Checked)
				{
					Constants.ToolDefaults[this.GivePosofTool(StringResources.Strings.Get(31614))].Point_Percentage = 0;
				}
				if (this.pointValueRadio.Checked)
				{
					Constants.ToolDefaults[this.GivePosofTool(StringResources.Strings.Get(31614))].Point_Percentage = 1;
				}
			}
			else
			{
				// The text before the first '.' of the chosen entry is read as the tool number.
				// For example, "4.xxx" gives 4, which is then cast to byte to match ToolNo.
				byte baseToolNo = (byte)Convert.ToInt32(this.comboBoxTools.SelectedItem.ToString().Split(new char[]
				{
					'.'
				})[0]);
				// Only the first visible tool on this chart with that ToolNo is updated; the loop
				// breaks after it.
				for (int i = 0; i < FrmChartNew.ToolsArray.Length; i++)
				{
					if (FrmChartNew.ToolsArray[i].isVisible && FrmChartNew.ToolsArray[i].ScripCode == this.chartForm.FCode && FrmChartNew.ToolsArray[i].ToolNo == baseToolNo)
					{
						if (this.pointPercentRadio.Checked)
						{
							FrmChartNew.ToolsArray[i].Point_Percent = 0;
						}
						else
						{
							FrmChartNew.ToolsArray[i].Point_Percent = 1;
						}
						break;
					}
				}
				this.chartForm.ClearPanel();
			}
		}

		/// <summary>
		/// Loads the colour labels and thickness combo for the chosen study, or the study defaults
		/// when the placeholder is selected. Thickness is stored 1-based and the combo is 0-based,
		/// so thickness 2 selects index 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnStudySelectionChanged(object sender, EventArgs e)
		{
			if (this.comboBoxStudies.SelectedItem == null || this.comboBoxStudies.SelectedItem.ToString() == StringResources.Strings.Get(28228))
			{
				this.labelLineWidthTitle.BackColor = Constants.StudyUpColor;
				this.downColorLabel.BackColor = Constants.StudyDownColor;
				this.comboBoxLineStyle.SelectedIndex = Constants.Study_Thickness - 1;
				return;
			}
			int num = Convert.ToInt32(this.comboBoxStudies.SelectedItem.ToString().Split(new char[]
			{
				'.'
			})[0]);
			// For a study, Reserved3 holds its line thickness and the R, G and B bytes hold its
			// colours. This is the reverse of what OnStudyThicknessChanged writes.
			this.comboBoxLineStyle.SelectedIndex = Convert.ToInt32(this.chartForm.Studies[num].Reserved3) - 1;
			this.labelLineWidthTitle.BackColor = Color.FromArgb((int)this.chartForm.Studies[num].UpColorR, (int)this.chartForm.Studies[num].UpColorG, (int)this.chartForm.Studies[num].UpColorB);
			this.downColorLabel.BackColor = Color.FromArgb((int)this.chartForm.Studies[num].DownColorR, (int)this.chartForm.Studies[num].DownColorG, (int)this.chartForm.Studies[num].DownColorB);
		}

		/// <summary>
		/// Writes the combo index back as a 1-based thickness, either to the default or to the
		/// selected study's Reserved3. Only a study edit triggers a redraw here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnStudyThicknessChanged(object sender, EventArgs e)
		{
			if (this.comboBoxStudies.SelectedItem == null || this.comboBoxStudies.SelectedItem.ToString() == StringResources.Strings.Get(28228))
			{
				Constants.Study_Thickness = this.comboBoxLineStyle.SelectedIndex + 1;
				return;
			}
			int num = Convert.ToInt32(this.comboBoxStudies.SelectedItem.ToString().Split(new char[]
			{
				'.'
			})[0]);
			this.chartForm.Studies[num].Reserved3 = (byte)(this.comboBoxLineStyle.SelectedIndex + 1);
			this.chartForm.ClearPanel();
		}

		/// <summary>
		/// Lets the user recolour one pivot entry. The item is removed and reinserted with the same
		/// text and the new colour, because a ColorInfo item is replaced rather than edited.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPivotColorPickerClick(object sender, EventArgs e)
		{
			if (this.colorPicker.SelectedIndex == -1)
			{
				return;
			}
			int selectedIndex = this.colorPicker.SelectedIndex;
			string text = this.colorPicker.SelectedText.ToString();
			if (this.colorDialog1.ShowDialog() == DialogResult.OK)
			{
				Color color = this.colorDialog1.Color;
				this.colorPicker.Items.RemoveAt(selectedIndex);
				this.colorPicker.Items.Insert(selectedIndex, new TestColorPicker.ColorPicker.ColorInfo(text, color));
				// The colour picker may hold more entries than PivotColor, so only indexes inside
				// the array are stored.
				if (selectedIndex >= 0 && selectedIndex < FrmChartNew.PivotColor.Length)
				{
					FrmChartNew.PivotColor[selectedIndex] = color;
				}
				this.RefreshAllCharts();
			}
			// Reselects the entry after the remove-and-insert, and also after a cancelled dialog,
			// so the picker keeps its position.
			this.colorPicker.SelectedIndex = selectedIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTransparencyChanged(object sender, EventArgs e)
		{
			// The track bar value is stored as the global transparency, and every open chart is
			// redrawn to apply it.
			Constants.Transparency = this.trackBarLineWidth.Value;
			this.RefreshAllCharts();
		}

		/// <summary>
		/// Redraws every chart known to broadCastConverter. The try surrounds the whole loop, so an
		/// exception on one chart is logged and no later chart is cleared.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshAllCharts()
		{
			try
			{
				for (int i = 0; i < this.broadCastConverter.ChartList.Count; i++)
				{
					this.broadCastConverter.ChartList[i].ClearPanel();
				}
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
			}
		}

		/// <summary>
		/// For six index slots, looks up an index code by symbol and instrument type in a fixed
		/// exchange, then fills the slot through SetIndexDefaults. Slots map to exchange positions
		/// 0→0, 1→2, 2→1, 3→1, 4→3 and 5→5. A slot whose lookup fails is left as it was, and the
		/// labels are refreshed once at the end.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SubscribeIndexScrips()
		{
			ScripData_Record scripData_Record = default(ScripData_Record);
			int scripCode;
			if (this.broadCastConverter.ExchData[0].GetIndexCodeOrFutureCodeBySymbolAndInstType(StringResources.Strings.Get(32192), "", out scripCode) && this.broadCastConverter.ExchData[0].GetScripDataByCode(scripCode, out scripData_Record))
			{
				int index = this.broadCastConverter.ExchData[0].LocateScripByCode(scripCode);
				this.SetIndexDefaults(0, 0, index, scripData_Record);
			}
			if (this.broadCastConverter.ExchData[2].GetIndexCodeOrFutureCodeBySymbolAndInstType(StringResources.Strings.Get(32212), "", out scripCode) && this.broadCastConverter.ExchData[2].GetScripDataByCode(scripCode, out scripData_Record))
			{
				int index = this.broadCastConverter.ExchData[2].LocateScripByCode(scripCode);
				this.SetIndexDefaults(1, 2, index, scripData_Record);
			}
			if (this.broadCastConverter.ExchData[1].GetIndexCodeOrFutureCodeBySymbolAndInstType(StringResources.Strings.Get(32228), StringResources.Strings.Get(32250), out scripCode) && this.broadCastConverter.ExchData[1].GetScripDataByCode(scripCode, out scripData_Record))
			{
				int index = this.broadCastConverter.ExchData[1].LocateScripByCode(scripCode);
				this.SetIndexDefaults(2, 1, index, scripData_Record);
			}
			if (this.broadCastConverter.ExchData[1].GetIndexCodeOrFutureCodeBySymbolAndInstType(StringResources.Strings.Get(32266), StringResources.Strings.Get(32250), out scripCode) && this.broadCastConverter.ExchData[1].GetScripDataByCode(scripCode, out scripData_Record))
			{
				int index = this.broadCastConverter.ExchData[1].LocateScripByCode(scripCode);
				this.SetIndexDefaults(3, 1, index, scripData_Record);
			}
			if (this.broadCastConverter.ExchData[3].GetIndexCodeOrFutureCodeBySymbolAndInstType(StringResources.Strings.Get(32280), StringResources.Strings.Get(32296), out scripCode) && this.broadCastConverter.ExchData[3].GetScripDataByCode(scripCode, out scripData_Record))
			{
				int index = this.broadCastConverter.ExchData[3].LocateScripByCode(scripCode);
				this.SetIndexDefaults(4, 3, index, scripData_Record);
			}
			if (this.broadCastConverter.ExchData[5].GetIndexCodeOrFutureCodeBySymbolAndInstType(StringResources.Strings.Get(32312), StringResources.Strings.Get(32324), out scripCode) && this.broadCastConverter.ExchData[5].GetScripDataByCode(scripCode, out scripData_Record))
			{
				int index = this.broadCastConverter.ExchData[5].LocateScripByCode(scripCode);
				this.SetIndexDefaults(5, 5, index, scripData_Record);
			}
			this.RefreshIndexLabels();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnIndexShowCheckedChanged(object sender, EventArgs e)
		{
			// The control's Tag carries the slot number; a negative tag marks a checkbox that is
			// not bound to a slot.
			int num = Convert.ToInt32(((CheckBox)sender).Tag);
			if (num > -1)
			{
				Constants.IndicesSetiings[num].ShowIndexOnChart = ((CheckBox)sender).Checked;
			}
		}

		/// <summary>
		/// Replaces the scrip of the index slot named by the button's Tag.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnIndexSelectClick(object sender, EventArgs e)
		{
			try
			{
				this.scripSelection.ShowDialog(this);
				// An FScripPos of -1 means the selection dialog closed without a choice.
				if (this.scripSelection.FScripPos != -1)
				{
					int fExchPos = this.scripSelection.FExchPos;
					int fScripPos = this.scripSelection.FScripPos;
					int num = Convert.ToInt32(((Button)sender).Tag);
					// The order matters. This call reads the slot before SetIndexScrip changes it
					// and sends false for the old code. The call after it reads the updated slot
					// and sends true for the new code.
					this.broadCastConverter.SendScripCodeToIQSIfSelective(this.broadCastConverter.ExchData[Constants.IndicesSetiings[num].ExchPos].Exch, Constants.IndicesSetiings[num].IndexCode, false);
					this.SetIndexScrip(this.scripSelection.FCode, num, fExchPos, fScripPos);
					this.broadCastConverter.SendScripCodeToIQSIfSelective(this.broadCastConverter.ExchData[Constants.IndicesSetiings[num].ExchPos].Exch, Constants.IndicesSetiings[num].IndexCode, true);
					this.RefreshIndexLabels();
				}
			}
			catch (Exception ex)
			{
				IntellectExtensions.Log(ex);
			}
		}

		/// <summary>
		/// Sends a subscription (true) for the index code of each slot whose ShowIndexOnChart flag
		/// is set; hidden slots are skipped and get no call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SubscribeVisibleIndices()
		{
			for (int i = 0; i < Constants.IndicesSetiings.Length; i++)
			{
				if (Constants.IndicesSetiings[i].ShowIndexOnChart)
				{
					this.broadCastConverter.SendScripCodeToIQSIfSelective(this.broadCastConverter.ExchData[Constants.IndicesSetiings[i].ExchPos].Exch, Constants.IndicesSetiings[i].IndexCode, true);
				}
			}
		}
	}
}
