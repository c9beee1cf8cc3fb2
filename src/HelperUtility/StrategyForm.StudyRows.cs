/*
 * Builds a settings entry for a results-grid row and fills that entry's second grid with one
 * parameter row for each tunable value of each sub-study stored for the row's day key.
 * FillStudyRows reads the day key from column 0 of ResultsGrid and the text from column 1, then
 * looks the key up in SessionMap; if no entry is found it creates a StrategyParamSettings and
 * registers it. Parameter rows are built only when the entry is created. In that case the method
 * walks StudyRecords[day].SubStudies in order, switches on each sub-study's UID and appends rows
 * of 14 values to item.dataGridView2, taking each starting value from the record field that
 * belongs to that study type. A running counter numbers the rows across every sub-study of the
 * day. A separate per-study counter in the last column restarts at 1 for each sub-study.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace HelperUtility
{
	public partial class StrategyForm : WeifenLuo.WinFormsUI.Docking.DockContent {
		/// <summary>
		/// NoInlining stops the JIT from folding FillStudyRows into a caller, so the method keeps
		/// its own frame and shows under its own name in stack traces.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillStudyRows(int rowIndex)
		{
			// day has two jobs: it is the key into SessionMap and the index into StudyRecords. The
			// value in column 0 therefore has to be valid for both lookups.
			int day;
			// flag records whether the settings object was created during this call, and it alone
			// decides whether the row-building loop runs.
			bool flag = false;
			// Convert.ToInt32 takes the boxed cell value whatever its convertible type, so a cell
			// holding the string "3" and a cell holding a boxed int 3 both give day 3.
			day = Convert.ToInt32(this.ResultsGrid[0, rowIndex].Value);
			// The as cast gives null both when the map has no entry for the day and when the entry
			// is some other type, and both cases follow the creation path below.
			StrategyParamSettings item = this.SessionMap[day] as StrategyParamSettings;
			if (item == null)
			{
				// The new object starts with an empty dataGridView2 as far as this method is
				// concerned; the loop below is the only place here that adds rows to it.
				item = new StrategyParamSettings();
				// The object is registered under the day before its rows are built, so the mapped
				// instance and the instance being filled are the same one.
				this.SessionMap.Add(day, item);
				// Setting the flag here, and only here, ties row building to the first call for a
				// day.
				flag = true;
			}
			// These assignments run on every call, whether the object is new or reused. For
			// example, a second call for the same day with rowIndex 5 moves RowPos from its
			// earlier value to 5 and re-reads the text from row 5.
			item.RowPos = rowIndex;
			// The text in column 1 is copied into both Text and thisText, so the two start out
			// equal after every call.
			item.Text = this.ResultsGrid[1, rowIndex].Value.ToString();
			item.thisText = item.Text;
			// The settings object receives the form's study records and its results grid on every
			// call, so it can reach the data that its parameter rows refer to.
			item.StudiesLoaded = this.StudyRecords;
			item.ResultGrid = this.ResultsGrid;
			
			// Without this guard, a second call for the same day would add a second, duplicate set
			// of parameter rows to the reused dataGridView2.
			if (flag)
			{
				// num2 is the running row number for the day. It starts at 0 and is raised before
				// each Add, so the first row gets 1. It is not reset between sub-studies: an SMA
				// at index 0 followed by a BBand at index 1 produces rows numbered 1, 2 and 3.
				int num2 = 0;
				// Sub-studies are visited in array order, which fixes the row order in
				// dataGridView2. An empty SubStudies array leaves the grid without rows.
				for (int i = 0; i < this.StudyRecords[day].SubStudies.Length; i++)
				{
					// The stored UID is cast to int and then to TNewStudies. A value that matches
					// none of the cases below leaves the switch without adding a row, so num2
					// stays the same and the loop moves on to the next sub-study.
					TNewStudies uID = (TNewStudies) ((int) this.StudyRecords[day].SubStudies[i].SubStudy.UID);
					// The first CodeNameLength characters of the Codename char array form the
					// sub-study's own name. new string(char[], int, int) throws
					// ArgumentOutOfRangeException if that length is larger than the array. A
					// length of 0 gives an empty string, which makes most cases fall back to names
					// built from the enum member.
					string codeName = new string(this.StudyRecords[day].SubStudies[i].SubStudy.Codename, 0, (int) this.StudyRecords[day].SubStudies[i].SubStudy.CodeNameLength);
					// Each case adds rows with the same 14-value layout: day, sub-study index,
					// running number, false, display name, starting value from the record, the
					// constants 1, 10 and 1, false, 0, a resource string, 0, and a key string. The
					// number of rows depends on how many values the study type exposes.
					switch (uID)
					{
						// Super_Trend produces two rows, one from BBand.AvgPeriod and one from
						// BBand.StdDev. The Envelope group, Teachers_Band and BBand read the same
						// two fields.
						case TNewStudies.Super_Trend:
						{
							string firstName = "";
							string secondName = "";
							// With no code name, each row gets the enum name plus its own resource
							// suffix. With a code name, both rows carry that name unchanged and
							// can be told apart only by column 2 and the counter at the end of
							// column 13.
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(124990);
								secondName = uID.ToString() + StringResources.Strings.GetString(125020);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
							}
							// num2 is raised before each Add so that column 2 holds this row's own
							// number. A Super_Trend at index 0 fills rows 1 and 2.
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							// Cell positions are fixed by array index. Column 1 holds i, which
							// lets a row be traced back to SubStudies[i] even when two sub-studies
							// have the same type.
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							// The value is boxed with whatever type BBand.AvgPeriod has, so the
							// type of column 5 can differ from one study type to another.
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.BBand.AvgPeriod;
							// Columns 6, 7 and 8 get the same constants 1, 10 and 1 in every row
							// this method builds, whatever the study type.
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							// Column 11 gets resource string 19428 in every row except the
							// Last_Two_Singals_To_Rate row, which uses 19356.
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							// The key in column 13 is the enum name, then resource string 19368,
							// then the per-study counter. For example, two Super_Trend sub-studies
							// at i = 0 and i = 1 get column 2 values 1, 2, 3, 4 but key suffixes
							// 1, 2, 1, 2, so their keys repeat and only column 1 separates them.
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							// The second row takes the next running number. When this study comes
							// right after one single-row study, the rows get 2 and 3.
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							// The second Super_Trend row is seeded from BBand.StdDev, the partner
							// field of the AvgPeriod read into the first row.
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.BBand.StdDev;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							// The suffix 2 here matches the second running number only when this
							// study is the first one for the day.
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							break;
						}
						// These six study types each produce a single row seeded from Per.Value4.
						// The Percentage_of_Line group instead reads Per.Value2, and
						// Teachers_Volume reads Per.Value5.
						case TNewStudies.Session_Filter:
						case TNewStudies.Day_Filter:
						case TNewStudies.ARC_Line:
						case TNewStudies.Chande_Trend_Index:
						case TNewStudies.Momentum:
						case TNewStudies.CMO:
						{
							string name = "";
							// In this single-row group, an empty code name falls back to the bare
							// enum name with no resource suffix. Some other single-row cases, such
							// as Ehlers_Filter, do add a suffix.
							if (codeName == "")
							{
								name = uID.ToString();
							}
							else
							{
								name = codeName;
							}
							// For example, a Momentum sub-study at index 1 that follows a two-row
							// Super_Trend gets column 1 = 1 and column 2 = 3, while its key suffix
							// is 1.
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = name;
							// Per.Value4 is the only record field read for these six types.
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Per.Value4;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							break;
						}
						// These seventeen study types share one single-row layout seeded from
						// SMA.AvgPeriod and named with the bare enum name or the code name.
						// Volume_MA, Volume_RVOL and Historical_Volatility read the same field but
						// add a resource suffix to the default name.
						case TNewStudies.SMA:
						case TNewStudies.EMA:
						case TNewStudies.Big_Wizard:
						case TNewStudies.STD_Extended:
						case TNewStudies.ADXR:
						case TNewStudies.DPO:
						case TNewStudies.NR7:
						case TNewStudies.Linear_Regression:
						case TNewStudies.NRn:
						case TNewStudies.Auto_Fib:
						case TNewStudies.Auto_Fib2:
						case TNewStudies.EXP_Multiple:
						case TNewStudies.Reverse_Percent:
						case TNewStudies.Line_Multiple_Qty:
						case TNewStudies.Daily_Pivot_Points:
						case TNewStudies.Pivot_2days:
						case TNewStudies.Volume_Adjusted_Moving_Average:
						{
							string name = "";
							if (codeName == "")
							{
								name = uID.ToString();
							}
							else
							{
								name = codeName;
							}
							// The counter is still raised even though only one row is added, so
							// the next sub-study's numbering continues directly after this row.
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = name;
							// The value is read straight from the SMA group of the sub-study
							// record; no range or zero check is applied before it goes into the
							// grid.
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.SMA.AvgPeriod;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							break;
						}
						// Chande_Momentum produces two rows from Per.Value1 and Per.Value2. Its
						// default suffixes, 125050 and 125074, are the same as Composite_Line's,
						// but the two cases read different record fields.
						case TNewStudies.Chande_Momentum:
						{
							string firstName = "";
							string secondName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125050);
								secondName = uID.ToString() + StringResources.Strings.GetString(125074);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
							}
							// The first row's value is Per.Value1. As the day's first study, it
							// becomes running row 1.
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Per.Value1;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							// The second row takes Per.Value2 and the next running number. Key
							// suffix 2 pairs it with the first row of the same sub-study.
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Per.Value2;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							break;
						}
						// Composite_Line produces two rows from Gen.Single1 and Gen.Single2 of the
						// general record group.
						case TNewStudies.Composite_Line:
						{
							string firstName = "";
							string secondName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125050);
								secondName = uID.ToString() + StringResources.Strings.GetString(125074);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							// Gen.Single1 feeds the first row. Success_Rate, Failure_Rate, the
							// Price_Alert group and Parabolic_SAR also read this field first.
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Gen.Single1;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							// Gen.Single2 feeds the second row. When a code name is set, it shares
							// its display name with the first row.
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Gen.Single2;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							break;
						}
						// Percentage_of_Line, ATR and ADX each produce one row from Per.Value2,
						// unlike the Momentum group, which reads Per.Value4.
						case TNewStudies.Percentage_of_Line:
						case TNewStudies.ATR:
						case TNewStudies.ADX:
						{
							string name = "";
							if (codeName == "")
							{
								name = uID.ToString();
							}
							else
							{
								name = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = name;
							// Only Per.Value2 is read for these three types; Per.Value1 is not
							// shown as a row.
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Per.Value2;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							break;
						}
						// Success_Rate and Failure_Rate each produce one row from Gen.Single1,
						// named with the bare enum name or the code name.
						case TNewStudies.Success_Rate:
						case TNewStudies.Failure_Rate:
						{
							string name = "";
							if (codeName == "")
							{
								name = uID.ToString();
							}
							else
							{
								name = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = name;
							// Both rate types read the same field, so the case cannot tell them
							// apart except through the key's enum name.
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Gen.Single1;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							break;
						}
						// Super_Trend_Buy_Sell_Lines produces three rows from Gen.Value1,
						// Gen.Single1 and Gen.Single2. Its first default suffix, 124990, is shared
						// with Super_Trend.
						case TNewStudies.Super_Trend_Buy_Sell_Lines:
						{
							string firstName = "";
							string secondName = "";
							string thirdName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(124990);
								secondName = uID.ToString() + StringResources.Strings.GetString(125098);
								thirdName = uID.ToString() + StringResources.Strings.GetString(125136);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
								thirdName = codeName;
							}
							// As the only study for the day, the three rows are numbered 1, 2 and
							// 3, matching their key suffixes.
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							// Gen.Value1 seeds the first row, while the next two rows read the
							// Single fields of the same group.
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Gen.Value1;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Gen.Single1;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							// The third row uses the third increment in this case, so the case
							// advances num2 by exactly 3.
							num2++;
							DataGridViewRowCollection rows3 = item.dataGridView2.Rows;
							object[] objArray3 = new object[14];
							objArray3[0] = day;
							objArray3[1] = i;
							objArray3[2] = num2;
							objArray3[3] = false;
							objArray3[4] = thirdName;
							objArray3[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Gen.Single2;
							objArray3[6] = 1;
							objArray3[7] = 10;
							objArray3[8] = 1;
							objArray3[9] = false;
							objArray3[10] = 0;
							objArray3[11] = StringResources.Strings.GetString(19428);
							objArray3[12] = 0;
							// Suffix 3 closes this study's key sequence, and the next sub-study's
							// keys start again at 1.
							objArray3[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 3.ToString();
							rows3.Add(objArray3);
							break;
						}
						// Teachers_I_Line produces three rows from the Stoch group, in the order
						// DPeriod, KPeriod, OB2.
						case TNewStudies.Teachers_I_Line:
						{
							string firstName = "";
							string secondName = "";
							string thirdName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125176);
								secondName = uID.ToString() + StringResources.Strings.GetString(125206);
								thirdName = uID.ToString() + StringResources.Strings.GetString(125232);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
								thirdName = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							// DPeriod comes first here, while the Stochastic case puts KPeriod
							// first. Row order within a study therefore does not follow one fixed
							// field order.
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Stoch.DPeriod;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Stoch.KPeriod;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							num2++;
							DataGridViewRowCollection rows3 = item.dataGridView2.Rows;
							object[] objArray3 = new object[14];
							objArray3[0] = day;
							objArray3[1] = i;
							objArray3[2] = num2;
							objArray3[3] = false;
							objArray3[4] = thirdName;
							// OB2 is the only Stoch field read by this case and by no other case
							// in this method.
							objArray3[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Stoch.OB2;
							objArray3[6] = 1;
							objArray3[7] = 10;
							objArray3[8] = 1;
							objArray3[9] = false;
							objArray3[10] = 0;
							objArray3[11] = StringResources.Strings.GetString(19428);
							objArray3[12] = 0;
							objArray3[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 3.ToString();
							rows3.Add(objArray3);
							break;
						}
						// Teachers_MiTurboTL reads DPeriod and KPeriod like Teachers_I_Line but
						// takes KSlow for its third row. Its second and third default suffixes
						// also differ.
						case TNewStudies.Teachers_MiTurboTL:
						{
							string firstName = "";
							string secondName = "";
							string thirdName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125176);
								secondName = uID.ToString() + StringResources.Strings.GetString(125262);
								thirdName = uID.ToString() + StringResources.Strings.GetString(125290);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
								thirdName = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							// The first row's value and default suffix, 125176, match the first
							// row of Teachers_I_Line.
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Stoch.DPeriod;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Stoch.KPeriod;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							num2++;
							DataGridViewRowCollection rows3 = item.dataGridView2.Rows;
							object[] objArray3 = new object[14];
							objArray3[0] = day;
							objArray3[1] = i;
							objArray3[2] = num2;
							objArray3[3] = false;
							objArray3[4] = thirdName;
							// KSlow here takes the place of the OB2 read by Teachers_I_Line.
							objArray3[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Stoch.KSlow;
							objArray3[6] = 1;
							objArray3[7] = 10;
							objArray3[8] = 1;
							objArray3[9] = false;
							objArray3[10] = 0;
							objArray3[11] = StringResources.Strings.GetString(19428);
							objArray3[12] = 0;
							objArray3[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 3.ToString();
							rows3.Add(objArray3);
							break;
						}
						// Envelope, Keltner_Channel, Donchian_Channel and Price_Envelope each
						// produce two rows from BBand.AvgPeriod and BBand.StdDev, with default
						// suffixes 125176 and 125310.
						case TNewStudies.Envelope:
						case TNewStudies.Keltner_Channel:
						case TNewStudies.Donchian_Channel:
						case TNewStudies.Price_Envelope:
						{
							string firstName = "";
							string secondName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125176);
								secondName = uID.ToString() + StringResources.Strings.GetString(125310);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
							}
							// Both rows are numbered from the same running counter. An Envelope at
							// index 2, following two single-row studies, fills rows 3 and 4.
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.BBand.AvgPeriod;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							// The second row's value is BBand.StdDev, the same field Super_Trend
							// uses for its second row.
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.BBand.StdDev;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							break;
						}
						// Teachers_Trend_Line produces one row from Gen.Value3, named with the
						// bare enum name or the code name.
						case TNewStudies.Teachers_Trend_Line:
						{
							string name = "";
							if (codeName == "")
							{
								name = uID.ToString();
							}
							else
							{
								name = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = name;
							// Gen.Value3 is also read by Teachers_Triple_Line's third row and by
							// the Time_Study cases.
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Gen.Value3;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							break;
						}
						// Teachers_Triple_Line produces three rows from Gen.Value1, Gen.Value2 and
						// Gen.Value3, in field order.
						case TNewStudies.Teachers_Triple_Line:
						{
							string firstName = "";
							string secondName = "";
							string thirdName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125176);
								secondName = uID.ToString() + StringResources.Strings.GetString(125206);
								thirdName = uID.ToString() + StringResources.Strings.GetString(125334);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
								thirdName = codeName;
							}
							// As the first study, the three rows are numbered 1 to 3 and keyed
							// with suffixes 1 to 3.
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Gen.Value1;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							// Gen.Value2 seeds the middle row; the default suffix 125206 is the
							// same one Teachers_I_Line uses for its second row.
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Gen.Value2;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							num2++;
							DataGridViewRowCollection rows3 = item.dataGridView2.Rows;
							object[] objArray3 = new object[14];
							objArray3[0] = day;
							objArray3[1] = i;
							objArray3[2] = num2;
							objArray3[3] = false;
							objArray3[4] = thirdName;
							objArray3[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Gen.Value3;
							objArray3[6] = 1;
							objArray3[7] = 10;
							objArray3[8] = 1;
							objArray3[9] = false;
							objArray3[10] = 0;
							objArray3[11] = StringResources.Strings.GetString(19428);
							objArray3[12] = 0;
							objArray3[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 3.ToString();
							rows3.Add(objArray3);
							break;
						}
						// Teachers_Band produces two rows from BBand.AvgPeriod and BBand.StdDev.
						// Its second default suffix, 125020, matches Super_Trend's second row.
						case TNewStudies.Teachers_Band:
						{
							string firstName = "";
							string secondName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125176);
								secondName = uID.ToString() + StringResources.Strings.GetString(125020);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							// Same fields and the same row count as the Envelope group; only the
							// default second-row suffix differs.
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.BBand.AvgPeriod;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.BBand.StdDev;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							break;
						}
						// Price_Line produces one row seeded from Gen.Price.
						case TNewStudies.Price_Line:
						{
							string name = "";
							if (codeName == "")
							{
								name = uID.ToString();
							}
							else
							{
								name = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = name;
							// Gen.Price is also read by the first row of Price_Channel and
							// HHVn_LLVn_Lines.
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Gen.Price;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							break;
						}
						// Price_Channel and HHVn_LLVn_Lines skip the empty-name check. Both names
						// are always the code name plus a resource suffix, so an empty code name
						// leaves only the suffix resource strings as names.
						case TNewStudies.Price_Channel:
						case TNewStudies.HHVn_LLVn_Lines:
						{
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							// Unlike the other two-row cases, a set code name still gets a suffix
							// here, so the two rows always show different names.
							objArray1[4] = codeName + StringResources.Strings.GetString(125356);
							// The first row reads Gen.Price and the second reads Gen.Value2, two
							// fields from the same general group.
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Gen.Price;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							// The suffix 125376 also appears as the default suffix for
							// Teachers_Volume and the Time_Study cases.
							objArray2[4] = codeName + StringResources.Strings.GetString(125376);
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Gen.Value2;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							break;
						}
						// Last_Two_Singals_To_Rate produces one row from Gen.Single2. It is the
						// only row in the method whose column 11 is not resource string 19428.
						case TNewStudies.Last_Two_Singals_To_Rate:
						{
							string name = "";
							if (codeName == "")
							{
								name = uID.ToString();
							}
							else
							{
								name = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = name;
							// Gen.Single2 is read alone here, without the Single1 partner that
							// two-row cases such as Composite_Line also show.
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Gen.Single2;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							// Resource string 19356 replaces the usual 19428 in column 11 for this
							// study type only.
							objArray1[11] = StringResources.Strings.GetString(19356);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							break;
						}
						// BBand produces two rows from BBand.AvgPeriod and BBand.StdDev, with
						// default suffixes 125394 and 125416. Volume_MA and Volume_RVOL reuse
						// 125394.
						case TNewStudies.BBand:
						{
							string firstName = "";
							string secondName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125394);
								secondName = uID.ToString() + StringResources.Strings.GetString(125416);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							// The first row reads the same field as the other BBand-group studies;
							// only the default names differ.
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.BBand.AvgPeriod;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.BBand.StdDev;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							break;
						}
						// Stochastic produces three rows in the order KPeriod, DPeriod, KSlow.
						// Teachers_MiTurboTL reads the same fields starting with DPeriod, and
						// Extendo_Candlestick reads them as KPeriod, KSlow, DPeriod.
						case TNewStudies.Stochastic:
						{
							string firstName = "";
							string secondName = "";
							string thirdName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125442);
								secondName = uID.ToString() + StringResources.Strings.GetString(125470);
								thirdName = uID.ToString() + StringResources.Strings.GetString(125500);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
								thirdName = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							// KPeriod fills the first row, so as the first study it is running row
							// 1 with key suffix 1.
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Stoch.KPeriod;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Stoch.DPeriod;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							num2++;
							DataGridViewRowCollection rows3 = item.dataGridView2.Rows;
							object[] objArray3 = new object[14];
							objArray3[0] = day;
							objArray3[1] = i;
							objArray3[2] = num2;
							objArray3[3] = false;
							objArray3[4] = thirdName;
							// KSlow closes the three rows. Its default suffix is 125500, while
							// KSlow rows in other cases get other suffixes.
							objArray3[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Stoch.KSlow;
							objArray3[6] = 1;
							objArray3[7] = 10;
							objArray3[8] = 1;
							objArray3[9] = false;
							objArray3[10] = 0;
							objArray3[11] = StringResources.Strings.GetString(19428);
							objArray3[12] = 0;
							objArray3[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 3.ToString();
							rows3.Add(objArray3);
							break;
						}
						// Price_Oscillator, Chande_Range_Action_Verification_Index and Dual_MA
						// each produce two rows from MACD.ShortPeriod and MACD.LongPeriod, with
						// default suffixes 125530 and 125562.
						case TNewStudies.Price_Oscillator:
						case TNewStudies.Chande_Range_Action_Verification_Index:
						case TNewStudies.Dual_MA:
						{
							string firstName = "";
							string secondName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125530);
								secondName = uID.ToString() + StringResources.Strings.GetString(125562);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							// ShortPeriod comes before LongPeriod, which matches the first two
							// rows of the MACD group and of MACD_Percent.
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.MACD.ShortPeriod;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.MACD.LongPeriod;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							break;
						}
						// MACD, MACD_Histogram and MACD_Color each produce three rows:
						// ShortPeriod, LongPeriod and then MACD.AvgPeriod, whose default suffix is
						// 125442.
						case TNewStudies.MACD:
						case TNewStudies.MACD_Histogram:
						case TNewStudies.MACD_Color:
						{
							string firstName = "";
							string secondName = "";
							string thirdName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125530);
								secondName = uID.ToString() + StringResources.Strings.GetString(125562);
								thirdName = uID.ToString() + StringResources.Strings.GetString(125442);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
								thirdName = codeName;
							}
							// As the first study, the three MACD rows get numbers 1, 2 and 3. A
							// second MACD-group sub-study would continue with 4, 5 and 6.
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.MACD.ShortPeriod;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.MACD.LongPeriod;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							num2++;
							DataGridViewRowCollection rows3 = item.dataGridView2.Rows;
							object[] objArray3 = new object[14];
							objArray3[0] = day;
							objArray3[1] = i;
							objArray3[2] = num2;
							objArray3[3] = false;
							objArray3[4] = thirdName;
							// AvgPeriod is the third MACD value and is not shown for the two-row
							// Price_Oscillator group.
							objArray3[5] = this.StudyRecords[day].SubStudies[i].SubStudy.MACD.AvgPeriod;
							objArray3[6] = 1;
							objArray3[7] = 10;
							objArray3[8] = 1;
							objArray3[9] = false;
							objArray3[10] = 0;
							objArray3[11] = StringResources.Strings.GetString(19428);
							objArray3[12] = 0;
							objArray3[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 3.ToString();
							rows3.Add(objArray3);
							break;
						}
						// ROC, ROC_Smoothed, Momentum_Smoothed, Fisher_RSI and Inverse_Fisher each
						// produce two rows from ROC.ROCPeriod and ROC.AvgPeriod, with default
						// suffixes 125592 and 125442.
						case TNewStudies.ROC:
						case TNewStudies.ROC_Smoothed:
						case TNewStudies.Momentum_Smoothed:
						case TNewStudies.Fisher_RSI:
						case TNewStudies.Inverse_Fisher:
						{
							string firstName = "";
							string secondName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125592);
								secondName = uID.ToString() + StringResources.Strings.GetString(125442);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							// ROCPeriod is the first row of every ROC-group case here, including
							// Fisher_Transform, Ehlers_Filter and the ROC_Percent variants.
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.ROC.ROCPeriod;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							// ROC.AvgPeriod seeds the second row with the same default suffix,
							// 125442, that the MACD group uses for its AvgPeriod row.
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.ROC.AvgPeriod;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							break;
						}
						// TRIX and TRIX_Signal each produce two rows from MACD.LongPeriod and
						// MACD.AvgPeriod and show no ShortPeriod row.
						case TNewStudies.TRIX:
						case TNewStudies.TRIX_Signal:
						{
							string firstName = "";
							string secondName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125562);
								secondName = uID.ToString() + StringResources.Strings.GetString(125442);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							// Because ShortPeriod is skipped, the first TRIX row is seeded from
							// LongPeriod and takes that row's default suffix, 125562.
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.MACD.LongPeriod;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.MACD.AvgPeriod;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							break;
						}
						// Extendo_Candlestick produces three rows from the Stoch group in the
						// order KPeriod, KSlow, DPeriod, with default suffixes 125620, 125644 and
						// 125664.
						case TNewStudies.Extendo_Candlestick:
						{
							string firstName = "";
							string secondName = "";
							string thirdName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125620);
								secondName = uID.ToString() + StringResources.Strings.GetString(125644);
								thirdName = uID.ToString() + StringResources.Strings.GetString(125664);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
								thirdName = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Stoch.KPeriod;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							// KSlow is the middle row here, whereas Stochastic and
							// Teachers_MiTurboTL place it last.
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Stoch.KSlow;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							num2++;
							DataGridViewRowCollection rows3 = item.dataGridView2.Rows;
							object[] objArray3 = new object[14];
							objArray3[0] = day;
							objArray3[1] = i;
							objArray3[2] = num2;
							objArray3[3] = false;
							objArray3[4] = thirdName;
							objArray3[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Stoch.DPeriod;
							objArray3[6] = 1;
							objArray3[7] = 10;
							objArray3[8] = 1;
							objArray3[9] = false;
							objArray3[10] = 0;
							objArray3[11] = StringResources.Strings.GetString(19428);
							objArray3[12] = 0;
							objArray3[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 3.ToString();
							rows3.Add(objArray3);
							break;
						}
						// Fisher_Transform produces three rows from ROC.ROCPeriod, ROC.RSIPeriod
						// and ROC.AvgPeriod.
						case TNewStudies.Fisher_Transform:
						{
							string firstName = "";
							string secondName = "";
							string thirdName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125592);
								secondName = uID.ToString() + StringResources.Strings.GetString(125688);
								thirdName = uID.ToString() + StringResources.Strings.GetString(125442);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
								thirdName = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.ROC.ROCPeriod;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							// RSIPeriod is read only in this case, and its default suffix, 125688,
							// is used nowhere else in the method.
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.ROC.RSIPeriod;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							num2++;
							DataGridViewRowCollection rows3 = item.dataGridView2.Rows;
							object[] objArray3 = new object[14];
							objArray3[0] = day;
							objArray3[1] = i;
							objArray3[2] = num2;
							objArray3[3] = false;
							objArray3[4] = thirdName;
							objArray3[5] = this.StudyRecords[day].SubStudies[i].SubStudy.ROC.AvgPeriod;
							objArray3[6] = 1;
							objArray3[7] = 10;
							objArray3[8] = 1;
							objArray3[9] = false;
							objArray3[10] = 0;
							objArray3[11] = StringResources.Strings.GetString(19428);
							objArray3[12] = 0;
							objArray3[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 3.ToString();
							rows3.Add(objArray3);
							break;
						}
						// Ehlers_Filter produces one row from ROC.ROCPeriod. Unlike the plain
						// single-row cases, its default name adds resource suffix 125592 to the
						// enum name.
						case TNewStudies.Ehlers_Filter:
						{
							string name = "";
							if (codeName == "")
							{
								name = uID.ToString() + StringResources.Strings.GetString(125592);
							}
							else
							{
								name = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = name;
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.ROC.ROCPeriod;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							break;
						}
						// Teachers_Volume produces one row from Per.Value5, with a default name
						// that adds suffix 125376 to the enum name.
						case TNewStudies.Teachers_Volume:
						{
							string name = "";
							if (codeName == "")
							{
								name = uID.ToString() + StringResources.Strings.GetString(125376);
							}
							else
							{
								name = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = name;
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Per.Value5;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							break;
						}
						// Time_Study and Time_Study2 each produce one row from Gen.Value3, the
						// same field as Teachers_Trend_Line, but with a suffixed default name.
						case TNewStudies.Time_Study:
						case TNewStudies.Time_Study2:
						{
							string name = "";
							if (codeName == "")
							{
								name = uID.ToString() + StringResources.Strings.GetString(125376);
							}
							else
							{
								name = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = name;
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Gen.Value3;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							break;
						}
						// Price_Alert, Price_Cross_Alert, Custom_Signal_Icon_Study, Level_Line and
						// Offset_Line each produce one row from Gen.Single1, with default suffix
						// 125716.
						case TNewStudies.Price_Alert:
						case TNewStudies.Price_Cross_Alert:
						case TNewStudies.Custom_Signal_Icon_Study:
						case TNewStudies.Level_Line:
						case TNewStudies.Offset_Line:
						{
							string name = "";
							if (codeName == "")
							{
								name = uID.ToString() + StringResources.Strings.GetString(125716);
							}
							else
							{
								name = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = name;
							// The value is the same Gen.Single1 field the rate studies read; only
							// the default display name differs.
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Gen.Single1;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							break;
						}
						// Parabolic_SAR and Parabolic_SAR_Extended each produce two rows from
						// Gen.Single1 and Gen.Single2, with default suffixes 125740 and 125760.
						case TNewStudies.Parabolic_SAR:
						case TNewStudies.Parabolic_SAR_Extended:
						{
							string firstName = "";
							string secondName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125740);
								secondName = uID.ToString() + StringResources.Strings.GetString(125760);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Gen.Single1;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Gen.Single2;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							break;
						}
						// Signal_Overbought_Sold produces two rows from Per.Value1 and Per.Value2,
						// the same fields as Chande_Momentum, with default suffixes 125786 and
						// 125814.
						case TNewStudies.Signal_Overbought_Sold:
						{
							string firstName = "";
							string secondName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125786);
								secondName = uID.ToString() + StringResources.Strings.GetString(125814);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Per.Value1;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Per.Value2;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							break;
						}
						// EMA_Percent produces two rows from MACD.AvgPeriod and MACD.Percent. It
						// is the only case whose first row reads MACD.AvgPeriod.
						case TNewStudies.EMA_Percent:
						{
							string firstName = "";
							string secondName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125176);
								secondName = uID.ToString() + StringResources.Strings.GetString(125844);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.MACD.AvgPeriod;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							// MACD.Percent is also read by MACD_Percent and Dual_MA_Percent,
							// always as the last row of those cases.
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.MACD.Percent;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							break;
						}
						// MACD_Percent produces four rows, ShortPeriod, LongPeriod, AvgPeriod and
						// Percent, and needs four name variables for its default names.
						case TNewStudies.MACD_Percent:
						{
							string firstName = "";
							string secondName = "";
							string thirdName = "";
							string fourthName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125530);
								secondName = uID.ToString() + StringResources.Strings.GetString(125562);
								thirdName = uID.ToString() + StringResources.Strings.GetString(125442);
								fourthName = uID.ToString() + StringResources.Strings.GetString(125874);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
								thirdName = codeName;
								fourthName = codeName;
							}
							// As the first study, the four rows get running numbers 1 to 4, and
							// the next sub-study starts at 5.
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.MACD.ShortPeriod;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.MACD.LongPeriod;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							num2++;
							DataGridViewRowCollection rows3 = item.dataGridView2.Rows;
							object[] objArray3 = new object[14];
							objArray3[0] = day;
							objArray3[1] = i;
							objArray3[2] = num2;
							objArray3[3] = false;
							objArray3[4] = thirdName;
							objArray3[5] = this.StudyRecords[day].SubStudies[i].SubStudy.MACD.AvgPeriod;
							objArray3[6] = 1;
							objArray3[7] = 10;
							objArray3[8] = 1;
							objArray3[9] = false;
							objArray3[10] = 0;
							objArray3[11] = StringResources.Strings.GetString(19428);
							objArray3[12] = 0;
							objArray3[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 3.ToString();
							rows3.Add(objArray3);
							num2++;
							DataGridViewRowCollection rows4 = item.dataGridView2.Rows;
							object[] objArray4 = new object[14];
							objArray4[0] = day;
							objArray4[1] = i;
							objArray4[2] = num2;
							objArray4[3] = false;
							objArray4[4] = fourthName;
							objArray4[5] = this.StudyRecords[day].SubStudies[i].SubStudy.MACD.Percent;
							objArray4[6] = 1;
							objArray4[7] = 10;
							objArray4[8] = 1;
							objArray4[9] = false;
							objArray4[10] = 0;
							objArray4[11] = StringResources.Strings.GetString(19428);
							objArray4[12] = 0;
							// Suffix 4 is the highest key counter of any enum-keyed case;
							// Strategy_Pro's keys all end in 1.
							objArray4[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 4.ToString();
							rows4.Add(objArray4);
							break;
						}
						// Dual_MA_Percent produces three rows, ShortPeriod, LongPeriod and
						// Percent, which is MACD_Percent without the AvgPeriod row.
						case TNewStudies.Dual_MA_Percent:
						{
							string firstName = "";
							string secondName = "";
							string thirdName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125530);
								secondName = uID.ToString() + StringResources.Strings.GetString(125562);
								thirdName = uID.ToString() + StringResources.Strings.GetString(125874);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
								thirdName = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.MACD.ShortPeriod;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.MACD.LongPeriod;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							num2++;
							DataGridViewRowCollection rows3 = item.dataGridView2.Rows;
							object[] objArray3 = new object[14];
							objArray3[0] = day;
							objArray3[1] = i;
							objArray3[2] = num2;
							objArray3[3] = false;
							objArray3[4] = thirdName;
							// The third row here holds Percent. The suffix 125874 that labels
							// Percent rows by default is the same one MACD_Percent uses for its
							// fourth row.
							objArray3[5] = this.StudyRecords[day].SubStudies[i].SubStudy.MACD.Percent;
							objArray3[6] = 1;
							objArray3[7] = 10;
							objArray3[8] = 1;
							objArray3[9] = false;
							objArray3[10] = 0;
							objArray3[11] = StringResources.Strings.GetString(19428);
							objArray3[12] = 0;
							objArray3[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 3.ToString();
							rows3.Add(objArray3);
							break;
						}
						// Volume_MA and Volume_RVOL each produce one row from SMA.AvgPeriod, with
						// default suffix 125394.
						case TNewStudies.Volume_MA:
						case TNewStudies.Volume_RVOL:
						{
							string name = "";
							if (codeName == "")
							{
								name = uID.ToString() + StringResources.Strings.GetString(125394);
							}
							else
							{
								name = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = name;
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.SMA.AvgPeriod;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							break;
						}
						// ROC_Percent produces three rows from ROC.ROCPeriod, ROC.AvgPeriod and
						// ROC.Percent, which is the ROC group plus a Percent row.
						case TNewStudies.ROC_Percent:
						{
							string firstName = "";
							string secondName = "";
							string thirdName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125592);
								secondName = uID.ToString() + StringResources.Strings.GetString(125442);
								thirdName = uID.ToString() + StringResources.Strings.GetString(125874);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
								thirdName = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.ROC.ROCPeriod;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.ROC.AvgPeriod;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							num2++;
							DataGridViewRowCollection rows3 = item.dataGridView2.Rows;
							object[] objArray3 = new object[14];
							objArray3[0] = day;
							objArray3[1] = i;
							objArray3[2] = num2;
							objArray3[3] = false;
							objArray3[4] = thirdName;
							// ROC.Percent comes from the ROC group, not the MACD group used by the
							// other Percent variants.
							objArray3[5] = this.StudyRecords[day].SubStudies[i].SubStudy.ROC.Percent;
							objArray3[6] = 1;
							objArray3[7] = 10;
							objArray3[8] = 1;
							objArray3[9] = false;
							objArray3[10] = 0;
							objArray3[11] = StringResources.Strings.GetString(19428);
							objArray3[12] = 0;
							objArray3[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 3.ToString();
							rows3.Add(objArray3);
							break;
						}
						// ROC_Overbought_Sold produces three rows. The first is ROC.ROCPeriod; the
						// other two read OB and OS directly on the sub-study record rather than
						// from a nested group.
						case TNewStudies.ROC_Overbought_Sold:
						{
							string firstName = "";
							string secondName = "";
							string thirdName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125592);
								secondName = uID.ToString() + StringResources.Strings.GetString(125898);
								thirdName = uID.ToString() + StringResources.Strings.GetString(125924);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
								thirdName = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.ROC.ROCPeriod;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							// SubStudy.OB and the next row's SubStudy.OS sit on the record itself,
							// beside the nested groups such as ROC and Gen.
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.OB;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							num2++;
							DataGridViewRowCollection rows3 = item.dataGridView2.Rows;
							object[] objArray3 = new object[14];
							objArray3[0] = day;
							objArray3[1] = i;
							objArray3[2] = num2;
							objArray3[3] = false;
							objArray3[4] = thirdName;
							objArray3[5] = this.StudyRecords[day].SubStudies[i].SubStudy.OS;
							objArray3[6] = 1;
							objArray3[7] = 10;
							objArray3[8] = 1;
							objArray3[9] = false;
							objArray3[10] = 0;
							objArray3[11] = StringResources.Strings.GetString(19428);
							objArray3[12] = 0;
							objArray3[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 3.ToString();
							rows3.Add(objArray3);
							break;
						}
						// Volume_Spike_Alert produces three rows from Gen.Value1, Gen.Single1 and
						// Gen.Value2, with default suffixes 125952, 125980 and 125874.
						case TNewStudies.Volume_Spike_Alert:
						{
							string firstName = "";
							string secondName = "";
							string thirdName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125952);
								secondName = uID.ToString() + StringResources.Strings.GetString(125980);
								thirdName = uID.ToString() + StringResources.Strings.GetString(125874);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
								thirdName = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Gen.Value1;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Gen.Single1;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							num2++;
							DataGridViewRowCollection rows3 = item.dataGridView2.Rows;
							object[] objArray3 = new object[14];
							objArray3[0] = day;
							objArray3[1] = i;
							objArray3[2] = num2;
							objArray3[3] = false;
							objArray3[4] = thirdName;
							// The third row reads Gen.Value2 after Single1, so the field order is
							// not grouped by type.
							objArray3[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Gen.Value2;
							objArray3[6] = 1;
							objArray3[7] = 10;
							objArray3[8] = 1;
							objArray3[9] = false;
							objArray3[10] = 0;
							objArray3[11] = StringResources.Strings.GetString(19428);
							objArray3[12] = 0;
							objArray3[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 3.ToString();
							rows3.Add(objArray3);
							break;
						}
						// Volume_Ratio_Alert and Volume_Delta_Alert each produce two rows,
						// Gen.Value1 and Gen.Single1, which are the first two rows of
						// Volume_Spike_Alert without its third.
						case TNewStudies.Volume_Ratio_Alert:
						case TNewStudies.Volume_Delta_Alert:
						{
							string firstName = "";
							string secondName = "";
							if (codeName == "")
							{
								firstName = uID.ToString() + StringResources.Strings.GetString(125952);
								secondName = uID.ToString() + StringResources.Strings.GetString(125980);
							}
							else
							{
								firstName = codeName;
								secondName = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = firstName;
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Gen.Value1;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							num2++;
							DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
							object[] objArray2 = new object[14];
							objArray2[0] = day;
							objArray2[1] = i;
							objArray2[2] = num2;
							objArray2[3] = false;
							objArray2[4] = secondName;
							objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.Gen.Single1;
							objArray2[6] = 1;
							objArray2[7] = 10;
							objArray2[8] = 1;
							objArray2[9] = false;
							objArray2[10] = 0;
							objArray2[11] = StringResources.Strings.GetString(19428);
							objArray2[12] = 0;
							objArray2[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 2.ToString();
							rows2.Add(objArray2);
							break;
						}
						// Noise_Percent_Free_Rate produces one row from BBand.StdDev alone, with
						// default suffix 125176.
						case TNewStudies.Noise_Percent_Free_Rate:
						{
							string name = "";
							if (codeName == "")
							{
								name = uID.ToString() + StringResources.Strings.GetString(125176);
							}
							else
							{
								name = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = name;
							// Only StdDev is shown for this type; BBand.AvgPeriod is not given a
							// row.
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.BBand.StdDev;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							break;
						}
						// Historical_Volatility produces one row from SMA.AvgPeriod, with default
						// suffix 125176.
						case TNewStudies.Historical_Volatility:
						{
							string name = "";
							if (codeName == "")
							{
								name = uID.ToString() + StringResources.Strings.GetString(125176);
							}
							else
							{
								name = codeName;
							}
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = name;
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.SMA.AvgPeriod;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = uID.ToString() + StringResources.Strings.GetString(19368) + 1.ToString();
							rows1.Add(objArray1);
							break;
						}
						// Strategy_Pro ignores the code name: every display name is a fixed
						// resource string. Its keys are a per-row resource string plus "1", with
						// no enum name and no 19368 string, so each row's key differs through its
						// prefix rather than through a counter.
						case TNewStudies.Strategy_Pro:
						{
							num2++;
							DataGridViewRowCollection rows1 = item.dataGridView2.Rows;
							object[] objArray1 = new object[14];
							objArray1[0] = day;
							objArray1[1] = i;
							objArray1[2] = num2;
							objArray1[3] = false;
							objArray1[4] = StringResources.Strings.GetString(126006);
							// EntryStop seeds the first row. For a Strategy_Pro at index 0, this
							// is running row 1.
							objArray1[5] = this.StudyRecords[day].SubStudies[i].SubStudy.SRecord.EntryStop;
							objArray1[6] = 1;
							objArray1[7] = 10;
							objArray1[8] = 1;
							objArray1[9] = false;
							objArray1[10] = 0;
							objArray1[11] = StringResources.Strings.GetString(19428);
							objArray1[12] = 0;
							objArray1[13] = StringResources.Strings.GetString(126028) + 1.ToString();
							rows1.Add(objArray1);
							// The TrailStopBE row is added only when TrailTillBe is 0. For
							// example, with num2 at 0 the case adds rows 1 to 7 when TrailTillBe
							// is 0, but only rows 1 to 6 when it is not, and the TrailTrigger row
							// then becomes row 2 instead of row 3.
							if (this.StudyRecords[day].SubStudies[i].SubStudy.SRecord.TrailTillBe == 0)
							{
								// num2 is raised inside the condition, so a skipped row leaves no
								// gap in the running numbers.
								num2++;
								DataGridViewRowCollection rows2 = item.dataGridView2.Rows;
								object[] objArray2 = new object[14];
								objArray2[0] = day;
								objArray2[1] = i;
								objArray2[2] = num2;
								objArray2[3] = false;
								objArray2[4] = StringResources.Strings.GetString(126054);
								objArray2[5] = this.StudyRecords[day].SubStudies[i].SubStudy.SRecord.TrailStopBE;
								objArray2[6] = 1;
								objArray2[7] = 10;
								objArray2[8] = 1;
								objArray2[9] = false;
								objArray2[10] = 0;
								objArray2[11] = StringResources.Strings.GetString(19428);
								objArray2[12] = 0;
								objArray2[13] = StringResources.Strings.GetString(126078) + 1.ToString();
								rows2.Add(objArray2);
							}
							// The rows from here on are always added, whatever TrailTillBe holds.
							num2++;
							DataGridViewRowCollection rows3 = item.dataGridView2.Rows;
							object[] objArray3 = new object[14];
							objArray3[0] = day;
							objArray3[1] = i;
							objArray3[2] = num2;
							objArray3[3] = false;
							objArray3[4] = StringResources.Strings.GetString(126112);
							// TrailTrigger follows the optional row, so its running number depends
							// on the condition above.
							objArray3[5] = this.StudyRecords[day].SubStudies[i].SubStudy.SRecord.TrailTrigger;
							objArray3[6] = 1;
							objArray3[7] = 10;
							objArray3[8] = 1;
							objArray3[9] = false;
							objArray3[10] = 0;
							objArray3[11] = StringResources.Strings.GetString(19428);
							objArray3[12] = 0;
							objArray3[13] = StringResources.Strings.GetString(126140) + 1.ToString();
							rows3.Add(objArray3);
							num2++;
							DataGridViewRowCollection rows4 = item.dataGridView2.Rows;
							object[] objArray4 = new object[14];
							objArray4[0] = day;
							objArray4[1] = i;
							objArray4[2] = num2;
							objArray4[3] = false;
							objArray4[4] = StringResources.Strings.GetString(126172);
							// TrailStop comes after TrailTrigger. It is the last of the trailing
							// values before the break-even rows.
							objArray4[5] = this.StudyRecords[day].SubStudies[i].SubStudy.SRecord.TrailStop;
							objArray4[6] = 1;
							objArray4[7] = 10;
							objArray4[8] = 1;
							objArray4[9] = false;
							objArray4[10] = 0;
							objArray4[11] = StringResources.Strings.GetString(19428);
							objArray4[12] = 0;
							objArray4[13] = StringResources.Strings.GetString(126194) + 1.ToString();
							rows4.Add(objArray4);
							num2++;
							DataGridViewRowCollection rows5 = item.dataGridView2.Rows;
							object[] objArray5 = new object[14];
							objArray5[0] = day;
							objArray5[1] = i;
							objArray5[2] = num2;
							objArray5[3] = false;
							objArray5[4] = StringResources.Strings.GetString(64040);
							// BreakEvenTrigger and the next row's BreakEvenStop take their display
							// names from resource strings 64040 and 64076, not from the 126000
							// range used for the other Strategy_Pro names.
							objArray5[5] = this.StudyRecords[day].SubStudies[i].SubStudy.SRecord.BreakEvenTrigger;
							objArray5[6] = 1;
							objArray5[7] = 10;
							objArray5[8] = 1;
							objArray5[9] = false;
							objArray5[10] = 0;
							objArray5[11] = StringResources.Strings.GetString(19428);
							objArray5[12] = 0;
							objArray5[13] = StringResources.Strings.GetString(126220) + 1.ToString();
							rows5.Add(objArray5);
							num2++;
							DataGridViewRowCollection rows6 = item.dataGridView2.Rows;
							object[] objArray6 = new object[14];
							objArray6[0] = day;
							objArray6[1] = i;
							objArray6[2] = num2;
							objArray6[3] = false;
							objArray6[4] = StringResources.Strings.GetString(64076);
							objArray6[5] = this.StudyRecords[day].SubStudies[i].SubStudy.SRecord.BreakEvenStop;
							objArray6[6] = 1;
							objArray6[7] = 10;
							objArray6[8] = 1;
							objArray6[9] = false;
							objArray6[10] = 0;
							objArray6[11] = StringResources.Strings.GetString(19428);
							objArray6[12] = 0;
							objArray6[13] = StringResources.Strings.GetString(126260) + 1.ToString();
							rows6.Add(objArray6);
							num2++;
							DataGridViewRowCollection rows7 = item.dataGridView2.Rows;
							object[] objArray7 = new object[14];
							objArray7[0] = day;
							objArray7[1] = i;
							objArray7[2] = num2;
							objArray7[3] = false;
							objArray7[4] = StringResources.Strings.GetString(126294);
							// Target is the final Strategy_Pro row, so it holds the highest
							// running number this case produces.
							objArray7[5] = this.StudyRecords[day].SubStudies[i].SubStudy.SRecord.Target;
							objArray7[6] = 1;
							objArray7[7] = 10;
							objArray7[8] = 1;
							objArray7[9] = false;
							objArray7[10] = 0;
							objArray7[11] = StringResources.Strings.GetString(19428);
							objArray7[12] = 0;
							objArray7[13] = StringResources.Strings.GetString(126322) + 1.ToString();
							rows7.Add(objArray7);
							// After the last Strategy_Pro row the loop moves on to the next
							// sub-study, and num2 carries its value forward.
							break;
						}
					}
				}
			}
        }
	}
}
