/*
 * Fills the shared InputPanel dialog with the captions, stored values, combo boxes, time pickers
 * and colours of one study at a time before that study is edited. Most SettingFor methods first
 * load their combo boxes through ADDComboBoxValues with the caller's i, then write captions and
 * saved values and make the used controls visible. Every one rebuilds colorPicker1 with an up and
 * a down entry and ends by checking the sub-graph radio button numbered SGNo. The time-range
 * variants restore the saved source line through FindMatchingIndex, and GetSignalType classifies a
 * pipe-split item by its last part.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TestColorPicker;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices ;
using System.Security.Permissions ;
namespace HelperUtility
{
	internal partial class StudySelection:Form
	{
        /// <summary>
        /// Shows three free-text thresholds in textBox1 to textBox3 under fixed captions, then puts
        /// the OB and OS texts into the limits boxes and makes those group boxes visible.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]	internal void SettingForDirectionalTrendIndex(String p1,String p2,String p3,int SGNo,
			Color UpColor,Color DownColor,String OB,String OS,int i)
		{
		    ADDComboBoxValues(InputPanel.Input2,-1,i);			
			InputPanel.label1.Visible=true;InputPanel.label1.Text="Trend Threshold";
			InputPanel.label2.Visible=true;InputPanel.label2.Text="Upper Limit";
			InputPanel.label3.Visible=true;InputPanel.label3.Text="Lower Limit";
			InputPanel.textBox1.Visible=true;InputPanel.textBox2.Visible=true;InputPanel.textBox3.Visible=true;
			InputPanel.textBox1.Text=p1;InputPanel.textBox2.Text=p2;
			InputPanel.textBox3.Text=p3;
			

			// Clearing first keeps repeated calls from stacking entries, so index 0 is always the
			// up colour and index 1 the down colour; selecting 0 shows the up colour first.
			InputPanel.colorPicker1.Items.Clear(); 
			InputPanel.colorPicker1.Items.Insert(0 , new ColorPicker.ColorInfo("UpGraph Color",UpColor));
			InputPanel.colorPicker1.Items.Insert(1 , new ColorPicker.ColorInfo("DownGraph Color",DownColor));
			InputPanel.colorPicker1.SelectedIndex = 0;
			InputPanel.groupBoxLimits.Visible=true;
			InputPanel.groupBox3.Visible=true;
			InputPanel.textBoxOB.Text=OB;
			InputPanel.textBoxOS.Text=OS;
			SetRadioButtonByIndex(InputPanel.groupBoxSubGraph,SGNo);
		}	
        /// <summary>
        /// The first input is a combo box whose caption and saved position come from l1 and l1v;
        /// the three period texts each go under their own caption in textBox2 to textBox4.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]	internal void SettingForAvgAdaptive(string l1, int l1v, String Period,String FPeriod,String SPeriod,
			int SGNo,String PeriodText,String FPeriodText,String SPeriodText,Byte OType,Byte OSelect, Color UpColor,Color DownColor,int i)
		{
		    // Input1 must be filled before SelectedIndex is set, because WinForms throws
		    // ArgumentOutOfRangeException when the index is not below the item count.
		    ADDComboBoxValues(InputPanel.Input1,0,i);
			InputPanel.label1.Text=l1;InputPanel.label2.Text=PeriodText;InputPanel.label3.Text=FPeriodText;InputPanel.label4.Text=SPeriodText;
			InputPanel.label1.Visible=true;InputPanel.label2.Visible=true;InputPanel.label3.Visible=true;InputPanel.label4.Visible=true;
			InputPanel.textBox2.Visible=true;InputPanel.textBox3.Visible=true;InputPanel.textBox4.Visible=true;InputPanel.Input1.Visible=true;
			InputPanel.textBox2.Text=Period;InputPanel.textBox3.Text=FPeriod;InputPanel.textBox4.Text=SPeriod;InputPanel.Input1.SelectedIndex=l1v;
			InputPanel.colorPicker1.Items.Clear(); 
			InputPanel.colorPicker1.Items.Insert(0 , new ColorPicker.ColorInfo("UpGraph Color",UpColor));
			InputPanel.colorPicker1.Items.Insert(1 , new ColorPicker.ColorInfo("DownGraph Color",DownColor));
			InputPanel.colorPicker1.SelectedIndex = 0;
			// Passes the saved output type and selection straight through, unlike the time-range
			// methods, which pass a fixed pair.
			AddOutPutToInputTypeGrid(OType,OSelect);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }
        /// <summary>
        /// The first and third inputs are combo boxes (Input1 and Input3, selected by l1v and l3v),
        /// while the second and fourth are text boxes; textBox1 and textBox3 are not shown here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]	internal void SettingForCMO(string l1, int l1v, string l2, string l2v, string l3, int l3v, String l4, String l4v,
			int SGNo,Color UpColor,Color DownColor,string OB,string OS,int i)
		{
			ADDComboBoxValues(InputPanel.Input1,0,i);
			ADDComboBoxValues(InputPanel.Input3,7,i);
			InputPanel.label1.Visible=true;InputPanel.label2.Visible=true;InputPanel.label3.Visible=true;InputPanel.label4.Visible=true;
			InputPanel.label1.Text=l1;InputPanel.label2.Text=l2;InputPanel.label3.Text=l3;InputPanel.label4.Text=l4;
			InputPanel.textBox2.Visible=true;InputPanel.textBox2.Text=l2v;InputPanel.textBox4.Visible=true;InputPanel.textBox4.Text=l4v;
			InputPanel.Input1.Visible=true;InputPanel.Input1.SelectedIndex=l1v;InputPanel.Input3.Visible=true;InputPanel.Input3.SelectedIndex=l3v;
			InputPanel.colorPicker1.Items.Clear(); 
			InputPanel.colorPicker1.Items.Insert(0 , new ColorPicker.ColorInfo("UpGraph Color",UpColor));
			InputPanel.colorPicker1.Items.Insert(1 , new ColorPicker.ColorInfo("DownGraph Color",DownColor));
			InputPanel.colorPicker1.SelectedIndex = 0;
			InputPanel.groupBoxLimits.Visible=true;
			InputPanel.groupBox3.Visible=true;
			InputPanel.textBoxOB.Text=OB;
			InputPanel.textBoxOS.Text=OS;
			SetRadioButtonByIndex(InputPanel.groupBoxSubGraph,SGNo);
		}
        /// <summary>
        /// Pairs each of three average-type combos with its range text box: Input2 with textBox3
        /// for the short average, Input4 with textBox5 for the long one and Input6 with textBox7
        /// for the average line.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]	internal void SettingForThreeAverages(string InputText, int Input1, int SType, string SPeriod, int LType, string LPeriod, 
			int AType, string APeriod,int SGno,  Color UpColor,Color DownColor,int i)
		{
		    ADDComboBoxValues(InputPanel.Input1,0,i);
			ADDComboBoxValues(InputPanel.Input2,7,i);
			ADDComboBoxValues(InputPanel.Input4,7,i);
			ADDComboBoxValues(InputPanel.Input6,7,i);
			InputPanel.label1.Text=InputText;InputPanel.label2.Text="Short Type";InputPanel.label3.Text="Short Range";InputPanel.label4.Text="Long Type";InputPanel.label5.Text="Long Range";
			InputPanel.label6.Text="Average Type";InputPanel.label7.Text="Average Range";
			InputPanel.label1.Visible=true;InputPanel.label2.Visible=true;InputPanel.label3.Visible=true;InputPanel.label4.Visible=true;InputPanel.label5.Visible=true;
			InputPanel.label6.Visible=true;InputPanel.label7.Visible=true;
			InputPanel.textBox3.Visible=true;InputPanel.textBox5.Visible=true;InputPanel.textBox7.Visible=true;
			InputPanel.textBox3.Text=SPeriod;InputPanel.textBox5.Text=LPeriod;InputPanel.textBox7.Text=APeriod;
			InputPanel.Input1.Visible=true;InputPanel.Input1.SelectedIndex=Input1;InputPanel.Input2.Visible=true;InputPanel.Input2.SelectedIndex=SType;
			InputPanel.Input4.Visible=true;InputPanel.Input4.SelectedIndex=LType;InputPanel.Input6.Visible=true;InputPanel.Input6.SelectedIndex=AType;
			InputPanel.colorPicker1.Items.Clear(); 
			InputPanel.colorPicker1.Items.Insert(0 , new ColorPicker.ColorInfo("UpGraph Color",UpColor));
			InputPanel.colorPicker1.Items.Insert(1 , new ColorPicker.ColorInfo("DownGraph Color",DownColor));
			InputPanel.colorPicker1.SelectedIndex = 0;
			SetRadioButtonByIndex(InputPanel.groupBoxSubGraph,SGno);
		}
        /// <summary>
        /// Restores a source line and a From/To time window; the combo position is not taken
        /// directly but searched for by FindMatchingIndex.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]	internal void SettingForIsValidTimeRange(int DataLineIndex,string DefFromTime,string DefToTime,int SGNo,
			Color UpColor,Color DownColor,int i,[Optional]TStudyDefinitionRecord StudySettings)
		{
			ADDComboBoxValues(InputPanel.Input1,0,i);
			InputPanel.label1.Text="Source";InputPanel.label2.Text="From Time";InputPanel.label3.Text="To Time";
			InputPanel.label1.Visible=true;InputPanel.label2.Visible=true;InputPanel.label3.Visible=true;
			// Reads StudySettings.SubInputRec.Input1, so the record passed in has to carry the
			// saved sub-input even though the parameter is marked Optional.
			InputPanel.Input1.SelectedIndex=FindMatchingIndex(DataLineIndex,StudySettings.SubInputRec.Input1,InputPanel.Input1);
			// The custom HH:mm:ss format makes the picker show only a 24-hour time; the date part
			// of the value is kept but not displayed.
			InputPanel.FromDate.Format=DateTimePickerFormat.Custom;
			InputPanel.FromDate.CustomFormat="HH:mm:ss";
			// Convert.ToDateTime parses the stored text with the current culture; a time-only text
			// such as 09:15:00 gets today's date, and text it cannot parse throws FormatException.
			InputPanel.FromDate.Value=Convert.ToDateTime(DefFromTime);
			InputPanel.ToDate.Format=DateTimePickerFormat.Custom;
			InputPanel.ToDate.CustomFormat="HH:mm:ss";
			InputPanel.ToDate.Value=Convert.ToDateTime(DefToTime);
			
			InputPanel.Input1.Visible=true;
			InputPanel.FromDate.Visible=true;
			InputPanel.ToDate.Visible=true;
			InputPanel.colorPicker1.Items.Clear(); 
			InputPanel.colorPicker1.Items.Insert(0 , new ColorPicker.ColorInfo("UpGraph Color",UpColor));
			InputPanel.colorPicker1.Items.Insert(1 , new ColorPicker.ColorInfo("DownGraph Color",DownColor));
			InputPanel.colorPicker1.SelectedIndex = 0;
			AddOutPutToInputTypeGrid(1,2);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }
        /// <summary>
        /// Builds exactly the same controls as SettingForIsValidTimeRange, so a layout change made
        /// in one usually has to be repeated here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]	internal void SettingForIgnoreValueBetween(int DataLineIndex,string DefFromTime,string DefToTime,int SGNo,
			Color UpColor,Color DownColor,int i,[Optional]TStudyDefinitionRecord StudySettings)
		{
			ADDComboBoxValues(InputPanel.Input1,0,i);
			InputPanel.label1.Text="Source";InputPanel.label2.Text="From Time";InputPanel.label3.Text="To Time";
			InputPanel.label1.Visible=true;InputPanel.label2.Visible=true;InputPanel.label3.Visible=true;
			InputPanel.Input1.SelectedIndex=FindMatchingIndex(DataLineIndex,StudySettings.SubInputRec.Input1,InputPanel.Input1);
			InputPanel.FromDate.Format=DateTimePickerFormat.Custom;
			InputPanel.FromDate.CustomFormat="HH:mm:ss";
			InputPanel.FromDate.Value=Convert.ToDateTime(DefFromTime);
			InputPanel.ToDate.Format=DateTimePickerFormat.Custom;
			InputPanel.ToDate.CustomFormat="HH:mm:ss";
			InputPanel.ToDate.Value=Convert.ToDateTime(DefToTime);
			InputPanel.Input1.Visible=true;
			InputPanel.FromDate.Visible=true;
			InputPanel.ToDate.Visible=true;
			InputPanel.colorPicker1.Items.Clear(); 
			InputPanel.colorPicker1.Items.Insert(0 , new ColorPicker.ColorInfo("UpGraph Color",UpColor));
			InputPanel.colorPicker1.Items.Insert(1 , new ColorPicker.ColorInfo("DownGraph Color",DownColor));
			InputPanel.colorPicker1.SelectedIndex = 0;
			AddOutPutToInputTypeGrid(1,2);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }
        /// <summary>
        /// Unlike the sourced variant, no combo box is loaded or shown; only labels 2 and 3 and the
        /// two time pickers appear.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]	internal void SettingForIsValidTimeRangeQty(string DefFromTime,string DefToTime,int SGNo,Color UpColor,
			Color DownColor,int i,[Optional]TStudyDefinitionRecord StudySettings)
		{
			InputPanel.label2.Text="From Time";InputPanel.label3.Text="To Time";
			InputPanel.label2.Visible=true;InputPanel.label3.Visible=true;
			InputPanel.FromDate.Format=DateTimePickerFormat.Custom;
			InputPanel.FromDate.CustomFormat="HH:mm:ss";
			InputPanel.FromDate.Value=Convert.ToDateTime(DefFromTime);
			InputPanel.ToDate.Format=DateTimePickerFormat.Custom;
			InputPanel.ToDate.CustomFormat="HH:mm:ss";
			InputPanel.ToDate.Value=Convert.ToDateTime(DefToTime);
			InputPanel.FromDate.Visible=true;
			InputPanel.ToDate.Visible=true;
			InputPanel.colorPicker1.Items.Clear(); 
			InputPanel.colorPicker1.Items.Insert(0 , new ColorPicker.ColorInfo("UpGraph Color",UpColor));
			InputPanel.colorPicker1.Items.Insert(1 , new ColorPicker.ColorInfo("DownGraph Color",DownColor));
			InputPanel.colorPicker1.SelectedIndex = 0;
			AddOutPutToInputTypeGrid(1,2);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }
        /// <summary>
        /// Same layout as SettingForIsValidTimeRangeQty: two time pickers with no source combo.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]	internal void SettingForIgnoreValueBetweenQty(string DefFromTime,string DefToTime,int SGNo,Color UpColor,
			Color DownColor,int i,[Optional]TStudyDefinitionRecord StudySettings)
		{
			InputPanel.label2.Text="From Time";InputPanel.label3.Text="To Time";
			InputPanel.label2.Visible=true;InputPanel.label3.Visible=true;
			InputPanel.FromDate.Format=DateTimePickerFormat.Custom;
			InputPanel.FromDate.CustomFormat="HH:mm:ss";
			InputPanel.FromDate.Value=Convert.ToDateTime(DefFromTime);
			InputPanel.ToDate.Format=DateTimePickerFormat.Custom;
			InputPanel.ToDate.CustomFormat="HH:mm:ss";
			InputPanel.ToDate.Value=Convert.ToDateTime(DefToTime);
			InputPanel.FromDate.Visible=true;
			InputPanel.ToDate.Visible=true;
			InputPanel.colorPicker1.Items.Clear(); 
			InputPanel.colorPicker1.Items.Insert(0 , new ColorPicker.ColorInfo("UpGraph Color",UpColor));
			InputPanel.colorPicker1.Items.Insert(1 , new ColorPicker.ColorInfo("DownGraph Color",DownColor));
			InputPanel.colorPicker1.SelectedIndex = 0;
			AddOutPutToInputTypeGrid(1,2);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }
				
        /// <summary>
        /// Shows a single source combo whose saved position is Inpu1, then passes zeros to the
        /// output grid.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]	internal void SettingForNegativeVolumeIndex(string InputText, int Inpu1,int SGNo,Color UpColor,Color DownColor,int i)
		{
			ADDComboBoxValues(InputPanel.Input1,0,i);
			InputPanel.label1.Visible=true;InputPanel.label1.Text=InputText;
			InputPanel.Input1.Visible=true;InputPanel.Input1.SelectedIndex=Inpu1;
			InputPanel.colorPicker1.Items.Clear(); 
			InputPanel.colorPicker1.Items.Insert(0 , new ColorPicker.ColorInfo("UpGraph Color",UpColor));
			InputPanel.colorPicker1.Items.Insert(1 , new ColorPicker.ColorInfo("DownGraph Color",DownColor));
			InputPanel.colorPicker1.SelectedIndex = 0;
			AddOutPutToInputTypeGrid(0,0);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }
        /// <summary>
        /// Uses the same single-combo layout as SettingForNegativeVolumeIndex.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]	internal void SettingForPositiveVolumeIndex(string InputText, int Inpu1,int SGNo,Color UpColor,Color DownColor,int i)
		{
			ADDComboBoxValues(InputPanel.Input1,0,i);
			InputPanel.label1.Visible=true;InputPanel.label1.Text=InputText;
			InputPanel.Input1.Visible=true;InputPanel.Input1.SelectedIndex=Inpu1;
			InputPanel.colorPicker1.Items.Clear(); 
			InputPanel.colorPicker1.Items.Insert(0 , new ColorPicker.ColorInfo("UpGraph Color",UpColor));
			InputPanel.colorPicker1.Items.Insert(1 , new ColorPicker.ColorInfo("DownGraph Color",DownColor));
			InputPanel.colorPicker1.SelectedIndex = 0;
			AddOutPutToInputTypeGrid(0,0);
            SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, SGNo);
        }
        /// <summary>
        /// Finds the position of the combo item that stands for a saved data line, returning 0 when
        /// nothing matches.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]	private int FindMatchingIndex(int lineIndex, int subInput,ComboBox combo)
		{
			int Index=0;
			// The foreach casts every item to string, so the combo must hold only strings or an
			// InvalidCastException is thrown.
			foreach(string item in combo.Items)
			{
				// Items may be plain names (one part), "line|name" (two parts) or longer
				// pipe-separated entries whose third part is a sub-input number.
				string[] c1=item.Split('|');
                if (c1.Length > 1)
                {
                    // Piped items are matched against lineIndex minus 4; for example, lineIndex 7
                    // matches an item starting with 3. A non-numeric first part throws
                    // FormatException.
                    if (Convert.ToInt32(c1[0]) != lineIndex - 4) continue;
                    // There is no break here, so a later two-part item with the same line number
                    // overrides this position.
                    Index = Convert.ToInt32(combo.Items.IndexOf(item));
                }
                // Entries with three or more parts whose last part is not BID or ASK must also
                // match subInput in their third part, and the first full match ends the search.
                if (c1.Length > 2 && Convert.ToString(c1[c1.Length - 1]) != "BID" && Convert.ToString(c1[c1.Length - 1]) != "ASK")
                {
                    if (Convert.ToInt32(c1[0]) == lineIndex - 4 && Convert.ToInt32(c1[2]) == subInput)
                    {
                        Index = Convert.ToInt32(combo.Items.IndexOf(item));
                        break;
                    }
                    else continue;
                }
                // Items that reach this test, such as plain names, match when their own position
                // equals lineIndex. IndexOf returns the first equal item, so duplicate texts all
                // resolve to the first copy.
                if (Convert.ToInt32(combo.Items.IndexOf(item)) == lineIndex) Index = Convert.ToInt32(combo.Items.IndexOf(item));
			}
            return Index;

        }
        /// <summary>
        /// Returns 1 when the last part is BID, 0 when it is ASK and 2 for anything else.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]	internal Byte GetSignalType(String[] inputArr)
		{
			Byte x=0;
			// An empty array makes the index -1 and a null array throws on Length; both are
			// caught, and x stays 0, the same result as ASK.
			try
			{
				if(inputArr[inputArr.Length-1] == "BID")
					x=1; 
				else if(inputArr[inputArr.Length-1] == "ASK")
					x=0;
				else x=2;
			}
			catch(Exception )
			{

			}
			return x;
		}

	}
}
