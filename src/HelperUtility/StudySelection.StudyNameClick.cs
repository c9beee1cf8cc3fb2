/*
 * Responds to a click in the StudyNames grid by turning the text in column 0 of the current row
 * into a TNewStudies value and preparing the input panel for that study. The text is normalised
 * (spaces become underscores, parentheses are removed) and parsed twice: once into a local result
 * and once into the CurrentTag field. The panel on the second tab page is reset before the parse
 * result is checked. For a recognised study, a large switch writes shared form state: the
 * LblStudyName text, the tag field, a sub-graph slot index loc, the panel's default inputs through
 * a SettingFor helper, and usually Catagory. Studies without their own case go to
 * chartForm.SetSettingforStudies. Afterwards the study's integer value goes to
 * chartForm.bcObj.StudyTag, and a loc still at -1 selects radio button index 4 in the sub-graph
 * group.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HelperUtility
{
    internal partial class StudySelection : Form
    {
        /// <summary>
        /// Handles a cell click in StudyNames, but the study name is always read from column 0 of
        /// the grid's current row, never from the clicked cell in e. Clicking any cell of a row
        /// therefore selects the same study. Neither sender nor e is referenced in the body.
        /// </summary>
        private void OnStudyNameCellClick(object sender, DataGridViewCellEventArgs e)
        {
            // loc holds the sub-graph radio-button index for the chosen study. It starts at -1,
            // which the check after the switch treats as "no slot assigned" and replaces with
            // index 4. Cases that set loc to 0 opt out of that fallback. Every settings call takes
            // loc by value (no ref or out), so none of them can change it; its final value is
            // whatever this method last assigned.
            int loc = -1;

            // A negative row index means there is no usable current row. Returning here leaves the
            // label, panel, tag, CurrentTag and every other piece of study state exactly as the
            // previous click left them.
            if (StudyNames.CurrentRow.Index < 0) return;

            // result is only meaningful when the TryParse below returns true. On failure TryParse
            // writes the enum's default value, and the method returns before the switch reads it.
            TNewStudies result;

            // Turns the displayed text into an enum member name: each space becomes an underscore
            // and both parentheses are dropped. For example "Average True Range" becomes
            // "Average_True_Range", and "Band (Boll)" becomes "Band_(Boll)" and then "Band_Boll".
            // No other character is changed, so text containing hyphens, dots, slashes or other
            // punctuation cannot match a member name.
            string name = StudyNames[0, StudyNames.CurrentRow.Index].Value.ToString().Replace(' ', '_').Replace("(", "").Replace(")", "");

            // This overload of Enum.TryParse is case-sensitive, so "sma" fails where "SMA"
            // succeeds. It also accepts a plain number such as "42" and returns true even if no
            // member has that value. Such a result matches no case below and drops through to the
            // default branch.
            bool isTrue = Enum.TryParse(name, out result);

            // Parses the same name a second time, into the CurrentTag field, and ignores the
            // return value. When the name does not match, TryParse sets CurrentTag to the zero
            // value of its type. A failed click therefore overwrites the previous CurrentTag even
            // though the method returns early a few lines below.
            Enum.TryParse(name, out CurrentTag);

            // HideAllControls runs before the parse result is checked, so the input controls are
            // hidden even for rows whose text maps to no study.
            HideAllControls();
   
            // Clearing the page at index 1, the second tab, removes whatever an earlier click left
            // there, so InputPanel ends up as the only child of that page. ControlCollection.Clear
            // detaches the children without disposing them, so InputPanel itself can be added back
            // on the next line.
            tabControlStudySel.TabPages[1].Controls.Clear();

            // InputPanel is re-added on every click, including clicks whose name fails to parse.
            // After this line the second tab always shows the panel, whether or not a study was
            // recognised.
            tabControlStudySel.TabPages[1].Controls.Add(InputPanel);            

            // Unrecognised names stop here, after the panel reset and the CurrentTag write but
            // before the label, tag, Catagory, StudyTag or the sub-graph radio button are touched.
            // Those keep the values from the previous successful click.
            if (!isTrue)
                return;

            // CurrSelectedStudy on FrmChartNew is reset to 0 for every recognised study before any
            // case runs, including studies handled by the default branch.
            FrmChartNew.CurrSelectedStudy = 0;

            // Each case follows the same pattern: set the label from the enum name, store the
            // study in tag, choose loc, call that study's settings helper with its default inputs,
            // and set Catagory. Cases differ in the order of these steps, in whether loc comes
            // from UnassignedRadioButton or is set to the constant 0, in whether loc is passed to
            // the helper at all, and in whether Catagory is assigned. A case that leaves Catagory
            // alone keeps the value from the last study that set it.
            switch (result)
            {
                #region Avg Type
                case TNewStudies.Average_Adaptive_Cycle_Period:
                    // Display text is rebuilt from the enum name by turning underscores into
                    // spaces, so Average_Adaptive_Cycle_Period becomes "Average Adaptive Cycle
                    // Period". Parentheses removed at the top are not restored, so the label can
                    // differ from the grid text. "Band (Boll)" in the grid would show here as
                    // "Band Boll".
                    LblStudyName.Text = TNewStudies.Average_Adaptive_Cycle_Period.ToString().Replace('_', ' ');

                    // tag records which study the panel is configured for. Unlike CurrentTag, it
                    // is only written inside the cases of this switch. Unrecognised names and
                    // studies handled by the default branch leave it unchanged.
                    tag = TNewStudies.Average_Adaptive_Cycle_Period;

                    // loc comes from UnassignedRadioButton on the sub-graph group box. The
                    // returned index is passed to the settings helper. If it returns -1, the check
                    // after the switch also selects radio button index 4.
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // String inputs come from StringResources by numeric id, so their text is
                    // defined in that table rather than here. The integers 1, 0 and 0 are literal
                    // defaults, and -1 closes the argument list after the two study colours.
                    SettingForAvgAdaptive(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(20402), StringResources.Strings.GetString(10366),
                        StringResources.Strings.GetString(20410), loc, StringResources.Strings.GetString(20418), StringResources.Strings.GetString(20444),
                        StringResources.Strings.GetString(20470), 0, 0, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    // Catagory records the group of the configured study. Here it becomes Price
                    // and stays so until another recognised click assigns it again.
                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Average_True_Range:
                    LblStudyName.Text = TNewStudies.Average_True_Range.ToString().Replace('_', ' ');

                    tag = TNewStudies.Average_True_Range;

                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // SettingForBasic receives only literal defaults besides loc and the colours:
                    // integers such as 6, 6, 1, 1, 1 and floats such as 14f, 5f, 3f, 6f and 10f.
                    // The f suffix marks those positions as float parameters; a double literal
                    // there would not convert implicitly and would not compile. The same call
                    // appears again in the ADX case with identical values.
                    SettingForBasic(6, 6, 1, 1, 1, 0, 0, 0, 0f, 1, 14f, 5f, 3f, 6f, 0f, 10f, 0, 5, 1, loc,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Average_Line:
                    LblStudyName.Text = TNewStudies.Average_Line.ToString().Replace('_', ' ');
                    tag = TNewStudies.Average_Line;
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // SettingForAvg gets literal inputs rather than resource strings: "close", the
                    // Constants.HIGH value, a count of 1000 and three empty strings. A freshly
                    // constructed TStudyDefinitionRecord is passed last, so anything the helper
                    // reads from it holds that type's default field values.
                    SettingForAvg("close", Constants.HIGH, 1000, "", "", "", 0, 0, loc
                        , Constants.StudyUpColor, Constants.StudyDownColor, -1, new TStudyDefinitionRecord()
                    );

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Average_Line_Avg_Of_Closes_Per_Bar:
                    LblStudyName.Text = TNewStudies.Average_Line_Avg_Of_Closes_Per_Bar.ToString().Replace('_', ' ');
                    tag = TNewStudies.Average_Line_Avg_Of_Closes_Per_Bar;
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // This case uses SettingForAvgChandeVidya, the same helper as
                    // Avg_Change_Vidya_feh further down. Here it gets "close" and two empty
                    // strings, whereas that case passes "Pricesymbol", "20" and "/" in the same
                    // positions.
                    SettingForAvgChandeVidya("close", Constants.HIGH, "", loc, "", 
                        Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Tri_Avg:
                    LblStudyName.Text = TNewStudies.Tri_Avg.ToString().Replace('_', ' ');
                    tag = TNewStudies.Tri_Avg;
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // SettingforAvgTri receives ids 20378, 20624, 20532 and 20638 with the
                    // literals 1, 0, 0, 1. Average_Line_W_Smoothing and Line_Percent pass exactly
                    // the same list to their own helpers. Changing these defaults in one case
                    // leaves the other two as they are.
                    SettingforAvgTri(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        StringResources.Strings.GetString(20638), 0, 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Average_Line_W_Smoothing:
                    LblStudyName.Text = TNewStudies.Average_Line_W_Smoothing.ToString().Replace('_', ' ');
                    tag = TNewStudies.Average_Line_W_Smoothing;
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // Same argument list as Tri_Avg, including the 1, 0, 0, 1 literals. Only the
                    // helper called, SettingforAvgWilderSmo, sets this study apart.
                    SettingforAvgWilderSmo(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        StringResources.Strings.GetString(20638), 0, 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;
                #endregion

                #region DualAvg
                case TNewStudies.Dual_Avg_Diff:
                    LblStudyName.Text = TNewStudies.Dual_Avg_Diff.ToString().Replace('_', ' ');
                    tag = TNewStudies.Dual_Avg_Diff;
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // Dual_Avg_Diff and Cmma_RAVI pass identical arguments: id 20378, then 1 and
                    // 0, id 20532, 0, id 20402 and loc. Only the helper differs,
                    // SettingForTwoAverages here and SettingForCRAV there.
                    SettingForTwoAverages(StringResources.Strings.GetString(20378), 1, 0, StringResources.Strings.GetString(20532), 0,
                        StringResources.Strings.GetString(20402), loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Average_Of_Two_Averages:
                    LblStudyName.Text = TNewStudies.Average_Of_Two_Averages.ToString().Replace('_', ' ');
                    tag = TNewStudies.Average_Of_Two_Averages;
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // SettingForThreeAverages takes the two-average list of the previous case and
                    // inserts one more integer and resource id, 0 and 20410, before loc.
                    SettingForThreeAverages(StringResources.Strings.GetString(20378), 1, 0, StringResources.Strings.GetString(20532), 0,
                        StringResources.Strings.GetString(20402), 0, StringResources.Strings.GetString(20410), loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Double_Exp_Mov_Avg:
                    LblStudyName.Text = TNewStudies.Double_Exp_Mov_Avg.ToString().Replace('_', ' ');
                    tag = TNewStudies.Double_Exp_Mov_Avg;
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // Compared with Tri_Avg, the fourth argument here is id 20402 instead of
                    // 20532. The rest of the list, including 1, 0, 0, 1, is the same.
                    SettingforDoubleExpMovAvg(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20402),
                        StringResources.Strings.GetString(20638), 0, 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;
                #endregion

                #region BandsMonoToneLines
                case TNewStudies.ATR_Band:
                    LblStudyName.Text = TNewStudies.ATR_Band.ToString().Replace('_', ' ');
                    tag = TNewStudies.ATR_Band;
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // This case passes default(TStudyDefinitionRecord) where many others write new
                    // TStudyDefinitionRecord(). If the type is a struct, both give the same zeroed
                    // value; if it is a class, default yields null while new yields an object.
                    SettingForATRBand(StringResources.Strings.GetString(20378), 1, 0, StringResources.Strings.GetString(20402), StringResources.Strings.GetString(20784),
                        StringResources.Strings.GetString(10366), StringResources.Strings.GetString(20806), StringResources.Strings.GetString(12690),
                        loc, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Average_Band:
                    LblStudyName.Text = TNewStudies.Average_Band.ToString().Replace('_', ' ');
                    tag = TNewStudies.Average_Band;
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // Average_Band and Band_Boll both start from id 20852 followed by 1 and 0.
                    // Average_Band then adds four more strings, ending in id 2556. That id recurs
                    // in many later cases as a trailing string argument.
                    SettingForAverageBand(StringResources.Strings.GetString(20852), 1, 0, StringResources.Strings.GetString(20402), StringResources.Strings.GetString(20874),
                        StringResources.Strings.GetString(10366), StringResources.Strings.GetString(20904), StringResources.Strings.GetString(2556),
                        loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Band_Boll:
                    LblStudyName.Text = TNewStudies.Band_Boll.ToString().Replace('_', ' ');
                    tag = TNewStudies.Band_Boll;
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // Band_Boll passes 0 and 1 between the strings and loc. Signal_Boll_Fast and
                    // Boll later pass the same five leading values with 2 and 1 instead, and with
                    // loc set to 0.
                    SettingForBandBoll(StringResources.Strings.GetString(20852), 1, 0, StringResources.Strings.GetString(20402), StringResources.Strings.GetString(20980),
                        0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Band_PCnt:
                    LblStudyName.Text = TNewStudies.Band_PCnt.ToString().Replace('_', ' ');
                    tag = TNewStudies.Band_PCnt;
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // SettingForBandPcnt gets plain literals, "close", Constants.HIGH, 0, "bs" and
                    // "2", instead of resource lookups. The value "2" is passed as text, so it
                    // reaches the helper as a string, not a number.
                    SettingForBandPcnt("close", Constants.HIGH, 0, "bs", "2", 0, 0, loc
                        , Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Distance_HL_Bands:
                    LblStudyName.Text = TNewStudies.Distance_HL_Bands.ToString().Replace('_', ' ');
                    tag = TNewStudies.Distance_HL_Bands;
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // SettingForHLBand starts with 3 and 4. The same leading pair opens the
                    // Directional_Index, Average_Directional_Mov_Index, Williams_Pcnt_R,
                    // MoneyFlow_Index, Aroon_Oscillator, ATR and swing calls.
                    SettingForHLBand(3, 4, StringResources.Strings.GetString(20532), 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Keltner_Chnl:
                    LblStudyName.Text = TNewStudies.Keltner_Chnl.ToString().Replace('_', ' ');
                    tag = TNewStudies.Keltner_Chnl;
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // SettingForKeltnerChnl interleaves resource strings with the integers 1, 3, 4
                    // and 0. The same leading run (ids 21060, 21086 and 21110 with 1, 3 and 4)
                    // opens the stochastic signal calls, and SuperTrend uses those three ids in
                    // the order 21086, 21110, 21060.
                    SettingForKeltnerChnl(StringResources.Strings.GetString(21060), 1, StringResources.Strings.GetString(21086), 3, StringResources.Strings.GetString(21110), 4,
                        StringResources.Strings.GetString(21132), 0, StringResources.Strings.GetString(20418), StringResources.Strings.GetString(20402),
                        StringResources.Strings.GetString(20784), StringResources.Strings.GetString(20532), StringResources.Strings.GetString(21154),
                        StringResources.Strings.GetString(10366), loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    // The label is assigned a second time after the settings call. Whatever
                    // SettingForKeltnerChnl does to LblStudyName, the text ends as this value.
                    LblStudyName.Text = TNewStudies.Keltner_Chnl.ToString().Replace('_', ' ');

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Linear_Regression:
                    LblStudyName.Text = TNewStudies.Linear_Regression.ToString().Replace('_', ' ');
                    tag = TNewStudies.Linear_Regression;
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // Linear_Regression passes ids 21206, 21222 and 21228 followed by 10366.
                    // SuperTrend repeats this same run of four ids after its leading id and
                    // integer pairs.
                    SettingForLinearRegression(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(21206), StringResources.Strings.GetString(21222),
                        StringResources.Strings.GetString(21228), StringResources.Strings.GetString(10366), loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Pct_Bands_Monotone_Lines:
                    LblStudyName.Text = TNewStudies.Pct_Bands_Monotone_Lines.ToString().Replace('_', ' ');
                    tag = TNewStudies.Pct_Bands_Monotone_Lines;
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // Here loc is the fourth argument and is followed by one more resource string,
                    // so the slot index does not always sit directly before the colours. Each
                    // helper's own parameter order decides its position.
                    SettingForPcntBand(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(20532), loc,
                        StringResources.Strings.GetString(20418), Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Peak_Trough:
                    LblStudyName.Text = TNewStudies.Peak_Trough.ToString().Replace('_', ' ');
                    tag = TNewStudies.Peak_Trough;
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // SettingForPeakTrough takes only 3, 2, loc and the two colours. It has no
                    // trailing -1 and no record argument.
                    SettingForPeakTrough(3, 2, loc, Constants.StudyUpColor, Constants.StudyDownColor);

                    Catagory = PriceCatagories.Price;

                    break;
                #endregion

                #region BasicsObjects
                case TNewStudies.EqualToLines:
                    tag = TNewStudies.EqualToLines;

                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    LblStudyName.Text = TNewStudies.EqualToLines.ToString().Replace('_', ' ');

                    // EqualToLines is the only case that passes Color.White for both colours
                    // instead of Constants.StudyUpColor and Constants.StudyDownColor. The
                    // System.Drawing import is needed for Color.
                    SettingForEqualToLines(1, 2, 0, 0, 0, loc, Color.White, Color.White, -1, new TStudyDefinitionRecord()
                    );

                    Catagory = PriceCatagories.Price;
                    break;

                case TNewStudies.Binary_Operations:
                    tag = TNewStudies.Binary_Operations;

                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    LblStudyName.Text = TNewStudies.Binary_Operations.ToString().Replace('_', ' ');

                    // The first argument is the literal "BasicBinaryOperationM2Streams.SO" rather
                    // than the "StudyBasic.SO" used by the line and level cases. The operator "/"
                    // and the value "1.023" are passed as strings. loc is not among the arguments,
                    // so its only effect is on the index-4 check after the switch.
                    SettingForBinaryOperations("BasicBinaryOperationM2Streams.SO", 0, "pricesymbol", 0, "pricesymbol", "/", "1.023", 0, 0, 0, 0,
                        Constants.StudyUpColor, -1, new TStudyDefinitionRecord());

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.AboveLine:
                    tag = TNewStudies.AboveLine;

                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    LblStudyName.Text = TNewStudies.AboveLine.ToString().Replace('_', ' ');

                    // AboveLine and BelowLine pass identical arguments: "StudyBasic.SO", 0,
                    // "Pricesymbol", 1, "close", "/", "1.000" and four zeros. Only the helper
                    // called sets them apart. Neither passes loc, so the loc read above matters
                    // only for the check after the switch.
                    SettingForAboveLine("StudyBasic.SO", 0, "Pricesymbol", 1, "close", "/", "1.000", 0, 0, 0, 0,
                        Constants.StudyUpColor, -1, new TStudyDefinitionRecord()
                    );

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Above_Above_Restr_Level:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Above_Above_Restr_Level.ToString().Replace('_', ' ');

                    tag = TNewStudies.Above_Above_Restr_Level;

                    // The level variants differ from AboveLine in two places: they have no integer
                    // between "Pricesymbol" and "close", and they add the string "100" after
                    // "1.000". As with the line cases, loc is read from UnassignedRadioButton but
                    // not passed in.
                    SettingForAboveLevel("StudyBasic.SO", 0, "Pricesymbol", "close", "/", "1.000", "100", 0, 0, 0, 0,
                        Constants.StudyUpColor, -1, new TStudyDefinitionRecord());

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Below_Below_Restr_Level:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Below_Below_Restr_Level.ToString().Replace('_', ' ');

                    tag = TNewStudies.Below_Below_Restr_Level;

                    // Below_Below_Restr_Level repeats the Above_Above_Restr_Level argument list
                    // exactly; only the helper differs.
                    SettingForBelowLevel("StudyBasic.SO", 0, "Pricesymbol", "close", "/", "1.000", "100", 0, 0, 0, 0,
                        Constants.StudyUpColor, -1, new TStudyDefinitionRecord()
                    );

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.BelowLine:
                    tag = TNewStudies.BelowLine;
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    LblStudyName.Text = TNewStudies.BelowLine.ToString().Replace('_', ' ');

                    // The @ prefix makes this a verbatim string. With no backslash or quote
                    // inside, it is the same text as the plain "StudyBasic.SO" used in the other
                    // cases.
                    SettingForBelowLine(@"StudyBasic.SO", 0, "Pricesymbol", 1, "close", "/", "1.000", 0, 0, 0, 0,
                        Constants.StudyUpColor, -1, new TStudyDefinitionRecord()
                    );
                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Cut_Level_Up:
                    LblStudyName.Text = TNewStudies.Cut_Level_Up.ToString().Replace('_', ' ');

                    tag = TNewStudies.Cut_Level_Up;

                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // Cut_Level_Up and Cut_Level_Down pass identical arguments, including 0, 1, 1
                    // and default(TStudyDefinitionRecord). Only the helper differs.
                    SettingForCutLevelUp(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(21424), StringResources.Strings.GetString(21440),
                        StringResources.Strings.GetString(20638), 0, 1, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Cut_Level_Down:
                    LblStudyName.Text = TNewStudies.Cut_Level_Down.ToString().Replace('_', ' ');

                    tag = TNewStudies.Cut_Level_Down;

                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    SettingForCutLevelDown(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(21424), StringResources.Strings.GetString(21440),
                        StringResources.Strings.GetString(20638), 0, 1, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.CutLineDown:
                    tag = TNewStudies.CutLineDown;

                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    LblStudyName.Text = TNewStudies.CutLineDown.ToString().Replace('_', ' ');

                    // CutLineDown begins with 2, 1 and CutLineUp with 1, 2. The following values
                    // differ too: id 12690 with 0, 1, 1 here, and "bs" with 0, 0, 0 in CutLineUp.
                    SettingForCutLineDown(2, 1, StringResources.Strings.GetString(12690), 0, 1, 1, loc,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.CutLineUp:
                    tag = TNewStudies.CutLineUp;

                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    LblStudyName.Text = TNewStudies.CutLineUp.ToString().Replace('_', ' ');

                    SettingForCutLineUp(1, 2, "bs", 0, 0, 0, loc, Constants.StudyUpColor,
                        Constants.StudyDownColor, -1, new TStudyDefinitionRecord()
                    );

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Move_Up:
                    LblStudyName.Text = TNewStudies.Move_Up.ToString().Replace('_', ' ');

                    tag = TNewStudies.Move_Up;

                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // Move_Up and Move_Dwn share one argument list in which the value after id
                    // 20378 is 0. The average cases pass 1 in that position.
                    SettingforMoveUp(StringResources.Strings.GetString(20378), 0, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(12690),
                        StringResources.Strings.GetString(20638), 0, 1, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Move_Dwn:
                    LblStudyName.Text = TNewStudies.Move_Dwn.ToString().Replace('_', ' ');

                    tag = TNewStudies.Move_Dwn;

                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    SettingForMoveDwn(StringResources.Strings.GetString(20378), 0, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(12690),
                        StringResources.Strings.GetString(20638), 0, 1, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Level_Lines:
                    tag = TNewStudies.Level_Lines;

                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    LblStudyName.Text = TNewStudies.Level_Lines.ToString().Replace('_', ' ');

                    // SettingForLevelLines gets six pairs, each a distinct resource id followed by
                    // id 2556, and then loc. All_Levels further down makes exactly the same call.
                    SettingForLevelLines(StringResources.Strings.GetString(22436), StringResources.Strings.GetString(2556),
                        StringResources.Strings.GetString(22454), StringResources.Strings.GetString(2556),
                        StringResources.Strings.GetString(22472), StringResources.Strings.GetString(2556),
                        StringResources.Strings.GetString(22490), StringResources.Strings.GetString(2556),
                        StringResources.Strings.GetString(22508), StringResources.Strings.GetString(2556),
                        StringResources.Strings.GetString(22526), StringResources.Strings.GetString(2556),
                        loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;
                #endregion

                #region Highs Lows
                case TNewStudies.DaysHigh:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.DaysHigh.ToString().Replace('_', ' ');

                    tag = TNewStudies.DaysHigh;

                    // The four Days cases pass the same 1, "ms" and loc, each followed by a new
                    // TStudyDefinitionRecord. The helper called is the only difference between the
                    // high, low and volume forms.
                    SettingForDaysHigh(1, "ms", loc, Constants.StudyUpColor, Constants.StudyDownColor
                        , -1, new TStudyDefinitionRecord());

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.DaysHighVolume:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.DaysHighVolume.ToString().Replace('_', ' ');

                    tag = TNewStudies.DaysHighVolume;

                    SettingForDaysHighVolume(1, "ms", loc, Constants.StudyUpColor, Constants.StudyDownColor
                        , -1, new TStudyDefinitionRecord());

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.DaysLow:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.DaysLow.ToString().Replace('_', ' ');

                    tag = TNewStudies.DaysLow;

                    SettingForDaysLow(1, "ms", loc, Constants.StudyUpColor, Constants.StudyDownColor,
                        -1, new TStudyDefinitionRecord()
                    );

                    Catagory = PriceCatagories.Price;

                    break;


                case TNewStudies.DaysLowVolume:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.DaysLowVolume.ToString().Replace('_', ' ');

                    tag = TNewStudies.DaysLowVolume;

                    SettingForDaysLowVolume(1, "ms", loc, Constants.StudyUpColor, Constants.StudyDownColor
                        , -1, new TStudyDefinitionRecord());

                    Catagory = PriceCatagories.Price;

                    break;
                #endregion

                #region Avg TP
                case TNewStudies.Avg_TP_Of_Period:
                    LblStudyName.Text = TNewStudies.Avg_TP_Of_Period.ToString().Replace('_', ' ');

                    tag = TNewStudies.Avg_TP_Of_Period;
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    // Avg_TP_Of_Period and Avg_TP_Upto_Day_X call SettingForAvgTP with identical
                    // arguments: loc first, then 0, 0, the colours and -1. Only tag and the label
                    // tell them apart.
                    SettingForAvgTP(loc, 0, 0, Constants.StudyUpColor, Constants.StudyDownColor, -1
                        , new TStudyDefinitionRecord());

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Avg_TP_Upto_Day_X:
                    LblStudyName.Text = TNewStudies.Avg_TP_Upto_Day_X.ToString().Replace('_', ' ');

                    tag = TNewStudies.Avg_TP_Upto_Day_X;
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    SettingForAvgTP(loc, 0, 0, Constants.StudyUpColor, Constants.StudyDownColor, -1
                        , new TStudyDefinitionRecord());

                    Catagory = PriceCatagories.Price;

                    break;
                #endregion

                #region Signal Signatures
                case TNewStudies.Signal_Is_Valid_Time_Range:
                    LblStudyName.Text = TNewStudies.Signal_Is_Valid_Time_Range.ToString().Replace('_', ' ');

                    tag = TNewStudies.Signal_Is_Valid_Time_Range;
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    // The time is passed as the literal text "10:54:00 a", not as a DateTime, so
                    // how it is read depends on the helper. Ignore_Value_Between passes "11:44:00
                    // p" in the same position.
                    SettingForIsValidTimeRange(1, "ms", "10:54:00 a", loc, Constants.StudyUpColor, Constants.StudyDownColor, -1
                        , new TStudyDefinitionRecord());

                    // Signal_Is_Valid_Time_Range and the three cases after it are the first in the
                    // switch filed under Signals. Every case before them sets Price.
                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Ignore_Value_Between:
                    LblStudyName.Text = TNewStudies.Ignore_Value_Between.ToString().Replace('_', ' ');

                    tag = TNewStudies.Ignore_Value_Between;
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    SettingForIgnoreValueBetween(1, "ms", "11:44:00 p", loc, Constants.StudyUpColor, Constants.StudyDownColor, -1
                        , new TStudyDefinitionRecord());

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Signal_Is_Valid_Time_Range_Qty:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Signal_Is_Valid_Time_Range_Qty.ToString().Replace('_', ' ');

                    tag = TNewStudies.Signal_Is_Valid_Time_Range_Qty;

                    // The Qty forms pass two resource strings where the plain forms pass 1 and a
                    // time text, and they end with default(TStudyDefinitionRecord) instead of a
                    // new one.
                    SettingForIsValidTimeRangeQty(StringResources.Strings.GetString(21678), StringResources.Strings.GetString(81474), loc,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Ignore_Value_Between_Qty:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Ignore_Value_Between_Qty.ToString().Replace('_', ' ');

                    tag = TNewStudies.Ignore_Value_Between_Qty;

                    SettingForIgnoreValueBetweenQty(StringResources.Strings.GetString(21678), StringResources.Strings.GetString(81494), loc,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));

                    Catagory = PriceCatagories.Signals;

                    break;
                #endregion

                #region  Volume Lines
                case TNewStudies.Volume_Above_Line:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Volume_Above_Line.ToString().Replace('_', ' ');

                    tag = TNewStudies.Volume_Above_Line;

                    // SettingForVolumeAboveLine receives 2 after "StudyBasic.SO".
                    // Ichimoku_Tenkan_Sen further down uses the same helper with 0 there and
                    // without the record argument.
                    SettingForVolumeAboveLine("StudyBasic.SO", 2, "Pricesymbol", "/", "1.000", 0, 0, 0, loc, Constants.StudyUpColor, -1
                        , new TStudyDefinitionRecord());

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Volume_Below_Line:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Volume_Below_Line.ToString().Replace('_', ' ');

                    tag = TNewStudies.Volume_Below_Line;

                    // Volume_Below_Line calls SettingForVolumeAboveLine with the same arguments as
                    // Volume_Above_Line. The two studies differ only in label and tag.
                    SettingForVolumeAboveLine("StudyBasic.SO", 2, "Pricesymbol", "/", "1.000", 0, 0, 0, loc, Constants.StudyUpColor, -1
                        , new TStudyDefinitionRecord());

                    Catagory = PriceCatagories.Price;

                    break;
                #endregion

                #region Single Lines
                case TNewStudies.Avg_Lines:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Avg_Lines.ToString().Replace('_', ' ');

                    tag = TNewStudies.Avg_Lines;

                    // SettingForAvgLines here and SettingForLines in Std_Dev_Lines take the same
                    // 1, 2, 0, 0, loc prefix.
                    SettingForAvgLines(1, 2, 0, 0, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Std_Dev_Lines:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Std_Dev_Lines.ToString().Replace('_', ' ');

                    tag = TNewStudies.Std_Dev_Lines;

                    SettingForLines(1, 2, 0, 0, loc, Constants.StudyUpColor,
                        Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Qty_Std_Dev_Lines:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Qty_Std_Dev_Lines.ToString().Replace('_', ' ');

                    tag = TNewStudies.Qty_Std_Dev_Lines;

                    // The Qty form starts with a single 1 before 0, 0 where Std_Dev_Lines passes
                    // 1, 2.
                    SettingForLinesQty(1, 0, 0, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Cumm_Avg_Line:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Cumm_Avg_Line.ToString().Replace('_', ' ');

                    tag = TNewStudies.Cumm_Avg_Line;

                    // Cumm_Avg_Line, Cumm_Line, Line, Rate_Of_Return, Fc_Rate_Of_Return,
                    // Value_Traded and Donchian_Movement_Indicator each pass just 1, loc, the two
                    // colours and -1, each to its own helper.
                    SettingForCummAvgLine(1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Cumm_Line:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Cumm_Line.ToString().Replace('_', ' ');

                    tag = TNewStudies.Cumm_Line;

                    SettingForCummLine(1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Line:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Line.ToString().Replace('_', ' ');

                    tag = TNewStudies.Line;

                    // SettingForLineAbs receives the same minimal argument list as the cumulative
                    // cases above. Its defaults are therefore fixed inside that helper rather than
                    // passed from here.
                    SettingForLineAbs(1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Rate_Of_Return:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Rate_Of_Return.ToString().Replace('_', ' ');

                    tag = TNewStudies.Rate_Of_Return;

                    SettingForCarryBackRate(1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Fc_Rate_Of_Return:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Fc_Rate_Of_Return.ToString().Replace('_', ' ');

                    tag = TNewStudies.Fc_Rate_Of_Return;

                    SettingForCarryFwRate(1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Fc_Rate_Of_Return_B:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    // This case and Fc_Rate_Of_Return_C through _G and Pcle replace '-' instead of
                    // '_'. Enum member names cannot contain '-', so this Replace changes nothing,
                    // and the label keeps the underscores, for example "Fc_Rate_Of_Return_B".
                    LblStudyName.Text = TNewStudies.Fc_Rate_Of_Return_B.ToString().Replace('-', ' ');

                    tag = TNewStudies.Fc_Rate_Of_Return_B;

                    // SettingForDiff, SettingForHighestLines, SettingForSumLines,
                    // SettingForLowestLines and SettingForRatioLines all receive 1, 2, "C", 0, 1
                    // before loc and a new record at the end. SettingForTwoLines in the G case
                    // takes the same prefix but no record.
                    SettingForDiff(1, 2, "C", 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1
                        , new TStudyDefinitionRecord());

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Fc_Rate_Of_Return_C:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Fc_Rate_Of_Return_C.ToString().Replace('-', ' ');

                    tag = TNewStudies.Fc_Rate_Of_Return_C;

                    // Fc_Rate_Of_Return_C reuses the 1, 2, "C", 0, 1 prefix shared by the B to G
                    // cases. Only the helper, SettingForHighestLines, is specific to this study.
                    SettingForHighestLines(1, 2, "C", 0, 1, loc, Constants.StudyUpColor,
                        Constants.StudyDownColor, -1, new TStudyDefinitionRecord()
                    );

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Fc_Rate_Of_Return_D:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Fc_Rate_Of_Return_D.ToString().Replace('-', ' ');

                    tag = TNewStudies.Fc_Rate_Of_Return_D;

                    SettingForSumLines(1, 2, "C", 0, 1, loc, Constants.StudyUpColor,
                        Constants.StudyDownColor, -1, new TStudyDefinitionRecord()
                    );

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Fc_Rate_Of_Return_E:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Fc_Rate_Of_Return_E.ToString().Replace('-', ' ');

                    tag = TNewStudies.Fc_Rate_Of_Return_E;

                    SettingForLowestLines(1, 2, "C", 0, 1, loc, Constants.StudyUpColor,
                        Constants.StudyDownColor, -1, new TStudyDefinitionRecord()
                    );

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Fc_Rate_Of_Return_F:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Fc_Rate_Of_Return_F.ToString().Replace('-', ' ');

                    tag = TNewStudies.Fc_Rate_Of_Return_F;

                    SettingForRatioLines(1, 2, "C", 0, 1, loc, Constants.StudyUpColor,
                        Constants.StudyDownColor, -1, new TStudyDefinitionRecord()
                    );

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Fc_Rate_Of_Return_G:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Fc_Rate_Of_Return_G.ToString().Replace('-', ' ');

                    tag = TNewStudies.Fc_Rate_Of_Return_G;

                    // SettingForTwoLines ends at -1 and receives no TStudyDefinitionRecord, unlike
                    // the five Fc_Rate_Of_Return cases before it.
                    SettingForTwoLines(1, 2, "C", 0, 1, loc, Constants.StudyUpColor,
                        Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Pcle:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Pcle.ToString().Replace('-', ' ');

                    tag = TNewStudies.Pcle;

                    // SettingForPCLE starts with 2, 0, 0, 0 rather than the 1, 2, "C" prefix of
                    // the cases around it.
                    SettingForPCLE(2, 0, 0, 0, loc, Constants.StudyUpColor,
                        Constants.StudyDownColor, -1, new TStudyDefinitionRecord());

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Line_Subtraction:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Line_Subtraction.ToString().Replace('_', ' ');

                    tag = TNewStudies.Line_Subtraction;

                    // Line_Subtraction and Line_Multiplication differ in the integer after
                    // "StudyBasic.SO" (0 here, 1 there) as well as in the helper. In both, loc
                    // comes before "close".
                    SettingForLineSub("StudyBasic.SO", 0, "Pricesymbol", loc, "close",
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, new TStudyDefinitionRecord()
                    );

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Raise_to_Power_Of:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Raise_to_Power_Of.ToString().Replace('_', ' ');

                    tag = TNewStudies.Raise_to_Power_Of;

                    // Both string inputs are the same resource id, 12690.
                    SettingForLineRaiseTo(1, StringResources.Strings.GetString(12690), StringResources.Strings.GetString(12690), loc,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Line_Multiplication:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Line_Multiplication.ToString().Replace('_', ' ');

                    tag = TNewStudies.Line_Multiplication;

                    SettingForLineMult("StudyBasic.SO", 1, "Pricesymbol", loc, "close",
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, new TStudyDefinitionRecord()
                    );

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Line_Mult_Qty:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Line_Mult_Qty.ToString().Replace('_', ' ');

                    tag = TNewStudies.Line_Mult_Qty;

                    // Line_Mult_Qty has no leading source string or integer. It starts with id
                    // 20402, puts loc second and id 21154 third.
                    SettingForLineMultQty(StringResources.Strings.GetString(20402), loc, StringResources.Strings.GetString(21154),
                        Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Line_Division:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Line_Division.ToString().Replace('_', ' ');

                    tag = TNewStudies.Line_Division;

                    // Line_Division and Line_Addition pass identical argument lists; only the
                    // helper differs.
                    SettingForLineDiv(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(20402), loc,
                        StringResources.Strings.GetString(21154), Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Line_Addition:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Line_Addition.ToString().Replace('_', ' ');

                    tag = TNewStudies.Line_Addition;

                    SettingForLineAdd(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(20402), loc,
                        StringResources.Strings.GetString(21154), Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Computed_Line:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Computed_Line.ToString().Replace('_', ' ');

                    tag = TNewStudies.Computed_Line;

                    // SettingForCompLine takes ids 22246 and 22292 at the first and fifth
                    // positions, each followed by 1. PSar and Signal_PSar use these two ids too,
                    // followed by 3 and 4.
                    SettingForCompLine(StringResources.Strings.GetString(22246), 1, StringResources.Strings.GetString(22274), StringResources.Strings.GetString(12690),
                        StringResources.Strings.GetString(22292), 1, StringResources.Strings.GetString(22320), StringResources.Strings.GetString(7308),
                        loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Line_Percent:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Line_Percent.ToString().Replace('_', ' ');

                    tag = TNewStudies.Line_Percent;

                    // Line_Percent reuses the Tri_Avg argument list exactly: ids 20378, 20624,
                    // 20532 and 20638 with 1, 0, 0, 1.
                    SettingForPcntLine(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        StringResources.Strings.GetString(20638), 0, 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Sum_Lines_10:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Sum_Lines_10.ToString().Replace('_', ' ');

                    tag = TNewStudies.Sum_Lines_10;

                    // Sum_Lines_10, Max_Lines_10 and Min_Lines_10 pass the same twelve leading
                    // integers before loc: 1, 2, nine zeros, and a final 1.
                    SettingForSumLine10(1, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.All_Levels:
                    LblStudyName.Text = TNewStudies.All_Levels.ToString().Replace('_', ' ');

                    tag = TNewStudies.All_Levels;

                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // Same SettingForLevelLines call as Level_Lines, with the six id pairs each
                    // ending in id 2556.
                    SettingForLevelLines(StringResources.Strings.GetString(22436), StringResources.Strings.GetString(2556),
                        StringResources.Strings.GetString(22454), StringResources.Strings.GetString(2556),
                        StringResources.Strings.GetString(22472), StringResources.Strings.GetString(2556),
                        StringResources.Strings.GetString(22490), StringResources.Strings.GetString(2556),
                        StringResources.Strings.GetString(22508), StringResources.Strings.GetString(2556),
                        StringResources.Strings.GetString(22526), StringResources.Strings.GetString(2556),
                        loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Max_Lines_10:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Max_Lines_10.ToString().Replace('_', ' ');

                    tag = TNewStudies.Max_Lines_10;

                    SettingForMaxLines10(1, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Min_Lines_10:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Min_Lines_10.ToString().Replace('_', ' ');

                    tag = TNewStudies.Min_Lines_10;

                    SettingForMinLines10(1, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Line_Performance:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Line_Performance.ToString().Replace('_', ' ');

                    tag = TNewStudies.Line_Performance;

                    // SettingForLinePerformance starts with id 22644, the same first id used by
                    // the summation and between-dates cases and by RSI_AVG_UpDown.
                    SettingForLinePerformance(StringResources.Strings.GetString(22644), 1, StringResources.Strings.GetString(22670), 1, loc,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.ShiftofLine:
                    LblStudyName.Text = TNewStudies.ShiftofLine.ToString().Replace('_', ' ');

                    tag = TNewStudies.ShiftofLine;

                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // SettingForShiftofLine takes loc third and ends with a further 0 after the
                    // usual -1.
                    SettingForShiftofLine(1, 0, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1, 0);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Range:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Range.ToString().Replace('_', ' ');

                    tag = TNewStudies.Range;

                    // Range and Range_of_Lowest_X_Values pass identical arguments, starting with
                    // id 22728 and ending with default(TStudyDefinitionRecord). The two _Qty forms
                    // that follow drop the leading id and its 1.
                    SettingforRange(StringResources.Strings.GetString(22728), 1, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        0, 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Range_of_Lowest_X_Values:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Range_of_Lowest_X_Values.ToString().Replace('_', ' ');

                    tag = TNewStudies.Range_of_Lowest_X_Values;

                    SettingforRangeLowest(StringResources.Strings.GetString(22728), 1, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        0, 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Range_of_Highest_X_Values_Qty:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Range_of_Highest_X_Values_Qty.ToString().Replace('_', ' ');

                    tag = TNewStudies.Range_of_Highest_X_Values_Qty;

                    // The highest and lowest Qty forms pass identical arguments to their two
                    // helpers: ids 20624 and 20532, then 0, 0, 1 and loc.
                    SettingforRangeHighestQty(StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        0, 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Range_of_Lowest_X_Values_Qty:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Range_of_Lowest_X_Values_Qty.ToString().Replace('_', ' ');

                    tag = TNewStudies.Range_of_Lowest_X_Values_Qty;

                    SettingforRangeLowestQty(StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        0, 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Range_of_Up_Count_Qty:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Range_of_Up_Count_Qty.ToString().Replace('_', ' ');

                    tag = TNewStudies.Range_of_Up_Count_Qty;

                    // The up-count, down-count, up-percent, down-percent and period-percent range
                    // cases share one argument list: ids 22728, 20624, 20532 and 20638 with 1, 0,
                    // 0, 1. Only the helper called differs.
                    SettingforRangeUpCount(StringResources.Strings.GetString(22728), 1, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        StringResources.Strings.GetString(20638), 0, 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Range_of_Dwn_Count_Qty:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Range_of_Dwn_Count_Qty.ToString().Replace('_', ' ');

                    tag = TNewStudies.Range_of_Dwn_Count_Qty;

                    SettingforRangeDwnCount(StringResources.Strings.GetString(22728), 1, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        StringResources.Strings.GetString(20638), 0, 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Up_Range_Percent_of_Up_Low:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Up_Range_Percent_of_Up_Low.ToString().Replace('_', ' ');

                    tag = TNewStudies.Up_Range_Percent_of_Up_Low;

                    SettingforRangePcntUpL(StringResources.Strings.GetString(22728), 1, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        StringResources.Strings.GetString(20638), 0, 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Down_Range_Percent_of_Down_High:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Down_Range_Percent_of_Down_High.ToString().Replace('_', ' ');

                    tag = TNewStudies.Down_Range_Percent_of_Down_High;

                    SettingforRangePcntDwnH(StringResources.Strings.GetString(22728), 1, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        StringResources.Strings.GetString(20638), 0, 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Period_Percent_Range:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    LblStudyName.Text = TNewStudies.Period_Percent_Range.ToString().Replace('_', ' ');

                    tag = TNewStudies.Period_Percent_Range;

                    SettingforPeriodPcntRange(StringResources.Strings.GetString(22728), 1, StringResources.Strings.GetString(20624), StringResources.Strings.GetString(20532),
                        StringResources.Strings.GetString(20638), 0, 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Summation_Bet_Dates:
                    LblStudyName.Text = TNewStudies.Summation_Bet_Dates.ToString().Replace('_', ' ');

                    tag = TNewStudies.Summation_Bet_Dates;

                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // The date window runs from one year before the click to the moment of the
                    // click, both in local time from DateTime.Now. AddYears(-1) keeps the month
                    // and day, except that 29 February becomes 28 February. DateTime.Now is read
                    // twice, so the end can be very slightly later than exactly one year after the
                    // start.
                    SettingForSummBetDates(StringResources.Strings.GetString(22644), 1, StringResources.Strings.GetString(22752), DateTime.Now.AddYears(-1),
                        StringResources.Strings.GetString(22776), DateTime.Now, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Highest_Between_Dates:
                    LblStudyName.Text = TNewStudies.Highest_Between_Dates.ToString().Replace('_', ' ');

                    tag = TNewStudies.Highest_Between_Dates;

                    // Highest_Between_Dates and Lowest_Between_Dates set loc to 0 instead of
                    // asking UnassignedRadioButton, so the index-4 fallback never applies to them.
                    // The summation case above still asks.
                    loc = 0;

                    // Same one-year window and argument order as Summation_Bet_Dates; only the
                    // helper and the constant loc of 0 differ.
                    SettingForHighestBetDates(StringResources.Strings.GetString(22644), 1, StringResources.Strings.GetString(22752), DateTime.Now.AddYears(-1),
                        StringResources.Strings.GetString(22776), DateTime.Now, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Lowest_Between_Dates:
                    LblStudyName.Text = TNewStudies.Lowest_Between_Dates.ToString().Replace('_', ' ');

                    tag = TNewStudies.Lowest_Between_Dates;

                    loc = 0;

                    SettingForLowestBetDates(StringResources.Strings.GetString(22644), 1, StringResources.Strings.GetString(22752), DateTime.Now.AddYears(-1),
                        StringResources.Strings.GetString(22776), DateTime.Now, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;
                #endregion

                #region Directional Index
                case TNewStudies.Directional_Index:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // For this group of cases loc is chosen first and the settings call runs
                    // before the label and tag are set. Whatever the helper does to LblStudyName,
                    // the label text assigned next is what remains.
                    SettingForDirectionalMov(3, 4, 1, "pos", loc, Constants.StudyUpColor,
                        Constants.StudyDownColor, -1);

                    LblStudyName.Text = TNewStudies.Directional_Index.ToString().Replace('_', ' ');

                    tag = TNewStudies.Directional_Index;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Average_Directional_Mov_Index:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // SettingForAvgDirMov repeats the Directional_Index prefix 3, 4, 1 but takes
                    // id 22796 where that case passes "pos". It adds ids 22804 and 20402 after the
                    // colours.
                    SettingForAvgDirMov(3, 4, 1, StringResources.Strings.GetString(22796), loc, Constants.StudyUpColor, Constants.StudyDownColor,
                        StringResources.Strings.GetString(22804), StringResources.Strings.GetString(20402), -1);

                    LblStudyName.Text = TNewStudies.Average_Directional_Mov_Index.ToString().Replace('_', ' ');

                    tag = TNewStudies.Average_Directional_Mov_Index;

                    Catagory = PriceCatagories.Price;

                    // This assignment runs after SettingForAvgDirMov, so the checkbox ends
                    // unchecked whatever the helper left it at. No other case touches
                    // checkBoxMoreLevels here.
                    InputPanel.checkBoxMoreLevels.Checked = false;

                    break;

                case TNewStudies.Cmma_RAVI:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // Identical arguments to Dual_Avg_Diff: id 20378, 1, 0, id 20532, 0, id 20402
                    // and loc.
                    SettingForCRAV(StringResources.Strings.GetString(20378), 1, 0, StringResources.Strings.GetString(20532), 0, StringResources.Strings.GetString(20402),
                        loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    LblStudyName.Text = TNewStudies.Cmma_RAVI.ToString().Replace('_', ' ');

                    tag = TNewStudies.Cmma_RAVI;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Chande_Momentum_Osc:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // SettingForCMO takes loc ninth, after eight leading values, and places ids
                    // 21440 and 22926 between the colours and -1.
                    SettingForCMO(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(22892), StringResources.Strings.GetString(22918),
                        StringResources.Strings.GetString(21132), 0, StringResources.Strings.GetString(20418), StringResources.Strings.GetString(20532),
                        loc, Constants.StudyUpColor, Constants.StudyDownColor, StringResources.Strings.GetString(21440), StringResources.Strings.GetString(22926), -1);
                    LblStudyName.Text = TNewStudies.Chande_Momentum_Osc.ToString().Replace('_', ' ');

                    tag = TNewStudies.Chande_Momentum_Osc;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Commodity_Channel_Index:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // SettingForCommChnlInd starts with 2, 3 rather than the 3, 4 of
                    // Directional_Index, and passes "bs" twice after the colours.
                    SettingForCommChnlInd(2, 3, 1, "pos", loc, Constants.StudyUpColor, Constants.StudyDownColor,
                        "bs", "bs", -1);
                    LblStudyName.Text = TNewStudies.Commodity_Channel_Index.ToString().Replace('_', ' ');

                    tag = TNewStudies.Commodity_Channel_Index;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.QStick:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // SettingForQStick places 1, 2 and two 0 values among twelve leading values
                    // before loc. Ids 21132 and 20418 appear here in the same order as in the
                    // Keltner_Chnl and CMO calls.
                    SettingForQStick(StringResources.Strings.GetString(23044), 1, StringResources.Strings.GetString(23070), 2, StringResources.Strings.GetString(23094), 0,
                        StringResources.Strings.GetString(23122), StringResources.Strings.GetString(20532), StringResources.Strings.GetString(21132), 0,
                        StringResources.Strings.GetString(20418), StringResources.Strings.GetString(20532), loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    LblStudyName.Text = TNewStudies.QStick.ToString().Replace('_', ' ');

                    tag = TNewStudies.QStick;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Rate_of_Change_A:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // Rate_of_Change_A and Rate_of_Change_P pass identical arguments; only the
                    // helper differs.
                    SettingForROCA(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(20532), 0, StringResources.Strings.GetString(21222),
                        loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    LblStudyName.Text = TNewStudies.Rate_of_Change_A.ToString().Replace('_', ' ');

                    tag = TNewStudies.Rate_of_Change_A;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Rate_of_Change_P:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    SettingForROCP(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(20532), 0, StringResources.Strings.GetString(21222),
                        loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    LblStudyName.Text = TNewStudies.Rate_of_Change_P.ToString().Replace('_', ' ');

                    tag = TNewStudies.Rate_of_Change_P;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Ovrbght_Of_Price_Action:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    SettingForCCI(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(23172), StringResources.Strings.GetString(21222),
                        StringResources.Strings.GetString(23196), StringResources.Strings.GetString(23222), loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    LblStudyName.Text = TNewStudies.Ovrbght_Of_Price_Action.ToString().Replace('_', ' ');

                    tag = TNewStudies.Ovrbght_Of_Price_Action;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Williams_Pcnt_R:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    LblStudyName.Text = TNewStudies.Williams_Pcnt_R.ToString().Replace('_', ' ');

                    tag = TNewStudies.Williams_Pcnt_R;

                    // Williams_Pcnt_R's call appears again, unchanged, at the end of the ADX case.
                    SettingForWilliamPcntR(3, 4, 1, StringResources.Strings.GetString(22796), loc, Constants.StudyUpColor, Constants.StudyDownColor,
                        StringResources.Strings.GetString(23266), StringResources.Strings.GetString(20402), -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Rel_Mom_Index:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // SettingForRelMomIndex takes eighteen arguments, with loc thirteenth. The
                    // trailing ids 23346 and 20410 after the colours also close the RSI and RSI
                    // Cutler calls.
                    SettingForRelMomIndex(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(23274), StringResources.Strings.GetString(23296),
                        StringResources.Strings.GetString(23302), StringResources.Strings.GetString(22796), StringResources.Strings.GetString(21132), 0,
                        StringResources.Strings.GetString(23324), StringResources.Strings.GetString(21222), 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor,
                        StringResources.Strings.GetString(23346), StringResources.Strings.GetString(20410), -1);

                    LblStudyName.Text = TNewStudies.Rel_Mom_Index.ToString().Replace('_', ' ');

                    tag = TNewStudies.Rel_Mom_Index;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Relative_Strength_Index:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // Relative_Strength_Index and Relative_Strength_Cutler pass identical
                    // arguments. Both set tag before the label, which has no effect on either
                    // value.
                    SettingForRSI(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(22796), 0, StringResources.Strings.GetString(21222),
                        loc, Constants.StudyUpColor, Constants.StudyDownColor, StringResources.Strings.GetString(23346), StringResources.Strings.GetString(20410), -1);

                    tag = TNewStudies.Relative_Strength_Index;

                    LblStudyName.Text = TNewStudies.Relative_Strength_Index.ToString().Replace('_', ' ');

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Relative_Strength_Cutler:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    SettingForRSICutler(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(22796), 0, StringResources.Strings.GetString(21222),
                        loc, Constants.StudyUpColor, Constants.StudyDownColor, StringResources.Strings.GetString(23346), StringResources.Strings.GetString(20410), -1);

                    tag = TNewStudies.Relative_Strength_Cutler;

                    LblStudyName.Text = TNewStudies.Relative_Strength_Cutler.ToString().Replace('_', ' ');

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.RSI_AVG_UpDown:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // RSI_AVG_UpDown starts with id 22644 and puts loc fourth, followed by id
                    // 23364.
                    SettingForRSIUpDwnAvg(StringResources.Strings.GetString(22644), 1, StringResources.Strings.GetString(20532), loc,
                        StringResources.Strings.GetString(23364), Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    tag = TNewStudies.RSI_AVG_UpDown;

                    LblStudyName.Text = TNewStudies.RSI_AVG_UpDown.ToString().Replace('_', ' ');

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Stochastic:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // SettingForStoch passes id 10372 twice, with 0 between them, and ids 23266
                    // and 20402 after the colours. The same pair after the colours closes the
                    // Williams_Pcnt_R and stochastic signal calls.
                    SettingForStoch(StringResources.Strings.GetString(23424), StringResources.Strings.GetString(10372), 0, StringResources.Strings.GetString(10372),
                        loc, Constants.StudyUpColor, Constants.StudyDownColor, StringResources.Strings.GetString(23266), StringResources.Strings.GetString(20402), -1);

                    LblStudyName.Text = TNewStudies.Stochastic.ToString().Replace('_', ' ');

                    tag = TNewStudies.Stochastic;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.MoneyFlow_Index:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // SettingForMoneyFlowIndex takes four leading integers, 3, 4, 1, 5, then
                    // "pos", where Directional_Index passes three.
                    SettingForMoneyFlowIndex(3, 4, 1, 5, "pos", loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    LblStudyName.Text = TNewStudies.MoneyFlow_Index.ToString().Replace('_', ' ');

                    tag = TNewStudies.MoneyFlow_Index;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Donchian_Movement_Indicator:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    LblStudyName.Text = TNewStudies.Donchian_Movement_Indicator.ToString().Replace('_', ' ');

                    tag = TNewStudies.Donchian_Movement_Indicator;

                    // SettingForDMI gets the same minimal list as the cumulative line cases: 1,
                    // loc, the colours and -1.
                    SettingForDMI(1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Directional_Trend_Index:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // SettingForDirectionalTrendIndex gets only literals: "High", "ms", "pos"
                    // before loc, and "neg", "High" after the colours.
                    SettingForDirectionalTrendIndex("High", "ms", "pos", loc, Constants.StudyUpColor,
                        Constants.StudyDownColor, "neg", "High", -1);

                    LblStudyName.Text = TNewStudies.Directional_Trend_Index.ToString().Replace('_', ' ');

                    tag = TNewStudies.Directional_Trend_Index;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.MACD:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // MACD and MACD_Histogram pass identical arguments; id 21222 appears twice,
                    // once before and once after id 23608.
                    SettingForMACD(StringResources.Strings.GetString(20378), 1, 0, StringResources.Strings.GetString(21222), 0, StringResources.Strings.GetString(23608),
                        1, StringResources.Strings.GetString(21222), loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    LblStudyName.Text = TNewStudies.MACD.ToString().Replace('_', ' ');

                    tag = TNewStudies.MACD;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.MACD_Histogram:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    SettingForMACDHistogram(StringResources.Strings.GetString(20378), 1, 0, StringResources.Strings.GetString(21222), 0, StringResources.Strings.GetString(23608),
                        1, StringResources.Strings.GetString(21222), loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    LblStudyName.Text = TNewStudies.MACD_Histogram.ToString().Replace('_', ' ');

                    tag = TNewStudies.MACD_Histogram;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Aroon_Oscillator:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // SettingForAroonOsc starts with 3, 4 and id 20402, and takes ids 23616 and
                    // 23624 after the colours.
                    SettingForAroonOsc(3, 4, StringResources.Strings.GetString(20402), loc, Constants.StudyUpColor, Constants.StudyDownColor,
                        StringResources.Strings.GetString(23616), StringResources.Strings.GetString(23624), -1);

                    LblStudyName.Text = TNewStudies.Aroon_Oscillator.ToString().Replace('_', ' ');

                    tag = TNewStudies.Aroon_Oscillator;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Aroon:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // Aroon passes 3, 2 rather than the 3, 4 of Aroon_Oscillator, along with the
                    // text "start" and two "ms" strings after the colours.
                    SettingForAroon(3, 2, "start", loc, Constants.StudyUpColor, Constants.StudyDownColor, "ms", "ms", -1);

                    LblStudyName.Text = TNewStudies.Aroon.ToString().Replace('_', ' ');

                    tag = TNewStudies.Aroon;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Awesome_Oscillator:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // The first argument is the time text "4:21:00 p". Constants.OHLC4 is passed
                    // fifth, between the integer 4 and "ms", where other cases pass Constants.HIGH
                    // or Constants.VOLUME.
                    SettingForAwesomeOscillator("4:21:00 p", 3, "Close", 4, Constants.OHLC4, "ms", 0, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    LblStudyName.Text = TNewStudies.Awesome_Oscillator.ToString().Replace('_', ' ');

                    tag = TNewStudies.Awesome_Oscillator;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.ADX:
                    LblStudyName.Text = TNewStudies.ADX.ToString().Replace('_', ' ');

                    tag = TNewStudies.ADX;

                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // SettingForAvg gets a literal 0 in the position where Average_Line passes
                    // loc, so only the later calls in this case receive the slot index.
                    SettingForAvg("close", Constants.HIGH, 1000, "", "", "", 0, 0, 0, Constants.StudyUpColor, Constants.StudyDownColor, -1, new TStudyDefinitionRecord());

                    // Four settings helpers run in turn on the same panel here. For any control
                    // that more than one of them writes, the value from the last call is the one
                    // that remains.
                    SettingForBasic(6, 6, 1, 1, 1, 0, 0, 0, 0f, 1, 14f, 5f, 3f, 6f, 0f, 10f, 0, 5, 1, loc,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    SettingForBasic(6, 6, 1, 1, 1, 0, 0, 0, 0f, 1, 14f, 5f, 3f, 6f, 0f, 10f, 0, 5, 1, loc,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    SettingForWilliamPcntR(3, 4, 1, StringResources.Strings.GetString(22796), loc, Constants.StudyUpColor, Constants.StudyDownColor,
                        StringResources.Strings.GetString(23266), StringResources.Strings.GetString(20402), -1);

                    // checkedListNoUsed is cleared only in this case. ADX also assigns no
                    // Catagory, so Catagory keeps the value from the previous recognised study.
                    checkedListNoUsed.Clear();

                    break;

                case TNewStudies.SuperTrend:
                    LblStudyName.Text = TNewStudies.SuperTrend.ToString().Replace('_', ' ');

                    tag = TNewStudies.SuperTrend;

                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // SuperTrend, SuperTrend1 and SuperTrend2 make the same call. None of the
                    // three assigns Catagory, so it keeps whatever the last study that set it left
                    // there.
                    SettingForSuperTrend(StringResources.Strings.GetString(21086), 3, StringResources.Strings.GetString(21110), 4, StringResources.Strings.GetString(21060), 1,
                        StringResources.Strings.GetString(21206), StringResources.Strings.GetString(21222), StringResources.Strings.GetString(21228),
                        StringResources.Strings.GetString(10366), StringResources.Strings.GetString(2556), 0, 0, loc,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));

                    break;

                case TNewStudies.SuperTrend1:
                    LblStudyName.Text = TNewStudies.SuperTrend1.ToString().Replace('_', ' ');

                    tag = TNewStudies.SuperTrend1;

                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    SettingForSuperTrend(StringResources.Strings.GetString(21086), 3, StringResources.Strings.GetString(21110), 4, StringResources.Strings.GetString(21060), 1,
                        StringResources.Strings.GetString(21206), StringResources.Strings.GetString(21222), StringResources.Strings.GetString(21228),
                        StringResources.Strings.GetString(10366), StringResources.Strings.GetString(2556), 0, 0, loc,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));

                    break;

                case TNewStudies.SuperTrend2:
                    LblStudyName.Text = TNewStudies.SuperTrend2.ToString().Replace('_', ' ');

                    tag = TNewStudies.SuperTrend2;

                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    SettingForSuperTrend(StringResources.Strings.GetString(21086), 3, StringResources.Strings.GetString(21110), 4, StringResources.Strings.GetString(21060), 1,
                        StringResources.Strings.GetString(21206), StringResources.Strings.GetString(21222), StringResources.Strings.GetString(21228),
                        StringResources.Strings.GetString(10366), StringResources.Strings.GetString(2556), 0, 0, loc,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));

                    break;

                case TNewStudies.VWAP:
                    LblStudyName.Text = TNewStudies.VWAP.ToString().Replace('_', ' ');

                    tag = TNewStudies.VWAP;

                    // VWAP sets loc to 0, passes it as the first argument and skips the index-4
                    // fallback. It assigns no Catagory.
                    loc = 0;

                    SettingForVWAP(loc, 0, 0, Constants.StudyUpColor, Constants.StudyDownColor, -1, new TStudyDefinitionRecord()
                    );

                    break;

                case TNewStudies.Heikin_Ashi:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    LblStudyName.Text = TNewStudies.Heikin_Ashi.ToString().Replace('_', ' ');

                    tag = TNewStudies.Heikin_Ashi;

                    // Heikin_Ashi asks UnassignedRadioButton for loc, passes it first, and like
                    // VWAP leaves Catagory unchanged.
                    SettingForHelkinAshi(loc, 0, 0, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    break;

                case TNewStudies.Anos_Period_Data_Point:
                    loc = 0;

                    // This label is a constant string rather than the enum name, so it does not
                    // follow the underscore-to-space rule. The _PerCent case below does follow it.
                    LblStudyName.Text = "Anomalies Period Data Pt";

                    tag = TNewStudies.Anos_Period_Data_Point;

                    // Both Anos cases call SettingForAnoPeriodDataPt with the same values except
                    // the fifth argument: "pricesymbol" here and "close" in the _PerCent case.
                    // Both set loc to 0 and leave Catagory unchanged.
                    SettingForAnoPeriodDataPt("bs", 1, "Pricesymbol", 2, "pricesymbol", "/", 4, 0, loc
                        , Constants.StudyUpColor, -1, new TStudyDefinitionRecord()
                    );

                    break;

                case TNewStudies.Anos_Period_Data_Point_PerCent:
                    loc = 0;

                    LblStudyName.Text = TNewStudies.Anos_Period_Data_Point_PerCent.ToString().Replace('_', ' ');

                    tag = TNewStudies.Anos_Period_Data_Point_PerCent;

                    SettingForAnoPeriodDataPt("bs", 1, "Pricesymbol", 2, "close", "/", 4, 0, loc
                        , Constants.StudyUpColor, -1, new TStudyDefinitionRecord()
                    );

                    break;

                case TNewStudies.SuperTrend_BSLine:
                    LblStudyName.Text = TNewStudies.SuperTrend_BSLine.ToString().Replace('_', ' ');

                    tag = TNewStudies.SuperTrend_BSLine;

                    loc = 0;

                    // SuperTrend_BSLine, SuperTrend_BearLine and SuperTrend_BBLine make an
                    // identical SettingForSuperTrendBSLine call with loc at 0. Only the label and
                    // tag differ, and none assigns Catagory.
                    SettingForSuperTrendBSLine(StringResources.Strings.GetString(23898), 3, StringResources.Strings.GetString(23920), 4,
                        StringResources.Strings.GetString(23940), 1, StringResources.Strings.GetString(21206), StringResources.Strings.GetString(21222),
                        StringResources.Strings.GetString(23964), StringResources.Strings.GetString(10366), StringResources.Strings.GetString(23986),
                        StringResources.Strings.GetString(12690), StringResources.Strings.GetString(24010), StringResources.Strings.GetString(2556),
                        loc, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));

                    break;

                case TNewStudies.SuperTrend_BearLine:
                    LblStudyName.Text = TNewStudies.SuperTrend_BearLine.ToString().Replace('_', ' ');

                    tag = TNewStudies.SuperTrend_BearLine;

                    loc = 0;

                    SettingForSuperTrendBSLine(StringResources.Strings.GetString(23898), 3, StringResources.Strings.GetString(23920), 4,
                        StringResources.Strings.GetString(23940), 1, StringResources.Strings.GetString(21206), StringResources.Strings.GetString(21222),
                        StringResources.Strings.GetString(23964), StringResources.Strings.GetString(10366), StringResources.Strings.GetString(23986),
                        StringResources.Strings.GetString(12690), StringResources.Strings.GetString(24010), StringResources.Strings.GetString(2556),
                        loc, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));

                    break;

                case TNewStudies.SuperTrend_BBLine:
                    LblStudyName.Text = TNewStudies.SuperTrend_BBLine.ToString().Replace('_', ' ');

                    tag = TNewStudies.SuperTrend_BBLine;

                    loc = 0;

                    SettingForSuperTrendBSLine(StringResources.Strings.GetString(23898), 3, StringResources.Strings.GetString(23920), 4,
                        StringResources.Strings.GetString(23940), 1, StringResources.Strings.GetString(21206), StringResources.Strings.GetString(21222),
                        StringResources.Strings.GetString(23964), StringResources.Strings.GetString(10366), StringResources.Strings.GetString(23986),
                        StringResources.Strings.GetString(12690), StringResources.Strings.GetString(24010), StringResources.Strings.GetString(2556),
                        loc, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));

                    break;

                case TNewStudies.Swing:
                    tag = TNewStudies.Swing;

                    loc = 0;

                    LblStudyName.Text = TNewStudies.Swing.ToString().Replace('_', ' ');

                    // Swing, Gann_Swing, Swing_Gan, Prev_Swing_Top and Prev_Swing_Bottom all pass
                    // 3, 4, id 10372, 0, 1 and loc 0, each to its own helper. None of them assigns
                    // Catagory.
                    SettingForSwing(3, 4, StringResources.Strings.GetString(10372), 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    break;

                case TNewStudies.Gann_Swing:
                    tag = TNewStudies.Gann_Swing;

                    loc = 0;

                    LblStudyName.Text = TNewStudies.Gann_Swing.ToString().Replace('_', ' ');

                    SettingForGannSwing(3, 4, StringResources.Strings.GetString(10372), 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    break;

                case TNewStudies.Swing_Gan:
                    tag = TNewStudies.Swing_Gan;

                    loc = 0;

                    LblStudyName.Text = TNewStudies.Swing_Gan.ToString().Replace('_', ' ');

                    SettingForSwingGan(3, 4, StringResources.Strings.GetString(10372), 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    break;

                case TNewStudies.Prev_Swing_Top:
                    tag = TNewStudies.Prev_Swing_Top;

                    loc = 0;

                    LblStudyName.Text = TNewStudies.Prev_Swing_Top.ToString().Replace('_', ' ');

                    SettingForPrevSwingTop(3, 4, StringResources.Strings.GetString(10372), 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    break;

                case TNewStudies.Prev_Swing_Bottom:
                    tag = TNewStudies.Prev_Swing_Bottom;

                    loc = 0;

                    LblStudyName.Text = TNewStudies.Prev_Swing_Bottom.ToString().Replace('_', ' ');

                    SettingForPrevSwingBottom(3, 4, StringResources.Strings.GetString(10372), 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    break;

                case TNewStudies.PSar:
                    tag = TNewStudies.PSar;

                    loc = 0;

                    LblStudyName.Text = TNewStudies.PSar.ToString().Replace('_', ' ');

                    // PSar and Signal_PSar share the same eight strings and the 3, 4 integers.
                    // PSar passes 0, 1 before loc where Signal_PSar passes 2, 1.
                    SettingForPSar(StringResources.Strings.GetString(22246), 3, StringResources.Strings.GetString(22292), 4, StringResources.Strings.GetString(24222),
                        StringResources.Strings.GetString(24238), StringResources.Strings.GetString(24250), StringResources.Strings.GetString(24274), 0, 1,
                        loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    break;

                case TNewStudies.Anding_Signals:
                    LblStudyName.Text = TNewStudies.Anding_Signals.ToString().Replace('_', ' ');

                    tag = TNewStudies.Anding_Signals;

                    loc = 0;

                    // Anding_Signals and Oring_Signals pass the same twelve integers (eight zeros,
                    // then 1, 1, 2, 0) followed by loc 0.
                    SettingForAndingSignals(0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 2, 0, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1, new TStudyDefinitionRecord()
                    );

                    break;

                case TNewStudies.Oring_Signals:
                    LblStudyName.Text = TNewStudies.Oring_Signals.ToString().Replace('_', ' ');

                    tag = TNewStudies.Oring_Signals;

                    loc = 0;

                    SettingForOringSignals(0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 2, 0, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1, new TStudyDefinitionRecord()
                    );

                    break;

                case TNewStudies.Signal_CrossOver:
                    LblStudyName.Text = TNewStudies.Signal_CrossOver.ToString().Replace('_', ' ');

                    tag = TNewStudies.Signal_CrossOver;

                    loc = 0;

                    // loc is set to 0 but is not passed to the helper. Its only effect is that the
                    // index-4 fallback after the switch is skipped.
                    SettingForSignalCrossOver(1, 2, "pos", 2, 0, 0, Constants.StudyUpColor, Constants.StudyDownColor, -1
                        , new TStudyDefinitionRecord());

                    break;

                case TNewStudies.Not_Of_Signals:
                    LblStudyName.Text = TNewStudies.Not_Of_Signals.ToString().Replace('_', ' ');

                    tag = TNewStudies.Not_Of_Signals;

                    loc = 0;

                    // SettingForNotOfSignals takes 1, 0, 2, 2, 0 before loc, which is 0 here.
                    SettingForNotOfSignals(1, 0, 2, 2, 0, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1
                        , new TStudyDefinitionRecord());

                    break;

                case TNewStudies.Last_Of_Signals:
                    LblStudyName.Text = TNewStudies.Last_Of_Signals.ToString().Replace('_', ' ');

                    tag = TNewStudies.Last_Of_Signals;

                    // Last_Of_Signals asks UnassignedRadioButton for loc, while the signal cases
                    // on either side set it to 0. A -1 return therefore still leads to the index-4
                    // fallback for this study.
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    SettingForSignalLast(1, 0, 1, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1
                        , new TStudyDefinitionRecord());

                    break;

                case TNewStudies.Last_Signal_Rate:
                    // Constant label text; the enum name Last_Signal_Rate is never shown.
                    // Last_Two_Signal_Rate below does the same with its own text.
                    LblStudyName.Text = "Last Signal Reentry";

                    tag = TNewStudies.Last_Signal_Rate;

                    loc = 0;

                    // SettingForLastSignalRate receives only literals, including the multi-word
                    // text "price sig state", followed by 3, 1 and loc 0.
                    SettingForLastSignalRate("bs", 0, "pos", 1, "Pricesymbol", "close", "pos", 1, "high", "ms", "price sig state", 1,
                        3, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1, new TStudyDefinitionRecord()
                    );

                    break;

                case TNewStudies.Last_Two_Signal_Rate:
                    LblStudyName.Text = "Last Two Signal Reentry";

                    tag = TNewStudies.Last_Two_Signal_Rate;

                    loc = 0;

                    // SettingForLastTwoSignalRate takes twenty values before loc, drawn from
                    // resource ids and the integers 0, 1, 3. Id 2556 appears twice and id 12690
                    // once among them.
                    SettingForLastTwoSignalRate(StringResources.Strings.GetString(26496), 0, StringResources.Strings.GetString(22246), 1,
                        StringResources.Strings.GetString(26526), 1, StringResources.Strings.GetString(22292), 1,
                        StringResources.Strings.GetString(26388), StringResources.Strings.GetString(2556), StringResources.Strings.GetString(26402), 1,
                        StringResources.Strings.GetString(26428), StringResources.Strings.GetString(2556), StringResources.Strings.GetString(21450), 1,
                        StringResources.Strings.GetString(26556), StringResources.Strings.GetString(12690), 3, 1,
                        loc, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));

                    break;

                case TNewStudies.Highest_Rate_Bet2Sig:
                    LblStudyName.Text = TNewStudies.Highest_Rate_Bet2Sig.ToString().Replace('_', ' ');

                    tag = TNewStudies.Highest_Rate_Bet2Sig;

                    loc = 0;

                    // The highest and lowest rate cases mirror each other: "blue" and "high" here,
                    // "red" and "low" in the next case. The integers 1, 0, 1, 1, 1, 4, 1 are the
                    // same in both.
                    SettingForHighestRateBet2Sig("bs", 1, 0, "blue", 1, 1, "high", 1, 4, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1
                        , new TStudyDefinitionRecord()
                    );

                    break;

                case TNewStudies.Lowest_Rate_Bet_2Sig:
                    LblStudyName.Text = TNewStudies.Lowest_Rate_Bet_2Sig.ToString().Replace('_', ' ');

                    tag = TNewStudies.Lowest_Rate_Bet_2Sig;

                    loc = 0;

                    SettingForLowestRateBet2Sig("bs", 1, 0, "red", 1, 1, "low", 1, 4, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1
                        , new TStudyDefinitionRecord()
                    );

                    break;

                case TNewStudies.Volatility_SL:
                    LblStudyName.Text = TNewStudies.Volatility_SL.ToString().Replace('_', ' ');

                    tag = TNewStudies.Volatility_SL;

                    loc = 0;

                    // SettingForVolatilitySL takes fourteen values before loc; Volatility_SL_Pcnt
                    // below takes eighteen, adding ids 26402, 26692 and 26718 with their integers.
                    SettingForVolatilitySL(StringResources.Strings.GetString(26570), 0, 1, StringResources.Strings.GetString(26600), 0, 0,
                        StringResources.Strings.GetString(26630), 1, StringResources.Strings.GetString(26666), 1, StringResources.Strings.GetString(21154),
                        StringResources.Strings.GetString(10366), 4, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));
                    break;

                case TNewStudies.Volatility_SL_Pcnt:
                    LblStudyName.Text = TNewStudies.Volatility_SL_Pcnt.ToString().Replace('_', ' ');

                    tag = TNewStudies.Volatility_SL_Pcnt;

                    loc = 0;

                    SettingForVolatilitySLPcnt(StringResources.Strings.GetString(26570), 1, 0, StringResources.Strings.GetString(26600), 1, 1,
                        StringResources.Strings.GetString(26630), 1, StringResources.Strings.GetString(26402), 1, StringResources.Strings.GetString(26692), 3,
                        StringResources.Strings.GetString(26718), 4, StringResources.Strings.GetString(21154), StringResources.Strings.GetString(10366), 4, 1,
                        loc, Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));

                    break;

                case TNewStudies.ATR:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // ATR returns to the earlier pattern: loc from UnassignedRadioButton, the
                    // label set after the helper, and Catagory set to Price.
                    SettingForATR(3, 4, 1, "pos", loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    LblStudyName.Text = TNewStudies.ATR.ToString().Replace('_', ' ');

                    tag = TNewStudies.ATR;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.ATR_PCnt:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // ATR_PCnt passes id 22796 where ATR passes "pos", and ends with
                    // default(TStudyDefinitionRecord).
                    SettingForATRPcnt(3, 4, 1, StringResources.Strings.GetString(22796), loc,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1, default(TStudyDefinitionRecord));

                    LblStudyName.Text = TNewStudies.ATR_PCnt.ToString().Replace('_', ' ');

                    tag = TNewStudies.ATR_PCnt;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Williams_R:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // SettingForWilliamR takes its numeric defaults as text, "14" and "20", with
                    // loc between them.
                    SettingForWilliamR("14", 1, "pos", loc, "20", Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    LblStudyName.Text = TNewStudies.Williams_R.ToString().Replace('_', ' ');

                    tag = TNewStudies.Williams_R;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Negative_Volume_Index:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    LblStudyName.Text = TNewStudies.Negative_Volume_Index.ToString().Replace('_', ' ');

                    tag = TNewStudies.Negative_Volume_Index;

                    // Negative_Volume_Index passes "close" and Constants.VOLUME.
                    // Positive_Volume_Index and Relative_Volume_Index pass the same two values to
                    // SettingForPositiveVolumeIndex.
                    SettingForNegativeVolumeIndex("close", Constants.VOLUME, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Value_Traded:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    LblStudyName.Text = TNewStudies.Value_Traded.ToString().Replace('_', ' ');

                    tag = TNewStudies.Value_Traded;

                    // SettingForValTrade gets the minimal 1, loc, colours, -1 list, like the
                    // cumulative line cases.
                    SettingForValTrade(1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Positive_Volume_Index:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    SettingForPositiveVolumeIndex("close", Constants.VOLUME, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    LblStudyName.Text = TNewStudies.Positive_Volume_Index.ToString().Replace('_', ' ');

                    tag = TNewStudies.Positive_Volume_Index;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Relative_Volume_Index:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // Relative_Volume_Index is configured through SettingForPositiveVolumeIndex
                    // with the same arguments as Positive_Volume_Index, so the two differ only in
                    // label and tag.
                    SettingForPositiveVolumeIndex("close", Constants.VOLUME, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    LblStudyName.Text = TNewStudies.Relative_Volume_Index.ToString().Replace('_', ' ');

                    tag = TNewStudies.Relative_Volume_Index;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Avg_Change_Vidya_feh:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // Same helper as Average_Line_Avg_Of_Closes_Per_Bar, but with "Pricesymbol",
                    // "20" and "/" in place of "close" and empty strings.
                    SettingForAvgChandeVidya("Pricesymbol", Constants.HIGH, "20", loc, "/", Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    LblStudyName.Text = TNewStudies.Avg_Change_Vidya_feh.ToString().Replace('_', ' ');

                    tag = TNewStudies.Avg_Change_Vidya_feh;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Ichimoku_Cloud:
                    loc = 0;

                    // SettingForIchimoko takes no colour arguments. Eight resource strings are
                    // followed by loc, which is 0, and -1; id 24118 is passed twice.
                    SettingForIchimoko(StringResources.Strings.GetString(24054), StringResources.Strings.GetString(21222), StringResources.Strings.GetString(24088),
                        StringResources.Strings.GetString(24118), StringResources.Strings.GetString(24126), StringResources.Strings.GetString(24154),
                        StringResources.Strings.GetString(24162), StringResources.Strings.GetString(24118), loc, -1);

                    LblStudyName.Text = TNewStudies.Ichimoku_Cloud.ToString().Replace('_', ' ');

                    tag = TNewStudies.Ichimoku_Cloud;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Ichimoku_Tenkan_Sen:
                    LblStudyName.Text = TNewStudies.Ichimoku_Tenkan_Sen.ToString().Replace('_', ' ');

                    tag = TNewStudies.Ichimoku_Tenkan_Sen;

                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // SettingForVolumeAboveLine is called with 0 after "StudyBasic.SO" and without
                    // the trailing record argument, so an overload or an optional parameter
                    // supplies that part.
                    SettingForVolumeAboveLine("StudyBasic.SO", 0, "Pricesymbol", "/", "1.000", 0, 0, 0, loc, Constants.StudyUpColor, -1);

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.DS:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // DS and Band_DS make the same SettingForDS call, with twenty values before
                    // loc. Both file the study under Signals.
                    SettingForDS(StringResources.Strings.GetString(23044), 3, StringResources.Strings.GetString(25662), 4, StringResources.Strings.GetString(25688),
                        StringResources.Strings.GetString(10366), StringResources.Strings.GetString(25718), 1, StringResources.Strings.GetString(25346),
                        StringResources.Strings.GetString(20532), StringResources.Strings.GetString(25744), StringResources.Strings.GetString(25770),
                        StringResources.Strings.GetString(25782), 3, StringResources.Strings.GetString(25808), 4, StringResources.Strings.GetString(25834),
                        StringResources.Strings.GetString(12690), 5, 0, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    LblStudyName.Text = TNewStudies.DS.ToString().Replace('_', ' ');

                    tag = TNewStudies.DS;

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Rate_Of_Return_SIG:
                    LblStudyName.Text = TNewStudies.Rate_Of_Return_SIG.ToString().Replace('_', ' ');

                    tag = TNewStudies.Rate_Of_Return_SIG;

                    // loc is not assigned in this case, so it still holds -1 from the top.
                    // SettingForAvgOfLines receives -1, and the check after the switch then
                    // selects radio button index 4. Avg_Of_Lines further down passes the same
                    // values with loc set to 0.
                    SettingForAvgOfLines(3, 4, 2, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Signal_Stoch_Crosavg:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // Signal_Stoch_Crosavg and Signals_Stoch_CrossAvg make the same
                    // SettingForSignalStochCrosAvg call. This one takes loc from
                    // UnassignedRadioButton, and the other uses 0.
                    SettingForSignalStochCrosAvg(StringResources.Strings.GetString(21060), 1, StringResources.Strings.GetString(21086), 3,
                        StringResources.Strings.GetString(21110), 4, StringResources.Strings.GetString(25968), 0, StringResources.Strings.GetString(25988),
                        StringResources.Strings.GetString(10372), StringResources.Strings.GetString(26012), StringResources.Strings.GetString(23424),
                        StringResources.Strings.GetString(26036), StringResources.Strings.GetString(10372), StringResources.Strings.GetString(26068),
                        StringResources.Strings.GetString(2556), 2, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor,
                        StringResources.Strings.GetString(23266), StringResources.Strings.GetString(20402), -1);

                    LblStudyName.Text = TNewStudies.Signal_Stoch_Crosavg.ToString().Replace('_', ' ');

                    tag = TNewStudies.Signal_Stoch_Crosavg;

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Signal_Stoch_OBS:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // Signal_Stoch_OBS and Signal_Stoch_CrossAvg_OBOS pass the same arguments to
                    // SettingForSignalStochOBS, again differing in where loc comes from.
                    SettingForSignalStochOBS(StringResources.Strings.GetString(21060), 1, StringResources.Strings.GetString(21086), 3,
                        StringResources.Strings.GetString(21110), 4, StringResources.Strings.GetString(25968), 0, StringResources.Strings.GetString(25988),
                        StringResources.Strings.GetString(10372), StringResources.Strings.GetString(26012), StringResources.Strings.GetString(23424),
                        StringResources.Strings.GetString(26036), StringResources.Strings.GetString(10372), StringResources.Strings.GetString(26068),
                        StringResources.Strings.GetString(2556), 2, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor,
                        StringResources.Strings.GetString(23266), StringResources.Strings.GetString(20402), -1);

                    LblStudyName.Text = TNewStudies.Signal_Stoch_OBS.ToString().Replace('_', ' ');

                    tag = TNewStudies.Signal_Stoch_OBS;

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Signal_SwingRev:
                    LblStudyName.Text = TNewStudies.Signal_SwingRev.ToString().Replace('_', ' ');

                    tag = TNewStudies.Signal_SwingRev;

                    loc = 0;

                    // SettingForSignalSwingRev takes id 26192 with 0, 2, 1 before loc, which is 0.
                    SettingForSignalSwingRev(StringResources.Strings.GetString(26192), 0, 2, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.RSquared:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    // RSquared passes "cl" where the Fc_Rate_Of_Return cases pass "C", with the
                    // same 1, 2 before and 0, 1 after.
                    SettingForRSquared(1, 2, "cl", 0, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    LblStudyName.Text = TNewStudies.RSquared.ToString().Replace('_', ' ');

                    tag = TNewStudies.RSquared;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Noise_Percent_Free_Rate:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    // SettingForNoisePcntFreeRate receives "StudyBasic.SO", 1 and "start" before
                    // loc, and the text "5" after it.
                    SettingForNoisePcntFreeRate("StudyBasic.SO", 1, "start", loc, "5", Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    LblStudyName.Text = TNewStudies.Noise_Percent_Free_Rate.ToString().Replace('_', ' ');

                    tag = TNewStudies.Noise_Percent_Free_Rate;

                    Catagory = PriceCatagories.Price;

                    break;

                case TNewStudies.Signal_Rsi_Cuttngavg:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // Signal_Rsi_Cuttngavg and Signal_RsiCuttingAvg make the same call. This one
                    // asks UnassignedRadioButton for loc, and the other sets it to 0.
                    SettingForSignalRSICutngAvg(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(23364), StringResources.Strings.GetString(22796),
                        StringResources.Strings.GetString(20418), 0, StringResources.Strings.GetString(23324), StringResources.Strings.GetString(21222),
                        StringResources.Strings.GetString(25060), StringResources.Strings.GetString(2556), 2, 1, loc,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    LblStudyName.Text = TNewStudies.Signal_Rsi_Cuttngavg.ToString().Replace('_', ' ');

                    tag = TNewStudies.Signal_Rsi_Cuttngavg;

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Signal_RSI_OBS:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // Signal_RSI_OBS and Signal_Rsi_OBS differ only in letter case, which the
                    // case-sensitive parse keeps apart: "Signal RSI OBS" maps here, and "Signal
                    // Rsi OBS" maps to the other. Both make the same SettingForSignalRSIOBS call,
                    // with loc in sixth position.
                    SettingForSignalRSIOBS(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(22796), StringResources.Strings.GetString(20410),
                        StringResources.Strings.GetString(23346), loc, StringResources.Strings.GetString(23302), StringResources.Strings.GetString(24522),
                        StringResources.Strings.GetString(24564), 2, 1, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    LblStudyName.Text = TNewStudies.Signal_RSI_OBS.ToString().Replace('_', ' ');

                    tag = TNewStudies.Signal_RSI_OBS;

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Signal_SuperTrend:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    // Signal_SuperTrend and Signal_SuperTrend1 pass the same arguments. Here loc
                    // comes from UnassignedRadioButton, and in Signal_SuperTrend1 it is 0.
                    SettingForSignalSuperTrend(StringResources.Strings.GetString(23684), 3, StringResources.Strings.GetString(23706), 4,
                        StringResources.Strings.GetString(25524), 1, StringResources.Strings.GetString(25548), StringResources.Strings.GetString(21222),
                        StringResources.Strings.GetString(25574), StringResources.Strings.GetString(10366), StringResources.Strings.GetString(25060),
                        StringResources.Strings.GetString(2556), 2, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    LblStudyName.Text = TNewStudies.Signal_SuperTrend.ToString().Replace('_', ' ');

                    tag = TNewStudies.Signal_SuperTrend;

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Signal_SuperTrendBear:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    // Signal_SuperTrendBear and Signal_SuperTrend_BB pass identical arguments.
                    // Compared with Signal_SuperTrend, ids 25060 and 2556 and the 2 are replaced
                    // by 1, 1.
                    SettingForSuperTrendBearish(StringResources.Strings.GetString(23684), 3, StringResources.Strings.GetString(23706), 4,
                        StringResources.Strings.GetString(25524), 1, StringResources.Strings.GetString(25548), StringResources.Strings.GetString(21222),
                        StringResources.Strings.GetString(25574), StringResources.Strings.GetString(10366), 1, 1, loc,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    LblStudyName.Text = TNewStudies.Signal_SuperTrendBear.ToString().Replace('_', ' ');

                    tag = TNewStudies.Signal_SuperTrendBear;

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Signal_SuperTrend_BB:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);
                    SettingForSuperTrendBB(StringResources.Strings.GetString(23684), 3, StringResources.Strings.GetString(23706), 4,
                        StringResources.Strings.GetString(25524), 1, StringResources.Strings.GetString(25548), StringResources.Strings.GetString(21222),
                        StringResources.Strings.GetString(25574), StringResources.Strings.GetString(10366), 1, 1, loc,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1);
                    LblStudyName.Text = TNewStudies.Signal_SuperTrend_BB.ToString().Replace('_', ' ');

                    tag = TNewStudies.Signal_SuperTrend_BB;

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Band_DS:
                    LblStudyName.Text = TNewStudies.Band_DS.ToString().Replace('_', ' ');

                    tag = TNewStudies.Band_DS;

                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    SettingForDS(StringResources.Strings.GetString(23044), 3, StringResources.Strings.GetString(25662), 4, StringResources.Strings.GetString(25688),
                        StringResources.Strings.GetString(10366), StringResources.Strings.GetString(25718), 1, StringResources.Strings.GetString(25346),
                        StringResources.Strings.GetString(20532), StringResources.Strings.GetString(25744), StringResources.Strings.GetString(25770),
                        StringResources.Strings.GetString(25782), 3, StringResources.Strings.GetString(25808), 4, StringResources.Strings.GetString(25834),
                        StringResources.Strings.GetString(12690), 5, 0, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    // Band_DS sets the label and tag before choosing loc. DS sets them after the
                    // helper call; the call itself is the same.
                    Catagory = PriceCatagories.Signals;
                    break;

                case TNewStudies.Avg_Of_Lines:
                    LblStudyName.Text = TNewStudies.Avg_Of_Lines.ToString().Replace('_', ' ');

                    tag = TNewStudies.Avg_Of_Lines;

                    loc = 0;

                    // Same SettingForAvgOfLines values as Rate_Of_Return_SIG, but loc is
                    // explicitly 0 here, so the index-4 fallback does not apply.
                    SettingForAvgOfLines(3, 4, 2, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Signals_Stoch_CrossAvg:
                    LblStudyName.Text = TNewStudies.Signals_Stoch_CrossAvg.ToString().Replace('_', ' ');

                    tag = TNewStudies.Signals_Stoch_CrossAvg;

                    loc = 0;

                    // Same call as Signal_Stoch_Crosavg, with loc set to 0 instead of read from
                    // UnassignedRadioButton.
                    SettingForSignalStochCrosAvg(StringResources.Strings.GetString(21060), 1, StringResources.Strings.GetString(21086), 3,
                        StringResources.Strings.GetString(21110), 4, StringResources.Strings.GetString(25968), 0, StringResources.Strings.GetString(25988),
                        StringResources.Strings.GetString(10372), StringResources.Strings.GetString(26012), StringResources.Strings.GetString(23424),
                        StringResources.Strings.GetString(26036), StringResources.Strings.GetString(10372), StringResources.Strings.GetString(26068),
                        StringResources.Strings.GetString(2556), 2, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor,
                        StringResources.Strings.GetString(23266), StringResources.Strings.GetString(20402), -1);

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Signal_Stoch_CrossAvg_OBOS:
                    LblStudyName.Text = TNewStudies.Signal_Stoch_CrossAvg_OBOS.ToString().Replace('_', ' ');

                    tag = TNewStudies.Signal_Stoch_CrossAvg_OBOS;

                    loc = 0;

                    SettingForSignalStochOBS(StringResources.Strings.GetString(21060), 1, StringResources.Strings.GetString(21086), 3,
                        StringResources.Strings.GetString(21110), 4, StringResources.Strings.GetString(25968), 0, StringResources.Strings.GetString(25988),
                        StringResources.Strings.GetString(10372), StringResources.Strings.GetString(26012), StringResources.Strings.GetString(23424),
                        StringResources.Strings.GetString(26036), StringResources.Strings.GetString(10372), StringResources.Strings.GetString(26068),
                        StringResources.Strings.GetString(2556), 2, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor,
                        StringResources.Strings.GetString(23266), StringResources.Strings.GetString(20402), -1);

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Melnonex_Volume:
                    LblStudyName.Text = TNewStudies.Melnonex_Volume.ToString().Replace('_', ' ');

                    tag = TNewStudies.Melnonex_Volume;

                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    // Melnonex_Volume and Melnonex_HLV make the same call with 2, 1, loc and the
                    // two colours only.
                    SettingForMelnonexVolume(2, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor);

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Melnonex_HLV:
                    LblStudyName.Text = TNewStudies.Melnonex_HLV.ToString().Replace('_', ' ');

                    tag = TNewStudies.Melnonex_HLV;

                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    SettingForMelnonexVolume(2, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor);

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Signal_Boll_Fast:
                    LblStudyName.Text = TNewStudies.Signal_Boll_Fast.ToString().Replace('_', ' ');

                    tag = TNewStudies.Signal_Boll_Fast;

                    loc = 0;

                    // Signal_Boll_Fast and Boll pass identical arguments: the Band_Boll prefix
                    // with 2, 1 and loc 0.
                    SettingForSignalBollFast(StringResources.Strings.GetString(20852), 1, 0, StringResources.Strings.GetString(20402),
                        StringResources.Strings.GetString(20980), 2, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Boll:
                    LblStudyName.Text = TNewStudies.Boll.ToString().Replace('_', ' ');

                    tag = TNewStudies.Boll;

                    loc = 0;

                    SettingForBoll(StringResources.Strings.GetString(20852), 1, 0, StringResources.Strings.GetString(20402),
                        StringResources.Strings.GetString(20980), 2, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Island_Reversal:
                    LblStudyName.Text = TNewStudies.Island_Reversal.ToString().Replace('_', ' ');

                    tag = TNewStudies.Island_Reversal;

                    loc = 0;

                    // SettingForIslandRev takes loc first, then 2, 0. Signal_KeyRev below uses the
                    // same shape with 2, 1.
                    SettingForIslandRev(loc, 2, 0, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.SMA:
                    LblStudyName.Text = TNewStudies.SMA.ToString().Replace('_', ' ');

                    tag = TNewStudies.SMA;

                    loc = 0;

                    // SettingForSMA takes id 20378, 1, 0 and four ids, ending with 12690, before
                    // 2, 1 and loc 0.
                    SettingForSMA(StringResources.Strings.GetString(20378), 1, 0, StringResources.Strings.GetString(20532), StringResources.Strings.GetString(24798),
                        StringResources.Strings.GetString(12690), 2, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.MACDCA:
                    LblStudyName.Text = TNewStudies.MACDCA.ToString().Replace('_', ' ');

                    tag = TNewStudies.MACDCA;

                    loc = 0;

                    // MACDCA and MACDCZ share their first ten values. MACDCZ stops after id 23608,
                    // leaving out the six values from id 24996 to id 12690, and then both pass 2,
                    // 1 and loc 0.
                    SettingForMACDCA(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(24888), 0, StringResources.Strings.GetString(24914),
                        StringResources.Strings.GetString(21222), StringResources.Strings.GetString(24944), 0, StringResources.Strings.GetString(24968),
                        StringResources.Strings.GetString(23608), StringResources.Strings.GetString(24996), 0, StringResources.Strings.GetString(25026),
                        StringResources.Strings.GetString(21222), StringResources.Strings.GetString(25060), StringResources.Strings.GetString(12690), 2, 1,
                        loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.MACDCZ:
                    LblStudyName.Text = TNewStudies.MACDCZ.ToString().Replace('_', ' ');

                    tag = TNewStudies.MACDCZ;

                    loc = 0;

                    SettingForMACDCZ(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(24888), 0, StringResources.Strings.GetString(24914),
                        StringResources.Strings.GetString(21222), StringResources.Strings.GetString(24944), 0, StringResources.Strings.GetString(24968),
                        StringResources.Strings.GetString(23608), 2, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Signal_TwoAvgCO:
                    // The label text comes from TNewStudies.SMA, so it reads "SMA" while tag holds
                    // Signal_TwoAvgCO.
                    LblStudyName.Text = TNewStudies.SMA.ToString().Replace('_', ' ');

                    tag = TNewStudies.Signal_TwoAvgCO;

                    loc = 0;

                    SettingForSignalTwoAvgCO(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(25134), 0,
                        StringResources.Strings.GetString(25162), StringResources.Strings.GetString(21222), StringResources.Strings.GetString(25194),
                        StringResources.Strings.GetString(23608), StringResources.Strings.GetString(25226), StringResources.Strings.GetString(2556), 2, 1,
                        loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Signal_KeyRev:
                    LblStudyName.Text = TNewStudies.Signal_KeyRev.ToString().Replace('_', ' ');

                    tag = TNewStudies.Signal_KeyRev;

                    loc = 0;

                    SettingForSignalKeyRev(loc, 2, 1, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Signal_KeyRevMaj:
                    LblStudyName.Text = TNewStudies.Signal_KeyRevMaj.ToString().Replace('_', ' ');

                    tag = TNewStudies.Signal_KeyRevMaj;
                    loc = 0;

                    // SettingForSignalKeyRevMaj receives "Pricesymbol" and the text "10" before 2,
                    // 1 and loc 0.
                    SettingForSignalKeyRevMaj("Pricesymbol", "10", 2, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Signal_PSar:
                    LblStudyName.Text = TNewStudies.Signal_PSar.ToString().Replace('_', ' ');

                    tag = TNewStudies.Signal_PSar;

                    loc = 0;

                    SettingForSignalPSar(StringResources.Strings.GetString(22246), 3, StringResources.Strings.GetString(22292), 4, StringResources.Strings.GetString(24222),
                        StringResources.Strings.GetString(24238), StringResources.Strings.GetString(24250), StringResources.Strings.GetString(24274), 2, 1,
                        loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Signal_Rate_HighLow:
                    tag = TNewStudies.Signal_Rate_HighLow;

                    loc = 0;

                    LblStudyName.Text = TNewStudies.Signal_Rate_HighLow.ToString().Replace('_', ' ');

                    // Signal_Rate_HighLow goes through SettingforRangeHighest, not the Qty helper
                    // used by Range_of_Highest_X_Values_Qty. It receives the literals
                    // "StudyBasic.SO", "Pricesymbol", "close" and "0".
                    SettingforRangeHighest("StudyBasic.SO", 1, "Pricesymbol", "close", "0", 2, 1, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Signal_RsiCuttingAvg:
                    tag = TNewStudies.Signal_RsiCuttingAvg;

                    loc = 0;

                    LblStudyName.Text = TNewStudies.Signal_RsiCuttingAvg.ToString().Replace('_', ' ');

                    SettingForSignalRSICutngAvg(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(23364), StringResources.Strings.GetString(22796),
                        StringResources.Strings.GetString(20418), 0, StringResources.Strings.GetString(23324), StringResources.Strings.GetString(21222),
                        StringResources.Strings.GetString(25060), StringResources.Strings.GetString(2556), 2, 1, loc,
                        Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Signal_Rsi_OBS:
                    tag = TNewStudies.Signal_Rsi_OBS;

                    loc = 0;

                    LblStudyName.Text = TNewStudies.Signal_Rsi_OBS.ToString().Replace('_', ' ');

                    // Same call as Signal_RSI_OBS, except that loc is 0 here.
                    SettingForSignalRSIOBS(StringResources.Strings.GetString(20378), 1, StringResources.Strings.GetString(22796), StringResources.Strings.GetString(20410),
                        StringResources.Strings.GetString(23346), loc, StringResources.Strings.GetString(23302), StringResources.Strings.GetString(24522),
                        StringResources.Strings.GetString(24564), 2, 1, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Signal_SuperTrend1:
                    tag = TNewStudies.Signal_SuperTrend1;

                    loc = 0;

                    LblStudyName.Text = TNewStudies.Signal_SuperTrend1.ToString().Replace('_', ' ');

                    // Same call as Signal_SuperTrend, except that loc is 0 here.
                    SettingForSignalSuperTrend(StringResources.Strings.GetString(23684), 3, StringResources.Strings.GetString(23706), 4,
                        StringResources.Strings.GetString(25524), 1, StringResources.Strings.GetString(25548), StringResources.Strings.GetString(21222),
                        StringResources.Strings.GetString(25574), StringResources.Strings.GetString(10366), StringResources.Strings.GetString(25060),
                        StringResources.Strings.GetString(2556), 2, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor, -1);

                    Catagory = PriceCatagories.Signals;

                    break;

                case TNewStudies.Signal_Stoch_Cros_Avg_OBOS:
                    loc = 0;

                    // This constant label equals the text the enum name Signal_Stoch_CrossAvg_OBOS
                    // produces, "Signal Stoch CrossAvg OBOS", so the two studies show the same
                    // label. This case calls SettingForSignalStochCrosAvg, the other calls
                    // SettingForSignalStochOBS, and this one assigns no Catagory.
                    LblStudyName.Text = "Signal Stoch CrossAvg OBOS";

                    tag = TNewStudies.Signal_Stoch_Cros_Avg_OBOS;

                    SettingForSignalStochCrosAvg(StringResources.Strings.GetString(21060), 1, StringResources.Strings.GetString(21086), 3,
                        StringResources.Strings.GetString(21110), 4, StringResources.Strings.GetString(25968), 0, StringResources.Strings.GetString(25988),
                        StringResources.Strings.GetString(10372), StringResources.Strings.GetString(26012), StringResources.Strings.GetString(23424),
                        StringResources.Strings.GetString(26036), StringResources.Strings.GetString(10372), StringResources.Strings.GetString(26068),
                        StringResources.Strings.GetString(2556), 2, 1, loc, Constants.StudyUpColor, Constants.StudyDownColor,
                        StringResources.Strings.GetString(23266), StringResources.Strings.GetString(20402), -1);

                    break;

                case TNewStudies.Value_at_Price:
                    loc = UnassignedRadioButton(InputPanel.groupBoxSubGraph);

                    LblStudyName.Text = TNewStudies.Value_at_Price.ToString().Replace('_', ' ');

                    tag = TNewStudies.Value_at_Price;

                    // SettingForVolValueAt gets "close", Constants.HIGH and the price as text,
                    // "35.12", then two empty strings and 0. It takes no trailing -1 or record.
                    SettingForVolValueAt("close", Constants.HIGH, "35.12", "", "", 0, loc, Constants.StudyUpColor, Constants.StudyDownColor);

                    Catagory = PriceCatagories.Price;
                    break;
                #endregion

                // A listed study without a case here (the system studies among them) takes the
                // settings the chart's own study list gives it.
                default:
                    // loc is still -1 here and is passed by value, so it is still -1 afterwards,
                    // and the fallback below always runs for these studies. Catagory is an out
                    // argument, so the call must assign it. LblStudyName and tag are not set in
                    // this branch.
                    chartForm.SetSettingforStudies(result, loc, out Catagory);
                    break;
            }



            // StudyTag receives the enum's underlying integer, so it depends on the values
            // declared in TNewStudies. A numeric name accepted by the parse at the top, such as
            // "42", is stored as 42 even when no member has that value.
            chartForm.bcObj.StudyTag = (int)result;

            // loc is -1 here when UnassignedRadioButton returned -1, in Rate_Of_Return_SIG, which
            // never assigns it, and in the default branch. The fifth radio button, index 4, of the
            // sub-graph group is then selected. Cases that set loc to 0 skip this.
            if (loc == -1)
                SetRadioButtonByIndex(InputPanel.groupBoxSubGraph, 4);

        }
        
    }
}
