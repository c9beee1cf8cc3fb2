/*
 * Hosts a dockable window where a user picks a security group, enters up to three expressions,
 * checks them against the watch window's variable and operator lists, and saves or loads those
 * settings as an INI file. The constructor adds the window to the broadcast object's CT_Inst list,
 * and Load compares that count with CTDBInstances to decide whether the window may stay open.
 * Group selection goes through getdata, which records the group's security positions in P1 and
 * passes each security code on with a selective flag; resetIDV repeats this for the current group
 * with the flag off before a new group or file replaces it. A small evaluator walks a compiled RPN
 * element list on an operand stack, reads live fields of the security at exchange index cp and
 * security index er, and stores assignment results in 26 lettered slots. SelectGroup is the method
 * that sets cp and er, so it has to run before an evaluation reads market fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using HelperUtility.Properties;
using System.IO;
using Ini;
using Microsoft.Win32;


namespace HelperUtility
{
    public partial class Condition_Tracker : DockContent
    {
        #region Declaration
        /// <summary>
        /// Search state is reset to a blank type and zero positions each time the window loads.
        /// </summary>
        char SearchType = ' ';
        int SearchPos;
        int SearchExPos;
        public bool visible = false;
        /// <summary>
        /// Exchange index into laq for the security that CollectVariableOperands reads; SelectGroup
        /// sets it from the matched group's ExPos.
        /// </summary>
        int cp;
        /// <summary>
        /// Security index into laq[cp].ScripData; it stays at its default of 0 until SelectGroup
        /// assigns it.
        /// </summary>
        int er;
        frmGroupSelect Fg;
        /// <summary>
        /// Watch-expression window created once per tracker; its variable and operator lists seed
        /// combolist, and btnWatch_Click shows this same instance again rather than making a new
        /// one.
        /// </summary>
        frmWatchExpression WC;
        BroadCastConverterObj amb;
        /// <summary>
        /// Exchange data array taken from the broadcast object; getdata and SelectGroup search its
        /// GroupWiseMS groups, and the evaluator reads ScripData and ExchSummary from it.
        /// </summary>
        ExchDataForIQS[] laq;
        IBcastCompleteRec kiP;
        private List<RpnParser.RpnElement> _compiled;
        /// <summary>
        /// Current group's name, code and type; btnRun1_Click saves them, btnOpen_Click restores
        /// them, and resetIDV acts only when name and code are both non-null.
        /// </summary>
        private string GroupName;
        private string GroupCode;
        private string Type;
        /// <summary>
        /// Static, so it counts constructed trackers across all instances; each constructor adds
        /// one.
        /// </summary>
        static int sqr = 0;
        /// <summary>
        /// Subscription window that FormClosed shows when the broadcast object allows no trackers;
        /// Load also sets its featureCode before closing.
        /// </summary>
        private Subscription l;
        /// <summary>
        /// Lower-cased variable names plus operator strings from the watch window, used to count
        /// known tokens when an expression is checked.
        /// </summary>
        private List<string> combolist = new List<string>();
        /// <summary>
        /// Security positions collected by getdata for the group being loaded; btnBrowse_Click
        /// clears it before a new selection.
        /// </summary>
        private List<int> P1 = new List<int>();
        char exch;
        /// <summary>
        /// True while panel1 is shown; btnMinMax1_Click flips it.
        /// </summary>
        bool minmax = true;
        private FrmTaskbarNotifier objTaskbarN6 = new FrmTaskbarNotifier();
        String sIDVal = "";
        static MessageBeepPInvoke Beeper = MessageBeepPInvoke.theMessageBeepPInvoke;
        /// <summary>
        /// One slot per letter a to z for assignment results; EvaluateAssignment maps a name's
        /// first letter to an index, so 'b' uses slot 1.
        /// </summary>
        private double[] cVariable = new double[26];
        private char[] ctlval = new char[0];
        #endregion Declaration

        #region Methods

        #region Constructor
        /// <summary>
        /// Builds the window for one broadcast object and links it in: the object's
        /// Condition_Instance points here, the window joins CT_Inst, and a BMDataOut handler is
        /// attached.
        /// </summary>
        public Condition_Tracker(BroadCastConverterObj Bdcast)
        {
            // Controls must exist before dttblini adds columns and before the styling below
            // touches them.
            InitializeComponent();
            sqr++;
            WC = new frmWatchExpression(this);
            amb = Bdcast;
            laq = Bdcast.ExchData;
            // Group picker built once and reused by btnBrowse_Click, which reads its choice from
            // frmGroupSelect's static fields.
            Fg = new frmGroupSelect(Bdcast);
            // Sets the broadcast object's Condition_Instance to this window, replacing any earlier
            // tracker held there.
            amb.Condition_Instance = this;
            // Adds the ten grid columns; SetColumnWidth, ClearMessage and the sort handler rely on
            // their order.
            dttblini();
            // Joining CT_Inst here, before Load runs, means the count that Load checks already
            // includes this window.
            amb.CT_Inst.Add(this);
            l = new Subscription(Bdcast);
            amb.BMDataOut += new BMDataOutDelegate(amb_BMDataOut);
            // Variable names are lower-cased but operators are kept as typed, so later Contains
            // checks match exactly against these forms.
            foreach (string sitem in WC.listBoxVariable.Items)
            {
                combolist.Add(sitem.ToLower());
            }
            foreach (string sitem2 in WC.lbOperators.Items)
            {
                combolist.Add(sitem2);
            }
            // Grid and button colours and fonts come from shared constants so the window matches
            // the rest of the module.
            ASGTickQuery.AlternatingRowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_COLOR;
            ASGTickQuery.RowsDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            ASGTickQuery.RowsDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            ASGTickQuery.Font = Constants.FONT_TYPE;
            ASGTickQuery.ColumnHeadersDefaultCellStyle.Font = Constants.FONT_TYPE_HEADER;
            ASGTickQuery.ColumnHeadersDefaultCellStyle.BackColor = Constants.MODULE_BACK_2_COLOR;
            ASGTickQuery.ColumnHeadersDefaultCellStyle.ForeColor = Constants.MODULE_FORE_COLOR;
            ASGTickQuery.DefaultCellStyle.SelectionForeColor = Constants.SELECTED_ITEM_COLOR;
            ASGTickQuery.DefaultCellStyle.SelectionBackColor = Constants.SELECTED_ITEM_BACKCOLOR;
            ASGTickQuery.BackgroundColor = Constants.MODULE_BACK_COLOR;
            ASGTickQuery.ReadOnly = true;
            ASGTickQuery.AllowUserToResizeRows = false;
            ASGTickQuery.MultiSelect = false;
            panel1.BackColor = Constants.MODULE_BACK_COLOR;
            panel1.ForeColor = Constants.MODULE_FORE_COLOR;
            btnRun1.BackColor = Constants.MODULE_BACK_COLOR;
            btnRun1.ForeColor = Constants.MODULE_FORE_COLOR;
            btnClear.BackColor = Constants.MODULE_BACK_COLOR;
            btnClear.ForeColor = Constants.MODULE_FORE_COLOR;
            btnOpen.BackColor = Constants.MODULE_BACK_COLOR;
            btnOpen.ForeColor = Constants.MODULE_FORE_COLOR;
            btnBrowse.BackColor = Constants.MODULE_BACK_COLOR;
            btnBrowse.ForeColor = Constants.MODULE_FORE_COLOR;
            btnAddCondition.BackColor = Constants.MODULE_BACK_COLOR;
            btnAddCondition.ForeColor = Constants.MODULE_FORE_COLOR;
            btnAddExpr1.BackColor = Constants.MODULE_BACK_COLOR;
            btnAddExpr1.ForeColor = Constants.MODULE_FORE_COLOR;
            btnRun2.BackColor = Constants.MODULE_BACK_COLOR;
            btnRun2.ForeColor = Constants.MODULE_FORE_COLOR;
            btnWatch.BackColor = Constants.MODULE_BACK_COLOR;
            btnWatch.ForeColor = Constants.MODULE_FORE_COLOR;

            // Alert popup used by poping, with its text placed inside the content rectangle set
            // below.
            objTaskbarN6.SetBackgroundBitmap((Image)Resources.Yellow_alert_box, System.Drawing.Color.Black);
            objTaskbarN6.ContentRectangle = new System.Drawing.Rectangle(15, 12, 400, 36);
            objTaskbarN6.NormalContentColor = Color.Black;
        }
        #endregion Constructor

        #region Functions
        #region clear Message
        /// <summary>
        /// Resets the grid to a placeholder first row of empty, zero and resource-text values, then
        /// applies column widths from a resource string; any failure is logged rather than thrown.
        /// </summary>
        private void ClearMessage()
        {
            try
            {
                ASGTickQuery.RowCount = 2;
                ASGTickQuery.Rows.Clear();
                ASGTickQuery[0, 0].Value = "";
                ASGTickQuery[1, 0].Value = 0;
                ASGTickQuery[2, 0].Value = StringResources.Strings.GetString(47306);
                ASGTickQuery[3, 0].Value = "";
                ASGTickQuery[4, 0].Value = 0.0;
                ASGTickQuery[5, 0].Value = 0.0;
                ASGTickQuery[6, 0].Value = 0;
                ASGTickQuery[7, 0].Value = StringResources.Strings.GetString(6898);
                ASGTickQuery[8, 0].Value = "";
                ASGTickQuery[9, 0].Value = "";
                // The width string takes effect only if it holds ten pipe-separated numbers, as
                // SetColumnWidth requires.
                string Str1 = StringResources.Strings.GetString(47326);
                SetColumnWidth(Str1);
            }
            catch (Exception ex)
            {
                IntellectExtensions.Log(ex);
            }
        }
        /// <summary>
        /// The docking library stores this string to restore layouts; it joins the type name, a
        /// resource separator and the current title, and the title changes whenever a group is
        /// chosen.
        /// </summary>
        protected override string GetPersistString()
        {
            return this.GetType() + StringResources.Strings.GetString(9092) + this.Text;
        }
        /// <summary>
        /// Applies widths from a pipe-separated string, one per column in order, so ten values such
        /// as 100|80|120|... set columns 0 to 9. Any count other than ten leaves the widths as they
        /// are, and an empty string does nothing.
        /// </summary>
        public void SetColumnWidth(string Str1)
        {
            try
            {
                List<string> WidthList = new List<string>();
                if (Str1 != "")
                {
                    string[] Coln = Str1.Split('|');
                    WidthList.AddRange(Coln);
                    if (WidthList.Count == 10)
                    {
                        // The loop runs over the grid's columns, so more than ten columns would
                        // index past the list; that error is caught and logged.
                        for (int i = 0; i < ASGTickQuery.ColumnCount; i++)
                        {
                            ASGTickQuery.Columns[i].Width = Convert.ToInt32(WidthList[i]);
                            // A width of five or less also hides the column, so a small entry such
                            // as 5 acts as a hide flag.
                            if (ASGTickQuery.Columns[i].Width <= 5)
                                ASGTickQuery.Columns[i].Visible = false;
                        }
                        WidthList.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                IntellectExtensions.Log(ex);
            }
        }

        /// <summary>
        /// Creates the ten text columns in a fixed order with headers from resource strings. Their
        /// positions are the indices that SortCompare, ClearMessage and SetColumnWidth use.
        /// </summary>
        public void dttblini()
        {
            try
            {
                DataGridViewTextBoxColumn Name = new DataGridViewTextBoxColumn();
                Name.HeaderText = StringResources.Strings.GetString(40598);
                DataGridViewTextBoxColumn Time = new DataGridViewTextBoxColumn();
                Time.HeaderText = StringResources.Strings.GetString(47388);
                DataGridViewTextBoxColumn Description = new DataGridViewTextBoxColumn();
                Description.HeaderText = StringResources.Strings.GetString(38808);
                DataGridViewTextBoxColumn MessageTag = new DataGridViewTextBoxColumn();
                MessageTag.HeaderText = StringResources.Strings.GetString(47400);
                DataGridViewTextBoxColumn Test = new DataGridViewTextBoxColumn();
                Test.HeaderText = StringResources.Strings.GetString(47412);
                DataGridViewTextBoxColumn Q = new DataGridViewTextBoxColumn();
                Q.HeaderText = StringResources.Strings.GetString(47424);
                DataGridViewTextBoxColumn l2 = new DataGridViewTextBoxColumn();
                l2.HeaderText = StringResources.Strings.GetString(38820);
                DataGridViewTextBoxColumn p2 = new DataGridViewTextBoxColumn();
                p2.HeaderText = StringResources.Strings.GetString(47436);
                DataGridViewTextBoxColumn ex = new DataGridViewTextBoxColumn();
                ex.HeaderText = StringResources.Strings.GetString(47458);
                DataGridViewTextBoxColumn BE = new DataGridViewTextBoxColumn();
                BE.HeaderText = StringResources.Strings.GetString(47484);
                // Added in one call; any exception here is swallowed without logging, which would
                // leave the grid with no columns.
                ASGTickQuery.Columns.AddRange(new DataGridViewColumn[] { Name, Time, Description, MessageTag, Test, Q, l2, p2, ex, BE });
            }
            catch
            {
            }
        }
        #region Arrow
        /// <summary>
        /// Removes all result rows but keeps the columns and their widths.
        /// </summary>
        private void btnClear_Click(object o, EventArgs e)
        {
                ASGTickQuery.Rows.Clear();
        }
        #endregion Arrow
        /// <summary>
        /// Shows the alert popup with the text held in sIDVal.
        /// </summary>
        internal void poping()
        {
            objTaskbarN6.Show("", sIDVal, 1000, 5000, 1000, "");
        }
        private void Condition_Tracker_Load(object sender, EventArgs e)
        {
            // Closes when the broadcast object allows no trackers, or when this window pushes the
            // count over the limit. Example: with CTDBInstances 2, a third window makes
            // CT_Inst.Count 3, and 3 > 2 closes it.
            if (amb.CTDBInstances == 0 || amb.CT_Inst.Count > amb.CTDBInstances)
            {
                l.featureCode = 4;
                // Close is queued with BeginInvoke so it runs after Load returns, not inside the
                // load sequence.
                BeginInvoke((MethodInvoker)Close);
                return;
            }
            // A window that stays open starts with a blank search type and both search positions
            // at zero.
            SearchType = ' ';
            SearchPos = 0;
            SearchExPos = 0;
        }
        /// <summary>
        /// Escape closes the window. Every key, Escape included, returns false, so no key is marked
        /// as handled here and normal processing continues.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
            }
            return false;
        }
        #endregion Arrow
        #region collect Random Action
        /// <summary>
        /// Runs a compiled RPN list on an operand stack: each element normally yields one operand
        /// that is pushed at the end of the loop, operators and functions pop their inputs first,
        /// and conditional elements move the program counter. A well-formed list leaves exactly one
        /// operand, which is returned; a stack underflow or a leftover value throws through Throw.
        /// </summary>
        private RpnParser.RpnOperand Evaluate(List<RpnParser.RpnElement> compiled)
        {
            Stack<RpnParser.RpnOperand> opStack = new Stack<RpnParser.RpnOperand>();
            RpnParser.RpnOperand operand = null;
            // pc is also changed inside the loop by conditional jumps, so this is not a simple
            // walk from start to end.
            for (int pc = 0; pc < compiled.Count; pc++)
            {
                RpnParser.RpnElement elem = compiled[pc];
                switch (elem.ElementType)
                {
                    case RpnParser.ElementType.Constant:
                    case RpnParser.ElementType.String:
                        // Put these on the operand stack
                        operand = new RpnParser.RpnOperand((RpnParser.RpnToken)elem);
                        break;
                    case RpnParser.ElementType.Variable:
                        break;
                    case RpnParser.ElementType.Identifier:
                        // Identifiers resolve to live values of the security at
                        // laq[cp].ScripData[er].
                        operand = CollectVariableOperands((RpnParser.RpnToken)elem);
                        break;
                    case RpnParser.ElementType.Function:
                        RpnParser.RpnFunction func = (RpnParser.RpnFunction)elem;
                        // A function needs at least ArgCount operands already on the stack,
                        // otherwise Throw raises an error.
                        if (opStack.Count >= func.ArgCount)
                        {
                            RpnParser.RpnOperand[] args = new RpnParser.RpnOperand[func.ArgCount];
                            // Popping fills args from the end so they return in source order: for
                            // max(a, b) the stack holds a then b, so b goes to args[1] and a to
                            // args[0].
                            for (int arg = func.ArgCount - 1; arg >= 0; arg--)
                            {
                                args[arg] = opStack.Pop();
                            }
                            operand = CallFunction(func, args);
                        }
                        else
                        {
                            Throw(StringResources.Strings.GetString(47542), elem.StrValue);
                        }
                        break;
                    case RpnParser.ElementType.AutoVariable:
                    case RpnParser.ElementType.Intermediate:
                    case RpnParser.ElementType.CondRef:
                    case RpnParser.ElementType.Delimiter:
                        break;
                    case RpnParser.ElementType.Operator:
                        RpnParser.RpnOperator theOp = (RpnParser.RpnOperator)elem;
                        RpnParser.RpnOperand right = null;
                        RpnParser.RpnOperand left = null;
                        // A monadic operator takes one operand and gets 0.0 as its left side, so
                        // unary minus on 5 is evaluated as 0 - 5 = -5; logical negation ignores
                        // the left value.
                        if (theOp.IsMonadic && opStack.Count >= 1)
                        {
                            left = new RpnParser.RpnOperand(0.0);
                            right = opStack.Pop();
                        }
                        else if (opStack.Count >= 2)
                        {
                            right = opStack.Pop();
                            left = opStack.Pop();
                        }
                        // left stays null only when the stack held too few operands.
                        if (left == null)
                        {
                            Throw(StringResources.Strings.GetString(47522), elem.StrValue);
                        }
                        else
                        {
                            operand = EvaluateOperator(theOp, left, right);
                        }
                        break;
                    case RpnParser.ElementType.ConditionalStart:
                    case RpnParser.ElementType.ConditionalEnd:
                        theOp = (RpnParser.RpnOperator)elem;
                        // Pop the left operand off the stack
                        if (opStack.Count < 1)
                            Throw(StringResources.Strings.GetString(47522), elem.StrValue);
                        else if (theOp.OpType == RpnParser.OperatorType.CondTrue)
                        {
                            // CondTrue consumes the condition value from the stack.
                            left = opStack.Pop();
                            // Only an exact 0.0 counts as false; any other value, 0.5 included,
                            // continues with the next element.
                            if (left.NumValue == 0.0)
                            {
                                // Condition fails: branch
                                pc = theOp.CondGoto - 1;
                            }
                        }
                        else
                        {
                            // CondEnd : just branch
                            pc = theOp.CondGoto - 1;
                        }
                        // continue skips the push at the loop end, so jump elements leave nothing
                        // on the stack. The target is stored as CondGoto - 1 because the for loop
                        // adds one: a target of 7 sets pc to 6, which becomes 7.
                        continue;
                    case RpnParser.ElementType.Assignment:
                        // Assignment needs the target below the value on the stack, so at least
                        // two operands must be present.
                        if (opStack.Count > 1)
                        {
                            right = opStack.Pop();
                            left = opStack.Pop();
                            operand = EvaluateAssignment((RpnParser.RpnOperator)elem, left, right);
                        }
                        else
                        {
                            Throw(StringResources.Strings.GetString(47562), elem.StrValue);
                        }
                        break;
                }   // End switch
                // Every element that reaches here pushes operand, the value set by its case.
                opStack.Push(operand);
            }
            // More than one value left, or none, means the expression did not reduce to a single
            // result.
            if (opStack.Count != 1)
            {
                Throw(StringResources.Strings.GetString(47586), "");
            }
            return opStack.Pop();
        }
        /// <summary>
        /// Always throws an ApplicationException whose message formats the error text and token
        /// into a resource pattern, so code after a call to it is not reached.
        /// </summary>
        private void Throw(string errCode, string token)
        {
            throw new ApplicationException(string.Format(StringResources.Strings.GetString(47602), errCode, token));
        }

        /// <summary>
        /// Maps an identifier to a live market value of the security at laq[cp].ScripData[er]. A
        /// qualified token is first joined as qualifier, resource separator and name, and that full
        /// name is compared against a fixed list of resource strings in order, with the first match
        /// winning. Each value is converted with ToString and passed to the string form of the
        /// RpnOperand constructor.
        /// </summary>
        private RpnParser.RpnOperand CollectVariableOperands(RpnParser.RpnToken token)
        {
            string varName = token.StrValue;
            if (token.IsQualified)
            {
                varName = token.Qualifier + StringResources.Strings.GetString(2440) + varName;
            }
            RpnParser.RpnOperand ret = null;
            if (varName == StringResources.Strings.GetString(47692))
                ret = new RpnParser.RpnOperand(laq[cp].ScripData[er].Today.Close.ToString());
            else if (varName == StringResources.Strings.GetString(47706))
                ret = new RpnParser.RpnOperand(laq[cp].ScripData[er].PrevDayClose.ToString());
            else if (varName == StringResources.Strings.GetString(47722))
                ret = new RpnParser.RpnOperand(laq[cp].ScripData[er].Today.Open.ToString());
            else if (varName == StringResources.Strings.GetString(47734))
                ret = new RpnParser.RpnOperand(laq[cp].ScripData[er].Today.High.ToString());
            else if (varName == StringResources.Strings.GetString(47746))
                ret = new RpnParser.RpnOperand(laq[cp].ScripData[er].Today.Low.ToString());
            else if (varName == StringResources.Strings.GetString(47756))
                ret = new RpnParser.RpnOperand(laq[cp].ScripData[er].LastTickQty.ToString());
            else if (varName == StringResources.Strings.GetString(47766))
                ret = new RpnParser.RpnOperand(laq[cp].ScripData[er].PrevCumQty.ToString());
            else if (varName == StringResources.Strings.GetString(47778))
                ret = new RpnParser.RpnOperand(laq[cp].ScripData[er].Today.Qty.ToString());
            else if (varName == StringResources.Strings.GetString(47798))
                ret = new RpnParser.RpnOperand(laq[cp].ScripData[er].TotalBuyQty.ToString());
            else if (varName == StringResources.Strings.GetString(47814))
                ret = new RpnParser.RpnOperand(laq[cp].ScripData[er].TotalSellQty.ToString());
            else if (varName == StringResources.Strings.GetString(47834))
                ret = new RpnParser.RpnOperand(laq[cp].ScripData[er].MBPArray[0].BidRate.ToString());
            else if (varName == StringResources.Strings.GetString(47852))
                ret = new RpnParser.RpnOperand(laq[cp].ScripData[er].MBPArray[0].OfferRate.ToString());
            else if (varName == StringResources.Strings.GetString(47874))
            {
                // This case reads the exchange summary rather than the security and adds its three
                // counts, for example 120 + 80 + 10 = 210.
                double Total = laq[cp].ExchSummary.AdvVal + laq[cp].ExchSummary.DecVal + laq[cp].ExchSummary.SameVal;
                ret = new RpnParser.RpnOperand(Total.ToString());
            }
            else if (varName == StringResources.Strings.GetString(47900))
                ret = new RpnParser.RpnOperand(laq[cp].ScripData[er].Today.Trades.ToString());
            else if (varName == StringResources.Strings.GetString(47916))
                ret = new RpnParser.RpnOperand(laq[cp].ScripData[er].OpenInterest.ToString());
            else if (varName == StringResources.Strings.GetString(47938))
                ret = new RpnParser.RpnOperand(laq[cp].ScripData[er].PercentChange.ToString());
            else if (varName == StringResources.Strings.GetString(47968))
                ret = new RpnParser.RpnOperand(laq[cp].ScripData[er].Code.ToString());
            else if (varName == StringResources.Strings.GetString(47986))
                ret = new RpnParser.RpnOperand(laq[cp].ScripData[er].PrevdayOpen.ToString());
            else if (varName == StringResources.Strings.GetString(48000))
                ret = new RpnParser.RpnOperand(laq[cp].ScripData[er].PrevdayHigh.ToString());
            else if (varName == StringResources.Strings.GetString(48014))
                ret = new RpnParser.RpnOperand(laq[cp].ScripData[er].PrevdayLow.ToString());
            else if (varName == StringResources.Strings.GetString(48026))
                ret = new RpnParser.RpnOperand(laq[cp].ScripData[er].YearlyHigh.ToString());
            else if (varName == StringResources.Strings.GetString(48050))
                ret = new RpnParser.RpnOperand(laq[cp].ScripData[er].YearlyLow.ToString());
            else if (varName == StringResources.Strings.GetString(48072))
                ret = new RpnParser.RpnOperand(laq[cp].ScripData[er].MinimumLotQuantity.ToString());
            else if (varName == StringResources.Strings.GetString(48084))
                ret = new RpnParser.RpnOperand(laq[cp].ScripData[er].StrikePrice.ToString());
            // The resolved name is stored on the operand so EvaluateAssignment can find its letter
            // slot later.
            ret.FieldName = varName;
            return ret;
        }
        /// <summary>
        /// Applies plain or compound assignment to the slot chosen by the first letter of the left
        /// operand's FieldName, lower-cased, so 'C' or 'c' maps to slot 2. Compound forms combine
        /// the slot's current value with the right value; the result is stored back and also
        /// returned as the expression's value.
        /// </summary>
        private RpnParser.RpnOperand EvaluateAssignment(RpnParser.RpnOperator op, RpnParser.RpnOperand left, RpnParser.RpnOperand right)
        {
            // A first character outside a to z gives an index outside 0 to 25, and the array
            // access throws.
            int varNr = left.FieldName.ToLower()[0] - 'a';
            double newValue = right.NumValue;
            double value = cVariable[varNr];
            switch (op.OpType)
            {
                case RpnParser.OperatorType.Assign:
                    break;
                case RpnParser.OperatorType.AssignMultiply:
                    newValue = value * newValue;
                    break;
                case RpnParser.OperatorType.AssignAdd:
                    newValue = value + newValue;
                    break;
                case RpnParser.OperatorType.AssignSubtract:
                    newValue = value - newValue;
                    break;
                case RpnParser.OperatorType.AssignDivide:
                    newValue = value / newValue;
                    break;
                case RpnParser.OperatorType.AssignIntegerDivide:
                    // The divisor is cast to int first but the division stays in double: value 7
                    // with right 2.9 gives 7 / 2 = 3.5.
                    newValue = value / (int)newValue;
                    break;
                case RpnParser.OperatorType.AssignRemainder:
                    // Double remainder keeps the sign of the dividend: -7 % 3 is -1.
                    newValue = value % newValue;
                    break;
                // Any other operator type behaves like a plain assignment, storing the right value
                // unchanged.
                default:
                    break;
            }
            cVariable[varNr] = newValue;
            return new RpnParser.RpnOperand(newValue);
        }
        /// <summary>
        /// Sends the operator to the evaluator for its group; an operator in any other group throws
        /// with the operator's text.
        /// </summary>
        private RpnParser.RpnOperand EvaluateOperator(RpnParser.RpnOperator op, RpnParser.RpnOperand left, RpnParser.RpnOperand right)
        {
            RpnParser.RpnOperand ret = null;
            switch (op.OpGroup)
            {
                case RpnParser.OperatorGroup.Arithmetic:
                    ret = EvaluateArithmetic(op, left, right);
                    break;
                case RpnParser.OperatorGroup.Relational:
                    ret = EvaluateRelational(op, left, right);
                    break;
                case RpnParser.OperatorGroup.Bitwise:
                    ret = EvaluateBitwise(op, left, right);
                    break;
                case RpnParser.OperatorGroup.Logical:
                    ret = EvaluateLogical(op, left, right);
                    break;
                default:
                    throw new ApplicationException(StringResources.Strings.GetString(48110) + op.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Computes an arithmetic result in double precision. If either NumValue is NaN, only plus
        /// is allowed, and it joins the two StrValue texts into a string operand; any other
        /// operator on NaN throws.
        /// </summary>
        private RpnParser.RpnOperand EvaluateArithmetic(RpnParser.RpnOperator op, RpnParser.RpnOperand left, RpnParser.RpnOperand right)
        {
            bool isNaN = false;
            string rs = "";
            double r = 0.0;
            // rhs and lhs serve only the NaN test; the switch below reads left and right directly.
            double rhs = left.NumValue;
            double lhs = right.NumValue;
            if (double.IsNaN(rhs) || double.IsNaN(lhs))
            {
                // Only the "+" sign is allowed on NaN operands
                if (op.OpType == RpnParser.OperatorType.Plus)
                {
                    isNaN = true;
                }
                else
                {
                    throw new ApplicationException(StringResources.Strings.GetString(48150) + op.StrValue);
                }
            }
            switch (op.OpType)
            {
                case RpnParser.OperatorType.IntegerDivide:
                case RpnParser.OperatorType.Divide:
                    // Division by zero follows double rules and gives infinity or NaN rather than
                    // an exception.
                    r = left.NumValue / right.NumValue;
                    if (op.OpType == RpnParser.OperatorType.IntegerDivide)
                    {
                        // Truncate rounds toward zero: 7 / 2 = 3.5 becomes 3, and -7 / 2 = -3.5
                        // becomes -3.
                        r = Math.Truncate(r);
                    }
                    break;
                case RpnParser.OperatorType.Minus:
                    r = left.NumValue - right.NumValue;
                    break;
                case RpnParser.OperatorType.Plus:
                    if (isNaN)
                    {
                        // Joining keeps left before right, so 'AB' + 'C' gives 'ABC'.
                        rs = left.StrValue + right.StrValue;
                    }
                    else
                    {
                        r = left.NumValue + right.NumValue;
                    }
                    break;
                case RpnParser.OperatorType.Remainder:
                    r = left.NumValue % right.NumValue;
                    break;
                case RpnParser.OperatorType.Times:
                    r = left.NumValue * right.NumValue;
                    break;
                case RpnParser.OperatorType.Exponent:
                    // Math.Pow, so 2 raised to 10 gives 1024.
                    r = Math.Pow(left.NumValue, right.NumValue);
                    break;
            }   // end switch
            // Operator types not in the switch leave r at 0.0 and return zero without error.
            RpnParser.RpnOperand ret;
            // The result type follows the NaN case: text for concatenation, a number otherwise.
            if (isNaN)
            {
                ret = new RpnParser.RpnOperand(rs);
            }
            else
            {
                ret = new RpnParser.RpnOperand(r);
            }
            return ret;
        }
        /// <summary>
        /// Compares two numbers by matching the operator text against resource strings in order and
        /// returns 1.0 for true and 0.0 for false. Text that matches none of them leaves r false,
        /// so the result is 0.0.
        /// </summary>
        private RpnParser.RpnOperand EvaluateRelational(RpnParser.RpnOperator op, RpnParser.RpnOperand left, RpnParser.RpnOperand right)
        {
            double ret;
            bool r = false;
            string opValue = op.StrValue;
            if (opValue == StringResources.Strings.GetString(19524))
            {
                r = left.NumValue > right.NumValue;
            }
            else if (opValue == StringResources.Strings.GetString(19428))
            {
                r = left.NumValue >= right.NumValue;
            }
            else if (opValue == StringResources.Strings.GetString(19518))
            {
                r = left.NumValue < right.NumValue;
            }
            else if (opValue == StringResources.Strings.GetString(19410))
            {
                r = left.NumValue <= right.NumValue;
            }
            else if (opValue == StringResources.Strings.GetString(19356))
            {
                // Equality is an exact double comparison, so 0.1 + 0.2 compared with 0.3 yields
                // 0.0.
                if (left.NumValue == right.NumValue)
                {
                    r = true;
                }
                else
                {
                    r = false;
                }
            }
            if (r)
            {
                ret = 1.0;
            }
            else
            {
                ret = 0.0;
            }
            return new RpnParser.RpnOperand(ret);
        }
        /// <summary>
        /// Applies a bitwise operator to the integer floors of both operands; NaN on either side
        /// throws.
        /// </summary>
        private RpnParser.RpnOperand EvaluateBitwise(RpnParser.RpnOperator op, RpnParser.RpnOperand left, RpnParser.RpnOperand right)
        {
            double lhs = left.NumValue;
            double rhs = right.NumValue;
            if (double.IsNaN(lhs) || double.IsNaN(rhs))
            {
                throw new ApplicationException(StringResources.Strings.GetString(48206));
            }
            // Rounding and then stepping down when rounding went up gives the floor: 2.7 rounds to
            // 3, above 2.7, so 2 is used; -2.3 rounds to -2, above -2.3, so -3 is used; 2.5 rounds
            // to 2 under the default to-even rounding and stays 2.
            double rounded = Math.Round(lhs);
            if (rounded > lhs)
            {
                lhs = rounded - 1.0;
            }
            else
            {
                lhs = rounded;
            }
            rounded = Math.Round(rhs);
            if (rounded > rhs)
            {
                rhs = rounded - 1.0;
            }
            else
            {
                rhs = rounded;
            }
            // Convert.ToInt64 throws OverflowException for values beyond the long range.
            long leftBits = Convert.ToInt64(lhs);
            long rightBits = Convert.ToInt64(rhs);
            long result = 0L;
            // Example: with 6 and 3, AND gives 2, XOR gives 5 and OR gives 7.
            switch (op.OpType)
            {
                case RpnParser.OperatorType.BitwiseAnd:
                    result = leftBits & rightBits;
                    break;
                case RpnParser.OperatorType.BitwiseXor:
                    result = leftBits ^ rightBits;
                    break;
                case RpnParser.OperatorType.BitwiseOr:
                    result = leftBits | rightBits;
                    break;
            }
            // Operator types not in the switch leave result at 0, so they return 0.0.
            return new RpnParser.RpnOperand(Convert.ToDouble(result));
        }
        /// <summary>
        /// Treats only an exact 1.0 as true, so 2.0 counts as false and 2 AND 1 returns 0.0.
        /// Results are 1.0 or 0.0, and negation looks only at the right operand, the one a monadic
        /// operator pops.
        /// </summary>
        private RpnParser.RpnOperand EvaluateLogical(RpnParser.RpnOperator op, RpnParser.RpnOperand left, RpnParser.RpnOperand right)
        {
            double ret = 0.0;
            bool rhs,lhs=false;
            rhs = lhs = false;
            if (right.NumValue == 1.0)
            {
                rhs = true;
            }
            if (left.NumValue == 1.0)
            {
                lhs = true;
            }
            switch (op.OpType)
            {
                case RpnParser.OperatorType.LogicalAnd:
                    if (lhs && rhs)
                    {
                        ret = 1.0;
                    }                  
                    break;
                case RpnParser.OperatorType.LogicalOr:
                    if (lhs || rhs)
                    {
                        ret = 1.0;
                    }
                    break;
                case RpnParser.OperatorType.Negation:
                    if (!rhs)
                    {
                        ret = 1.0;
                    }
                    break;
            }
            return new RpnParser.RpnOperand(ret);
        }
        
        /// <summary>
        /// Runs one of three built-in functions chosen by matching the function name against
        /// resource strings: Math.Min, Math.Max or Math.Sin. Each checks its argument count; a
        /// wrong count or an unknown name throws.
        /// </summary>
        private RpnParser.RpnOperand CallFunction(RpnParser.RpnFunction func, RpnParser.RpnOperand[] args)
        {
            double ret = 0.0;
            bool isError = false;
            string name = func.Name;
            if (name == StringResources.Strings.GetString(48292))
            {
                if (args.Length != 2)
                    isError = true;
                else
                    ret = Math.Min(args[0].NumValue, args[1].NumValue);
            }
            else if (name == StringResources.Strings.GetString(48302))
            {
                if (args.Length != 2)
                    isError = true;
                else
                    ret = Math.Max(args[0].NumValue, args[1].NumValue);
            }
            else if (name == StringResources.Strings.GetString(48312))
            {
                if (args.Length != 1)
                    isError = true;
                else
                {
                    // With the rounding below, Math.Sin(Math.PI), about 1.2e-16, becomes exactly
                    // 0.
                    ret = Math.Sin(args[0].NumValue);
                    // Truncate floating point rounding errors
                    ret = Math.Round(ret, 10);
                }
            }
            else
            {
                throw new ApplicationException(StringResources.Strings.GetString(48322) + func.Name);
            }
            if (isError)
            {
                // The message combines the function name with the number of arguments actually
                // given.
                throw new ApplicationException(StringResources.Strings.GetString(48366) + func.Name + StringResources.Strings.GetString(48470) + args.Length.ToString() + StringResources.Strings.GetString(19380));
            }
            return new RpnParser.RpnOperand(ret);
        }
        #endregion collect Random Action

        #region For Evaluator
        /// <summary>
        /// Opens the group picker modally and reads its static selection. When a name and code are
        /// both set, the current group is released first through resetIDV, which still sees the old
        /// GroupName and GroupCode, and then getdata loads the new group with the selective flag
        /// on.
        /// </summary>
        private void btnBrowse_Click(object o, EventArgs e)
        {
            P1.Clear();
            // ShowDialog blocks until the picker closes, so the static fields read next hold its
            // latest choice.
            Fg.ShowDialog(this);
            if (frmGroupSelect.FGrCode != "" && frmGroupSelect.FGrName != "")
            {
                resetIDV();
                getdata((char)frmGroupSelect.FType, frmGroupSelect.FGrCode, frmGroupSelect.FGrName, true);
            }
        }

        /// <summary>
        /// Records Type, Code and name as the current group, titles the window, then searches each
        /// exchange's GroupWiseMS for the first group whose name or code matches. For that group it
        /// adds every non-negative security position to P1, stores the exchange code, and passes
        /// each security's exchange and code to the broadcast object with the Selective flag; the
        /// search then stops.
        /// </summary>
        private void getdata(char Type, string Code, string FGrName, bool Selective)
        {
            int ip, ip1;
            bool found = false;
            Text = StringResources.Strings.GetString(48478) + FGrName;
            this.Type = Type.ToString();
            GroupCode = Code;
            GroupName = FGrName;
            for (int exc = 0; exc < laq.Length; exc++)
            {
                if (laq[exc].GroupWiseMS != null)
                    if (laq[exc].GroupWiseMS.Length > 0)
                    {
                        for (int i = 0; i < laq[exc].GroupWiseMS.Length; i++)
                        {
                            // A match on either name or code is enough, so a group whose name
                            // differs but whose code matches is still taken.
                            if (laq[exc].GroupWiseMS[i].GroupName == GroupName || Convert.ToString(laq[exc].GroupWiseMS[i].GroupIndexCode) == GroupCode)
                            {
                                // ip is the group's exchange position, and securities are read
                                // from laq[ip] rather than from the exchange being scanned.
                                ip = laq[exc].GroupWiseMS[i].ExPos;
                                // A group without a position array shows a message and stops,
                                // leaving P1 as it was.
                                if (laq[exc].GroupWiseMS[i].ScPos == null)
                                {
                                    MessageBox.Show(StringResources.Strings.GetString(48512), StringResources.Strings.GetString(20342), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }
                                for (int j = 0; j < laq[exc].GroupWiseMS[i].ScPos.Length; j++)
                                {
                                    ip1 = laq[exc].GroupWiseMS[i].ScPos[j];
                                    // Negative entries mark positions with no security and are
                                    // skipped.
                                    if (ip1 >= 0)
                                    {
                                            P1.Add(ip1);
                                            exch = laq[exc].Exch;
                                        amb.SendScripCodeToIQSIfSelective(laq[ip].ScripData[ip1].Exch, laq[ip].ScripData[ip1].Code, Selective);
                                    }
                                }
                                found = true;
                                break;
                            }
                        }
                        // found ends the outer scan so only the first matching group is used.
                        if (found == true)
                            break;
                    }
            }
        }
        /// <summary>
        /// Unlike getdata, this leaves cp and er on the last non-negative security of the matched
        /// group, and those are the indices CollectVariableOperands reads. The search ends at the
        /// first matching group, whichever exchange holds it.
        /// </summary>
        private void SelectGroup(char Type, string Code)
        {
            // The title and group fields come from the picker's static selection.
            try
            {
                string GN = frmGroupSelect.FGrName;
                Text = StringResources.Strings.GetString(48478) + GN;
                GroupCode = frmGroupSelect.FGrCode;
                GroupName = frmGroupSelect.FGrName;
                this.Type = frmGroupSelect.FType.ToString();
                for (int exc = 0; exc < laq.Length; exc++)
                {
                    if (laq[exc].GroupWiseMS != null)
                        if (laq[exc].GroupWiseMS.Length > 0)
                        {
                            for (int i = 0; i < laq[exc].GroupWiseMS.Length; i++)
                            {
                                if (laq[exc].GroupWiseMS[i].GroupName == frmGroupSelect.FGrName || Convert.ToString(laq[exc].GroupWiseMS[i].GroupIndexCode) == GroupCode)
                                {
                                    // cp is set before the null check, so it changes even when the
                                    // group has no positions.
                                    cp = laq[exc].GroupWiseMS[i].ExPos;
                                    if (laq[exc].GroupWiseMS[i].ScPos == null)
                                    {
                                        MessageBox.Show(StringResources.Strings.GetString(48512), StringResources.Strings.GetString(20342), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        return;
                                    }
                                    for (int j = 0; j < laq[exc].GroupWiseMS[i].ScPos.Length; j++)
                                    {
                                        // Each non-negative position overwrites er and is sent
                                        // with the selective flag on.
                                        if (laq[exc].GroupWiseMS[i].ScPos[j] >= 0)
                                        {
                                            er = laq[exc].GroupWiseMS[i].ScPos[j];
                                            amb.SendScripCodeToIQSIfSelective(laq[cp].ScripData[er].Exch, laq[cp].ScripData[er].Code, true);
                                        }
                                    }
                                    // Returns after the first matching group without scanning
                                    // later exchanges.
                                    return;
                                }
                            }
                        }
                }
            }
            catch (Exception Qwe)
            {
                // Any exception is logged and not passed to the caller, so cp and er may hold
                // partial updates.
                IntellectExtensions.Log(Qwe);
            }
        }

        /// <summary>
        /// Parses txtCondition and marks it valid or invalid in lblVariableStatus. An unparsable
        /// expression, or one whose counts fail the rule below, shows the invalid text and unchecks
        /// chkConditions; empty or whitespace input does nothing.
        /// </summary>
        private void btnAddCondition_Click(object o, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtCondition.Text) || string.IsNullOrWhiteSpace(txtCondition.Text))
            {
                return;
            }
            List<RpnParser.RpnElement> exp = RpnParser.Parser.ParseExpression(new RpnParser.MathParser(), txtCondition.Text);

            if (exp == null)
            {
                lblVariableStatus.Text = StringResources.Strings.GetString(48616);
                chkConditions.Checked = false;
                return;
            }
            int count_variables = 0;
            int usercount_variables = 0;
            int process_count = 0;
            // Element types are compared by their enum names as text against three resource
            // strings; tokens of the first two types count only when combolist contains their
            // exact text, and tokens of the third type count regardless.
            foreach (RpnParser.RpnElement value in exp)
            {
                if (Convert.ToString(value.ElementType) == StringResources.Strings.GetString(48630))
                {
                    if (combolist.Contains(value.StrValue))
                        usercount_variables++;
                }
                if (Convert.ToString(value.ElementType) == StringResources.Strings.GetString(48654))
                {
                    if (combolist.Contains(value.StrValue))
                        count_variables++;
                }
                if (Convert.ToString(value.ElementType) == StringResources.Strings.GetString(48674))
                {
                    process_count++;
                }
            }
            // Validity needs at least one known token of the first type and no fewer of them than
            // either other count. Example: counts 2, 1 and 2 pass, while 1, 2 and 0 fail because 1
            // < 2.
            if (usercount_variables >= count_variables && usercount_variables >= process_count && usercount_variables >= 1)
            {
                lblVariableStatus.Text = StringResources.Strings.GetString(2320);
            }
            else
            {
                lblVariableStatus.Text = StringResources.Strings.GetString(48616);
                chkConditions.Checked = false;
            }
        }
        /// <summary>
        /// Same check as btnAddCondition_Click, applied to txtExpr1 with its status label
        /// lblExpr1Status and checkbox chkExpr1.
        /// </summary>
        private void btnAddExpr1_Click(object o, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtExpr1.Text) || string.IsNullOrWhiteSpace(txtExpr1.Text))
            {
                return;
            }
            List<RpnParser.RpnElement> exp = RpnParser.Parser.ParseExpression(new RpnParser.MathParser(), txtExpr1.Text);

            if (exp == null)
            {
                lblExpr1Status.Text = StringResources.Strings.GetString(48616);
                chkExpr1.Checked = false;
                return;
            }
            int count_variables = 0;
            int usercount_variables = 0;
            int process_count = 0;
            foreach (RpnParser.RpnElement value in exp)
            {
                if (Convert.ToString(value.ElementType) == StringResources.Strings.GetString(48630))
                {
                    if (combolist.Contains(value.StrValue))
                        usercount_variables++;
                }
                if (Convert.ToString(value.ElementType) == StringResources.Strings.GetString(48654))
                {
                    if (combolist.Contains(value.StrValue))
                        count_variables++;
                }
                if (Convert.ToString(value.ElementType) == StringResources.Strings.GetString(48674))
                {
                    process_count++;
                }
            }
            // The same count rule as the condition check decides validity here.
            if (usercount_variables >= count_variables && usercount_variables >= process_count && usercount_variables >= 1)
            {
                lblExpr1Status.Text = StringResources.Strings.GetString(2320);
            }
            else
            {
                lblExpr1Status.Text = StringResources.Strings.GetString(48616);
                chkExpr1.Checked = false;
            }
        }
        /// <summary>
        /// Validates txtExpr2 by the same parse-and-count rule, updating lblExpr2Status and
        /// unchecking chkExpr2 when it fails.
        /// </summary>
        private void btnRun2_Click(object o, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtExpr2.Text) || string.IsNullOrWhiteSpace(txtExpr2.Text))
            {
                return;
            }
            List<RpnParser.RpnElement> exp = RpnParser.Parser.ParseExpression(new RpnParser.MathParser(), txtExpr2.Text);

            if (exp == null)
            {
                lblExpr2Status.Text = StringResources.Strings.GetString(48616);
                chkExpr2.Checked = false;
                return;
            }
            int count_variables = 0;
            int usercount_variables = 0;
            int process_count = 0;
            foreach (RpnParser.RpnElement value in exp)
            {
                if (Convert.ToString(value.ElementType) == StringResources.Strings.GetString(48630))
                {
                    if (combolist.Contains(value.StrValue))
                        usercount_variables++;
                }
                if (Convert.ToString(value.ElementType) == StringResources.Strings.GetString(48654))
                {
                    if (combolist.Contains(value.StrValue))
                        count_variables++;
                }
                if (Convert.ToString(value.ElementType) == StringResources.Strings.GetString(48674))
                {
                    process_count++;
                }
            }
            // Counts must meet the same rule: the first-type count at least 1 and not below either
            // of the other two.
            if (usercount_variables >= count_variables && usercount_variables >= process_count && usercount_variables >= 1)
            {
                lblExpr2Status.Text = StringResources.Strings.GetString(2320);
            }
            else
            {
                lblExpr2Status.Text = StringResources.Strings.GetString(48616);
                chkExpr2.Checked = false;
            }
        }
        #endregion For Evaluator

        #region save and open file
        /// <summary>
        /// Saves the current settings to an INI file under one section. The path is the folder of
        /// the path chosen in the dialog, a resource separator, the text in txtSaveCondition and a
        /// resource extension, so only the folder is taken from the dialog.
        /// </summary>
        private void btnRun1_Click(object o, EventArgs e)
        {
            // An empty txtSaveCondition leaves the dialog's initial file name blank.
            string FileName = txtSaveCondition.Text;
            saveFileDialog1.InitialDirectory = Convert.ToString(BroadCastConverterObj.SettingPath);
            saveFileDialog1.Filter = StringResources.Strings.GetString(48694); 
            saveFileDialog1.Title = StringResources.Strings.GetString(48742);
            saveFileDialog1.FileName = FileName;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                IniFile ini = new IniFile(Path.GetDirectoryName(saveFileDialog1.FileName) + StringResources.Strings.GetString(2300) + FileName + StringResources.Strings.GetString(48764));

                // Checkbox and radio states are written with bool.ToString, giving True or False,
                // which Convert.ToBoolean reads back in btnOpen_Click.
                ini.IniWriteValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(48812), AdvEditQty.Text);
                ini.IniWriteValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(48832), AdvEditValue.Text);
                ini.IniWriteValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(48854), RadioButtonAnd.Checked.ToString());
                ini.IniWriteValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(48868), RadioButtonOr.Checked.ToString());
                ini.IniWriteValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(48880), chkPclose.Checked.ToString());
                ini.IniWriteValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(48914), txtPCloseFrom.Text);
                ini.IniWriteValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(48938), txtPCloseTo.Text);
                ini.IniWriteValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(48938), txtPCloseTo.Text);
                ini.IniWriteValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(48958), CheckBoxNseCash.Checked.ToString());
                ini.IniWriteValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(41714), CheckBoxDerive.Checked.ToString());
                ini.IniWriteValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(41714), CheckBoxBse.Checked.ToString());
                ini.IniWriteValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(41714), CheckBoxDerive.Checked.ToString());
                ini.IniWriteValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(48976), chkConditions.Checked.ToString());
                ini.IniWriteValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(49016), txtCondition.Text);
                ini.IniWriteValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(49048), chkExpr1.Checked.ToString());
                ini.IniWriteValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(49092), txtExpr1.Text);
                ini.IniWriteValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(49128), chkExpr2.Checked.ToString());
                ini.IniWriteValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(49172), txtExpr2.Text);
                // Group name, type and code are saved so btnOpen_Click can reselect the same
                // group.
                ini.IniWriteValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(49208), GroupName);
                ini.IniWriteValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(49242), Type);
                ini.IniWriteValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(49264), GroupCode);
                ini.IniWriteValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(49286), chkSpotRate.Checked.ToString());
                ini.IniWriteValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(49308), chkChange.Checked.ToString());

            }
        }
        /// <summary>
        /// Lets through control keys such as Backspace, digits and the dot; any other key is marked
        /// handled so it never reaches the text box.
        /// </summary>
        private void NumericTextBox_KeyPress(object o, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                if (e.KeyChar != '.')
                {
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Loads settings written by btnRun1_Click. resetIDV runs before any field is read so the
        /// previous group is released while GroupName and GroupCode still describe it. After the
        /// controls are filled, getdata selects the loaded group with the selective flag on.
        /// </summary>
        private void btnOpen_Click(object o, EventArgs e)
        {
            openFileDialog1.InitialDirectory = Convert.ToString(BroadCastConverterObj.SettingPath);
            openFileDialog1.Filter = StringResources.Strings.GetString(48694); 
            openFileDialog1.Title = StringResources.Strings.GetString(49336);
            openFileDialog1.FileName = "";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                resetIDV();
                IniFile ini = new IniFile(openFileDialog1.FileName);

                AdvEditQty.Text = ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(48812));
                AdvEditValue.Text = ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(48832));
                // Convert.ToBoolean accepts True or False in any letter case and throws
                // FormatException on other text, so a hand-edited file must keep those values.
                RadioButtonAnd.Checked=Convert.ToBoolean(ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(48854)));
                RadioButtonOr.Checked = Convert.ToBoolean(ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(48868)));
                chkPclose.Checked = Convert.ToBoolean(ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(48880)));
                txtPCloseFrom.Text = ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(48914));
                txtPCloseTo.Text = ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(48938));
                txtPCloseTo.Text = ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(48938));
                CheckBoxNseCash.Checked = Convert.ToBoolean(ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(48958)));
                CheckBoxDerive.Checked = Convert.ToBoolean(ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(41714)));
                CheckBoxBse.Checked = Convert.ToBoolean(ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(41714)));
                CheckBoxDerive.Checked = Convert.ToBoolean(ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(41714)));
                chkConditions.Checked = Convert.ToBoolean(ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(48976)));
                txtCondition.Text = ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(49016));
                chkExpr1.Checked = Convert.ToBoolean(ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(49048)));
                txtExpr1.Text = ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(49092));
                chkExpr2.Checked = Convert.ToBoolean(ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(49128)));
                txtExpr2.Text = ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(49172));
                GroupName = ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(49208));
                // An empty type falls back to a resource default so the Convert.ToChar call below
                // has a value; Convert.ToChar needs a string of exactly one character.
                Type = (ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(49242)) != "") ? ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(49242)) : StringResources.Strings.GetString(2556);
                GroupCode = ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(49264));
                // These two keys are read only when present, so older files without them load with
                // both boxes unchecked.
                if (ini.KeyExists(StringResources.Strings.GetString(48774),StringResources.Strings.GetString(49286)))
                {
                    chkSpotRate.Checked = Convert.ToBoolean(ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(49286)));
                }
                else
                {
                    chkSpotRate.Checked = false;
                }
                if (ini.KeyExists(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(49308)))
                {
                    chkChange.Checked = Convert.ToBoolean(ini.IniReadValue(StringResources.Strings.GetString(48774), StringResources.Strings.GetString(49308)));
                }
                else
                {
                    chkChange.Checked = false;
                }
                // The loaded group becomes current, the title changes, and its positions are added
                // to P1.
                getdata(Convert.ToChar(Type), GroupCode, GroupName, true);
            }
        }
        #endregion save and open file

        #region Button Events
        /// <summary>
        /// Collapses or expands the settings panel; minmax true means the panel is currently shown,
        /// and the button image is swapped to match.
        /// </summary>
        private void btnMinMax1_Click(object o, EventArgs e)
        {
            if (minmax)
            {
                btnMinMax1.Image = Resources.Exp_Down;
                panel1.Visible = false;
            }
            else
            {
                btnMinMax1.Image = Resources.Exp_Up;
                panel1.Visible = true;
            }
            minmax = !minmax;
        }

        /// <summary>
        /// Reuses the single watch window: brings it forward if already open, otherwise shows it
        /// owned by this tracker.
        /// </summary>
        private void btnWatch_Click(object o, EventArgs e)
        {
            if (WC.Visible)
            {
                WC.BringToFront();
            }
            else
            {
                WC.Show(this);
            }
        }

        private void chkConditions_CheckedChanged(object o, EventArgs e)
        {
        }

        private void chkExpr1_CheckedChanged(object o, EventArgs e)
        {
        }

        private void chkExpr2_CheckedChanged(object o, EventArgs e)
        {
        }
        #endregion Button Events

        #region controlkeypress
        /// <summary>
        /// Any key typed in the condition box unchecks chkConditions and clears its status, so the
        /// edited text has to be checked again before it counts.
        /// </summary>
        private void txtCondition_KeyPress(object o, KeyPressEventArgs e)
        {
            chkConditions.Checked = false;
            lblVariableStatus.ResetText();
        }

        /// <summary>
        /// Typing in the first expression box likewise unchecks chkExpr1 and clears its status.
        /// </summary>
        private void txtExpr1_KeyPress(object o, KeyPressEventArgs e)
        {
            chkExpr1.Checked = false;
            lblExpr1Status.ResetText();
        }

        /// <summary>
        /// Typing in the second expression box likewise unchecks chkExpr2 and clears its status.
        /// </summary>
        private void txtExpr2_KeyPress(object o, KeyPressEventArgs e)
        {
            chkExpr2.Checked = false;
            lblExpr2Status.ResetText();
        }
        #endregion controlkeypress
        /// <summary>
        /// Removes this window from CT_Inst and releases its group through resetIDV. When the
        /// broadcast object allows no trackers, the subscription window l is shown instead.
        /// </summary>
        private void Condition_Tracker_FormClosed(object o, FormClosedEventArgs e)
        {
            amb.CT_Inst.Remove(this);
            resetIDV();
            if (amb.CTDBInstances == 0)
            {
                // An already visible subscription window gets focus before Show is called again.
                if (l.Visible)
                { l.Focus(); }
                // A host without a dock panel shows its windows as MDI children.
                if (this.DockPanel == null) { l.MdiParent = this.MdiParent; l.Show(); }
                else l.Show(this.DockPanel);
            }
        }

        private void Condition_Tracker_FormClosing(object o, FormClosingEventArgs e)
        {
        }

        #region Compile Count
        /// <summary>
        /// For each expression whose checkbox is ticked, in the order condition, first, second,
        /// refuses validation when the text is blank or the status label shows the invalid text. A
        /// refusal unchecks chkValidate, shows a message and stops at that first failure.
        /// </summary>
        private void chkValidate_Click(object o, EventArgs e)
        {
            if (chkConditions.Checked)
            {
                if ((string.IsNullOrEmpty(txtCondition.Text) || string.IsNullOrWhiteSpace(txtCondition.Text)))
                {
                    chkValidate.Checked = false;
                    MessageBox.Show(StringResources.Strings.GetString(49358));
                    return;
                }
                // Only the invalid text blocks here; a label cleared by typing does not, but
                // typing also unchecks the expression, so this block is skipped for it.
                if (lblVariableStatus.Text == StringResources.Strings.GetString(48616))
                {
                    chkValidate.Checked = false;
                    MessageBox.Show(StringResources.Strings.GetString(49450));
                    return;
                }
            }
            if (chkExpr1.Checked)
            {
                if ((string.IsNullOrEmpty(txtExpr1.Text) || string.IsNullOrWhiteSpace(txtExpr1.Text)))
                {
                    chkValidate.Checked = false;
                    MessageBox.Show(StringResources.Strings.GetString(49358));
                    return;
                }
                if (lblExpr1Status.Text == StringResources.Strings.GetString(48616))
                {
                    chkValidate.Checked = false;
                    MessageBox.Show(StringResources.Strings.GetString(49450));
                    return;
                }
            }
            if (chkExpr2.Checked)
            {
                if ((string.IsNullOrEmpty(txtExpr2.Text) || string.IsNullOrWhiteSpace(txtExpr2.Text)))
                {
                    chkValidate.Checked = false;
                    MessageBox.Show(StringResources.Strings.GetString(49358));
                    return;
                }
                if (lblExpr2Status.Text == StringResources.Strings.GetString(48616))
                {
                    chkValidate.Checked = false;
                    MessageBox.Show(StringResources.Strings.GetString(49450));
                    return;
                }
            }
        }
        #endregion Compile Count
        #region Sorting
        /// <summary>
        /// Overrides sorting for numeric and date columns; returning without setting Handled lets
        /// the grid's default comparison run.
        /// </summary>
        private void ASGTickQuery_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // If either cell is empty, the default comparison is used instead of parsing.
            if ((e.CellValue1.ToString() == "") || (e.CellValue2.ToString() == ""))
                return;
            // Columns 1 and 4 to 9 compare as numbers, so 9 sorts before 10, where text order
            // would put 10 first. double.Parse throws on non-numeric text.
            if ((e.Column.Index == 1) || (e.Column.Index >= 4 && e.Column.Index <= 9)) //sorting for decimals
            {
                if (double.Parse(e.CellValue1.ToString()) > double.Parse(e.CellValue2.ToString()))
                    e.SortResult = 1;
                else if (double.Parse(e.CellValue1.ToString()) < double.Parse(e.CellValue2.ToString()))
                    e.SortResult = -1;
                else
                    e.SortResult = 0;
                e.Handled = true;
            }
            // Column 2 compares parsed dates, so rows sort by time rather than by their text.
            if (e.Column.Index == 2) //sorting for dates
            {
                if (DateTime.Parse(e.CellValue1.ToString()) > DateTime.Parse(e.CellValue2.ToString()))
                    e.SortResult = 1;
                else if (DateTime.Parse(e.CellValue1.ToString()) < DateTime.Parse(e.CellValue2.ToString()))
                    e.SortResult = -1;
                else
                    e.SortResult = 0;
                e.Handled = true;
            }
        }

        #endregion Sorting
        /// <summary>
        /// Re-sends the current group's security codes with the selective flag off. It acts only
        /// when both GroupName and GroupCode are non-null, which holds once a group has been chosen
        /// or loaded.
        /// </summary>
        private void resetIDV()
        {
            if (GroupName != null && GroupCode != null)
            {
                // getdata also rewrites the title and group fields, with the same values;
                // Convert.ToChar requires Type to be a single character.
                getdata(Convert.ToChar(Type), GroupCode, GroupName, false);
            }
        }
        /// <summary>
        /// Disposes the designer components when called with disposing true, then lets the base
        /// form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.ASGTickQuery = new System.Windows.Forms.DataGridView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnMinMax1 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblExpr2Status = new System.Windows.Forms.Label();
            this.lblExpr1Status = new System.Windows.Forms.Label();
            this.lblVariableStatus = new System.Windows.Forms.Label();
            this.btnWatch = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnRun1 = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.chkValidate = new System.Windows.Forms.CheckBox();
            this.txtSaveCondition = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.btnRun2 = new System.Windows.Forms.Button();
            this.txtExpr2 = new System.Windows.Forms.TextBox();
            this.chkExpr2 = new System.Windows.Forms.CheckBox();
            this.btnAddExpr1 = new System.Windows.Forms.Button();
            this.txtExpr1 = new System.Windows.Forms.TextBox();
            this.chkExpr1 = new System.Windows.Forms.CheckBox();
            this.btnAddCondition = new System.Windows.Forms.Button();
            this.txtCondition = new System.Windows.Forms.TextBox();
            this.chkConditions = new System.Windows.Forms.CheckBox();
            this.chkPclose = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.Selector = new System.Windows.Forms.GroupBox();
            this.CheckBoxBse = new System.Windows.Forms.CheckBox();
            this.CheckBoxNseCash = new System.Windows.Forms.CheckBox();
            this.CheckBoxDerive = new System.Windows.Forms.CheckBox();
            this.txtPCloseTo = new System.Windows.Forms.TextBox();
            this.txtPCloseFrom = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.radioButtonGroup = new System.Windows.Forms.GroupBox();
            this.RadioButtonOr = new System.Windows.Forms.RadioButton();
            this.RadioButtonAnd = new System.Windows.Forms.RadioButton();
            this.AdvEditValue = new System.Windows.Forms.TextBox();
            this.AdvEditQty = new System.Windows.Forms.TextBox();
            this.ActionModule = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NoOfCusip = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ShortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpecialInstruction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.B_Lto1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.B_Ltq1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.B_T1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.chkSpotRate = new System.Windows.Forms.CheckBox();
            this.chkChange = new System.Windows.Forms.CheckBox();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ASGTickQuery)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.Selector.SuspendLayout();
            this.radioButtonGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.ASGTickQuery);
            this.pnlMain.Controls.Add(this.panel3);
            this.pnlMain.Controls.Add(this.panel1);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = StringResources.Strings.GetString(38668);
            this.pnlMain.Size = new System.Drawing.Size(847, 488);
            this.pnlMain.TabIndex = 2;
            // 
            // ASGTickQuery
            // 
            this.ASGTickQuery.AllowUserToAddRows = false;
            this.ASGTickQuery.BackgroundColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font(StringResources.Strings.GetString(28156), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ASGTickQuery.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ASGTickQuery.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font(StringResources.Strings.GetString(28156), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ASGTickQuery.DefaultCellStyle = dataGridViewCellStyle2;
            this.ASGTickQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ASGTickQuery.EnableHeadersVisualStyles = false;
            this.ASGTickQuery.Location = new System.Drawing.Point(0, 173);
            this.ASGTickQuery.Name = StringResources.Strings.GetString(49486);
            this.ASGTickQuery.RowHeadersVisible = false;
            this.ASGTickQuery.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ASGTickQuery.Size = new System.Drawing.Size(847, 315);
            this.ASGTickQuery.TabIndex = 0;
            this.ASGTickQuery.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.ASGTickQuery_SortCompare);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnMinMax1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 152);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = StringResources.Strings.GetString(38684);
            this.panel3.Size = new System.Drawing.Size(847, 21);
            this.panel3.TabIndex = 2;
            // 
            // btnMinMax1
            // 
            this.btnMinMax1.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnMinMax1.Image = global::HelperUtility.Properties.Resources.Exp_Up;
            this.btnMinMax1.Location = new System.Drawing.Point(0, 0);
            this.btnMinMax1.Margin = new System.Windows.Forms.Padding(0);
            this.btnMinMax1.Name = StringResources.Strings.GetString(49514);
            this.btnMinMax1.Size = new System.Drawing.Size(847, 18);
            this.btnMinMax1.TabIndex = 1;
            this.btnMinMax1.UseVisualStyleBackColor = true;
            this.btnMinMax1.Click += new System.EventHandler(this.btnMinMax1_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.chkChange);
            this.panel1.Controls.Add(this.chkSpotRate);
            this.panel1.Controls.Add(this.lblExpr2Status);
            this.panel1.Controls.Add(this.lblExpr1Status);
            this.panel1.Controls.Add(this.lblVariableStatus);
            this.panel1.Controls.Add(this.btnWatch);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btnOpen);
            this.panel1.Controls.Add(this.btnBrowse);
            this.panel1.Controls.Add(this.btnRun1);
            this.panel1.Controls.Add(this.btnClear);
            this.panel1.Controls.Add(this.chkValidate);
            this.panel1.Controls.Add(this.txtSaveCondition);
            this.panel1.Controls.Add(this.label29);
            this.panel1.Controls.Add(this.btnRun2);
            this.panel1.Controls.Add(this.txtExpr2);
            this.panel1.Controls.Add(this.chkExpr2);
            this.panel1.Controls.Add(this.btnAddExpr1);
            this.panel1.Controls.Add(this.txtExpr1);
            this.panel1.Controls.Add(this.chkExpr1);
            this.panel1.Controls.Add(this.btnAddCondition);
            this.panel1.Controls.Add(this.txtCondition);
            this.panel1.Controls.Add(this.chkConditions);
            this.panel1.Controls.Add(this.chkPclose);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.Selector);
            this.panel1.Controls.Add(this.txtPCloseTo);
            this.panel1.Controls.Add(this.txtPCloseFrom);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.radioButtonGroup);
            this.panel1.Controls.Add(this.AdvEditValue);
            this.panel1.Controls.Add(this.AdvEditQty);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = StringResources.Strings.GetString(38636);
            this.panel1.Size = new System.Drawing.Size(847, 152);
            this.panel1.TabIndex = 1;
            // 
            // lblExpr2Status
            // 
            this.lblExpr2Status.AutoSize = true;
            this.lblExpr2Status.Location = new System.Drawing.Point(380, 131);
            this.lblExpr2Status.Name = StringResources.Strings.GetString(35806);
            this.lblExpr2Status.Size = new System.Drawing.Size(0, 13);
            this.lblExpr2Status.TabIndex = 41;
            // 
            // lblExpr1Status
            // 
            this.lblExpr1Status.AutoSize = true;
            this.lblExpr1Status.Location = new System.Drawing.Point(380, 104);
            this.lblExpr1Status.Name = StringResources.Strings.GetString(35726);
            this.lblExpr1Status.Size = new System.Drawing.Size(0, 13);
            this.lblExpr1Status.TabIndex = 40;
            // 
            // lblVariableStatus
            // 
            this.lblVariableStatus.AutoSize = true;
            this.lblVariableStatus.Location = new System.Drawing.Point(380, 75);
            this.lblVariableStatus.Name = StringResources.Strings.GetString(35652);
            this.lblVariableStatus.Size = new System.Drawing.Size(0, 13);
            this.lblVariableStatus.TabIndex = 39;
            // 
            // btnWatch
            // 
            this.btnWatch.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnWatch.Location = new System.Drawing.Point(646, 102);
            this.btnWatch.Name = StringResources.Strings.GetString(49540);
            this.btnWatch.Size = new System.Drawing.Size(57, 23);
            this.btnWatch.TabIndex = 38;
            this.btnWatch.Text = StringResources.Strings.GetString(49558);
            this.btnWatch.UseVisualStyleBackColor = false;
            this.btnWatch.Click += new System.EventHandler(this.btnWatch_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(240, 18);
            this.label3.Name = StringResources.Strings.GetString(34990);
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 35;
            this.label3.Text = StringResources.Strings.GetString(2426);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(31, 16);
            this.label2.Name = StringResources.Strings.GetString(33960);
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 34;
            this.label2.Text = StringResources.Strings.GetString(38820);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(505, 102);
            this.btnOpen.Name = StringResources.Strings.GetString(49570);
            this.btnOpen.Size = new System.Drawing.Size(63, 23);
            this.btnOpen.TabIndex = 33;
            this.btnOpen.Text = StringResources.Strings.GetString(49590);
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(434, 102);
            this.btnBrowse.Name = StringResources.Strings.GetString(49602);
            this.btnBrowse.Size = new System.Drawing.Size(65, 23);
            this.btnBrowse.TabIndex = 17;
            this.btnBrowse.Text = StringResources.Strings.GetString(49628);
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnRun1
            // 
            this.btnRun1.Location = new System.Drawing.Point(621, 74);
            this.btnRun1.Name = StringResources.Strings.GetString(49650);
            this.btnRun1.Size = new System.Drawing.Size(98, 23);
            this.btnRun1.TabIndex = 32;
            this.btnRun1.Text = StringResources.Strings.GetString(49668);
            this.btnRun1.UseVisualStyleBackColor = true;
            this.btnRun1.Click += new System.EventHandler(this.btnRun1_Click);
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnClear.Location = new System.Drawing.Point(583, 102);
            this.btnClear.Name = StringResources.Strings.GetString(49700);
            this.btnClear.Size = new System.Drawing.Size(57, 23);
            this.btnClear.TabIndex = 7;
            this.btnClear.Text = StringResources.Strings.GetString(49726);
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // chkValidate
            // 
            this.chkValidate.AutoSize = true;
            this.chkValidate.Location = new System.Drawing.Point(434, 131);
            this.chkValidate.Name = StringResources.Strings.GetString(49740);
            this.chkValidate.Size = new System.Drawing.Size(95, 17);
            this.chkValidate.TabIndex = 15;
            this.chkValidate.Text = StringResources.Strings.GetString(49778);
            this.chkValidate.UseVisualStyleBackColor = true;
            this.chkValidate.Click += new System.EventHandler(this.chkValidate_Click);
            // 
            // txtSaveCondition
            // 
            this.txtSaveCondition.Location = new System.Drawing.Point(499, 74);
            this.txtSaveCondition.Name = StringResources.Strings.GetString(49812);
            this.txtSaveCondition.Size = new System.Drawing.Size(116, 20);
            this.txtSaveCondition.TabIndex = 29;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(426, 77);
            this.label29.Name = StringResources.Strings.GetString(27756);
            this.label29.Size = new System.Drawing.Size(68, 13);
            this.label29.TabIndex = 28;
            this.label29.Text = StringResources.Strings.GetString(49848);
            // 
            // btnRun2
            // 
            this.btnRun2.Location = new System.Drawing.Point(326, 127);
            this.btnRun2.Name = StringResources.Strings.GetString(49872);
            this.btnRun2.Size = new System.Drawing.Size(54, 21);
            this.btnRun2.TabIndex = 26;
            this.btnRun2.Text = StringResources.Strings.GetString(49904);
            this.btnRun2.UseVisualStyleBackColor = true;
            this.btnRun2.Click += new System.EventHandler(this.btnRun2_Click);
            // 
            // txtExpr2
            // 
            this.txtExpr2.Location = new System.Drawing.Point(103, 127);
            this.txtExpr2.Multiline = true;
            this.txtExpr2.Name = StringResources.Strings.GetString(49924);
            this.txtExpr2.Size = new System.Drawing.Size(217, 20);
            this.txtExpr2.TabIndex = 25;
            this.txtExpr2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtExpr2_KeyPress);
            // 
            // chkExpr2
            // 
            this.chkExpr2.AutoSize = true;
            this.chkExpr2.Location = new System.Drawing.Point(14, 129);
            this.chkExpr2.Name = StringResources.Strings.GetString(49944);
            this.chkExpr2.Size = new System.Drawing.Size(86, 17);
            this.chkExpr2.TabIndex = 24;
            this.chkExpr2.Text = StringResources.Strings.GetString(49964);
            this.chkExpr2.UseVisualStyleBackColor = true;
            this.chkExpr2.CheckedChanged += new System.EventHandler(this.chkExpr2_CheckedChanged);
            // 
            // btnAddExpr1
            // 
            this.btnAddExpr1.Location = new System.Drawing.Point(326, 100);
            this.btnAddExpr1.Name = StringResources.Strings.GetString(49992);
            this.btnAddExpr1.Size = new System.Drawing.Size(54, 21);
            this.btnAddExpr1.TabIndex = 23;
            this.btnAddExpr1.Text = StringResources.Strings.GetString(49904);
            this.btnAddExpr1.UseVisualStyleBackColor = true;
            this.btnAddExpr1.Click += new System.EventHandler(this.btnAddExpr1_Click);
            // 
            // txtExpr1
            // 
            this.txtExpr1.Location = new System.Drawing.Point(103, 100);
            this.txtExpr1.Multiline = true;
            this.txtExpr1.Name = StringResources.Strings.GetString(50024);
            this.txtExpr1.Size = new System.Drawing.Size(217, 20);
            this.txtExpr1.TabIndex = 22;
            this.txtExpr1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtExpr1_KeyPress);
            // 
            // chkExpr1
            // 
            this.chkExpr1.AutoSize = true;
            this.chkExpr1.Location = new System.Drawing.Point(14, 102);
            this.chkExpr1.Name = StringResources.Strings.GetString(50044);
            this.chkExpr1.Size = new System.Drawing.Size(86, 17);
            this.chkExpr1.TabIndex = 21;
            this.chkExpr1.Text = StringResources.Strings.GetString(50064);
            this.chkExpr1.UseVisualStyleBackColor = true;
            this.chkExpr1.CheckedChanged += new System.EventHandler(this.chkExpr1_CheckedChanged);
            // 
            // btnAddCondition
            // 
            this.btnAddCondition.Location = new System.Drawing.Point(326, 71);
            this.btnAddCondition.Name = StringResources.Strings.GetString(50092);
            this.btnAddCondition.Size = new System.Drawing.Size(54, 21);
            this.btnAddCondition.TabIndex = 20;
            this.btnAddCondition.Text = StringResources.Strings.GetString(49904);
            this.btnAddCondition.UseVisualStyleBackColor = true;
            this.btnAddCondition.Click += new System.EventHandler(this.btnAddCondition_Click);
            // 
            // txtCondition
            // 
            this.txtCondition.Location = new System.Drawing.Point(103, 71);
            this.txtCondition.Multiline = true;
            this.txtCondition.Name = StringResources.Strings.GetString(50120);
            this.txtCondition.Size = new System.Drawing.Size(217, 20);
            this.txtCondition.TabIndex = 19;
            this.txtCondition.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCondition_KeyPress);
            // 
            // chkConditions
            // 
            this.chkConditions.AutoSize = true;
            this.chkConditions.Location = new System.Drawing.Point(14, 73);
            this.chkConditions.Name = StringResources.Strings.GetString(50148);
            this.chkConditions.Size = new System.Drawing.Size(76, 17);
            this.chkConditions.TabIndex = 18;
            this.chkConditions.Text = StringResources.Strings.GetString(50178);
            this.chkConditions.UseVisualStyleBackColor = true;
            this.chkConditions.CheckedChanged += new System.EventHandler(this.chkConditions_CheckedChanged);
            // 
            // chkPclose
            // 
            this.chkPclose.AutoSize = true;
            this.chkPclose.Location = new System.Drawing.Point(376, 17);
            this.chkPclose.Name = StringResources.Strings.GetString(50204);
            this.chkPclose.Size = new System.Drawing.Size(100, 17);
            this.chkPclose.TabIndex = 17;
            this.chkPclose.Text = StringResources.Strings.GetString(50226);
            this.chkPclose.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(552, 18);
            this.label10.Name = StringResources.Strings.GetString(34910);
            this.label10.Size = new System.Drawing.Size(23, 13);
            this.label10.TabIndex = 3;
            this.label10.Text = StringResources.Strings.GetString(50262);
            // 
            // Selector
            // 
            this.Selector.Controls.Add(this.CheckBoxBse);
            this.Selector.Controls.Add(this.CheckBoxNseCash);
            this.Selector.Controls.Add(this.CheckBoxDerive);
            this.Selector.Location = new System.Drawing.Point(7, 35);
            this.Selector.Name = StringResources.Strings.GetString(50272);
            this.Selector.Size = new System.Drawing.Size(643, 32);
            this.Selector.TabIndex = 16;
            this.Selector.TabStop = false;
            this.Selector.Visible = false;
            // 
            // CheckBoxBse
            // 
            this.CheckBoxBse.AutoSize = true;
            this.CheckBoxBse.Checked = true;
            this.CheckBoxBse.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxBse.Location = new System.Drawing.Point(164, 11);
            this.CheckBoxBse.Name = StringResources.Strings.GetString(50294);
            this.CheckBoxBse.Size = new System.Drawing.Size(71, 17);
            this.CheckBoxBse.TabIndex = 4;
            this.CheckBoxBse.Text = StringResources.Strings.GetString(50320);
            this.CheckBoxBse.UseVisualStyleBackColor = true;
            // 
            // CheckBoxNseCash
            // 
            this.CheckBoxNseCash.AutoSize = true;
            this.CheckBoxNseCash.Checked = true;
            this.CheckBoxNseCash.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxNseCash.Location = new System.Drawing.Point(8, 10);
            this.CheckBoxNseCash.Name = StringResources.Strings.GetString(50340);
            this.CheckBoxNseCash.Size = new System.Drawing.Size(72, 17);
            this.CheckBoxNseCash.TabIndex = 2;
            this.CheckBoxNseCash.Text = StringResources.Strings.GetString(50374);
            this.CheckBoxNseCash.UseVisualStyleBackColor = true;
            // 
            // CheckBoxDerive
            // 
            this.CheckBoxDerive.AutoSize = true;
            this.CheckBoxDerive.Checked = true;
            this.CheckBoxDerive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxDerive.Location = new System.Drawing.Point(85, 11);
            this.CheckBoxDerive.Name = StringResources.Strings.GetString(50394);
            this.CheckBoxDerive.Size = new System.Drawing.Size(73, 17);
            this.CheckBoxDerive.TabIndex = 3;
            this.CheckBoxDerive.Text = StringResources.Strings.GetString(50426);
            this.CheckBoxDerive.UseVisualStyleBackColor = true;
            // 
            // txtPCloseTo
            // 
            this.txtPCloseTo.Location = new System.Drawing.Point(579, 15);
            this.txtPCloseTo.Name = StringResources.Strings.GetString(50448);
            this.txtPCloseTo.Size = new System.Drawing.Size(69, 20);
            this.txtPCloseTo.TabIndex = 8;
            this.txtPCloseTo.Text = StringResources.Strings.GetString(47510);
            this.txtPCloseTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericTextBox_KeyPress);
            // 
            // txtPCloseFrom
            // 
            this.txtPCloseFrom.Location = new System.Drawing.Point(477, 15);
            this.txtPCloseFrom.Name = StringResources.Strings.GetString(50474);
            this.txtPCloseFrom.Size = new System.Drawing.Size(69, 20);
            this.txtPCloseFrom.TabIndex = 7;
            this.txtPCloseFrom.Text = StringResources.Strings.GetString(6898);
            this.txtPCloseFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericTextBox_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(316, 19);
            this.label1.Name = StringResources.Strings.GetString(27790);
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = StringResources.Strings.GetString(50504);
            // 
            // radioButtonGroup
            // 
            this.radioButtonGroup.Controls.Add(this.RadioButtonOr);
            this.radioButtonGroup.Controls.Add(this.RadioButtonAnd);
            this.radioButtonGroup.Location = new System.Drawing.Point(119, 6);
            this.radioButtonGroup.Name = StringResources.Strings.GetString(50516);
            this.radioButtonGroup.Size = new System.Drawing.Size(100, 27);
            this.radioButtonGroup.TabIndex = 8;
            this.radioButtonGroup.TabStop = false;
            // 
            // RadioButtonOr
            // 
            this.RadioButtonOr.AutoSize = true;
            this.RadioButtonOr.Checked = true;
            this.RadioButtonOr.Location = new System.Drawing.Point(58, 7);
            this.RadioButtonOr.Name = StringResources.Strings.GetString(50538);
            this.RadioButtonOr.Size = new System.Drawing.Size(36, 17);
            this.RadioButtonOr.TabIndex = 4;
            this.RadioButtonOr.TabStop = true;
            this.RadioButtonOr.Text = StringResources.Strings.GetString(50568);
            this.RadioButtonOr.UseVisualStyleBackColor = true;
            // 
            // RadioButtonAnd
            // 
            this.RadioButtonAnd.AutoSize = true;
            this.RadioButtonAnd.Location = new System.Drawing.Point(10, 7);
            this.RadioButtonAnd.Name = StringResources.Strings.GetString(50576);
            this.RadioButtonAnd.Size = new System.Drawing.Size(44, 17);
            this.RadioButtonAnd.TabIndex = 3;
            this.RadioButtonAnd.Text = StringResources.Strings.GetString(50608);
            this.RadioButtonAnd.UseVisualStyleBackColor = true;
            // 
            // AdvEditValue
            // 
            this.AdvEditValue.Location = new System.Drawing.Point(278, 15);
            this.AdvEditValue.Name = StringResources.Strings.GetString(50618);
            this.AdvEditValue.Size = new System.Drawing.Size(37, 20);
            this.AdvEditValue.TabIndex = 6;
            this.AdvEditValue.Text = StringResources.Strings.GetString(20532);
            this.AdvEditValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AdvEditValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericTextBox_KeyPress);
            // 
            // AdvEditQty
            // 
            this.AdvEditQty.Location = new System.Drawing.Point(59, 13);
            this.AdvEditQty.Name = StringResources.Strings.GetString(50646);
            this.AdvEditQty.Size = new System.Drawing.Size(53, 20);
            this.AdvEditQty.TabIndex = 1;
            this.AdvEditQty.Text = StringResources.Strings.GetString(50670);
            this.AdvEditQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AdvEditQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericTextBox_KeyPress);
            // 
            // ActionModule
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ActionModule.DefaultCellStyle = dataGridViewCellStyle3;
            this.ActionModule.HeaderText = StringResources.Strings.GetString(40598);
            this.ActionModule.Name = StringResources.Strings.GetString(50682);
            // 
            // NoOfCusip
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.NoOfCusip.DefaultCellStyle = dataGridViewCellStyle4;
            this.NoOfCusip.HeaderText = StringResources.Strings.GetString(47388);
            this.NoOfCusip.Name = StringResources.Strings.GetString(50738);
            // 
            // ShortName
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ShortName.DefaultCellStyle = dataGridViewCellStyle5;
            this.ShortName.HeaderText = StringResources.Strings.GetString(38808);
            this.ShortName.Name = StringResources.Strings.GetString(50794);
            // 
            // SpecialInstruction
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.SpecialInstruction.DefaultCellStyle = dataGridViewCellStyle6;
            this.SpecialInstruction.HeaderText = StringResources.Strings.GetString(47400);
            this.SpecialInstruction.Name = StringResources.Strings.GetString(50850);
            // 
            // BA
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = StringResources.Strings.GetString(6898);
            this.BA.DefaultCellStyle = dataGridViewCellStyle7;
            this.BA.HeaderText = StringResources.Strings.GetString(47412);
            this.BA.Name = StringResources.Strings.GetString(50906);
            // 
            // B_Lto1
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = StringResources.Strings.GetString(6898);
            this.B_Lto1.DefaultCellStyle = dataGridViewCellStyle8;
            this.B_Lto1.HeaderText = StringResources.Strings.GetString(47424);
            this.B_Lto1.Name = StringResources.Strings.GetString(50962);
            // 
            // B_Ltq1
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.B_Ltq1.DefaultCellStyle = dataGridViewCellStyle9;
            this.B_Ltq1.HeaderText = StringResources.Strings.GetString(38820);
            this.B_Ltq1.Name = StringResources.Strings.GetString(51018);
            // 
            // B_T1
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = StringResources.Strings.GetString(6898);
            this.B_T1.DefaultCellStyle = dataGridViewCellStyle10;
            this.B_T1.HeaderText = StringResources.Strings.GetString(47436);
            this.B_T1.Name = StringResources.Strings.GetString(51074);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = StringResources.Strings.GetString(51130);
            // 
            // chkSpotRate
            // 
            this.chkSpotRate.AutoSize = true;
            this.chkSpotRate.Location = new System.Drawing.Point(531, 131);
            this.chkSpotRate.Name = StringResources.Strings.GetString(51164);
            this.chkSpotRate.Size = new System.Drawing.Size(90, 17);
            this.chkSpotRate.TabIndex = 43;
            this.chkSpotRate.Text = StringResources.Strings.GetString(51192);
            this.chkSpotRate.UseVisualStyleBackColor = true;
            // 
            // chkChange
            // 
            this.chkChange.AutoSize = true;
            this.chkChange.Location = new System.Drawing.Point(623, 131);
            this.chkChange.Name = StringResources.Strings.GetString(51218);
            this.chkChange.Size = new System.Drawing.Size(106, 17);
            this.chkChange.TabIndex = 44;
            this.chkChange.Text = StringResources.Strings.GetString(51252);
            this.chkChange.UseVisualStyleBackColor = true;
            // 
            // Condition_Tracker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(847, 488);
            this.Controls.Add(this.pnlMain);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font(StringResources.Strings.GetString(28156), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(680, 515);
            this.Name = StringResources.Strings.GetString(51284);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = StringResources.Strings.GetString(51322);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Condition_Tracker_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Condition_Tracker_FormClosed);
            this.Load += new System.EventHandler(this.Condition_Tracker_Load);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ASGTickQuery)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.Selector.ResumeLayout(false);
            this.Selector.PerformLayout();
            this.radioButtonGroup.ResumeLayout(false);
            this.radioButtonGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion Functions

        #endregion Methods

        #region Variables
        /// <summary>
        /// Designer component container; Dispose releases it when it is set.
        /// </summary>
        private IContainer components;
        private System.Windows.Forms.Panel pnlMain;
        private DataGridViewTextBoxColumn ActionModule;
        private DataGridViewTextBoxColumn NoOfCusip;
        private DataGridViewTextBoxColumn ShortName;
        private DataGridViewTextBoxColumn SpecialInstruction;
        private DataGridViewTextBoxColumn BA;
        private DataGridViewTextBoxColumn B_Lto1;
        private DataGridViewTextBoxColumn B_Ltq1;
        private DataGridViewTextBoxColumn B_T1;
        private CheckBox chkValidate;
        private Button btnClear;
        public System.Windows.Forms.TextBox AdvEditQty;
        public System.Windows.Forms.TextBox AdvEditValue;
        private GroupBox radioButtonGroup;
        public RadioButton RadioButtonOr;
        public RadioButton RadioButtonAnd;
        public Label label1;
        private GroupBox Selector;
        public CheckBox CheckBoxBse;
        public CheckBox CheckBoxNseCash;
        public CheckBox CheckBoxDerive;
        private Label label10;
        private Button btnRun1;
        private Button btnBrowse;
        public TextBox txtCondition;
        private Button btnAddExpr1;
        public TextBox txtExpr2;
        private Button btnRun2;
        public TextBox txtExpr1;
        private Label label29;
        private Button btnAddCondition;
        public TextBox txtSaveCondition;
        public TextBox txtPCloseFrom;
        public TextBox txtPCloseTo;
        public Panel panel1;
        public CheckBox chkConditions;
        public CheckBox chkPclose;
        public CheckBox chkExpr2;
        public CheckBox chkExpr1;
        private SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Result grid, public so other code can read or fill it; its ten columns come from
        /// dttblini.
        /// </summary>
        public DataGridView ASGTickQuery;
        private Button btnOpen;
        private OpenFileDialog openFileDialog1;
        private Label label3;
        private Label label2;
        private Button btnMinMax1;
        private Panel panel3;
        private Button btnWatch;
        /// <summary>
        /// Status label for the condition; chkValidate_Click compares its text with the invalid
        /// resource text.
        /// </summary>
        private Label lblVariableStatus;
        private Label lblExpr2Status;
        private Label lblExpr1Status;
        private CheckBox chkChange;
        private CheckBox chkSpotRate;
        #endregion Variables
    }
}
