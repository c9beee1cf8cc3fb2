/*
 * A tabbed Windows Forms dialog collects strategy settings on four pages: Money, Duration, Stops
 * and Rules. Other code reads the values straight from its public controls. The constructor builds
 * the controls, picks the default stop prices and applies the module colours. CheckedChanged
 * handlers keep dependent inputs enabled only while the radio button or check box that governs
 * them is on. OK, Cancel and a user close all hide the form instead of closing it, so one instance
 * keeps its values between showings. The Save and Load buttons send the controls through an
 * Ini.IniFile, keyed by control name, via SaveStrategy and LoadStrategy.
 */
namespace HelperUtility
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;

	/// <summary>
	/// Nearly all controls are public fields, so the owner configures a run by reading them after
	/// the dialog is hidden, not through properties or a result object.
	/// </summary>
	class FormStrategySettings : System.Windows.Forms.Form
	{
	
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Short-format start date, edited alongside StartBar in groupBox6. It is saved with
		/// DateTime.ToString and parsed back with Convert.ToDateTime, so a file only reloads under
		/// date settings it can parse.
		/// </summary>
		public System.Windows.Forms.DateTimePicker startdate;
		public System.Windows.Forms.DateTimePicker enddate;
		/// <summary>
		/// Starts disabled with a default of 100000 and a maximum of 10,000,000,000. Only
		/// Fixd_Posn_Size_CheckedChanged enables it.
		/// </summary>
		public System.Windows.Forms.NumericUpDown Short_Postn_Size;
		/// <summary>
		/// Same default of 100000 as the short size but a lower maximum of 100,000,000. Loading a
		/// larger saved value would make the Value setter throw.
		/// </summary>
		public System.Windows.Forms.NumericUpDown Long_Postn_Size;
		public System.Windows.Forms.GroupBox Round;
		public System.Windows.Forms.GroupBox Stop_After;
		public System.Windows.Forms.CheckBox ChkBoxAddPL;
		public System.Windows.Forms.Label label2;
		/// <summary>
		/// Keeps two decimal places, so LoadStrategy reads it back with Convert.ToDecimal rather
		/// than Convert.ToInt32 to keep the cents.
		/// </summary>
		public System.Windows.Forms.NumericUpDown Rnd_Trip_Transactn_Cost;
		public System.Windows.Forms.Label label1;
		/// <summary>
		/// Default 1500, maximum 10,000,000,000. It is enabled only while Fixed_Posn_Risk is
		/// checked.
		/// </summary>
		public System.Windows.Forms.NumericUpDown Short_Postn_Risk;
		/// <summary>
		/// Default 1500, maximum 100,000,000,000, ten times the short-side cap.
		/// </summary>
		public System.Windows.Forms.NumericUpDown Long_Postn_Risk;
		public System.Windows.Forms.Label Short_Posn_Risk;
		public System.Windows.Forms.Label Short_Posn_Size;
		public System.Windows.Forms.Label Long_Posn_Risk;
		public System.Windows.Forms.Label Long_Posn_Size;
		public System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Starts disabled and is enabled only while Fixed_Quantity is the selected sizing mode.
		/// </summary>
		public System.Windows.Forms.NumericUpDown Quantity_Lots;
		public System.Windows.Forms.Label label4;
		public System.Windows.Forms.TabControl StrategyControl;
		public System.Windows.Forms.TabPage Money;
		public System.Windows.Forms.TabPage Duration;
		public System.Windows.Forms.TabPage Stops;
		public System.Windows.Forms.TabPage Rules;
		public System.Windows.Forms.CheckBox Cosec_Loss_Trade;
		public System.Windows.Forms.CheckBox Net_Loss;
		/// <summary>
		/// Default 1. Fixed_Quantity_CheckedChanged disables it whenever a fixed lot quantity is
		/// chosen.
		/// </summary>
		public System.Windows.Forms.NumericUpDown Qty_Near;
		/// <summary>
		/// Shows four decimal places and is reloaded with Convert.ToDecimal to keep them.
		/// </summary>
		public System.Windows.Forms.NumericUpDown Money_Near;
		public System.Windows.Forms.Label label3;
		/// <summary>
		/// Starts checked. Fixed_Quantity_CheckedChanged always sets it to the opposite of
		/// Fixed_Quantity.
		/// </summary>
		public System.Windows.Forms.CheckBox Quantity_nearest;
		/// <summary>
		/// Default 5, within the NumericUpDown default range of 0 to 100 because no bounds are set.
		/// </summary>
		public System.Windows.Forms.NumericUpDown StopAfterNoTrades;
		/// <summary>
		/// The designer sets the flags word of the decimal to its sign bit, so the default is -15.
		/// The range is symmetric, from -10,000,000,000 to 10,000,000,000, so a loss limit can be
		/// entered as a negative number.
		/// </summary>
		public System.Windows.Forms.NumericUpDown NetLoss;
		public System.Windows.Forms.RadioButton Fixed_Posn_Risk;
		public System.Windows.Forms.RadioButton Fixd_Posn_Size;
		public System.Windows.Forms.Button button_Ok;
		public System.Windows.Forms.Button button_Cancel;
		public System.Windows.Forms.RadioButton Fixed_Quantity;
		/// <summary>
		/// Default -1,000,000, allowed range -100,000,000,000 to 10,000,000,000,000. EndBar sets no
		/// bounds, so it keeps the 0 to 100 default and LoadStrategy throws on any saved EndBar
		/// above 100.
		/// </summary>
		public System.Windows.Forms.NumericUpDown StartBar;
		public System.Windows.Forms.NumericUpDown EndBar;
		public System.Windows.Forms.GroupBox end_grpbox;
		public System.Windows.Forms.RadioButton endBar_radioButton;
		public System.Windows.Forms.RadioButton endDate_radioButton;
		public System.Windows.Forms.GroupBox start_groupBox;
		public System.Windows.Forms.RadioButton Startdate_radioButton;
		public System.Windows.Forms.RadioButton startbar_radioButton;
		public System.Windows.Forms.CheckBox Ignoreindicator_checkBox;
		public System.Windows.Forms.CheckBox startstoptrail_checkBox;
		/// <summary>
		/// Two decimal places with a default of 1.00, which is 100 at scale 2. It is editable only
		/// while brkEven_checkBox is checked.
		/// </summary>
		public System.Windows.Forms.NumericUpDown BreakevenStop;
		/// <summary>
		/// Same 1.00 default as BreakevenStop, but it steps by 0.01 instead of the default 1.
		/// </summary>
		public System.Windows.Forms.NumericUpDown BreakevenTrigger;
		public System.Windows.Forms.Label brkstop_label;
		public System.Windows.Forms.Label BrkTrigger_label;
		public System.Windows.Forms.CheckBox brkEven_checkBox;
		public System.Windows.Forms.CheckBox afterstoptargethit_checkBox;
		public System.Windows.Forms.CheckBox ignoreOppSig_checkBox;
		/// <summary>
		/// Hidden on the Stops page yet still written and read by SaveStrategy and LoadStrategy,
		/// like the other invisible check boxes.
		/// </summary>
		public System.Windows.Forms.CheckBox Mentalstop;
		public System.Windows.Forms.CheckBox conservativetrail_checkBox;
		/// <summary>
		/// Items are Close, Open and Low. The constructor selects index 2, and the file stores only
		/// the index, so reordering items changes what old files mean.
		/// </summary>
		public System.Windows.Forms.ComboBox Pricelow_comboBox;
		/// <summary>
		/// Items are Close, Open and High. Index 2 is the default, and the index is what gets
		/// saved.
		/// </summary>
		public System.Windows.Forms.ComboBox PriceHigh_comboBox;
		public System.Windows.Forms.Label Pricelow_label;
		public System.Windows.Forms.Label PriceHigh_label;
		public System.Windows.Forms.Label ChkStops_label;
		public System.Windows.Forms.GroupBox groupBox2;
		public System.Windows.Forms.RadioButton signalrate;
		public System.Windows.Forms.RadioButton entryrate;
		/// <summary>
		/// Hidden group on the Rules page. Its three pickers are persisted under their generic
		/// names dateTimePicker1 to dateTimePicker3.
		/// </summary>
		public System.Windows.Forms.GroupBox satsettings_groupBox;
		public System.Windows.Forms.DateTimePicker dateTimePicker3;
		public System.Windows.Forms.CheckBox satclose_checkBox;
		public System.Windows.Forms.DateTimePicker dateTimePicker2;
		public System.Windows.Forms.CheckBox sataftr_checkBox;
		public System.Windows.Forms.DateTimePicker dateTimePicker1;
		public System.Windows.Forms.CheckBox satbfr_checkBox;
		/// <summary>
		/// Time-only picker paired with closePos_checkBox inside the Trading Hours group.
		/// </summary>
		public System.Windows.Forms.DateTimePicker closeat_Time;
		public System.Windows.Forms.DateTimePicker nonewposaftr_Time;
		public System.Windows.Forms.DateTimePicker nonewposbfr_Time;
		public System.Windows.Forms.CheckBox ignoresat_checkBox;
		public System.Windows.Forms.CheckBox closePos_checkBox;
		public System.Windows.Forms.CheckBox nonewposaftr_checkBox;
		public System.Windows.Forms.CheckBox nonewposbefr_checkBox;
		/// <summary>
		/// Default 1,000,000, maximum 100,000,000.
		/// </summary>
		public System.Windows.Forms.NumericUpDown MaxHoldBars;
		public System.Windows.Forms.Label label5;
		public System.Windows.Forms.CheckBox Agressivestop_checkBox;
		private System.Windows.Forms.GroupBox groupBox3;
		public System.Windows.Forms.DateTimePicker CloseAt_Date;
		private System.Windows.Forms.GroupBox groupBox4;
		public System.Windows.Forms.CheckBox CloseAllPos_Daily;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button3;
		/// <summary>
		/// One dialog is reused for every load, so button4_Click resets its title, filter, folder
		/// and file name before each showing.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		public System.Windows.Forms.CheckBox between_checkBox;
		private System.Windows.Forms.GroupBox groupBox5;
		public System.Windows.Forms.DateTimePicker dateTimePicker4;
		public System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Label label6;
		public System.Windows.Forms.DateTimePicker between_totime;
		public System.Windows.Forms.DateTimePicker between_frmtime;
		public System.Windows.Forms.CheckBox chkbox_tgttrnd;
		/// <summary>
		/// Second start/end block on the Duration page. Its controls mirror groupBox6 with the same
		/// defaults and bounds. Older files that lack its keys are filled from the first block.
		/// </summary>
		private System.Windows.Forms.GroupBox AFstartendgrpbox;
		public System.Windows.Forms.GroupBox endFA_grpbox;
		public System.Windows.Forms.RadioButton endBarFA_radioButton;
		public System.Windows.Forms.RadioButton endDateFA_radioButton;
		public System.Windows.Forms.NumericUpDown EndBarFA;
		public System.Windows.Forms.DateTimePicker enddateFA;
		public System.Windows.Forms.DateTimePicker startdateFA;
		public System.Windows.Forms.NumericUpDown StartBarFA;
		public System.Windows.Forms.GroupBox startFA_groupBox;
		public System.Windows.Forms.RadioButton StartdateFA_radioButton;
		public System.Windows.Forms.RadioButton startbarFA_radioButton;
		private System.Windows.Forms.GroupBox groupBox6;
		/// <summary>
		/// Runs InitializeComponent first because the combo boxes only receive their three items
		/// there. Selecting index 2 on an empty list would throw ArgumentOutOfRangeException.
		/// </summary>
		public FormStrategySettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Index 2 is High in this list and Low in the next, so both stop prices default to the
			// bar extreme.
			PriceHigh_comboBox.SelectedIndex = 2;
			Pricelow_comboBox.SelectedIndex = 2;

			// Replaces the colours hard-coded by the designer with the module-wide ones from
			// Constants.
			this.BackColor = Constants.MODULE_BACK_COLOR;
            this.ForeColor = Constants.MODULE_FORE_COLOR;

            // TabPages 0 to 3 are Money, Duration, Stops and Rules, in the order they were added
            // to StrategyControl. Adding or removing a page means updating these indexes.
            StrategyControl.TabPages[0].BackColor = Constants.MODULE_BACK_COLOR;
            StrategyControl.TabPages[0].ForeColor = Constants.MODULE_FORE_COLOR;

            StrategyControl.TabPages[1].BackColor = Constants.MODULE_BACK_COLOR;
            StrategyControl.TabPages[1].ForeColor = Constants.MODULE_FORE_COLOR;

            StrategyControl.TabPages[2].BackColor = Constants.MODULE_BACK_COLOR;
            StrategyControl.TabPages[2].ForeColor = Constants.MODULE_FORE_COLOR;

            StrategyControl.TabPages[3].BackColor = Constants.MODULE_BACK_COLOR;
            StrategyControl.TabPages[3].ForeColor = Constants.MODULE_FORE_COLOR;
			
			// Each of the four bottom buttons gets the module colours too, since the designer gave
			// them ButtonFace.
			button_Ok.BackColor = Constants.MODULE_BACK_COLOR;
            button_Ok.ForeColor = Constants.MODULE_FORE_COLOR;

            button3.BackColor = Constants.MODULE_BACK_COLOR;
            button3.ForeColor = Constants.MODULE_FORE_COLOR;

            button_Cancel.BackColor = Constants.MODULE_BACK_COLOR;
            button_Cancel.ForeColor = Constants.MODULE_FORE_COLOR;

            button4.BackColor = Constants.MODULE_BACK_COLOR;
            button4.ForeColor = Constants.MODULE_FORE_COLOR;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are disposed only on an explicit Dispose, not from the finalizer
			// path, and only when the container exists.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Always forwards to Form.Dispose so the window handle and the child controls are
			// released.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.StrategyControl = new System.Windows.Forms.TabControl();
            this.Money = new System.Windows.Forms.TabPage();
            this.Quantity_Lots = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.Round = new System.Windows.Forms.GroupBox();
            this.Qty_Near = new System.Windows.Forms.NumericUpDown();
            this.Money_Near = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.Quantity_nearest = new System.Windows.Forms.CheckBox();
            this.Stop_After = new System.Windows.Forms.GroupBox();
            this.StopAfterNoTrades = new System.Windows.Forms.NumericUpDown();
            this.NetLoss = new System.Windows.Forms.NumericUpDown();
            this.Cosec_Loss_Trade = new System.Windows.Forms.CheckBox();
            this.Net_Loss = new System.Windows.Forms.CheckBox();
            this.ChkBoxAddPL = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Rnd_Trip_Transactn_Cost = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.Short_Postn_Risk = new System.Windows.Forms.NumericUpDown();
            this.Short_Postn_Size = new System.Windows.Forms.NumericUpDown();
            this.Long_Postn_Risk = new System.Windows.Forms.NumericUpDown();
            this.Long_Postn_Size = new System.Windows.Forms.NumericUpDown();
            this.Short_Posn_Risk = new System.Windows.Forms.Label();
            this.Short_Posn_Size = new System.Windows.Forms.Label();
            this.Long_Posn_Risk = new System.Windows.Forms.Label();
            this.Long_Posn_Size = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.Fixed_Quantity = new System.Windows.Forms.RadioButton();
            this.Fixed_Posn_Risk = new System.Windows.Forms.RadioButton();
            this.Fixd_Posn_Size = new System.Windows.Forms.RadioButton();
            this.Duration = new System.Windows.Forms.TabPage();
            this.MaxHoldBars = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.enddate = new System.Windows.Forms.DateTimePicker();
            this.startdate = new System.Windows.Forms.DateTimePicker();
            this.StartBar = new System.Windows.Forms.NumericUpDown();
            this.EndBar = new System.Windows.Forms.NumericUpDown();
            this.end_grpbox = new System.Windows.Forms.GroupBox();
            this.endBar_radioButton = new System.Windows.Forms.RadioButton();
            this.endDate_radioButton = new System.Windows.Forms.RadioButton();
            this.start_groupBox = new System.Windows.Forms.GroupBox();
            this.Startdate_radioButton = new System.Windows.Forms.RadioButton();
            this.startbar_radioButton = new System.Windows.Forms.RadioButton();
            this.Stops = new System.Windows.Forms.TabPage();
            this.chkbox_tgttrnd = new System.Windows.Forms.CheckBox();
            this.Agressivestop_checkBox = new System.Windows.Forms.CheckBox();
            this.Ignoreindicator_checkBox = new System.Windows.Forms.CheckBox();
            this.startstoptrail_checkBox = new System.Windows.Forms.CheckBox();
            this.BreakevenStop = new System.Windows.Forms.NumericUpDown();
            this.BreakevenTrigger = new System.Windows.Forms.NumericUpDown();
            this.brkstop_label = new System.Windows.Forms.Label();
            this.BrkTrigger_label = new System.Windows.Forms.Label();
            this.brkEven_checkBox = new System.Windows.Forms.CheckBox();
            this.afterstoptargethit_checkBox = new System.Windows.Forms.CheckBox();
            this.ignoreOppSig_checkBox = new System.Windows.Forms.CheckBox();
            this.Mentalstop = new System.Windows.Forms.CheckBox();
            this.conservativetrail_checkBox = new System.Windows.Forms.CheckBox();
            this.Pricelow_comboBox = new System.Windows.Forms.ComboBox();
            this.PriceHigh_comboBox = new System.Windows.Forms.ComboBox();
            this.Pricelow_label = new System.Windows.Forms.Label();
            this.PriceHigh_label = new System.Windows.Forms.Label();
            this.ChkStops_label = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.signalrate = new System.Windows.Forms.RadioButton();
            this.entryrate = new System.Windows.Forms.RadioButton();
            this.Rules = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.between_totime = new System.Windows.Forms.DateTimePicker();
            this.between_frmtime = new System.Windows.Forms.DateTimePicker();
            this.between_checkBox = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.dateTimePicker4 = new System.Windows.Forms.DateTimePicker();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.CloseAt_Date = new System.Windows.Forms.DateTimePicker();
            this.CloseAllPos_Daily = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.closeat_Time = new System.Windows.Forms.DateTimePicker();
            this.nonewposaftr_Time = new System.Windows.Forms.DateTimePicker();
            this.nonewposbfr_Time = new System.Windows.Forms.DateTimePicker();
            this.closePos_checkBox = new System.Windows.Forms.CheckBox();
            this.nonewposaftr_checkBox = new System.Windows.Forms.CheckBox();
            this.nonewposbefr_checkBox = new System.Windows.Forms.CheckBox();
            this.satsettings_groupBox = new System.Windows.Forms.GroupBox();
            this.dateTimePicker3 = new System.Windows.Forms.DateTimePicker();
            this.satclose_checkBox = new System.Windows.Forms.CheckBox();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.sataftr_checkBox = new System.Windows.Forms.CheckBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.satbfr_checkBox = new System.Windows.Forms.CheckBox();
            this.ignoresat_checkBox = new System.Windows.Forms.CheckBox();
            this.button_Ok = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.AFstartendgrpbox = new System.Windows.Forms.GroupBox();
            this.endFA_grpbox = new System.Windows.Forms.GroupBox();
            this.endBarFA_radioButton = new System.Windows.Forms.RadioButton();
            this.endDateFA_radioButton = new System.Windows.Forms.RadioButton();
            this.EndBarFA = new System.Windows.Forms.NumericUpDown();
            this.enddateFA = new System.Windows.Forms.DateTimePicker();
            this.startdateFA = new System.Windows.Forms.DateTimePicker();
            this.StartBarFA = new System.Windows.Forms.NumericUpDown();
            this.startFA_groupBox = new System.Windows.Forms.GroupBox();
            this.StartdateFA_radioButton = new System.Windows.Forms.RadioButton();
            this.startbarFA_radioButton = new System.Windows.Forms.RadioButton();
            this.StrategyControl.SuspendLayout();
            this.Money.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Quantity_Lots)).BeginInit();
            this.Round.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Qty_Near)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Money_Near)).BeginInit();
            this.Stop_After.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StopAfterNoTrades)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NetLoss)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rnd_Trip_Transactn_Cost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Short_Postn_Risk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Short_Postn_Size)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Long_Postn_Risk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Long_Postn_Size)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.Duration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxHoldBars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndBar)).BeginInit();
            this.end_grpbox.SuspendLayout();
            this.start_groupBox.SuspendLayout();
            this.Stops.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BreakevenStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BreakevenTrigger)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.Rules.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.satsettings_groupBox.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.AFstartendgrpbox.SuspendLayout();
            this.endFA_grpbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EndBarFA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartBarFA)).BeginInit();
            this.startFA_groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // StrategyControl
            // 
            this.StrategyControl.Controls.Add(this.Money);
            this.StrategyControl.Controls.Add(this.Duration);
            this.StrategyControl.Controls.Add(this.Stops);
            this.StrategyControl.Controls.Add(this.Rules);
            this.StrategyControl.Location = new System.Drawing.Point(2, 3);
            this.StrategyControl.Name = "StrategyControl";
            this.StrategyControl.SelectedIndex = 0;
            this.StrategyControl.Size = new System.Drawing.Size(492, 510);
            this.StrategyControl.TabIndex = 0;
            // 
            // Money
            // 
            this.Money.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.Money.Controls.Add(this.Quantity_Lots);
            this.Money.Controls.Add(this.label4);
            this.Money.Controls.Add(this.Round);
            this.Money.Controls.Add(this.Stop_After);
            this.Money.Controls.Add(this.ChkBoxAddPL);
            this.Money.Controls.Add(this.label2);
            this.Money.Controls.Add(this.Rnd_Trip_Transactn_Cost);
            this.Money.Controls.Add(this.label1);
            this.Money.Controls.Add(this.Short_Postn_Risk);
            this.Money.Controls.Add(this.Short_Postn_Size);
            this.Money.Controls.Add(this.Long_Postn_Risk);
            this.Money.Controls.Add(this.Long_Postn_Size);
            this.Money.Controls.Add(this.Short_Posn_Risk);
            this.Money.Controls.Add(this.Short_Posn_Size);
            this.Money.Controls.Add(this.Long_Posn_Risk);
            this.Money.Controls.Add(this.Long_Posn_Size);
            this.Money.Controls.Add(this.groupBox1);
            this.Money.Location = new System.Drawing.Point(4, 22);
            this.Money.Name = "Money";
            this.Money.Padding = new System.Windows.Forms.Padding(3);
            this.Money.Size = new System.Drawing.Size(484, 484);
            this.Money.TabIndex = 0;
            this.Money.Text = "Money";
            // 
            // Quantity_Lots
            // 
            this.Quantity_Lots.Enabled = false;
            this.Quantity_Lots.ForeColor = System.Drawing.Color.Black;
            this.Quantity_Lots.Location = new System.Drawing.Point(115, 181);
            this.Quantity_Lots.Name = "Quantity_Lots";
            this.Quantity_Lots.Size = new System.Drawing.Size(70, 20);
            this.Quantity_Lots.TabIndex = 18;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(12, 181);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "Quantity in Lots";
            // 
            // Round
            // 
            this.Round.Controls.Add(this.Qty_Near);
            this.Round.Controls.Add(this.Money_Near);
            this.Round.Controls.Add(this.label3);
            this.Round.Controls.Add(this.Quantity_nearest);
            this.Round.ForeColor = System.Drawing.Color.White;
            this.Round.Location = new System.Drawing.Point(23, 336);
            this.Round.Name = "Round";
            this.Round.Size = new System.Drawing.Size(259, 72);
            this.Round.TabIndex = 14;
            this.Round.TabStop = false;
            this.Round.Text = "Round";
            // 
            // Qty_Near
            // 
            this.Qty_Near.Location = new System.Drawing.Point(144, 19);
            this.Qty_Near.Name = "Qty_Near";
            this.Qty_Near.Size = new System.Drawing.Size(70, 20);
            this.Qty_Near.TabIndex = 19;
            this.Qty_Near.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // Money_Near
            // 
            this.Money_Near.DecimalPlaces = 4;
            this.Money_Near.Location = new System.Drawing.Point(144, 42);
            this.Money_Near.Name = "Money_Near";
            this.Money_Near.Size = new System.Drawing.Size(70, 20);
            this.Money_Near.TabIndex = 20;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 13);
            this.label3.TabIndex = 17;
            this.label3.Text = "Money To Nearest";
            // 
            // Quantity_nearest
            // 
            this.Quantity_nearest.AutoSize = true;
            this.Quantity_nearest.Checked = true;
            this.Quantity_nearest.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Quantity_nearest.Location = new System.Drawing.Point(12, 22);
            this.Quantity_nearest.Name = "Quantity_nearest";
            this.Quantity_nearest.Size = new System.Drawing.Size(121, 17);
            this.Quantity_nearest.TabIndex = 17;
            this.Quantity_nearest.Text = "Quantity to Nearest";
            this.Quantity_nearest.UseVisualStyleBackColor = true;
            // 
            // Stop_After
            // 
            this.Stop_After.Controls.Add(this.StopAfterNoTrades);
            this.Stop_After.Controls.Add(this.NetLoss);
            this.Stop_After.Controls.Add(this.Cosec_Loss_Trade);
            this.Stop_After.Controls.Add(this.Net_Loss);
            this.Stop_After.ForeColor = System.Drawing.Color.White;
            this.Stop_After.Location = new System.Drawing.Point(23, 257);
            this.Stop_After.Name = "Stop_After";
            this.Stop_After.Size = new System.Drawing.Size(303, 73);
            this.Stop_After.TabIndex = 13;
            this.Stop_After.TabStop = false;
            this.Stop_After.Text = "Stop After";
            // 
            // StopAfterNoTrades
            // 
            this.StopAfterNoTrades.Location = new System.Drawing.Point(208, 41);
            this.StopAfterNoTrades.Name = "StopAfterNoTrades";
            this.StopAfterNoTrades.Size = new System.Drawing.Size(70, 20);
            this.StopAfterNoTrades.TabIndex = 18;
            this.StopAfterNoTrades.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // NetLoss
            // 
            this.NetLoss.Location = new System.Drawing.Point(109, 13);
            this.NetLoss.Maximum = new decimal(new int[] {
            1410065408,
            2,
            0,
            0});
            this.NetLoss.Minimum = new decimal(new int[] {
            1410065408,
            2,
            0,
            -2147483648});
            this.NetLoss.Name = "NetLoss";
            this.NetLoss.Size = new System.Drawing.Size(70, 20);
            this.NetLoss.TabIndex = 17;
            this.NetLoss.Value = new decimal(new int[] {
            15,
            0,
            0,
            -2147483648});
            // 
            // Cosec_Loss_Trade
            // 
            this.Cosec_Loss_Trade.AutoSize = true;
            this.Cosec_Loss_Trade.ForeColor = System.Drawing.Color.White;
            this.Cosec_Loss_Trade.Location = new System.Drawing.Point(11, 41);
            this.Cosec_Loss_Trade.Name = "Cosec_Loss_Trade";
            this.Cosec_Loss_Trade.Size = new System.Drawing.Size(178, 17);
            this.Cosec_Loss_Trade.TabIndex = 16;
            this.Cosec_Loss_Trade.Text = "Consecutive Loss Trades";
            this.Cosec_Loss_Trade.UseVisualStyleBackColor = true;
            // 
            // Net_Loss
            // 
            this.Net_Loss.AutoSize = true;
            this.Net_Loss.ForeColor = System.Drawing.Color.White;
            this.Net_Loss.Location = new System.Drawing.Point(11, 16);
            this.Net_Loss.Name = "Net_Loss";
            this.Net_Loss.Size = new System.Drawing.Size(76, 17);
            this.Net_Loss.TabIndex = 15;
            this.Net_Loss.Text = "Net Loss";
            this.Net_Loss.UseVisualStyleBackColor = true;
            // 
            // ChkBoxAddPL
            // 
            this.ChkBoxAddPL.AutoSize = true;
            this.ChkBoxAddPL.ForeColor = System.Drawing.Color.White;
            this.ChkBoxAddPL.Location = new System.Drawing.Point(27, 234);
            this.ChkBoxAddPL.Name = "ChkBoxAddPL";
            this.ChkBoxAddPL.Size = new System.Drawing.Size(177, 17);
            this.ChkBoxAddPL.TabIndex = 12;
            this.ChkBoxAddPL.Text = "Add (Tot. PL-Profit/Loss) to Net";
            this.ChkBoxAddPL.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(240, 211);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Cost Per RT Trade";
            // 
            // Rnd_Trip_Transactn_Cost
            // 
            this.Rnd_Trip_Transactn_Cost.DecimalPlaces = 2;
            this.Rnd_Trip_Transactn_Cost.ForeColor = System.Drawing.Color.Black;
            this.Rnd_Trip_Transactn_Cost.Location = new System.Drawing.Point(164, 204);
            this.Rnd_Trip_Transactn_Cost.Name = "Rnd_Trip_Transactn_Cost";
            this.Rnd_Trip_Transactn_Cost.Size = new System.Drawing.Size(70, 20);
            this.Rnd_Trip_Transactn_Cost.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(12, 207);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "RoundTrip Transaction Cost:";
            // 
            // Short_Postn_Risk
            // 
            this.Short_Postn_Risk.Enabled = false;
            this.Short_Postn_Risk.ForeColor = System.Drawing.Color.Black;
            this.Short_Postn_Risk.Location = new System.Drawing.Point(115, 159);
            this.Short_Postn_Risk.Maximum = new decimal(new int[] {
            1410065408,
            2,
            0,
            0});
            this.Short_Postn_Risk.Name = "Short_Postn_Risk";
            this.Short_Postn_Risk.Size = new System.Drawing.Size(70, 20);
            this.Short_Postn_Risk.TabIndex = 8;
            this.Short_Postn_Risk.Value = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            // 
            // Short_Postn_Size
            // 
            this.Short_Postn_Size.Enabled = false;
            this.Short_Postn_Size.ForeColor = System.Drawing.Color.Black;
            this.Short_Postn_Size.Location = new System.Drawing.Point(115, 137);
            this.Short_Postn_Size.Maximum = new decimal(new int[] {
            1410065408,
            2,
            0,
            0});
            this.Short_Postn_Size.Name = "Short_Postn_Size";
            this.Short_Postn_Size.Size = new System.Drawing.Size(70, 20);
            this.Short_Postn_Size.TabIndex = 7;
            this.Short_Postn_Size.Value = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            // 
            // Long_Postn_Risk
            // 
            this.Long_Postn_Risk.Enabled = false;
            this.Long_Postn_Risk.ForeColor = System.Drawing.Color.Black;
            this.Long_Postn_Risk.Location = new System.Drawing.Point(115, 114);
            this.Long_Postn_Risk.Maximum = new decimal(new int[] {
            1215752192,
            23,
            0,
            0});
            this.Long_Postn_Risk.Name = "Long_Postn_Risk";
            this.Long_Postn_Risk.Size = new System.Drawing.Size(70, 20);
            this.Long_Postn_Risk.TabIndex = 6;
            this.Long_Postn_Risk.Value = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            // 
            // Long_Postn_Size
            // 
            this.Long_Postn_Size.Enabled = false;
            this.Long_Postn_Size.ForeColor = System.Drawing.Color.Black;
            this.Long_Postn_Size.Location = new System.Drawing.Point(115, 91);
            this.Long_Postn_Size.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.Long_Postn_Size.Name = "Long_Postn_Size";
            this.Long_Postn_Size.Size = new System.Drawing.Size(70, 20);
            this.Long_Postn_Size.TabIndex = 5;
            this.Long_Postn_Size.Value = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            // 
            // Short_Posn_Risk
            // 
            this.Short_Posn_Risk.AutoSize = true;
            this.Short_Posn_Risk.ForeColor = System.Drawing.Color.White;
            this.Short_Posn_Risk.Location = new System.Drawing.Point(12, 159);
            this.Short_Posn_Risk.Name = "Short_Posn_Risk";
            this.Short_Posn_Risk.Size = new System.Drawing.Size(96, 13);
            this.Short_Posn_Risk.TabIndex = 4;
            this.Short_Posn_Risk.Text = "Short Position Risk";
            // 
            // Short_Posn_Size
            // 
            this.Short_Posn_Size.AutoSize = true;
            this.Short_Posn_Size.ForeColor = System.Drawing.Color.White;
            this.Short_Posn_Size.Location = new System.Drawing.Point(12, 137);
            this.Short_Posn_Size.Name = "Short_Posn_Size";
            this.Short_Posn_Size.Size = new System.Drawing.Size(95, 13);
            this.Short_Posn_Size.TabIndex = 3;
            this.Short_Posn_Size.Text = "Short Position Size";
            // 
            // Long_Posn_Risk
            // 
            this.Long_Posn_Risk.AutoSize = true;
            this.Long_Posn_Risk.ForeColor = System.Drawing.Color.White;
            this.Long_Posn_Risk.Location = new System.Drawing.Point(12, 116);
            this.Long_Posn_Risk.Name = "Long_Posn_Risk";
            this.Long_Posn_Risk.Size = new System.Drawing.Size(95, 13);
            this.Long_Posn_Risk.TabIndex = 2;
            this.Long_Posn_Risk.Text = "Long Position Risk";
            // 
            // Long_Posn_Size
            // 
            this.Long_Posn_Size.AutoSize = true;
            this.Long_Posn_Size.ForeColor = System.Drawing.Color.White;
            this.Long_Posn_Size.Location = new System.Drawing.Point(12, 94);
            this.Long_Posn_Size.Name = "Long_Posn_Size";
            this.Long_Posn_Size.Size = new System.Drawing.Size(94, 13);
            this.Long_Posn_Size.TabIndex = 1;
            this.Long_Posn_Size.Text = "Long Position Size";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.Fixed_Quantity);
            this.groupBox1.Controls.Add(this.Fixed_Posn_Risk);
            this.groupBox1.Controls.Add(this.Fixd_Posn_Size);
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(14, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(175, 80);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // Fixed_Quantity
            // 
            this.Fixed_Quantity.AutoSize = true;
            this.Fixed_Quantity.Location = new System.Drawing.Point(6, 58);
            this.Fixed_Quantity.Name = "Fixed_Quantity";
            this.Fixed_Quantity.Size = new System.Drawing.Size(132, 17);
            this.Fixed_Quantity.TabIndex = 2;
            this.Fixed_Quantity.Text = "Fixed Quantity in Lots";
            this.Fixed_Quantity.UseVisualStyleBackColor = true;
            this.Fixed_Quantity.CheckedChanged += new System.EventHandler(this.Fixed_Quantity_CheckedChanged);
            // 
            // Fixed_Posn_Risk
            // 
            this.Fixed_Posn_Risk.AutoSize = true;
            this.Fixed_Posn_Risk.Location = new System.Drawing.Point(6, 37);
            this.Fixed_Posn_Risk.Name = "Fixed_Posn_Risk";
            this.Fixed_Posn_Risk.Size = new System.Drawing.Size(114, 17);
            this.Fixed_Posn_Risk.TabIndex = 1;
            this.Fixed_Posn_Risk.Text = "Fixed Posn. Risk";
            this.Fixed_Posn_Risk.UseVisualStyleBackColor = true;
            this.Fixed_Posn_Risk.CheckedChanged += new System.EventHandler(this.Fixed_Posn_Risk_CheckedChanged);
            // 
            // Fixd_Posn_Size
            // 
            this.Fixd_Posn_Size.AutoSize = true;
            this.Fixd_Posn_Size.Location = new System.Drawing.Point(6, 13);
            this.Fixd_Posn_Size.Name = "Fixd_Posn_Size";
            this.Fixd_Posn_Size.Size = new System.Drawing.Size(113, 17);
            this.Fixd_Posn_Size.TabIndex = 0;
            this.Fixd_Posn_Size.Text = "Fixed Posn. Size";
            this.Fixd_Posn_Size.UseVisualStyleBackColor = true;
            this.Fixd_Posn_Size.CheckedChanged += new System.EventHandler(this.Fixd_Posn_Size_CheckedChanged);
            // 
            // Duration
            // 
            this.Duration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.Duration.Controls.Add(this.AFstartendgrpbox);
            this.Duration.Controls.Add(this.groupBox6);
            this.Duration.Controls.Add(this.MaxHoldBars);
            this.Duration.Controls.Add(this.label5);
            this.Duration.Location = new System.Drawing.Point(4, 22);
            this.Duration.Name = "Duration";
            this.Duration.Padding = new System.Windows.Forms.Padding(3);
            this.Duration.Size = new System.Drawing.Size(484, 484);
            this.Duration.TabIndex = 1;
            this.Duration.Text = "Duration";
            // 
            // MaxHoldBars
            // 
            this.MaxHoldBars.ForeColor = System.Drawing.Color.Black;
            this.MaxHoldBars.Location = new System.Drawing.Point(121, 401);
            this.MaxHoldBars.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.MaxHoldBars.Name = "MaxHoldBars";
            this.MaxHoldBars.Size = new System.Drawing.Size(70, 20);
            this.MaxHoldBars.TabIndex = 9;
            this.MaxHoldBars.Value = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(18, 404);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Max no. of bars";
            // 
            // enddate
            // 
            this.enddate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.enddate.Location = new System.Drawing.Point(224, 130);
            this.enddate.Name = "enddate";
            this.enddate.Size = new System.Drawing.Size(92, 20);
            this.enddate.TabIndex = 7;
            // 
            // startdate
            // 
            this.startdate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.startdate.Location = new System.Drawing.Point(225, 62);
            this.startdate.Name = "startdate";
            this.startdate.Size = new System.Drawing.Size(92, 20);
            this.startdate.TabIndex = 6;
            // 
            // StartBar
            // 
            this.StartBar.Location = new System.Drawing.Point(227, 35);
            this.StartBar.Maximum = new decimal(new int[] {
            1316134912,
            2328,
            0,
            0});
            this.StartBar.Minimum = new decimal(new int[] {
            1215752192,
            23,
            0,
            -2147483648});
            this.StartBar.Name = "StartBar";
            this.StartBar.Size = new System.Drawing.Size(64, 20);
            this.StartBar.TabIndex = 5;
            this.StartBar.Value = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            // 
            // EndBar
            // 
            this.EndBar.Location = new System.Drawing.Point(225, 104);
            this.EndBar.Name = "EndBar";
            this.EndBar.Size = new System.Drawing.Size(64, 20);
            this.EndBar.TabIndex = 4;
            // 
            // end_grpbox
            // 
            this.end_grpbox.Controls.Add(this.endBar_radioButton);
            this.end_grpbox.Controls.Add(this.endDate_radioButton);
            this.end_grpbox.ForeColor = System.Drawing.Color.White;
            this.end_grpbox.Location = new System.Drawing.Point(28, 88);
            this.end_grpbox.Name = "end_grpbox";
            this.end_grpbox.Size = new System.Drawing.Size(176, 65);
            this.end_grpbox.TabIndex = 1;
            this.end_grpbox.TabStop = false;
            // 
            // endBar_radioButton
            // 
            this.endBar_radioButton.AutoSize = true;
            this.endBar_radioButton.Checked = true;
            this.endBar_radioButton.Location = new System.Drawing.Point(13, 19);
            this.endBar_radioButton.Name = "endBar_radioButton";
            this.endBar_radioButton.Size = new System.Drawing.Size(60, 17);
            this.endBar_radioButton.TabIndex = 0;
            this.endBar_radioButton.TabStop = true;
            this.endBar_radioButton.Text = "EndBar";
            this.endBar_radioButton.UseVisualStyleBackColor = true;
            // 
            // endDate_radioButton
            // 
            this.endDate_radioButton.AutoSize = true;
            this.endDate_radioButton.Location = new System.Drawing.Point(13, 42);
            this.endDate_radioButton.Name = "endDate_radioButton";
            this.endDate_radioButton.Size = new System.Drawing.Size(67, 17);
            this.endDate_radioButton.TabIndex = 1;
            this.endDate_radioButton.Text = "End Date";
            this.endDate_radioButton.UseVisualStyleBackColor = true;
            // 
            // start_groupBox
            // 
            this.start_groupBox.Controls.Add(this.Startdate_radioButton);
            this.start_groupBox.Controls.Add(this.startbar_radioButton);
            this.start_groupBox.ForeColor = System.Drawing.Color.White;
            this.start_groupBox.Location = new System.Drawing.Point(28, 19);
            this.start_groupBox.Name = "start_groupBox";
            this.start_groupBox.Size = new System.Drawing.Size(176, 63);
            this.start_groupBox.TabIndex = 0;
            this.start_groupBox.TabStop = false;
            // 
            // Startdate_radioButton
            // 
            this.Startdate_radioButton.AutoSize = true;
            this.Startdate_radioButton.Location = new System.Drawing.Point(16, 42);
            this.Startdate_radioButton.Name = "Startdate_radioButton";
            this.Startdate_radioButton.Size = new System.Drawing.Size(70, 17);
            this.Startdate_radioButton.TabIndex = 1;
            this.Startdate_radioButton.Text = "Start Date";
            this.Startdate_radioButton.UseVisualStyleBackColor = true;
            // 
            // startbar_radioButton
            // 
            this.startbar_radioButton.AutoSize = true;
            this.startbar_radioButton.Checked = true;
            this.startbar_radioButton.Location = new System.Drawing.Point(16, 17);
            this.startbar_radioButton.Name = "startbar_radioButton";
            this.startbar_radioButton.Size = new System.Drawing.Size(63, 17);
            this.startbar_radioButton.TabIndex = 0;
            this.startbar_radioButton.TabStop = true;
            this.startbar_radioButton.Text = "StartBar";
            this.startbar_radioButton.UseVisualStyleBackColor = true;
            // 
            // Stops
            // 
            this.Stops.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.Stops.Controls.Add(this.chkbox_tgttrnd);
            this.Stops.Controls.Add(this.Agressivestop_checkBox);
            this.Stops.Controls.Add(this.Ignoreindicator_checkBox);
            this.Stops.Controls.Add(this.startstoptrail_checkBox);
            this.Stops.Controls.Add(this.BreakevenStop);
            this.Stops.Controls.Add(this.BreakevenTrigger);
            this.Stops.Controls.Add(this.brkstop_label);
            this.Stops.Controls.Add(this.BrkTrigger_label);
            this.Stops.Controls.Add(this.brkEven_checkBox);
            this.Stops.Controls.Add(this.afterstoptargethit_checkBox);
            this.Stops.Controls.Add(this.ignoreOppSig_checkBox);
            this.Stops.Controls.Add(this.Mentalstop);
            this.Stops.Controls.Add(this.conservativetrail_checkBox);
            this.Stops.Controls.Add(this.Pricelow_comboBox);
            this.Stops.Controls.Add(this.PriceHigh_comboBox);
            this.Stops.Controls.Add(this.Pricelow_label);
            this.Stops.Controls.Add(this.PriceHigh_label);
            this.Stops.Controls.Add(this.ChkStops_label);
            this.Stops.Controls.Add(this.groupBox2);
            this.Stops.Location = new System.Drawing.Point(4, 22);
            this.Stops.Name = "Stops";
            this.Stops.Size = new System.Drawing.Size(484, 484);
            this.Stops.TabIndex = 2;
            this.Stops.Text = "Stops";
            // 
            // chkbox_tgttrnd
            // 
            this.chkbox_tgttrnd.AutoSize = true;
            this.chkbox_tgttrnd.ForeColor = System.Drawing.Color.White;
            this.chkbox_tgttrnd.Location = new System.Drawing.Point(16, 346);
            this.chkbox_tgttrnd.Name = "chkbox_tgttrnd";
            this.chkbox_tgttrnd.Size = new System.Drawing.Size(135, 17);
            this.chkbox_tgttrnd.TabIndex = 19;
            this.chkbox_tgttrnd.Text = "Target Trend Quantity";
            this.chkbox_tgttrnd.UseVisualStyleBackColor = true;
            // 
            // Agressivestop_checkBox
            // 
            this.Agressivestop_checkBox.AutoSize = true;
            this.Agressivestop_checkBox.ForeColor = System.Drawing.Color.White;
            this.Agressivestop_checkBox.Location = new System.Drawing.Point(18, 369);
            this.Agressivestop_checkBox.Name = "Agressivestop_checkBox";
            this.Agressivestop_checkBox.Size = new System.Drawing.Size(97, 17);
            this.Agressivestop_checkBox.TabIndex = 18;
            this.Agressivestop_checkBox.Text = "Aggressive Stop";
            this.Agressivestop_checkBox.UseVisualStyleBackColor = true;
            this.Agressivestop_checkBox.Visible = false;
            // 
            // Ignoreindicator_checkBox
            // 
            this.Ignoreindicator_checkBox.AutoSize = true;
            this.Ignoreindicator_checkBox.Enabled = false;
            this.Ignoreindicator_checkBox.ForeColor = System.Drawing.Color.White;
            this.Ignoreindicator_checkBox.Location = new System.Drawing.Point(17, 323);
            this.Ignoreindicator_checkBox.Name = "Ignoreindicator_checkBox";
            this.Ignoreindicator_checkBox.Size = new System.Drawing.Size(259, 17);
            this.Ignoreindicator_checkBox.TabIndex = 17;
            this.Ignoreindicator_checkBox.Text = "Ignore indicator after breakeven stop is executed";
            this.Ignoreindicator_checkBox.UseVisualStyleBackColor = true;
            // 
            // startstoptrail_checkBox
            // 
            this.startstoptrail_checkBox.AutoSize = true;
            this.startstoptrail_checkBox.Enabled = false;
            this.startstoptrail_checkBox.ForeColor = System.Drawing.Color.White;
            this.startstoptrail_checkBox.Location = new System.Drawing.Point(17, 300);
            this.startstoptrail_checkBox.Name = "startstoptrail_checkBox";
            this.startstoptrail_checkBox.Size = new System.Drawing.Size(225, 17);
            this.startstoptrail_checkBox.TabIndex = 16;
            this.startstoptrail_checkBox.Text = "Start stop trail after breakeven stop is executed";
            this.startstoptrail_checkBox.UseVisualStyleBackColor = true;
            // 
            // BreakevenStop
            // 
            this.BreakevenStop.DecimalPlaces = 2;
            this.BreakevenStop.Enabled = false;
            this.BreakevenStop.ForeColor = System.Drawing.Color.Black;
            this.BreakevenStop.Location = new System.Drawing.Point(131, 275);
            this.BreakevenStop.Maximum = new decimal(new int[] {
            1316134912,
            2328,
            0,
            0});
            this.BreakevenStop.Name = "BreakevenStop";
            this.BreakevenStop.Size = new System.Drawing.Size(81, 20);
            this.BreakevenStop.TabIndex = 15;
            this.BreakevenStop.Value = new decimal(new int[] {
            100,
            0,
            0,
            131072});
            // 
            // BreakevenTrigger
            // 
            this.BreakevenTrigger.DecimalPlaces = 2;
            this.BreakevenTrigger.Enabled = false;
            this.BreakevenTrigger.ForeColor = System.Drawing.Color.Black;
            this.BreakevenTrigger.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.BreakevenTrigger.Location = new System.Drawing.Point(131, 246);
            this.BreakevenTrigger.Maximum = new decimal(new int[] {
            1316134912,
            2328,
            0,
            0});
            this.BreakevenTrigger.Name = "BreakevenTrigger";
            this.BreakevenTrigger.Size = new System.Drawing.Size(81, 20);
            this.BreakevenTrigger.TabIndex = 14;
            this.BreakevenTrigger.Value = new decimal(new int[] {
            100,
            0,
            0,
            131072});
            // 
            // brkstop_label
            // 
            this.brkstop_label.AutoSize = true;
            this.brkstop_label.ForeColor = System.Drawing.Color.White;
            this.brkstop_label.Location = new System.Drawing.Point(17, 272);
            this.brkstop_label.Name = "brkstop_label";
            this.brkstop_label.Size = new System.Drawing.Size(84, 13);
            this.brkstop_label.TabIndex = 13;
            this.brkstop_label.Text = "Set breakeven at";
            // 
            // BrkTrigger_label
            // 
            this.BrkTrigger_label.AutoSize = true;
            this.BrkTrigger_label.ForeColor = System.Drawing.Color.White;
            this.BrkTrigger_label.Location = new System.Drawing.Point(18, 246);
            this.BrkTrigger_label.Name = "BrkTrigger_label";
            this.BrkTrigger_label.Size = new System.Drawing.Size(95, 13);
            this.BrkTrigger_label.TabIndex = 12;
            this.BrkTrigger_label.Text = "Breakeven Trigger";
            // 
            // brkEven_checkBox
            // 
            this.brkEven_checkBox.AutoSize = true;
            this.brkEven_checkBox.ForeColor = System.Drawing.Color.White;
            this.brkEven_checkBox.Location = new System.Drawing.Point(17, 221);
            this.brkEven_checkBox.Name = "brkEven_checkBox";
            this.brkEven_checkBox.Size = new System.Drawing.Size(235, 17);
            this.brkEven_checkBox.TabIndex = 11;
            this.brkEven_checkBox.Text = "Use Breakeven stop and replace trailing stop";
            this.brkEven_checkBox.UseVisualStyleBackColor = true;
            this.brkEven_checkBox.CheckedChanged += new System.EventHandler(this.brkEven_checkBox_CheckedChanged);
            // 
            // afterstoptargethit_checkBox
            // 
            this.afterstoptargethit_checkBox.AutoSize = true;
            this.afterstoptargethit_checkBox.ForeColor = System.Drawing.Color.White;
            this.afterstoptargethit_checkBox.Location = new System.Drawing.Point(17, 198);
            this.afterstoptargethit_checkBox.Name = "afterstoptargethit_checkBox";
            this.afterstoptargethit_checkBox.Size = new System.Drawing.Size(349, 17);
            this.afterstoptargethit_checkBox.TabIndex = 10;
            this.afterstoptargethit_checkBox.Text = "Cancel all subsequent orders orders except for those same side signal";
            this.afterstoptargethit_checkBox.UseVisualStyleBackColor = true;
            // 
            // ignoreOppSig_checkBox
            // 
            this.ignoreOppSig_checkBox.AutoSize = true;
            this.ignoreOppSig_checkBox.ForeColor = System.Drawing.Color.White;
            this.ignoreOppSig_checkBox.Location = new System.Drawing.Point(16, 175);
            this.ignoreOppSig_checkBox.Name = "ignoreOppSig_checkBox";
            this.ignoreOppSig_checkBox.Size = new System.Drawing.Size(234, 17);
            this.ignoreOppSig_checkBox.TabIndex = 9;
            this.ignoreOppSig_checkBox.Text = "Cancel all outstanding orders after a stop/target";
            this.ignoreOppSig_checkBox.UseVisualStyleBackColor = true;
            this.ignoreOppSig_checkBox.CheckedChanged += new System.EventHandler(this.ignoreOppSig_checkBox_CheckedChanged);
            // 
            // Mentalstop
            // 
            this.Mentalstop.AutoSize = true;
            this.Mentalstop.ForeColor = System.Drawing.Color.White;
            this.Mentalstop.Location = new System.Drawing.Point(19, 412);
            this.Mentalstop.Name = "Mentalstop";
            this.Mentalstop.Size = new System.Drawing.Size(83, 17);
            this.Mentalstop.TabIndex = 8;
            this.Mentalstop.Text = "Mental Stop";
            this.Mentalstop.UseVisualStyleBackColor = true;
            this.Mentalstop.Visible = false;
            // 
            // conservativetrail_checkBox
            // 
            this.conservativetrail_checkBox.AutoSize = true;
            this.conservativetrail_checkBox.ForeColor = System.Drawing.Color.White;
            this.conservativetrail_checkBox.Location = new System.Drawing.Point(18, 390);
            this.conservativetrail_checkBox.Name = "conservativetrail_checkBox";
            this.conservativetrail_checkBox.Size = new System.Drawing.Size(109, 17);
            this.conservativetrail_checkBox.TabIndex = 6;
            this.conservativetrail_checkBox.Text = "Conservative trail";
            this.conservativetrail_checkBox.UseVisualStyleBackColor = true;
            this.conservativetrail_checkBox.Visible = false;
            // 
            // Pricelow_comboBox
            // 
            this.Pricelow_comboBox.ForeColor = System.Drawing.Color.Black;
            this.Pricelow_comboBox.FormattingEnabled = true;
            this.Pricelow_comboBox.Items.AddRange(new object[] {
            "Close",
            "Open",
            "Low"});
            this.Pricelow_comboBox.Location = new System.Drawing.Point(118, 136);
            this.Pricelow_comboBox.Name = "Pricelow_comboBox";
            this.Pricelow_comboBox.Size = new System.Drawing.Size(121, 21);
            this.Pricelow_comboBox.TabIndex = 5;
            // 
            // PriceHigh_comboBox
            // 
            this.PriceHigh_comboBox.ForeColor = System.Drawing.Color.Black;
            this.PriceHigh_comboBox.FormattingEnabled = true;
            this.PriceHigh_comboBox.Items.AddRange(new object[] {
            "Close",
            "Open",
            "High"});
            this.PriceHigh_comboBox.Location = new System.Drawing.Point(118, 105);
            this.PriceHigh_comboBox.Name = "PriceHigh_comboBox";
            this.PriceHigh_comboBox.Size = new System.Drawing.Size(121, 21);
            this.PriceHigh_comboBox.TabIndex = 4;
            // 
            // Pricelow_label
            // 
            this.Pricelow_label.AutoSize = true;
            this.Pricelow_label.ForeColor = System.Drawing.Color.White;
            this.Pricelow_label.Location = new System.Drawing.Point(13, 136);
            this.Pricelow_label.Name = "Pricelow_label";
            this.Pricelow_label.Size = new System.Drawing.Size(80, 13);
            this.Pricelow_label.TabIndex = 3;
            this.Pricelow_label.Text = "Stoploss Price:";
            // 
            // PriceHigh_label
            // 
            this.PriceHigh_label.AutoSize = true;
            this.PriceHigh_label.ForeColor = System.Drawing.Color.White;
            this.PriceHigh_label.Location = new System.Drawing.Point(13, 108);
            this.PriceHigh_label.Name = "PriceHigh_label";
            this.PriceHigh_label.Size = new System.Drawing.Size(82, 13);
            this.PriceHigh_label.TabIndex = 2;
            this.PriceHigh_label.Text = "Profit Target Price:";
            // 
            // ChkStops_label
            // 
            this.ChkStops_label.AutoSize = true;
            this.ChkStops_label.ForeColor = System.Drawing.Color.White;
            this.ChkStops_label.Location = new System.Drawing.Point(13, 85);
            this.ChkStops_label.Name = "ChkStops_label";
            this.ChkStops_label.Size = new System.Drawing.Size(84, 13);
            this.ChkStops_label.TabIndex = 1;
            this.ChkStops_label.Text = "Check Stops At:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.signalrate);
            this.groupBox2.Controls.Add(this.entryrate);
            this.groupBox2.ForeColor = System.Drawing.Color.White;
            this.groupBox2.Location = new System.Drawing.Point(16, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(311, 68);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "From";
            // 
            // signalrate
            // 
            this.signalrate.AutoSize = true;
            this.signalrate.Location = new System.Drawing.Point(26, 43);
            this.signalrate.Name = "signalrate";
            this.signalrate.Size = new System.Drawing.Size(77, 17);
            this.signalrate.TabIndex = 1;
            this.signalrate.Text = "Signal rate";
            this.signalrate.UseVisualStyleBackColor = true;
            // 
            // entryrate
            // 
            this.entryrate.AutoSize = true;
            this.entryrate.Checked = true;
            this.entryrate.Location = new System.Drawing.Point(26, 20);
            this.entryrate.Name = "entryrate";
            this.entryrate.Size = new System.Drawing.Size(72, 17);
            this.entryrate.TabIndex = 0;
            this.entryrate.TabStop = true;
            this.entryrate.Text = "Entry rate";
            this.entryrate.UseVisualStyleBackColor = true;
            // 
            // Rules
            // 
            this.Rules.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.Rules.Controls.Add(this.label6);
            this.Rules.Controls.Add(this.between_totime);
            this.Rules.Controls.Add(this.between_frmtime);
            this.Rules.Controls.Add(this.between_checkBox);
            this.Rules.Controls.Add(this.groupBox4);
            this.Rules.Controls.Add(this.groupBox3);
            this.Rules.Controls.Add(this.satsettings_groupBox);
            this.Rules.Controls.Add(this.ignoresat_checkBox);
            this.Rules.Location = new System.Drawing.Point(4, 22);
            this.Rules.Name = "Rules";
            this.Rules.Size = new System.Drawing.Size(484, 484);
            this.Rules.TabIndex = 3;
            this.Rules.Text = "Rules";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.label6.Location = new System.Drawing.Point(249, 183);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(16, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "To";
            // 
            // between_totime
            // 
            this.between_totime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.between_totime.Location = new System.Drawing.Point(209, 199);
            this.between_totime.Name = "between_totime";
            this.between_totime.Size = new System.Drawing.Size(121, 20);
            this.between_totime.TabIndex = 14;
            this.between_totime.Value = new System.DateTime(2014, 6, 12, 15, 30, 0, 0);
            // 
            // between_frmtime
            // 
            this.between_frmtime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.between_frmtime.Location = new System.Drawing.Point(209, 161);
            this.between_frmtime.Name = "between_frmtime";
            this.between_frmtime.Size = new System.Drawing.Size(121, 20);
            this.between_frmtime.TabIndex = 13;
            this.between_frmtime.Value = new System.DateTime(2014, 6, 12, 15, 29, 59, 0);
            // 
            // between_checkBox
            // 
            this.between_checkBox.AutoSize = true;
            this.between_checkBox.ForeColor = System.Drawing.Color.White;
            this.between_checkBox.Location = new System.Drawing.Point(18, 162);
            this.between_checkBox.Name = "between_checkBox";
            this.between_checkBox.Size = new System.Drawing.Size(186, 17);
            this.between_checkBox.TabIndex = 12;
            this.between_checkBox.Text = "Trade Only Between the Times";
            this.between_checkBox.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.Controls.Add(this.CloseAt_Date);
            this.groupBox4.Controls.Add(this.CloseAllPos_Daily);
            this.groupBox4.ForeColor = System.Drawing.Color.White;
            this.groupBox4.Location = new System.Drawing.Point(14, 220);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(316, 55);
            this.groupBox4.TabIndex = 11;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Daily EOD:";
            this.groupBox4.Visible = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.dateTimePicker4);
            this.groupBox5.Controls.Add(this.checkBox1);
            this.groupBox5.ForeColor = System.Drawing.Color.White;
            this.groupBox5.Location = new System.Drawing.Point(8, -40);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(308, 34);
            this.groupBox5.TabIndex = 12;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Daily EOD:";
            this.groupBox5.Visible = false;
            // 
            // dateTimePicker4
            // 
            this.dateTimePicker4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker4.Location = new System.Drawing.Point(178, 22);
            this.dateTimePicker4.Name = "dateTimePicker4";
            this.dateTimePicker4.Size = new System.Drawing.Size(120, 20);
            this.dateTimePicker4.TabIndex = 9;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.ForeColor = System.Drawing.Color.White;
            this.checkBox1.Location = new System.Drawing.Point(17, 24);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(121, 17);
            this.checkBox1.TabIndex = 10;
            this.checkBox1.Text = "Close All Positions";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // CloseAt_Date
            // 
            this.CloseAt_Date.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.CloseAt_Date.Location = new System.Drawing.Point(178, 22);
            this.CloseAt_Date.Name = "CloseAt_Date";
            this.CloseAt_Date.Size = new System.Drawing.Size(120, 20);
            this.CloseAt_Date.TabIndex = 9;
            // 
            // CloseAllPos_Daily
            // 
            this.CloseAllPos_Daily.AutoSize = true;
            this.CloseAllPos_Daily.ForeColor = System.Drawing.Color.White;
            this.CloseAllPos_Daily.Location = new System.Drawing.Point(17, 24);
            this.CloseAllPos_Daily.Name = "CloseAllPos_Daily";
            this.CloseAllPos_Daily.Size = new System.Drawing.Size(121, 17);
            this.CloseAllPos_Daily.TabIndex = 10;
            this.CloseAllPos_Daily.Text = "Close All Positions";
            this.CloseAllPos_Daily.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.closeat_Time);
            this.groupBox3.Controls.Add(this.nonewposaftr_Time);
            this.groupBox3.Controls.Add(this.nonewposbfr_Time);
            this.groupBox3.Controls.Add(this.closePos_checkBox);
            this.groupBox3.Controls.Add(this.nonewposaftr_checkBox);
            this.groupBox3.Controls.Add(this.nonewposbefr_checkBox);
            this.groupBox3.ForeColor = System.Drawing.Color.White;
            this.groupBox3.Location = new System.Drawing.Point(16, 18);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(314, 127);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Trading Hours";
            // 
            // closeat_Time
            // 
            this.closeat_Time.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.closeat_Time.Location = new System.Drawing.Point(176, 93);
            this.closeat_Time.Name = "closeat_Time";
            this.closeat_Time.Size = new System.Drawing.Size(121, 20);
            this.closeat_Time.TabIndex = 6;
            this.closeat_Time.Value = new System.DateTime(2014, 6, 12, 15, 15, 0, 0);
            // 
            // nonewposaftr_Time
            // 
            this.nonewposaftr_Time.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.nonewposaftr_Time.Location = new System.Drawing.Point(176, 59);
            this.nonewposaftr_Time.Name = "nonewposaftr_Time";
            this.nonewposaftr_Time.Size = new System.Drawing.Size(121, 20);
            this.nonewposaftr_Time.TabIndex = 5;
            this.nonewposaftr_Time.Value = new System.DateTime(2014, 6, 12, 15, 0, 0, 0);
            // 
            // nonewposbfr_Time
            // 
            this.nonewposbfr_Time.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.nonewposbfr_Time.Location = new System.Drawing.Point(176, 26);
            this.nonewposbfr_Time.Name = "nonewposbfr_Time";
            this.nonewposbfr_Time.Size = new System.Drawing.Size(121, 20);
            this.nonewposbfr_Time.TabIndex = 4;
            this.nonewposbfr_Time.Value = new System.DateTime(2014, 6, 12, 9, 45, 0, 0);
            // 
            // closePos_checkBox
            // 
            this.closePos_checkBox.AutoSize = true;
            this.closePos_checkBox.ForeColor = System.Drawing.Color.White;
            this.closePos_checkBox.Location = new System.Drawing.Point(15, 93);
            this.closePos_checkBox.Name = "closePos_checkBox";
            this.closePos_checkBox.Size = new System.Drawing.Size(119, 17);
            this.closePos_checkBox.TabIndex = 2;
            this.closePos_checkBox.Text = "Close All Positions";
            this.closePos_checkBox.UseVisualStyleBackColor = true;
            // 
            // nonewposaftr_checkBox
            // 
            this.nonewposaftr_checkBox.AutoSize = true;
            this.nonewposaftr_checkBox.ForeColor = System.Drawing.Color.White;
            this.nonewposaftr_checkBox.Location = new System.Drawing.Point(15, 59);
            this.nonewposaftr_checkBox.Name = "nonewposaftr_checkBox";
            this.nonewposaftr_checkBox.Size = new System.Drawing.Size(130, 17);
            this.nonewposaftr_checkBox.TabIndex = 1;
            this.nonewposaftr_checkBox.Text = "No new pos. until...";
            this.nonewposaftr_checkBox.UseVisualStyleBackColor = true;
            // 
            // nonewposbefr_checkBox
            // 
            this.nonewposbefr_checkBox.AutoSize = true;
            this.nonewposbefr_checkBox.ForeColor = System.Drawing.Color.White;
            this.nonewposbefr_checkBox.Location = new System.Drawing.Point(15, 26);
            this.nonewposbefr_checkBox.Name = "nonewposbefr_checkBox";
            this.nonewposbefr_checkBox.Size = new System.Drawing.Size(139, 17);
            this.nonewposbefr_checkBox.TabIndex = 0;
            this.nonewposbefr_checkBox.Text = "No new pos. before...";
            this.nonewposbefr_checkBox.UseVisualStyleBackColor = true;
            // 
            // satsettings_groupBox
            // 
            this.satsettings_groupBox.Controls.Add(this.dateTimePicker3);
            this.satsettings_groupBox.Controls.Add(this.satclose_checkBox);
            this.satsettings_groupBox.Controls.Add(this.dateTimePicker2);
            this.satsettings_groupBox.Controls.Add(this.sataftr_checkBox);
            this.satsettings_groupBox.Controls.Add(this.dateTimePicker1);
            this.satsettings_groupBox.Controls.Add(this.satbfr_checkBox);
            this.satsettings_groupBox.ForeColor = System.Drawing.Color.White;
            this.satsettings_groupBox.Location = new System.Drawing.Point(14, 262);
            this.satsettings_groupBox.Name = "satsettings_groupBox";
            this.satsettings_groupBox.Size = new System.Drawing.Size(316, 139);
            this.satsettings_groupBox.TabIndex = 7;
            this.satsettings_groupBox.TabStop = false;
            this.satsettings_groupBox.Text = "Saturday Settings:";
            this.satsettings_groupBox.Visible = false;
            // 
            // dateTimePicker3
            // 
            this.dateTimePicker3.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePicker3.Location = new System.Drawing.Point(162, 98);
            this.dateTimePicker3.Name = "dateTimePicker3";
            this.dateTimePicker3.Size = new System.Drawing.Size(121, 20);
            this.dateTimePicker3.TabIndex = 8;
            // 
            // satclose_checkBox
            // 
            this.satclose_checkBox.AutoSize = true;
            this.satclose_checkBox.Location = new System.Drawing.Point(6, 98);
            this.satclose_checkBox.Name = "satclose_checkBox";
            this.satclose_checkBox.Size = new System.Drawing.Size(119, 17);
            this.satclose_checkBox.TabIndex = 8;
            this.satclose_checkBox.Text = "Close All Positions";
            this.satclose_checkBox.UseVisualStyleBackColor = true;
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePicker2.Location = new System.Drawing.Point(162, 62);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(121, 20);
            this.dateTimePicker2.TabIndex = 8;
            // 
            // sataftr_checkBox
            // 
            this.sataftr_checkBox.AutoSize = true;
            this.sataftr_checkBox.Location = new System.Drawing.Point(6, 65);
            this.sataftr_checkBox.Name = "sataftr_checkBox";
            this.sataftr_checkBox.Size = new System.Drawing.Size(130, 17);
            this.sataftr_checkBox.TabIndex = 8;
            this.sataftr_checkBox.Text = "No new pos. until...";
            this.sataftr_checkBox.UseVisualStyleBackColor = true;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePicker1.Location = new System.Drawing.Point(162, 28);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(121, 20);
            this.dateTimePicker1.TabIndex = 8;
            // 
            // satbfr_checkBox
            // 
            this.satbfr_checkBox.AutoSize = true;
            this.satbfr_checkBox.Location = new System.Drawing.Point(6, 28);
            this.satbfr_checkBox.Name = "satbfr_checkBox";
            this.satbfr_checkBox.Size = new System.Drawing.Size(139, 17);
            this.satbfr_checkBox.TabIndex = 8;
            this.satbfr_checkBox.Text = "No new pos. before...";
            this.satbfr_checkBox.UseVisualStyleBackColor = true;
            // 
            // ignoresat_checkBox
            // 
            this.ignoresat_checkBox.AutoSize = true;
            this.ignoresat_checkBox.ForeColor = System.Drawing.Color.White;
            this.ignoresat_checkBox.Location = new System.Drawing.Point(20, 418);
            this.ignoresat_checkBox.Name = "ignoresat_checkBox";
            this.ignoresat_checkBox.Size = new System.Drawing.Size(101, 17);
            this.ignoresat_checkBox.TabIndex = 3;
            this.ignoresat_checkBox.Text = "Ignore Saturday";
            this.ignoresat_checkBox.UseVisualStyleBackColor = true;
            this.ignoresat_checkBox.Visible = false;
            // 
            // button_Ok
            // 
            this.button_Ok.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.button_Ok.Location = new System.Drawing.Point(40, 523);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(71, 29);
            this.button_Ok.TabIndex = 1;
            this.button_Ok.Text = "Ok";
            this.button_Ok.UseVisualStyleBackColor = true;
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.button_Cancel.Location = new System.Drawing.Point(322, 523);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(71, 29);
            this.button_Cancel.TabIndex = 2;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.button3.Location = new System.Drawing.Point(137, 523);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(71, 29);
            this.button3.TabIndex = 3;
            this.button3.Text = "Save";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.button4.Location = new System.Drawing.Point(236, 523);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(71, 29);
            this.button4.TabIndex = 4;
            this.button4.Text = "Load";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.end_grpbox);
            this.groupBox6.Controls.Add(this.EndBar);
            this.groupBox6.Controls.Add(this.enddate);
            this.groupBox6.Controls.Add(this.startdate);
            this.groupBox6.Controls.Add(this.StartBar);
            this.groupBox6.Controls.Add(this.start_groupBox);
            this.groupBox6.ForeColor = System.Drawing.Color.White;
            this.groupBox6.Location = new System.Drawing.Point(21, 213);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(406, 167);
            this.groupBox6.TabIndex = 10;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Start/End Trading Condition";
            // 
            // AFstartendgrpbox
            // 
            this.AFstartendgrpbox.Controls.Add(this.endFA_grpbox);
            this.AFstartendgrpbox.Controls.Add(this.EndBarFA);
            this.AFstartendgrpbox.Controls.Add(this.enddateFA);
            this.AFstartendgrpbox.Controls.Add(this.startdateFA);
            this.AFstartendgrpbox.Controls.Add(this.StartBarFA);
            this.AFstartendgrpbox.Controls.Add(this.startFA_groupBox);
            this.AFstartendgrpbox.ForeColor = System.Drawing.Color.White;
            this.AFstartendgrpbox.Location = new System.Drawing.Point(21, 20);
            this.AFstartendgrpbox.Name = "AFstartendgrpbox";
            this.AFstartendgrpbox.Size = new System.Drawing.Size(406, 167);
            this.AFstartendgrpbox.TabIndex = 11;
            this.AFstartendgrpbox.TabStop = false;
            this.AFstartendgrpbox.Text = "Start/End Trading Condition";
            // 
            // endFA_grpbox
            // 
            this.endFA_grpbox.Controls.Add(this.endBarFA_radioButton);
            this.endFA_grpbox.Controls.Add(this.endDateFA_radioButton);
            this.endFA_grpbox.ForeColor = System.Drawing.Color.White;
            this.endFA_grpbox.Location = new System.Drawing.Point(28, 88);
            this.endFA_grpbox.Name = "endFA_grpbox";
            this.endFA_grpbox.Size = new System.Drawing.Size(176, 65);
            this.endFA_grpbox.TabIndex = 1;
            this.endFA_grpbox.TabStop = false;
            // 
            // endBarFA_radioButton
            // 
            this.endBarFA_radioButton.AutoSize = true;
            this.endBarFA_radioButton.Checked = true;
            this.endBarFA_radioButton.Location = new System.Drawing.Point(13, 19);
            this.endBarFA_radioButton.Name = "endBarFA_radioButton";
            this.endBarFA_radioButton.Size = new System.Drawing.Size(60, 17);
            this.endBarFA_radioButton.TabIndex = 0;
            this.endBarFA_radioButton.TabStop = true;
            this.endBarFA_radioButton.Text = "EndBar";
            this.endBarFA_radioButton.UseVisualStyleBackColor = true;
            // 
            // endDateFA_radioButton
            // 
            this.endDateFA_radioButton.AutoSize = true;
            this.endDateFA_radioButton.Location = new System.Drawing.Point(13, 42);
            this.endDateFA_radioButton.Name = "endDateFA_radioButton";
            this.endDateFA_radioButton.Size = new System.Drawing.Size(67, 17);
            this.endDateFA_radioButton.TabIndex = 1;
            this.endDateFA_radioButton.Text = "End Date";
            this.endDateFA_radioButton.UseVisualStyleBackColor = true;
            // 
            // EndBarFA
            // 
            this.EndBarFA.Location = new System.Drawing.Point(225, 104);
            this.EndBarFA.Name = "EndBarFA";
            this.EndBarFA.Size = new System.Drawing.Size(64, 20);
            this.EndBarFA.TabIndex = 4;
            // 
            // enddateFA
            // 
            this.enddateFA.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.enddateFA.Location = new System.Drawing.Point(224, 130);
            this.enddateFA.Name = "enddateFA";
            this.enddateFA.Size = new System.Drawing.Size(92, 20);
            this.enddateFA.TabIndex = 7;
            // 
            // startdateFA
            // 
            this.startdateFA.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.startdateFA.Location = new System.Drawing.Point(225, 62);
            this.startdateFA.Name = "startdateFA";
            this.startdateFA.Size = new System.Drawing.Size(92, 20);
            this.startdateFA.TabIndex = 6;
            // 
            // StartBarFA
            // 
            this.StartBarFA.Location = new System.Drawing.Point(227, 35);
            this.StartBarFA.Maximum = new decimal(new int[] {
            1316134912,
            2328,
            0,
            0});
            this.StartBarFA.Minimum = new decimal(new int[] {
            1215752192,
            23,
            0,
            -2147483648});
            this.StartBarFA.Name = "StartBarFA";
            this.StartBarFA.Size = new System.Drawing.Size(64, 20);
            this.StartBarFA.TabIndex = 5;
            this.StartBarFA.Value = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            // 
            // startFA_groupBox
            // 
            this.startFA_groupBox.Controls.Add(this.StartdateFA_radioButton);
            this.startFA_groupBox.Controls.Add(this.startbarFA_radioButton);
            this.startFA_groupBox.ForeColor = System.Drawing.Color.White;
            this.startFA_groupBox.Location = new System.Drawing.Point(28, 19);
            this.startFA_groupBox.Name = "startFA_groupBox";
            this.startFA_groupBox.Size = new System.Drawing.Size(176, 63);
            this.startFA_groupBox.TabIndex = 0;
            this.startFA_groupBox.TabStop = false;
            // 
            // StartdateFA_radioButton
            // 
            this.StartdateFA_radioButton.AutoSize = true;
            this.StartdateFA_radioButton.Location = new System.Drawing.Point(16, 42);
            this.StartdateFA_radioButton.Name = "StartdateFA_radioButton";
            this.StartdateFA_radioButton.Size = new System.Drawing.Size(70, 17);
            this.StartdateFA_radioButton.TabIndex = 1;
            this.StartdateFA_radioButton.Text = "Start Date";
            this.StartdateFA_radioButton.UseVisualStyleBackColor = true;
            // 
            // startbarFA_radioButton
            // 
            this.startbarFA_radioButton.AutoSize = true;
            this.startbarFA_radioButton.Checked = true;
            this.startbarFA_radioButton.Location = new System.Drawing.Point(16, 17);
            this.startbarFA_radioButton.Name = "startbarFA_radioButton";
            this.startbarFA_radioButton.Size = new System.Drawing.Size(63, 17);
            this.startbarFA_radioButton.TabIndex = 0;
            this.startbarFA_radioButton.TabStop = true;
            this.startbarFA_radioButton.Text = "StartBar";
            this.startbarFA_radioButton.UseVisualStyleBackColor = true;
            // 
            // FormStrategySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.ClientSize = new System.Drawing.Size(492, 566);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.StrategyControl);
            this.Name = "FormStrategySettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Strategy Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormArguments_Closing);
            this.StrategyControl.ResumeLayout(false);
            this.Money.ResumeLayout(false);
            this.Money.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Quantity_Lots)).EndInit();
            this.Round.ResumeLayout(false);
            this.Round.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Qty_Near)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Money_Near)).EndInit();
            this.Stop_After.ResumeLayout(false);
            this.Stop_After.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StopAfterNoTrades)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NetLoss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rnd_Trip_Transactn_Cost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Short_Postn_Risk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Short_Postn_Size)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Long_Postn_Risk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Long_Postn_Size)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.Duration.ResumeLayout(false);
            this.Duration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxHoldBars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndBar)).EndInit();
            this.end_grpbox.ResumeLayout(false);
            this.end_grpbox.PerformLayout();
            this.start_groupBox.ResumeLayout(false);
            this.start_groupBox.PerformLayout();
            this.Stops.ResumeLayout(false);
            this.Stops.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BreakevenStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BreakevenTrigger)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.Rules.ResumeLayout(false);
            this.Rules.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.satsettings_groupBox.ResumeLayout(false);
            this.satsettings_groupBox.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.AFstartendgrpbox.ResumeLayout(false);
            this.endFA_grpbox.ResumeLayout(false);
            this.endFA_grpbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EndBarFA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartBarFA)).EndInit();
            this.startFA_groupBox.ResumeLayout(false);
            this.startFA_groupBox.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// A user close is cancelled and the form only hidden. The same instance, with the user's
		/// values, stays alive to be shown again and read by its owner. Any other close really
		/// closes it.
		/// </summary>
		private void FormArguments_Closing(object sender, FormClosingEventArgs e)
		{
			// Application exit, shutdown or an owner closing pass through untouched, so they are
			// not blocked by the hide-instead-of-close rule.
			if (e.CloseReason != CloseReason.UserClosing) return;
			e.Cancel = true;
			this.Hide();
		}
		/// <summary>
		/// OK only hides the form. The values already sit in the public controls, so nothing needs
		/// copying.
		/// </summary>
		private void button_Ok_Click(object sender, System.EventArgs e)
		{
				this.Hide();
		}

		/// <summary>
		/// Radio buttons in groupBox1 are exclusive, so this fires both when Fixd_Posn_Size is
		/// selected and when another mode takes over, enabling or disabling the size inputs to
		/// match.
		/// </summary>
		private void Fixd_Posn_Size_CheckedChanged(object sender, System.EventArgs e)
		{
			if(Fixd_Posn_Size.Checked==true)
			{
				Long_Postn_Size.Enabled=true;
				Short_Postn_Size.Enabled=true;
			}
			else
			{
				Long_Postn_Size.Enabled=false;
				Short_Postn_Size.Enabled=false;
			}
		}
		/// <summary>
		/// Turning the breakeven stop on or off enables or disables its two numeric values and both
		/// follow-up check boxes together. The designer starts all four disabled.
		/// </summary>
		private void brkEven_checkBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if(brkEven_checkBox.Checked==true)
			{
				BreakevenTrigger.Enabled=true;
				BreakevenStop.Enabled=true;
				startstoptrail_checkBox.Enabled=true;
				Ignoreindicator_checkBox.Enabled=true;
				
			}
			else
			{
				BreakevenTrigger.Enabled=false;
				BreakevenStop.Enabled=false;
				startstoptrail_checkBox.Enabled=false;
				Ignoreindicator_checkBox.Enabled=false;
				
			}
		}

		/// <summary>
		/// Same pattern as the size handler, but for the long and short risk inputs.
		/// </summary>
		private void Fixed_Posn_Risk_CheckedChanged(object sender, System.EventArgs e)
		{
			if(Fixed_Posn_Risk.Checked==true)
			{
				Long_Postn_Risk.Enabled=true;
				Short_Postn_Risk.Enabled=true;
			}
			else
			{
				Long_Postn_Risk.Enabled=false;
				Short_Postn_Risk.Enabled=false;
			}
		}

		/// <summary>
		/// Cancel only hides the form. Edits made before pressing it stay in the controls and are
		/// what the owner reads next.
		/// </summary>
		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
		
			this.Hide();
		}

		/// <summary>
		/// Unchecking disables the dependent option and also clears it, so it cannot stay active
		/// while it can no longer be edited.
		/// </summary>
		private void ignoreOppSig_checkBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if(ignoreOppSig_checkBox.Checked==true)
			{
				afterstoptargethit_checkBox.Enabled=true;
			}
			else
			{
				afterstoptargethit_checkBox.Enabled=false;
				afterstoptargethit_checkBox.Checked=false;
			}
		}

		/// <summary>
		/// Saves all settings to an INI file the user picks, starting in StrategySettingPath with
		/// the name Your_Settings.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			string directory = "";
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();
			saveFileDialog1.Title = "Save";
			saveFileDialog1.Filter = "INI Files (*.ini)|*.ini|All Files (*.*)|*.*";
			saveFileDialog1.FilterIndex = 1 ;
			saveFileDialog1.InitialDirectory =BroadCastConverterObj.StrategySettingPath;
			saveFileDialog1.FileName = "Your_Settings";
			if (saveFileDialog1.ShowDialog()==DialogResult.OK)
			{
				directory = saveFileDialog1.FileName;
				// SaveStrategy always appends .ini, so a trailing .ini is cut first.
				// Your_Settings.ini becomes Your_Settings and is written back as
				// Your_Settings.ini. The check is case-sensitive, so a name such as plan.INI is
				// saved as plan.INI.ini.
				if(saveFileDialog1.FileName.EndsWith(".ini"))
				{
					directory=saveFileDialog1.FileName.Substring(0,saveFileDialog1.FileName.Length-4);
					SaveStrategy(directory);		
				}			
				else			
				{
					SaveStrategy(saveFileDialog1.FileName);							
				}
			}
		}

		/// <summary>
		/// Reloads settings from a chosen file. The whole path is passed to LoadStrategy unchanged,
		/// with no extension handling.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			
	
			openFileDialog1.Title="Open File";							
			openFileDialog1.Filter="INI Files (*.ini)|*.ini|All Files (*.*)|*.*"; 		
			openFileDialog1.FilterIndex=1 ;
			openFileDialog1.InitialDirectory=BroadCastConverterObj.StrategySettingPath;
			openFileDialog1.FileName = "Your_Settings";
		
			// Nothing is touched unless the user confirms with OK.
			if(openFileDialog1.ShowDialog()==DialogResult.OK)
			{				
				LoadStrategy(openFileDialog1.FileName);				
			}
		}

        /// <summary>
        /// Writes one key per control, named after the control. Check boxes become True or False,
        /// numbers become decimal text, combo boxes become their SelectedIndex (-1 when nothing is
        /// selected) and pickers become DateTime text. fileName must not carry the extension,
        /// because .ini is added here.
        /// </summary>
        private void SaveStrategy(string fileName)
        {
            Ini.IniFile setting = new Ini.IniFile(fileName + ".ini");
            // For the radio-button groups the text comes from
            // StudySelection.GetSelectedRadioButtonText, while LoadStrategy restores them with
            // SetRadioButtonByIndex from an integer.
            setting.IniWriteValue("Strategy Settings", "groupBox1", StudySelection.GetSelectedRadioButtonText(groupBox1).ToString());
            setting.IniWriteValue("Strategy Settings", "Long_Postn_Size", Long_Postn_Size.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "Long_Postn_Risk", Long_Postn_Risk.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "Short_Postn_Size", Short_Postn_Size.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "Short_Postn_Risk", Short_Postn_Risk.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "Quantity_Lots", Quantity_Lots.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "Rnd_Trip_Transactn_Cost", Rnd_Trip_Transactn_Cost.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "ChkBoxAddPL", ChkBoxAddPL.Checked.ToString());
            setting.IniWriteValue("Strategy Settings", "Net_Loss", Net_Loss.Checked.ToString());
            setting.IniWriteValue("Strategy Settings", "NetLoss", NetLoss.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "Cosec_Loss_Trade", Cosec_Loss_Trade.Checked.ToString());
            setting.IniWriteValue("Strategy Settings", "StopAfterNoTrades", StopAfterNoTrades.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "Quantity_nearest", Quantity_nearest.Checked.ToString());
            setting.IniWriteValue("Strategy Settings", "Qty_Near", Qty_Near.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "Money_Near", Money_Near.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "start_groupBox", StudySelection.GetSelectedRadioButtonText(start_groupBox).ToString());
            setting.IniWriteValue("Strategy Settings", "StartBar", StartBar.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "startdate", startdate.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "end_grpbox", StudySelection.GetSelectedRadioButtonText(end_grpbox).ToString());
            setting.IniWriteValue("Strategy Settings", "EndBar", EndBar.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "enddate", enddate.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "startFA_groupBox", StudySelection.GetSelectedRadioButtonText(startFA_groupBox).ToString());
            setting.IniWriteValue("Strategy Settings", "StartBarFA", StartBarFA.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "startdateFA", startdateFA.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "endFA_grpbox", StudySelection.GetSelectedRadioButtonText(endFA_grpbox).ToString());
            setting.IniWriteValue("Strategy Settings", "EndBarFA", EndBarFA.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "enddateFA", enddateFA.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "MaxHoldBars", MaxHoldBars.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "groupBox2", StudySelection.GetSelectedRadioButtonText(groupBox2).ToString());
            setting.IniWriteValue("Strategy Settings", "PriceHigh_comboBox", PriceHigh_comboBox.SelectedIndex.ToString());
            setting.IniWriteValue("Strategy Settings", "Pricelow_comboBox", Pricelow_comboBox.SelectedIndex.ToString());
            setting.IniWriteValue("Strategy Settings", "conservativetrail_checkBox", conservativetrail_checkBox.Checked.ToString());
            setting.IniWriteValue("Strategy Settings", "Mentalstop", Mentalstop.Checked.ToString());
            setting.IniWriteValue("Strategy Settings", "ignoreOppSig_checkBox", ignoreOppSig_checkBox.Checked.ToString());
            setting.IniWriteValue("Strategy Settings", "afterstoptargethit_checkBox", afterstoptargethit_checkBox.Checked.ToString());
            setting.IniWriteValue("Strategy Settings", "brkEven_checkBox", brkEven_checkBox.Checked.ToString());
            setting.IniWriteValue("Strategy Settings", "BreakevenTrigger", BreakevenTrigger.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "BreakevenStop", BreakevenStop.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "startstoptrail_checkBox", startstoptrail_checkBox.Checked.ToString());
            setting.IniWriteValue("Strategy Settings", "Ignoreindicator_checkBox", Ignoreindicator_checkBox.Checked.ToString());
            setting.IniWriteValue("Strategy Settings", "Agressivestop_checkBox", Agressivestop_checkBox.Checked.ToString());
            setting.IniWriteValue("Strategy Settings", "nonewposbefr_checkBox", nonewposbefr_checkBox.Checked.ToString());
            setting.IniWriteValue("Strategy Settings", "nonewposbfr_Time", nonewposbfr_Time.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "nonewposaftr_checkBox", nonewposaftr_checkBox.Checked.ToString());
            setting.IniWriteValue("Strategy Settings", "nonewposaftr_Time", nonewposaftr_Time.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "closePos_checkBox", closePos_checkBox.Checked.ToString());
            setting.IniWriteValue("Strategy Settings", "closeat_Time", closeat_Time.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "ignoresat_checkBox", ignoresat_checkBox.Checked.ToString());
            setting.IniWriteValue("Strategy Settings", "satbfr_checkBox", satbfr_checkBox.Checked.ToString());
            setting.IniWriteValue("Strategy Settings", "dateTimePicker1", dateTimePicker1.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "sataftr_checkBox", sataftr_checkBox.Checked.ToString());
            setting.IniWriteValue("Strategy Settings", "dateTimePicker2", dateTimePicker2.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "satclose_checkBox", satclose_checkBox.Checked.ToString());
            setting.IniWriteValue("Strategy Settings", "dateTimePicker3", dateTimePicker3.Value.ToString());
            setting.IniWriteValue("Strategy Settings", "CloseAllPos_Daily", CloseAllPos_Daily.Checked.ToString());
            setting.IniWriteValue("Strategy Settings", "CloseAt_Date", CloseAt_Date.Value.ToString());
            // This key alone goes into section A, and LoadStrategy reads it from the same section,
            // so any rename must change both places.
            setting.IniWriteValue("A", "chkbox_tgttrnd", chkbox_tgttrnd.Checked.ToString());
        }

        /// <summary>
        /// Applies a saved file to the controls in a fixed order. A missing file leaves every
        /// control as it was. A key whose text does not parse, or a value outside a control's
        /// Minimum and Maximum, throws partway through, leaving earlier controls already changed.
        /// </summary>
        private void LoadStrategy(String fileName)
        {
            Ini.IniFile setting = new Ini.IniFile(fileName);
            if (System.IO.File.Exists(fileName))
            {
                // The sizing mode is restored first. Setting it fires the radio handlers, which
                // enable the matching size, risk or lot inputs.
                StudySelection.SetRadioButtonByIndex(groupBox1, Convert.ToInt32(setting.IniReadValue("Strategy Settings", "groupBox1")));
                Long_Postn_Size.Value = Convert.ToInt32(setting.IniReadValue("Strategy Settings", "Long_Postn_Size"));
                Long_Postn_Risk.Value = Convert.ToInt32(setting.IniReadValue("Strategy Settings", "Long_Postn_Risk"));
                Short_Postn_Size.Value = Convert.ToInt32(setting.IniReadValue("Strategy Settings", "Short_Postn_Size"));
                Short_Postn_Risk.Value = Convert.ToInt32(setting.IniReadValue("Strategy Settings", "Short_Postn_Risk"));
                Quantity_Lots.Value = Convert.ToInt32(setting.IniReadValue("Strategy Settings", "Quantity_Lots"));
                // Read as decimal because this control keeps two decimal places. Convert.ToInt32
                // would reject text such as 2.50.
                Rnd_Trip_Transactn_Cost.Value = Convert.ToDecimal(setting.IniReadValue("Strategy Settings", "Rnd_Trip_Transactn_Cost"));
                ChkBoxAddPL.Checked = Convert.ToBoolean(setting.IniReadValue("Strategy Settings", "ChkBoxAddPL"));
                Net_Loss.Checked = Convert.ToBoolean(setting.IniReadValue("Strategy Settings", "Net_Loss"));
                NetLoss.Value = Convert.ToInt32(setting.IniReadValue("Strategy Settings", "NetLoss"));
                Cosec_Loss_Trade.Checked = Convert.ToBoolean(setting.IniReadValue("Strategy Settings", "Cosec_Loss_Trade"));
                StopAfterNoTrades.Value = Convert.ToInt32(setting.IniReadValue("Strategy Settings", "StopAfterNoTrades"));
                Quantity_nearest.Checked = Convert.ToBoolean(setting.IniReadValue("Strategy Settings", "Quantity_nearest"));
                Qty_Near.Value = Convert.ToInt32(setting.IniReadValue("Strategy Settings", "Qty_Near"));
                Money_Near.Value = Convert.ToDecimal(setting.IniReadValue("Strategy Settings", "Money_Near"));
                StudySelection.SetRadioButtonByIndex(start_groupBox, Convert.ToInt32(setting.IniReadValue("Strategy Settings", "start_groupBox")));
                StartBar.Value = Convert.ToInt32(setting.IniReadValue("Strategy Settings", "StartBar"));
                startdate.Value = Convert.ToDateTime(setting.IniReadValue("Strategy Settings", "startdate"));
                StudySelection.SetRadioButtonByIndex(end_grpbox, Convert.ToInt32(setting.IniReadValue("Strategy Settings", "end_grpbox")));
                EndBar.Value = Convert.ToInt32(setting.IniReadValue("Strategy Settings", "EndBar"));
                enddate.Value = Convert.ToDateTime(setting.IniReadValue("Strategy Settings", "enddate"));
                // The FA keys are optional. Files written before the second start/end block
                // existed fall through to the else branch.
                if (setting.KeyExists("Strategy Settings", "startFA_groupBox"))
                {
                    StudySelection.SetRadioButtonByIndex(startFA_groupBox, Convert.ToInt32(setting.IniReadValue("Strategy Settings", "startFA_groupBox")));
                    StartBarFA.Value = Convert.ToInt32(setting.IniReadValue("Strategy Settings", "StartBarFA"));
                    startdateFA.Value = Convert.ToDateTime(setting.IniReadValue("Strategy Settings", "startdateFA"));
                    StudySelection.SetRadioButtonByIndex(endFA_grpbox, Convert.ToInt32(setting.IniReadValue("Strategy Settings", "endFA_grpbox")));
                    EndBarFA.Value = Convert.ToInt32(setting.IniReadValue("Strategy Settings", "EndBarFA"));
                    enddateFA.Value = Convert.ToDateTime(setting.IniReadValue("Strategy Settings", "enddateFA"));
                }
                else
                {
                    // With no FA keys, the second block copies the first block's radio selections,
                    // bar numbers and dates, so both blocks start identical.
                    StudySelection.SetRadioButtonByIndex(startFA_groupBox, IntellectExtensions.GetSelectedRadioButtonTabIndex(start_groupBox));
                    StartBarFA.Value = StartBar.Value;
                    startdateFA.Value = startdate.Value;
                    StudySelection.SetRadioButtonByIndex(endFA_grpbox, IntellectExtensions.GetSelectedRadioButtonTabIndex(end_grpbox));
                    EndBarFA.Value = EndBar.Value;
                    enddateFA.Value = enddate.Value;
                }
                MaxHoldBars.Value = Convert.ToInt32(setting.IniReadValue("Strategy Settings", "MaxHoldBars"));
                StudySelection.SetRadioButtonByIndex(groupBox2, Convert.ToInt32(setting.IniReadValue("Strategy Settings", "groupBox2")));
                // The stored index must be -1 or 0 to 2, because each combo box holds three items.
                // Any other number throws.
                PriceHigh_comboBox.SelectedIndex = Convert.ToInt32(setting.IniReadValue("Strategy Settings", "PriceHigh_comboBox"));
                Pricelow_comboBox.SelectedIndex = Convert.ToInt32(setting.IniReadValue("Strategy Settings", "Pricelow_comboBox"));
                conservativetrail_checkBox.Checked = Convert.ToBoolean(setting.IniReadValue("Strategy Settings", "conservativetrail_checkBox"));
                Mentalstop.Checked = Convert.ToBoolean(setting.IniReadValue("Strategy Settings", "Mentalstop"));
                // Must be set before afterstoptargethit_checkBox. Unchecking it fires a handler
                // that clears the dependent box, so restoring the dependent value afterwards keeps
                // the saved state.
                ignoreOppSig_checkBox.Checked = Convert.ToBoolean(setting.IniReadValue("Strategy Settings", "ignoreOppSig_checkBox"));
                afterstoptargethit_checkBox.Checked = Convert.ToBoolean(setting.IniReadValue("Strategy Settings", "afterstoptargethit_checkBox"));
                // Setting this fires brkEven_checkBox_CheckedChanged, which enables or disables
                // the breakeven inputs restored a few lines below.
                brkEven_checkBox.Checked = Convert.ToBoolean(setting.IniReadValue("Strategy Settings", "brkEven_checkBox"));
                Agressivestop_checkBox.Checked = Convert.ToBoolean(setting.IniReadValue("Strategy Settings", "Agressivestop_checkBox"));
                // Read as decimal to keep the two decimal places these controls show.
                BreakevenTrigger.Value = Convert.ToDecimal(setting.IniReadValue("Strategy Settings", "BreakevenTrigger"));
                BreakevenStop.Value = Convert.ToDecimal(setting.IniReadValue("Strategy Settings", "BreakevenStop"));
                startstoptrail_checkBox.Checked = Convert.ToBoolean(setting.IniReadValue("Strategy Settings", "startstoptrail_checkBox"));
                Ignoreindicator_checkBox.Checked = Convert.ToBoolean(setting.IniReadValue("Strategy Settings", "Ignoreindicator_checkBox"));
                nonewposbefr_checkBox.Checked = Convert.ToBoolean(setting.IniReadValue("Strategy Settings", "nonewposbefr_checkBox"));
                nonewposbfr_Time.Value = Convert.ToDateTime(setting.IniReadValue("Strategy Settings", "nonewposbfr_Time"));
                nonewposaftr_checkBox.Checked = Convert.ToBoolean(setting.IniReadValue("Strategy Settings", "nonewposaftr_checkBox"));
                nonewposaftr_Time.Value = Convert.ToDateTime(setting.IniReadValue("Strategy Settings", "nonewposaftr_Time"));
                closePos_checkBox.Checked = Convert.ToBoolean(setting.IniReadValue("Strategy Settings", "closePos_checkBox"));
                closeat_Time.Value = Convert.ToDateTime(setting.IniReadValue("Strategy Settings", "closeat_Time"));
                ignoresat_checkBox.Checked = Convert.ToBoolean(setting.IniReadValue("Strategy Settings", "ignoresat_checkBox"));
                satbfr_checkBox.Checked = Convert.ToBoolean(setting.IniReadValue("Strategy Settings", "satbfr_checkBox"));
                dateTimePicker1.Value = Convert.ToDateTime(setting.IniReadValue("Strategy Settings", "dateTimePicker1"));
                sataftr_checkBox.Checked = Convert.ToBoolean(setting.IniReadValue("Strategy Settings", "sataftr_checkBox"));
                dateTimePicker2.Value = Convert.ToDateTime(setting.IniReadValue("Strategy Settings", "dateTimePicker2"));
                satclose_checkBox.Checked = Convert.ToBoolean(setting.IniReadValue("Strategy Settings", "satclose_checkBox"));
                dateTimePicker3.Value = Convert.ToDateTime(setting.IniReadValue("Strategy Settings", "dateTimePicker3"));
                // Read from section A, matching where SaveStrategy wrote it.
                chkbox_tgttrnd.Checked = Convert.ToBoolean(setting.IniReadValue("A", "chkbox_tgttrnd"));
            }
        
        }

		/// <summary>
		/// Choosing a fixed lot quantity enables Quantity_Lots, and rounding to the nearest
		/// quantity is switched off. Any other mode reverses all three settings, so these options
		/// are always in opposite states.
		/// </summary>
		private void Fixed_Quantity_CheckedChanged(object sender, System.EventArgs e)
		{
			if(Fixed_Quantity.Checked==true)
			{
				Quantity_Lots.Enabled=true;
				Qty_Near.Enabled=false;
				// Unchecking Quantity_nearest here overwrites whatever the user had set for it.
				Quantity_nearest.Checked=false;
			}
			else
			{
				Qty_Near.Enabled=true;
				// Leaving fixed-quantity mode always turns rounding back on, even if it was off
				// before the switch.
				Quantity_nearest.Checked=true;
				Quantity_Lots.Enabled=false;
			}
		
	
		
		}
	}
}
