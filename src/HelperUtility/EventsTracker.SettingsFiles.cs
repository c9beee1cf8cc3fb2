/*
 * Saves and restores the EventsTracker filter settings to and from a settings file through
 * IniFile, and exports the column grid as text lines. SaveSettingsClick writes the group fields,
 * the symbol text, the range boxes and each filter check box's state, all with one shared first
 * argument, then passes the same file to SaveColumnLayout. OpenSettingsClick picks a file and
 * calls LoadSettings. LoadSettings reads the same keys back, restores the group fields first, sets
 * isLoaded, restores the check boxes, then calls SendGroupScrips and rebuilds the columns from a
 * '|'-separated value. ExportGridRows turns each grid row into one separator-joined line and
 * passes the list to ExportScripList.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.Collections;
using global::System.ComponentModel;
using global::System.Data;
using global::System.Diagnostics;
using global::System.Threading;
using global::System.Drawing;
using global::System.Windows.Forms;
using global::System.Runtime.InteropServices;
using global::Microsoft.VisualBasic;
using global::DevExpress.XtraGrid.Views.Grid;
using global::DevExpress.XtraGrid.Columns;
using global::DevExpress.Utils;
using global::Ini;
using global::Newtonsoft.Json;
using global::System.Linq;
using global::RestSharp;
using global::System.Collections.Concurrent;
using global::System.Net;
using global::System.Drawing.Drawing2D;
using global::System.IO;
using global::Microsoft.VisualBasic.CompilerServices;
using global::WeifenLuo.WinFormsUI.Docking;

namespace HelperUtility
{
	public partial class EventsTracker : global::WeifenLuo.WinFormsUI.Docking.DockContent
	{
		/// <summary>
		/// NoInlining keeps this handler as its own stack frame, and every method in this file
		/// carries the same attribute.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SaveSettingsClick(object sender, EventArgs e)
		{
            // The save and open dialogs both start in BroadCastConverterObj.SettingPath and use
            // the same filter string (resource 52702), so a saved file appears in the list when
            // opening.
            saveDialog.InitialDirectory = BroadCastConverterObj.SettingPath;
			saveDialog.Filter = StringResources.Strings.GetString(52702);
			saveDialog.Title = StringResources.Strings.GetString(52742);

			DialogResult result = saveDialog.ShowDialog();

			// Any result other than OK, such as Cancel, writes nothing and shows no message.
			if (result.Equals(DialogResult.OK))
			{
				// Every write below passes the same first argument, and each key has a matching
				// read in LoadSettings. Renaming a key on only one side stops that value from
				// loading back.
				var iniFile = new IniFile(saveDialog.FileName);
                // bool.ToString() writes "True" or "False", which are the forms Convert.ToBoolean
                // parses back on load.
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(52802), ScripFilterCheck.Checked.ToString());
                // groupType is written as its decimal text, so 65 becomes "65". LoadSettings reads
                // it back with Convert.ToByte, so the value must stay within 0 to 255.
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(52822), groupType.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(52836), groupCode);

				// accountName is refreshed from symbolBox before it is saved, so the file holds
				// what the box shows now, and the field keeps that value after saving.
				accountName = symbolBox.Text;

                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(52850), accountName);
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(52878), rangeCheck.Checked.ToString());
                // The range boxes are saved as raw text with no check that they hold numbers, and
                // loading puts the same text back unchanged.
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(52900), RangeLowBox.Text);
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(52928), RangeHighBox.Text);
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(52956), CheckBoxAtHighOfDay.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(52972), CheckBoxAtLowOfDay.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(52986), FilterOptionCheckBox8.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53006), FilterOptionCheckBox7.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53024), FilterOptionCheckBox14.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53038), FilterOptionCheckBox13.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53056), FilledGapUpCheck.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53072), FilledGapDownCheck.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53092), FilterOptionCheckBox10.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53110), FilterOptionCheckBox9.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53130), FilterOptionCheckBox2.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53144), FilterOptionCheckBox1.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53158), AboveVwapCheck.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53180), BelowVwapCheck.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53202), AbovePivotCheck.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53226), recomputeCheck.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53250), BreakResist1Check.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53268), BreakResist2Check.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53286), BreakSupport1Check.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53306), BreakSupport2Check.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53326), passUpCheck.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53346), FilterOptionCheckBox19.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53370), FilterOptionCheckBox20.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53394), FilterOptionCheckBox24.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53416), everyHighCheck.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53436), FilterOptionCheckBox22.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53456), BreakSupport3Check.Checked.ToString());
                iniFile.IniWriteValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53476), BreakResist3Check.Checked.ToString());

				// The column layout goes into the same file after the filter values.
				SaveColumnLayout(iniFile);

				// The message is reached only if every write above and SaveColumnLayout return
				// without throwing.
				MessageBox.Show(StringResources.Strings.GetString(53494), StringResources.Strings.GetString(53562), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OpenSettingsClick(object sender, EventArgs e)
		{
			// A fresh dialog is created each time and kept in importFileDialog, because
			// LoadSettings reads the chosen path from that field.
			importFileDialog = new OpenFileDialog();
            importFileDialog.InitialDirectory = BroadCastConverterObj.SettingPath;
			importFileDialog.Filter = StringResources.Strings.GetString(52702);
			importFileDialog.Title = StringResources.Strings.GetString(53576);

			// Only an OK result loads, and cancelling leaves every setting as it is.
			if (importFileDialog.ShowDialog() == DialogResult.OK)
			{
				LoadSettings(importFileDialog.FileName);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ExportGridRows(object sender, EventArgs e)
		{
			// The list holds one string per grid row. When the grid has no rows, ExportScripList
			// is never called and nothing is exported.
			List<string> list = new List<string>();
			if (columnGrid.Rows.Count > 0)
			{
				// The table gets one string column per grid column, named after that grid column,
				// and holds each row's cell texts by index.
				var dt = new DataTable(StringResources.Strings.GetString(53620));

				// With no columns the bound is -1 and neither loop body runs, so each row gives an
				// empty line.
				var loopTo21 = System.Convert.ToInt32(columnGrid.Columns.Count - 1);
				int i = 0;
				for (; i <= loopTo21; i++)
				{
					try
					{
						DataColumn dc = new DataColumn();
						dc.ColumnName = columnGrid.Columns[i].Name;
						dc.DataType = typeof(string);
						// If Add throws, for example a DuplicateNameException when two grid
						// columns share a Name, the error is logged and the table has fewer
						// columns than the grid. row[j] then throws for the later indexes in the
						// loop below.
						dt.Columns.Add(dc);
					}
					catch (Exception ex)
					{
						ex.Log();
					}
				}

                // If the grid shows its new-row placeholder, that row is part of Rows too and
                // yields a line of empty cells.
                foreach (DataGridViewRow dr in columnGrid.Rows)
				{
					var row = dt.NewRow();
					string text = "";
					var loopTo22 = System.Convert.ToInt32(columnGrid.Columns.Count - 1);
					int j = 0;
					for (; j <= loopTo22; j++)
					{
						try
						{
							// A null cell Value becomes an empty string, so that line still keeps
							// every cell after it.
							row[j] = System.Convert.ToString(dr.Cells[j].Value);
							// A separator follows every cell, the last one included, so cells "A"
							// and "B" give "A" + sep + "B" + sep.
							text = text + row[j].ToString() + StringResources.Strings.GetString(1280);
						}
						catch (Exception ex)
						{
							ex.Log();
							// break ends this row at the failing cell, but the partial text is
							// still added below, so the number of lines always equals the number
							// of rows.
							break;
						}
					}
					list.Add(text);
				}
				ExportScripList(list);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void LoadSettings(string fileName)
		{
            // The path read is importFileDialog.FileName, so this works only after
            // OpenSettingsClick has set that dialog. The IniFile is created before the existence
            // check, and a missing file changes nothing.
            var iniFile = new IniFile(importFileDialog.FileName);
            if (File.Exists(importFileDialog.FileName))
			{
				// SaveGroupSelection runs before groupType, groupCode and accountName are
				// overwritten, so it still sees the values that were in force.
				SaveGroupSelection();
				// Convert.ToByte throws on text that is not a whole number from 0 to 255. That
				// stops the load before any field changes, although SaveGroupSelection has already
				// run.
				groupType = System.Convert.ToByte(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(52822)));
                groupCode = iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(52836));
                accountName = iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(52850));
                symbolBox.Text = accountName;
                RangeLowBox.Text = iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(52900));
                RangeHighBox.Text = iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(52928));

				// isLoaded is set before the check boxes change. Assigning Checked raises
				// CheckedChanged whenever the value differs, so those handlers already see the
				// flag.
				isLoaded = true;

                // Each value must read as "True" or "False", with case and surrounding spaces
                // ignored, and a null string reads as false. Any other text makes
                // Convert.ToBoolean throw a FormatException, leaving the boxes before it changed
                // and the rest unchanged.
                ScripFilterCheck.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(52802)));
                rangeCheck.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(52878)));
                CheckBoxAtHighOfDay.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(52956)));
                CheckBoxAtLowOfDay.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(52972)));
                FilterOptionCheckBox8.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(52986)));
                FilterOptionCheckBox7.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53006)));
                FilterOptionCheckBox14.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53024)));
                FilterOptionCheckBox13.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53038)));
                FilledGapUpCheck.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53056)));
                FilledGapDownCheck.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53072)));
                FilterOptionCheckBox10.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53092)));
                FilterOptionCheckBox9.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53110)));
                FilterOptionCheckBox2.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53130)));
                FilterOptionCheckBox1.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53144)));
                AboveVwapCheck.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53158)));
                BelowVwapCheck.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53180)));
                AbovePivotCheck.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53202)));
                recomputeCheck.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53226)));
                BreakResist1Check.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53250)));
                BreakResist2Check.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53268)));
                BreakSupport1Check.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53286)));
                BreakSupport2Check.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53306)));
                passUpCheck.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53326)));
                FilterOptionCheckBox19.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53346)));
                FilterOptionCheckBox20.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53370)));
                FilterOptionCheckBox24.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53394)));
                everyHighCheck.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53416)));
                FilterOptionCheckBox22.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53436)));
                BreakSupport3Check.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53456)));
                BreakResist3Check.Checked = System.Convert.ToBoolean(iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53476)));

				// This runs only after every filter box is restored. Convert.ToChar turns the byte
				// into the char with that code, so 65 becomes 'A'.
				SendGroupScrips(System.Convert.ToChar(groupType), groupCode, accountName, true, true);
                // The stored value is split on '|' and the pieces go to BuildColumns in order. An
                // empty value still gives an array holding one empty string.
                var arrCoefs1 = iniFile.IniReadValue(StringResources.Strings.GetString(52772), StringResources.Strings.GetString(53644)).Split('|');
				BuildColumns(arrCoefs1);
			}
		}
	}
}
