/*
 * A tool-palette window for a chart. Each button picks a drawing tool from the single character in
 * its AccessibleDescription and passes that tool to the chart instance held by the broadcast
 * converter, which the constructor also registers this form with. When the user closes the window
 * it is only hidden, so the same instance stays attached. Mouse-down on a wired area drags the
 * window through a Win32 caption message. Choosing a category refills the study combo from
 * StudyList by ranges of study values, skipping studies the converter says to ignore.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 836, 962, 3015

namespace HelperUtility
{
    internal partial class ChartToolBox : Form
    {
        /// <summary>
        /// ReleaseCapture and SendMessage work as a pair in DragWindowOnMouseDown to make a plain
        /// click behave like a press on the title bar.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern bool ReleaseCapture();
        [DllImport("User32.dll")]
        public static extern int SendMessage(System.IntPtr hWnd, int Msg, int wParam, int lParam);
        /// <summary>
        /// WM_NCLBUTTONDOWN sent with HTCAPTION tells Windows the left button went down on the
        /// caption, so the system runs its own window-move loop.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HTCAPTION = 0x2;

        /// <summary>
        /// Set once in the constructor; every tool click and study-list refresh goes through it.
        /// </summary>
        private BroadCastConverterObj broadcastConverter;
        private System.ComponentModel.IContainer components;
        private FlowLayoutPanel toolFlowPanel;
        private Panel bodyPanel;
        private Button minimizeButton;
        private Button maximizeButton;
        private Button closeButton;
        public Button btn_Trendline;
        public Button btn_NormalLine;
        public Button btn_Support_Resistance;
        public Button btn_PriceExtension;
        public Button btn_PriceRetracement;
        public Button btn_FibonacciTimeCycle;
        public Button btn_AndrewPitchfork;
        public Button btn_Channel;
        public Button btn_GannFan;
        public Button btn_SpeedLines;
        private ComboBox studyCombo;
        private ComboBox categoryBox;
        private Label titleLabel;
        private Label statusLabel;
        public Button btn_DiffLines;
        public Button btn_FairBand;
        public Button btn_ArrowLine;
        public Button btn_Vertical_line;
        public Button btn_Circle;
        public Button btn_Rectangle;
        public Button btn_Support_Band;
        public Button btn_RiskRewLong;
        public Button btn_RiskRewShort;
        public Button btn_Resistance_Band;
        private Panel toolGroupPanel;
        private CheckBox autoHideCheckBox;
        private SplitContainer mainSplitter;

        /// <summary>
        /// Registers itself as ChartTools on the passed object, then themes only buttons that are
        /// direct children of the form, so buttons inside panels or the flow panel are not reached
        /// by the loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChartToolBox(BroadCastConverterObj BcastObj)
        {
        //This call is required by the designer.
            InitializeComponent();

            //Add any initialization after the InitializeComponent() call.
            BcastObj.ChartTools = this;
            broadcastConverter = BcastObj;
            this.ForeColor = Constants.SELECTED_ITEM_COLOR;
            for (int iTerator = 0; iTerator < this.Controls.Count; iTerator++)
            {
                // An exact type comparison, so a control derived from Button is not themed.
                if (this.Controls[iTerator].GetType() == typeof(Button))
                {
                    ApplyButtonTheme((Button)this.Controls[iTerator]);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleFormClosing(object a, FormClosingEventArgs b)
        {
            // Only a user close, including CloseForm, is cancelled and the window is hidden, so the
            // instance and its ChartTools registration stay usable. Any other close really closes it.
            if (b.CloseReason != CloseReason.UserClosing)
            {
                b.Cancel = false;
            }
            else
            {
                b.Cancel = true;
                this.Hide();
                if (Owner == null)
                {
                    return;
                }
                // After hiding, focus goes back to the owning window if there is one.
                Owner.Select();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void btn_ToolBoxTool_Click(object sender, EventArgs e)
        {
            // The cast throws if the sender is not a Button.
            Button mTmp = (Button)sender;
            // A button with no description does nothing, and the chart is not activated either.
            if (mTmp.AccessibleDescription == null || mTmp.AccessibleDescription == "")
            {
                return;
            }

            // Convert.ToChar needs a string of exactly one character, and that character's code is
            // cast to the tool enum, so each button's description holds the tool value as a single
            // char.
            TnewToolsValues mTmp2 = (TnewToolsValues)(Convert.ToChar(mTmp.AccessibleDescription));
            switch (mTmp2)
            {
                // Only the values listed here are passed to the chart; any other character skips
                // the switch, but the chart is still activated below.
                case TnewToolsValues.Trendline:
                case TnewToolsValues.Arrow_Line:
                case TnewToolsValues.Diff_Lines:
                case TnewToolsValues.Arrow_Line2:
                case TnewToolsValues.Speed_Lines:
                case TnewToolsValues.Gann_Fan:
                case TnewToolsValues.Path:
                case TnewToolsValues.Andrew_Pitchfork:
                case TnewToolsValues.Super_Bands:
                case TnewToolsValues.Channel:
                case TnewToolsValues.Fibonacci_Time_Cycle:
                case TnewToolsValues.Price_Retracement:
                case TnewToolsValues.Price_Extension:
                case TnewToolsValues.Risk_Rew_Long:
                case TnewToolsValues.Risk_Rew_Short:
                case TnewToolsValues.Resistance_Band:
                case TnewToolsValues.Support_Band:
                case TnewToolsValues.Fair_Band:
                case TnewToolsValues.Resistance_Line:
                case TnewToolsValues.Support_Line:
                case TnewToolsValues.Vertical_line:
                case TnewToolsValues.Rectangle:
                case TnewToolsValues.Circle:
                    {
                        broadcastConverter.ChartInstance.InitializingTools(Convert.ToChar(mTmp.AccessibleDescription));
                        break;
                    }
            }
            // Runs for every described button after any tool is chosen, bringing focus back to the
            // chart.
            broadcastConverter.ChartInstance.Activate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyButtonTheme(Button a)
        {
            a.BackColor = Constants.MODULE_BACK_2_COLOR;
            a.ForeColor = Constants.SELECTED_ITEM_COLOR;
        }

        /// <summary>
        /// Toggles between two fixed sizes: a form wider than tall becomes 158x194, and a tall or
        /// square one becomes 395x89; for example 395x89 goes to 158x194.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResizeForLayout(object a, EventArgs b)
        {
            if (this.Width > this.Height)
            {
                Size = new Size(158, 194);
            }
            else
            {
                Size = new Size(395, 89);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseForm(object a, EventArgs b)
        {
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DragWindowOnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Releasing mouse capture first lets the caption message start the system move
                // instead of the form keeping the mouse.
                ReleaseCapture();
                SendMessage(this.Handle, ChartToolBox.WM_NCLBUTTONDOWN, ChartToolBox.HTCAPTION, 0);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshStudyList(object a, EventArgs b)
        {
            // The list is cleared first. The category text is turned into enum-name form, with
            // spaces becoming underscores and one resource substring swapped for another, then
            // parsed as a category; an unparsable name that does not match the special resource
            // name leaves the list empty.
            studyCombo.Items.Clear(); string mTmpSTring = categoryBox.Text.ToString().Replace(' ', '_').Replace(StringResources.Strings.GetString((int)0x4C60), StringResources.Strings.GetString((int)0x4EDE)); TNewStudiesCategories mTmpCatOut; if (System.Enum.TryParse(mTmpSTring, out mTmpCatOut) == false)
            {
                // This special non-category name lists every nonzero, non-ignored study. Each
                // display name reverses the normalization by turning underscores back into spaces
                // and swapping the substrings back.
                if (mTmpSTring == StringResources.Strings.GetString((int)0x4EF0))
                {
                    foreach (TNewStudies mTmpStud in StudyList.Values)
                    {
                        if ((mTmpStud != 0) && (broadcastConverter.ToIgnoreStudy(mTmpStud) == false))
                        {
                            studyCombo.Items.Add(StudyList.Name(mTmpStud).Replace('_', ' ').Replace(StringResources.Strings.GetString((int)0x4EDE), StringResources.Strings.GetString((int)0x4C60)));
                        }
                    }
                }
                return;
            }

            // The category's numeric value serves as a base: a study fits when its value lies from
            // base to base plus 1000 inclusive, so with a base of 3000, studies 3000 through 4000
            // are listed.
            int mTmp1 = Convert.ToInt32(mTmpCatOut);
            foreach (TNewStudies mTmpStud2 in StudyList.Values)
            {
                // Value zero is skipped in both branches, along with anything the converter
                // ignores.
                if ((mTmpStud2 != 0) && (broadcastConverter.ToIgnoreStudy(mTmpStud2) == false))
                {
                    int Y = Convert.ToInt32(mTmpStud2);
                    if ((Y >= mTmp1) && (Y <= mTmp1 + 1000))
                    {
                        studyCombo.Items.Add(StudyList.Name(mTmpStud2).Replace('_', ' ').Replace(StringResources.Strings.GetString((int)0x4EDE), StringResources.Strings.GetString((int)0x4C60)));
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when a chart instance exists, CallLimitedIntraProperty is true and the
        /// category is one of the eight listed below; every other case returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsCategoryAvailable(TNewStudiesCategories stud1)
        {
            bool IntraLmtInst = false;
            if (broadcastConverter.ChartInstance != null)
            {
                if (broadcastConverter.CallLimitedIntraProperty == false)
                {
                    IntraLmtInst = false;
                }
                else
                {
                    switch (stud1)
                    {
                        case TNewStudiesCategories.Condition:
                        case TNewStudiesCategories.Numerical_Operations:
                        case TNewStudiesCategories.Statistical_Operations:
                        case TNewStudiesCategories.Price_Section:
                        case TNewStudiesCategories.Standard_Signals:
                        case TNewStudiesCategories.Misc:
                        case TNewStudiesCategories.Starategy_Analysis:
                        case TNewStudiesCategories.Strategy_Testing:
                            {
                                IntraLmtInst = true;
                                break;
                            }
                    }
                }
            }

            return IntraLmtInst;
        }
    }
}
