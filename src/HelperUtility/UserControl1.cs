/*
 * Drives a study-settings panel whose dropdowns Input1 to Input16 chain into each other. Picking a
 * mode such as Cross Above, Cross Below, Condition or Sweep in one box makes the chart form Frm
 * refill the dependent boxes. A "Default" or "DISABLE" pick sends the box back to index 1, and the
 * Default rule depends on the current tag of the selection form SFrm. Both forms must be passed
 * through the two-argument constructor before any handler runs, because most handlers dereference
 * them. Other handlers filter numeric keystrokes, show tooltips, check that a description goes
 * with a password, and let the user redefine a colour entry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HelperUtility.Properties;
using System.Linq;

namespace HelperUtility
{
    internal partial class UserControl1 : UserControl
    {
        /// <summary>
        /// Chart form that refills the dependent dropdowns through GetBuySellSignals and
        /// GetConditionsSignals.
        /// </summary>
        private FrmChartNew Frm;
        /// <summary>
        /// Selection form whose tag, CurrentTag and GetCodeName values decide how several handlers
        /// behave.
        /// </summary>
        private StudySelection SFrm;
        public UserControl1()
        {
            InitializeComponent();
            // Starts at width 1, the item at index 0. Only this constructor sets it, and it leaves
            // Frm and SFrm unset.
            cmbSeriesWidth.SelectedIndex = 0;
        }

        public UserControl1(FrmChartNew Frm, StudySelection SFrm)
        {
            InitializeComponent();
            this.Frm = Frm;
            this.SFrm = SFrm;
            // These colours replace the fixed teal back colour and black group-box fore colour set
            // in InitializeComponent. The three group boxes get them explicitly as well.
            this.BackColor = Constants.MODULE_BACK_COLOR;
            this.ForeColor = Constants.MODULE_FORE_COLOR;
            groupBoxSubGraph.BackColor = Constants.MODULE_BACK_COLOR;
            groupBoxSubGraph.ForeColor = Constants.MODULE_FORE_COLOR;
            groupBox3.BackColor = Constants.MODULE_BACK_COLOR;
            groupBox3.ForeColor = Constants.MODULE_FORE_COLOR;
            groupBoxLimits.BackColor = Constants.MODULE_BACK_COLOR;
            groupBoxLimits.ForeColor = Constants.MODULE_FORE_COLOR;
        }

        private void Input1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox sen = (ComboBox)sender;
            // "DISABLE" always falls back, but "Default" falls back only when CurrentTag is
            // neither "OB_T" nor "OS_T". Setting SelectedIndex raises this event again, so the
            // handler runs once more with whatever item sits at index 1.
            if (sen.Text == "DISABLE" || (sen.Text == "Default" && Convert.ToString(SFrm.CurrentTag) != "OB_T" && Convert.ToString(SFrm.CurrentTag) != "OS_T"))
            {
                if (sen.Items.Contains("DISABLE"))
                {
                    sen.SelectedIndex = 1;
                }
                return;
            }
            // Each mode refills only the paired box Input2: Cross Above passes 1 and Cross Below
            // passes 0. Condition clears the list first so the condition items replace the old
            // ones.
            if (sen.Text == "Cross Above")
            {
                Frm.GetBuySellSignals(this.Input2, 1);
                return;
            }
            if (sen.Text == "Cross Below")
            {
                Frm.GetBuySellSignals(this.Input2, 0);
                return;
            }
            if (sen.Text == "Condition")
            {
                Input2.Items.Clear();
                Frm.GetConditionsSignals(Input2);
            }
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // This handler serves textBox1 to textBox10. For the three tags below a minus sign is
            // also accepted. For example, '-' typed while tag is "FROM_MAX_N" passes, while under
            // any other tag it is swallowed. Digits, '.' and control keys such as Backspace always
            // pass.
            string tag = Convert.ToString(SFrm.tag);
            if (tag == "FROM_MAX_N" || tag == "FROM_MIN_N" || tag == "MTF_FIBO_TicksOppositeBar")
            {
                if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || (e.KeyChar == '.') || (e.KeyChar == '-')))
                {
                    // Marking the event handled stops the character from reaching the text box.
                    e.Handled = true;
                }
            }
            else
            {
                if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || (e.KeyChar == '.')))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same fallback rule as Input1, with no dependent box to refill.
        /// </summary>
        private void Input4_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox sen = (ComboBox)sender;
            if (sen.Text == "DISABLE" || (sen.Text == "Default" && Convert.ToString(SFrm.CurrentTag) != "OB_T" && Convert.ToString(SFrm.CurrentTag) != "OS_T"))
            {
                if (sen.Items.Contains("DISABLE"))
                {
                    sen.SelectedIndex = 1;
                }
                return;
            }
        }

        private void Input5_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox sen = (ComboBox)sender;
            if (sen.Text == "DISABLE" || (sen.Text == "Default" && Convert.ToString(SFrm.CurrentTag) != "OB_T" && Convert.ToString(SFrm.CurrentTag) != "OS_T"))
            {
                if (sen.Items.Contains("DISABLE"))
                {
                    sen.SelectedIndex = 1;
                }
                return;
            }
        }

        private void Input6_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox sen = (ComboBox)sender;
            if (sen.Text == "DISABLE" || (sen.Text == "Default" && Convert.ToString(SFrm.CurrentTag) != "OB_T" && Convert.ToString(SFrm.CurrentTag) != "OS_T"))
            {
                if (sen.Items.Contains("DISABLE"))
                {
                    sen.SelectedIndex = 1;
                }
                return;
            }
        }

        private void Input7_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox sen = (ComboBox)sender;
            if (sen.Text == "DISABLE" || (sen.Text == "Default" && Convert.ToString(SFrm.CurrentTag) != "OB_T" && Convert.ToString(SFrm.CurrentTag) != "OS_T"))
            {
                if (sen.Items.Contains("DISABLE"))
                {
                    sen.SelectedIndex = 1;
                }
                return;
            }
        }

        private void Input8_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox sen = (ComboBox)sender;
            if (sen.Text == "DISABLE" || (sen.Text == "Default" && Convert.ToString(SFrm.CurrentTag) != "OB_T" && Convert.ToString(SFrm.CurrentTag) != "OS_T"))
            {
                if (sen.Items.Contains("DISABLE"))
                {
                    sen.SelectedIndex = 1;
                }
                return;
            }
        }

        /// <summary>
        /// Unlike Input1 to Input8, "Default" falls back here whatever the current tag is.
        /// </summary>
        private void Input9_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox sen = (ComboBox)sender;
            if (sen.Text == "DISABLE" || sen.Text == "Default")
            {
                if (sen.Items.Contains("DISABLE"))
                {
                    sen.SelectedIndex = 1;
                }
                return;
            }
        }

        private void Input10_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox sen = (ComboBox)sender;
            // Master selector: any other mode refills all of Input1 to Input8 at once.
            if (sen.Text == "DISABLE" || sen.Text == "Default")
            {
                if (sen.Items.Contains("DISABLE"))
                {
                    sen.SelectedIndex = 1;
                }
                return;
            }

            // The number passed to GetBuySellSignals follows the mode: 1 for Cross Above, 0 for
            // Cross Below and 3 for Sweep. After each of these, GetConditionsSignals runs on the
            // same eight boxes.
            if (sen.Text == "Cross Above")
            {
                Frm.GetBuySellSignals(this.Input1, 1);
                Frm.GetBuySellSignals(this.Input2, 1);
                Frm.GetBuySellSignals(this.Input3, 1);
                Frm.GetBuySellSignals(this.Input4, 1);
                Frm.GetBuySellSignals(this.Input5, 1);
                Frm.GetBuySellSignals(this.Input6, 1);
                Frm.GetBuySellSignals(this.Input7, 1);
                Frm.GetBuySellSignals(this.Input8, 1);

                Frm.GetConditionsSignals(Input1);
                Frm.GetConditionsSignals(Input2);
                Frm.GetConditionsSignals(Input3);
                Frm.GetConditionsSignals(Input4);
                Frm.GetConditionsSignals(Input5);
                Frm.GetConditionsSignals(Input6);
                Frm.GetConditionsSignals(Input7);
                Frm.GetConditionsSignals(Input8);
            }
            else if (sen.Text == "Cross Below")
            {
                Frm.GetBuySellSignals(this.Input1, 0);
                Frm.GetBuySellSignals(this.Input2, 0);
                Frm.GetBuySellSignals(this.Input3, 0);
                Frm.GetBuySellSignals(this.Input4, 0);
                Frm.GetBuySellSignals(this.Input5, 0);
                Frm.GetBuySellSignals(this.Input6, 0);
                Frm.GetBuySellSignals(this.Input7, 0);
                Frm.GetBuySellSignals(this.Input8, 0);

                Frm.GetConditionsSignals(Input1);
                Frm.GetConditionsSignals(Input2);
                Frm.GetConditionsSignals(Input3);
                Frm.GetConditionsSignals(Input4);
                Frm.GetConditionsSignals(Input5);
                Frm.GetConditionsSignals(Input6);
                Frm.GetConditionsSignals(Input7);
                Frm.GetConditionsSignals(Input8);
            }
            else if (sen.Text == "Condition")
            {
                // Only the Condition branch clears the eight lists first, so they end up holding
                // the condition items alone.
                this.Input1.Items.Clear();
                this.Input2.Items.Clear();
                this.Input3.Items.Clear();
                this.Input4.Items.Clear();
                this.Input5.Items.Clear();
                this.Input6.Items.Clear();
                this.Input7.Items.Clear();
                this.Input8.Items.Clear();

                Frm.GetConditionsSignals(Input1);
                Frm.GetConditionsSignals(Input2);
                Frm.GetConditionsSignals(Input3);
                Frm.GetConditionsSignals(Input4);
                Frm.GetConditionsSignals(Input5);
                Frm.GetConditionsSignals(Input6);
                Frm.GetConditionsSignals(Input7);
                Frm.GetConditionsSignals(Input8);
            }
            else if (sen.Text == "Sweep")
            {
                Frm.GetBuySellSignals(this.Input1, 3);
                Frm.GetBuySellSignals(this.Input2, 3);
                Frm.GetBuySellSignals(this.Input3, 3);
                Frm.GetBuySellSignals(this.Input4, 3);
                Frm.GetBuySellSignals(this.Input5, 3);
                Frm.GetBuySellSignals(this.Input6, 3);
                Frm.GetBuySellSignals(this.Input7, 3);
                Frm.GetBuySellSignals(this.Input8, 3);

                Frm.GetConditionsSignals(Input1);
                Frm.GetConditionsSignals(Input2);
                Frm.GetConditionsSignals(Input3);
                Frm.GetConditionsSignals(Input4);
                Frm.GetConditionsSignals(Input5);
                Frm.GetConditionsSignals(Input6);
                Frm.GetConditionsSignals(Input7);
                Frm.GetConditionsSignals(Input8);
            }
            // Runs for every mode that passed the guard, including an unrecognised one. Each of
            // the eight boxes is reset to its first item, which fires their own
            // SelectedIndexChanged handlers.
            this.clearRepeatAdditonCombobox();
        }

        private void Input2_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox sen = (ComboBox)sender;
            // "Limit" makes textBox3 editable. The listed trade modes lock it and reset it to "0",
            // except under the "Focus21" tag, where it is left as it was.
            if (sen.Text == "Limit")
            {
                this.textBox3.ReadOnly = false;

            } else  if (sen.Text == "No Trading" || sen.Text == "Pullback Buy" || sen.Text == "Pullback Sell" || sen.Text == "Rev Buy" || sen.Text == "Rev Sell" || sen.Text == "Signal Opposite")
            {
                if (Convert.ToString(SFrm.CurrentTag) != "Focus21")
                {
                    this.textBox3.ReadOnly = true;
                    this.textBox3.Clear();
                    this.textBox3.Text = "0";
                }
            }

            // This fallback check runs after the textBox3 update, so a "Default" pick still locks
            // or unlocks textBox3 first.
            if (sen.Text == "DISABLE" || (sen.Text == "Default" && Convert.ToString(SFrm.CurrentTag) !="OB_T" && Convert.ToString(SFrm.CurrentTag) != "OS_T"))
            {
                if (sen.Items.Contains("DISABLE"))
                {
                    sen.SelectedIndex = 1;
                }
                return;
            }
           
        }

        private void Input3_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox sen = (ComboBox)sender;
            if (sen.Text == "DISABLE" || (sen.Text == "Default" && Convert.ToString(SFrm.CurrentTag) != "OB_T" && Convert.ToString(SFrm.CurrentTag) != "OS_T"))
            {
                if (sen.Items.Contains("DISABLE"))
                {
                    sen.SelectedIndex = 1;
                }
                return;
            }
            // Mirrors Input1, but the dependent box is Input4.
            if (sen.Text == "Cross Above")
            {
                Frm.GetBuySellSignals(this.Input4, 1);
                return;
            }
            if (sen.Text == "Cross Below")
            {
                Frm.GetBuySellSignals(this.Input4, 0);
                return;
            }
            if (sen.Text == "Condition")
            {
                Input4.Items.Clear();
                Frm.GetConditionsSignals(Input4);
            }
        }

        private void Input11_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox sen = (ComboBox)sender;
            // Refills Input1 according to the mode, then always leaves Input1 on its first item.
            // The Count check always passes once "Default" has been ensured.
            if (sen.Text == "Cross Above")
            {
                Frm.GetBuySellSignals(this.Input1, 1);
            }
            else if (sen.Text == "Cross Below")
            {
                Frm.GetBuySellSignals(this.Input1, 0);
            }
            else if (sen.Text == "Condition")
            {
                Input1.Items.Clear();
                Frm.GetConditionsSignals(Input1);
            }
            // "Default" is inserted only when absent. If it already exists lower in the list,
            // index 0 selects whichever item is first.
            if (!Input1.Items.Contains("Default"))
            {
                Input1.Items.Insert(0, "Default");
            }
            if (Input1.Items.Count > 0) Input1.SelectedIndex = 0;
        }

        private void Input12_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox sen = (ComboBox)sender;
            // Same as Input11, but for Input2.
            if (sen.Text == "Cross Above")
            {
                Frm.GetBuySellSignals(this.Input2, 1);
            }
            else if (sen.Text == "Cross Below")
            {
                Frm.GetBuySellSignals(this.Input2, 0);
            }
            else if (sen.Text == "Condition")
            {
                Input2.Items.Clear();
                Frm.GetConditionsSignals(Input2);
            }
            if (!Input2.Items.Contains("Default"))
            {
                Input2.Items.Insert(0, "Default");
            }
            if (Input2.Items.Count > 0) Input2.SelectedIndex = 0;
        }

        private void btnCodeName_Click(object sender, EventArgs e)
        {
            // Shows the password row only. Nothing here hides it again.
            txtPassword.Visible = true;
            lblpassword.Visible = true;
        }

        private void textBox_MouseHover(object sender, EventArgs e)
        {
            // Works for any sender control, so the hovered box's current text becomes its own
            // tooltip.
            Control c = (Control)sender;
            toolTip1.SetToolTip(c, c.Text);
        }
        private void btnDesc_Click(object sender, EventArgs e)
        {
            // A null code name becomes an empty description box. Any other value is copied in from
            // a second GetCodeName call.
            if (SFrm.GetCodeName() == null)
            {
                this.txtCodeName.Text = "";
            }
            else
            {
                this.txtCodeName.Text = SFrm.GetCodeName();
            }
        }
        /// <summary>
        /// For each of Input1 to Input8, puts "Default" at the top if it is missing and then
        /// selects index 0. Each assignment can trigger that box's handler, and with it the Default
        /// fallback to index 1.
        /// </summary>
        private void clearRepeatAdditonCombobox()
        {
            if (!Input1.Items.Contains("Default"))
            {
                Input1.Items.Insert(0, "Default");
            }
            Input1.SelectedIndex = 0;
            if (!Input2.Items.Contains("Default"))
            {
                Input2.Items.Insert(0, "Default");
            }
            Input2.SelectedIndex = 0;

            if (!Input3.Items.Contains("Default"))
            {
                Input3.Items.Insert(0, "Default");
            }
            Input3.SelectedIndex = 0;

            if (!Input4.Items.Contains("Default"))
            {
                Input4.Items.Insert(0, "Default");
            }
            Input4.SelectedIndex = 0;

            if (!Input5.Items.Contains("Default"))
            {
                Input5.Items.Insert(0, "Default");
            }
            Input5.SelectedIndex = 0;

            if (!Input6.Items.Contains("Default"))
            {
                Input6.Items.Insert(0, "Default");
            }
            Input6.SelectedIndex = 0;

            if (!Input7.Items.Contains("Default"))
            {
                Input7.Items.Insert(0, "Default");
            }
            Input7.SelectedIndex = 0;
            if (!Input8.Items.Contains("Default"))
            {
                Input8.Items.Insert(0, "Default");
            }
            Input8.SelectedIndex = 0;
        }

        private void txtCodeName_Leave_1(object sender, EventArgs e)
        {
            // A password without a description sends focus back to the description box. For
            // example, an empty description and a password of "abc" shows the message and
            // refocuses it.
            if (this.txtCodeName.Text.Length == 0 && this.txtPassword.Text.Length > 0)
            {
                MessageBox.Show("Please type description also along with name");
                this.txtCodeName.Focus();
                return;
            }
        }

        private void txtPassword_Leave_1(object sender, EventArgs e)
        {
            // Same check as the description box's Leave handler, so leaving either box with a
            // password but no description pulls focus back.
            if (this.txtCodeName.Text.Length == 0 && this.txtPassword.Text.Length > 0)
            {
                MessageBox.Show("Please type description also along with name");
                this.txtCodeName.Focus();
                return;
            }
        }
        private void colorPicker1_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Nothing to redefine when no entry is selected.
            if (colorPicker1.SelectedIndex == -1)
            {
                return;
            }

            Color myColor;
            int index = colorPicker1.SelectedIndex;
            // This name is reused for the replacement entry, so the entry keeps its place and
            // label while the colour changes.
            string myName = colorPicker1.SelectedText.ToString();


            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                myColor = colorDialog1.Color;

                // Remove then insert at the same index swaps in a new ColorInfo with the dialog's
                // colour, keeping every other entry's position.
                colorPicker1.Items.RemoveAt(index);
                colorPicker1.Items.Insert(index, new TestColorPicker.ColorPicker.ColorInfo(myName, myColor));
            }

            // Reselects the entry on both paths, since removing the selected item clears the
            // selection.
            colorPicker1.SelectedIndex = index;
        }
    }
}
