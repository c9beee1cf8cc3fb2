/*
 * Collects up to five numbers for one of three tool types, 'E', 'R' or 'B', and each type has its
 * own five-slot array in Constants. A caller creates the form, calls SetValues with the type so
 * the boxes are filled from the matching array, then shows the dialog. On OK, the boxes are parsed
 * into FirstPer to FivePer and written back into that same array. A blank or unparseable box
 * becomes -1, and SetValues shows any negative slot as a blank box, so -1 round-trips as "no
 * value". ReturnOP and the fields carry the outcome to the caller.
 */
using System;
using System.Windows.Forms;

namespace HelperUtility
{
    internal partial class UserDefinedValues : Form
    {
        /// <summary>
        /// Results of the last OK click, one per array slot, with -1 for a box that was empty or
        /// not a valid float. They keep their earlier values if OK runs while no recognised tool
        /// type is set.
        /// </summary>
        internal float FirstPer;
        internal float SecPer;
        internal float ThirdPer;
        internal float FourthPer;
        internal float FivePer;
        /// <summary>
        /// Scratch output for TryParse only; its value is thrown away and the text is parsed again
        /// with Convert.ToSingle, and both parses use the current culture.
        /// </summary>
        internal float TempVal;

        /// <summary>
        /// Set only by SetValues; while it is still '\0', the OK handler neither parses nor stores
        /// anything.
        /// </summary>
        private char toolType;

        /// <summary>
        /// Starts as DialogResult.None, the enum's zero value, until one of the buttons sets it.
        /// </summary>
        internal DialogResult ReturnOP = new DialogResult();

        public UserDefinedValues()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it restyles controls that
            // InitializeComponent creates.
            InitGUIComponents();
        }

        /// <summary>
        /// Reads the boxes according to toolType, then overwrites all five slots of the matching
        /// Constants array, so slots the user did not touch are still rewritten.
        /// </summary>
        private void buttonOkay_Click(object sender, EventArgs e)
        {
            try
            {
                // For 'E' and 'R', box n maps directly to slot n.
                if (toolType == 'E' || toolType == 'R')
                {
                    // Example: a blank box or "abc" gives -1, while "61.8" gives 61.8 in a culture
                    // that uses a dot as the decimal separator.
                    if (firstvalue.Text == "" || !float.TryParse(firstvalue.Text, out TempVal))
                        FirstPer = -1.0F;
                    else
                        FirstPer = Convert.ToSingle(firstvalue.Text);

                    if (secondvalue.Text == "" || !float.TryParse(secondvalue.Text, out TempVal))
                        SecPer = -1.0F;
                    else
                        SecPer = Convert.ToSingle(secondvalue.Text);

                    if (thirdvalue.Text == "" || !float.TryParse(thirdvalue.Text, out TempVal))
                        ThirdPer = -1.0F;
                    else
                        ThirdPer = Convert.ToSingle(thirdvalue.Text);

                    if (fourthValue.Text == "" || !float.TryParse(fourthValue.Text, out TempVal))
                        FourthPer = -1.0F;
                    else
                        FourthPer = Convert.ToSingle(fourthValue.Text);

                    if (fiveValue.Text == "" || !float.TryParse(fiveValue.Text, out TempVal))
                        FivePer = -1.0F;
                    else
                        FivePer = Convert.ToSingle(fiveValue.Text);
                }

                // For 'B', only the three middle slots can be edited. Slots 0 and 4 are copied
                // from FairBandArr so that the write-back below leaves them as they were, and
                // boxes one to three feed slots 1 to 3.
                if (toolType == 'B')
                {
                    FirstPer = Constants.FairBandArr[0];
                    FivePer = Constants.FairBandArr[4];

                    if (firstvalue.Text == "" || !float.TryParse(firstvalue.Text, out TempVal))
                        SecPer = -1.0F;
                    else
                        SecPer = Convert.ToSingle(firstvalue.Text);

                    if (secondvalue.Text == "" || !float.TryParse(secondvalue.Text, out TempVal))
                        ThirdPer = -1.0F;
                    else
                        ThirdPer = Convert.ToSingle(secondvalue.Text);

                    if (thirdvalue.Text == "" || !float.TryParse(thirdvalue.Text, out TempVal))
                        FourthPer = -1.0F;
                    else
                        FourthPer = Convert.ToSingle(thirdvalue.Text);
                }

                // Only one of these three write-back blocks runs, because toolType holds a single
                // value.
                if (toolType == 'E')
                {
                    Constants.PriceExtensionArr[0] = FirstPer;
                    Constants.PriceExtensionArr[1] = SecPer;
                    Constants.PriceExtensionArr[2] = ThirdPer;
                    Constants.PriceExtensionArr[3] = FourthPer;
                    Constants.PriceExtensionArr[4] = FivePer;
                }

                if (toolType == 'R')
                {
                    Constants.PriceRetracementArr[0] = FirstPer;
                    Constants.PriceRetracementArr[1] = SecPer;
                    Constants.PriceRetracementArr[2] = ThirdPer;
                    Constants.PriceRetracementArr[3] = FourthPer;
                    Constants.PriceRetracementArr[4] = FivePer;
                }

                if (toolType == 'B')
                {
                    Constants.FairBandArr[0] = FirstPer;
                    Constants.FairBandArr[1] = SecPer;
                    Constants.FairBandArr[2] = ThirdPer;
                    Constants.FairBandArr[3] = FourthPer;
                    Constants.FairBandArr[4] = FivePer;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and reported, then control falls through and the dialog
                // still closes with OK; slots written before the failure keep their new values.
                IntellectExtensions.Log(ex);
                MessageBox.Show("Entered values are incoorect");
            }
            // The dialog result ends the modal dialog and hides it (a modal form is not disposed),
            // so the same instance and its fields stay usable after the dialog returns; unlike a
            // bare Hide, it also enables the owner windows again under Mono. Callers read
            // ReturnOP.
            DialogResult = DialogResult.OK;
            ReturnOP = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancel changes no fields and no arrays, so values from an earlier OK stay as they
            // were.
            DialogResult = DialogResult.Cancel;
            ReturnOP = DialogResult.Cancel;
        }

        /// <summary>
        /// Restyles only the labels, the buttons and the form background; the text boxes keep their
        /// designer settings.
        /// </summary>
        private void InitGUIComponents()
        {
            BackColor = Constants.MODULE_BACK_COLOR;
            firstLabel.ForeColor = Constants.MODULE_FORE_COLOR;
            firstLabel.Font = Constants.FONT_TYPE;
            secondLabel.ForeColor = Constants.MODULE_FORE_COLOR;
            secondLabel.Font = Constants.FONT_TYPE;
            thirdLabel.ForeColor = Constants.MODULE_FORE_COLOR;
            thirdLabel.Font = Constants.FONT_TYPE;
            fourthLabel.ForeColor = Constants.MODULE_FORE_COLOR;
            fourthLabel.Font = Constants.FONT_TYPE;
            fiveLabel.ForeColor = Constants.MODULE_FORE_COLOR;
            fiveLabel.Font = Constants.FONT_TYPE;
            btnOkay.Font = Constants.FONT_TYPE;
            btnOkay.FlatStyle = FlatStyle.Flat;
            btnCancel.Font = Constants.FONT_TYPE;
            btnCancel.FlatStyle = FlatStyle.Flat;
        }

        /// <summary>
        /// Must be called before the dialog is shown, since it sets the type that the OK handler
        /// branches on. Any other character stores the type but leaves the boxes with their
        /// existing text. For example, PriceExtensionArr[2] = -1 leaves the third box empty.
        /// </summary>
        internal void SetValues(char ToolType)
        {
            toolType = ToolType;
            switch (ToolType)
            {
                case 'B':
                    // Box one shows slot 1, not slot 0, which matches the OK handler's mapping for
                    // 'B'.
                    if (Constants.FairBandArr[1] >= 0)
                        firstvalue.Text = Constants.FairBandArr[1] + "";
                    else
                        firstvalue.Text = "";
                    if (Constants.FairBandArr[2] >= 0)
                        secondvalue.Text = Constants.FairBandArr[2] + "";
                    else
                        secondvalue.Text = "";
                    if (Constants.FairBandArr[3] >= 0)
                        thirdvalue.Text = Constants.FairBandArr[3] + "";
                    else
                        thirdvalue.Text = "";
                    // The OK handler ignores the fourth and fifth boxes for 'B', so they are
                    // hidden.
                    fourthLabel.Visible = false;
                    fourthValue.Visible = false;
                    fiveLabel.Visible = false;
                    fiveValue.Visible = false;
                    break;
                case 'E':
                    if (Constants.PriceExtensionArr[0] >= 0)
                        firstvalue.Text = Constants.PriceExtensionArr[0] + "";
                    else
                        firstvalue.Text = "";
                    if (Constants.PriceExtensionArr[1] >= 0)
                        secondvalue.Text = Constants.PriceExtensionArr[1] + "";
                    else
                        secondvalue.Text = "";
                    if (Constants.PriceExtensionArr[2] >= 0)
                        thirdvalue.Text = Constants.PriceExtensionArr[2] + "";
                    else
                        thirdvalue.Text = "";
                    if (Constants.PriceExtensionArr[3] >= 0)
                        fourthValue.Text = Constants.PriceExtensionArr[3] + "";
                    else
                        fourthValue.Text = "";
                    if (Constants.PriceExtensionArr[4] >= 0)
                        fiveValue.Text = Constants.PriceExtensionArr[4] + "";
                    else
                        fiveValue.Text = "";
                    // Set back to visible so that a form instance previously set up for 'B' shows
                    // all five boxes again.
                    fourthLabel.Visible = true;
                    fourthValue.Visible = true;
                    fiveLabel.Visible = true;
                    fiveValue.Visible = true;
                    break;
                // Same as 'E', but it reads from PriceRetracementArr.
                case 'R':
                    if (Constants.PriceRetracementArr[0] >= 0)
                        firstvalue.Text = Constants.PriceRetracementArr[0] + "";
                    else
                        firstvalue.Text = "";
                    if (Constants.PriceRetracementArr[1] >= 0)
                        secondvalue.Text = Constants.PriceRetracementArr[1] + "";
                    else
                        secondvalue.Text = "";
                    if (Constants.PriceRetracementArr[2] >= 0)
                        thirdvalue.Text = Constants.PriceRetracementArr[2] + "";
                    else
                        thirdvalue.Text = "";
                    if (Constants.PriceRetracementArr[3] >= 0)
                        fourthValue.Text = Constants.PriceRetracementArr[3] + "";
                    else
                        fourthValue.Text = "";
                    if (Constants.PriceRetracementArr[4] >= 0)
                        fiveValue.Text = Constants.PriceRetracementArr[4] + "";
                    else
                        fiveValue.Text = "";
                    fourthLabel.Visible = true;
                    fourthValue.Visible = true;
                    fiveLabel.Visible = true;
                    fiveValue.Visible = true;
                    break;
            }
        }
    }
}
