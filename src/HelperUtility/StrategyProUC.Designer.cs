namespace HelperUtility
{
    /// <summary>
    /// The pro strategy panel: the controls that StudySelection and FrmChartNew read. InputStopType holds the units of the stop and InputPrftTyp those of the profit (as Studies reads StopType and ProfitType).
    /// </summary>
    partial class StrategyProUC
    {
        internal System.Windows.Forms.ComboBox Combo_LongSigCtg;
        internal System.Windows.Forms.ComboBox Combo_LongSig;
        internal System.Windows.Forms.ComboBox Combo_LongConfCtg;
        internal System.Windows.Forms.ComboBox Combo_LongConf;
        internal System.Windows.Forms.ComboBox Combo_LongExitCtg;
        internal System.Windows.Forms.ComboBox Combo_LongExit;
        internal System.Windows.Forms.ComboBox Combo_LongStop;
        internal System.Windows.Forms.ComboBox Combo_ShortSigCtg;
        internal System.Windows.Forms.ComboBox Combo_ShortSig;
        internal System.Windows.Forms.ComboBox Combo_ShortConfCtg;
        internal System.Windows.Forms.ComboBox Combo_ShortConf;
        internal System.Windows.Forms.ComboBox Combo_ShortExitCtg;
        internal System.Windows.Forms.ComboBox Combo_ShortExit;
        internal System.Windows.Forms.ComboBox Combo_ShortStop;
        internal System.Windows.Forms.ComboBox Combo_Entryline;
        internal System.Windows.Forms.ComboBox Combo_ExitLine;
        internal System.Windows.Forms.ComboBox cmb_EndReentryBuy;
        internal System.Windows.Forms.ComboBox cmb_EndReentrySell;
        internal System.Windows.Forms.ComboBox combo_LongEndReCtg;
        internal System.Windows.Forms.ComboBox combo_ShortEndReCtg;
        internal System.Windows.Forms.ComboBox InputStopType;
        internal System.Windows.Forms.ComboBox InputPrftTyp;
        internal System.Windows.Forms.NumericUpDown ProfitTarget;
        internal System.Windows.Forms.NumericUpDown EntryStop;
        internal System.Windows.Forms.NumericUpDown TrailTrigger;
        internal System.Windows.Forms.NumericUpDown TrailStop;
        internal System.Windows.Forms.NumericUpDown TrailAfterBe;
        internal System.Windows.Forms.NumericUpDown StopIncr;
        internal System.Windows.Forms.NumericUpDown Slippage;
        internal System.Windows.Forms.NumericUpDown reentryprice_numeric;
        internal System.Windows.Forms.NumericUpDown Entry_Delay;
        internal System.Windows.Forms.NumericUpDown Exit_Delay;
        internal System.Windows.Forms.CheckBox reentry_checkBox;
        internal System.Windows.Forms.CheckBox checkBox_trailtillbe;
        internal System.Windows.Forms.RadioButton Rs_radio;
        internal System.Windows.Forms.TextBox txtCodeName;
        internal System.Windows.Forms.TextBox txtPassword;
        internal System.Windows.Forms.Label lblpassword;

        private void InitializeComponent()
        {
            this.Combo_LongSigCtg = new System.Windows.Forms.ComboBox();
            this.Combo_LongSig = new System.Windows.Forms.ComboBox();
            this.Combo_LongConfCtg = new System.Windows.Forms.ComboBox();
            this.Combo_LongConf = new System.Windows.Forms.ComboBox();
            this.Combo_LongExitCtg = new System.Windows.Forms.ComboBox();
            this.Combo_LongExit = new System.Windows.Forms.ComboBox();
            this.Combo_LongStop = new System.Windows.Forms.ComboBox();
            this.Combo_ShortSigCtg = new System.Windows.Forms.ComboBox();
            this.Combo_ShortSig = new System.Windows.Forms.ComboBox();
            this.Combo_ShortConfCtg = new System.Windows.Forms.ComboBox();
            this.Combo_ShortConf = new System.Windows.Forms.ComboBox();
            this.Combo_ShortExitCtg = new System.Windows.Forms.ComboBox();
            this.Combo_ShortExit = new System.Windows.Forms.ComboBox();
            this.Combo_ShortStop = new System.Windows.Forms.ComboBox();
            this.Combo_Entryline = new System.Windows.Forms.ComboBox();
            this.Combo_ExitLine = new System.Windows.Forms.ComboBox();
            this.cmb_EndReentryBuy = new System.Windows.Forms.ComboBox();
            this.cmb_EndReentrySell = new System.Windows.Forms.ComboBox();
            this.combo_LongEndReCtg = new System.Windows.Forms.ComboBox();
            this.combo_ShortEndReCtg = new System.Windows.Forms.ComboBox();
            this.InputStopType = new System.Windows.Forms.ComboBox();
            this.InputPrftTyp = new System.Windows.Forms.ComboBox();
            this.ProfitTarget = new System.Windows.Forms.NumericUpDown();
            this.EntryStop = new System.Windows.Forms.NumericUpDown();
            this.TrailTrigger = new System.Windows.Forms.NumericUpDown();
            this.TrailStop = new System.Windows.Forms.NumericUpDown();
            this.TrailAfterBe = new System.Windows.Forms.NumericUpDown();
            this.StopIncr = new System.Windows.Forms.NumericUpDown();
            this.Slippage = new System.Windows.Forms.NumericUpDown();
            this.reentryprice_numeric = new System.Windows.Forms.NumericUpDown();
            this.Entry_Delay = new System.Windows.Forms.NumericUpDown();
            this.Exit_Delay = new System.Windows.Forms.NumericUpDown();
            this.reentry_checkBox = new System.Windows.Forms.CheckBox();
            this.checkBox_trailtillbe = new System.Windows.Forms.CheckBox();
            this.Rs_radio = new System.Windows.Forms.RadioButton();
            this.txtCodeName = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblpassword = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.Combo_LongSigCtg.Name = "Combo_LongSigCtg";
            this.Combo_LongSigCtg.Location = new System.Drawing.Point(8, 8);
            this.Combo_LongSigCtg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_LongSigCtg.Size = new System.Drawing.Size(140, 21);
            this.Combo_LongSig.Name = "Combo_LongSig";
            this.Combo_LongSig.Location = new System.Drawing.Point(158, 8);
            this.Combo_LongSig.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_LongSig.Size = new System.Drawing.Size(140, 21);
            this.Combo_LongConfCtg.Name = "Combo_LongConfCtg";
            this.Combo_LongConfCtg.Location = new System.Drawing.Point(308, 8);
            this.Combo_LongConfCtg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_LongConfCtg.Size = new System.Drawing.Size(140, 21);
            this.Combo_LongConf.Name = "Combo_LongConf";
            this.Combo_LongConf.Location = new System.Drawing.Point(8, 36);
            this.Combo_LongConf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_LongConf.Size = new System.Drawing.Size(140, 21);
            this.Combo_LongExitCtg.Name = "Combo_LongExitCtg";
            this.Combo_LongExitCtg.Location = new System.Drawing.Point(158, 36);
            this.Combo_LongExitCtg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_LongExitCtg.Size = new System.Drawing.Size(140, 21);
            this.Combo_LongExit.Name = "Combo_LongExit";
            this.Combo_LongExit.Location = new System.Drawing.Point(308, 36);
            this.Combo_LongExit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_LongExit.Size = new System.Drawing.Size(140, 21);
            this.Combo_LongStop.Name = "Combo_LongStop";
            this.Combo_LongStop.Location = new System.Drawing.Point(8, 64);
            this.Combo_LongStop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_LongStop.Size = new System.Drawing.Size(140, 21);
            this.Combo_ShortSigCtg.Name = "Combo_ShortSigCtg";
            this.Combo_ShortSigCtg.Location = new System.Drawing.Point(158, 64);
            this.Combo_ShortSigCtg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_ShortSigCtg.Size = new System.Drawing.Size(140, 21);
            this.Combo_ShortSig.Name = "Combo_ShortSig";
            this.Combo_ShortSig.Location = new System.Drawing.Point(308, 64);
            this.Combo_ShortSig.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_ShortSig.Size = new System.Drawing.Size(140, 21);
            this.Combo_ShortConfCtg.Name = "Combo_ShortConfCtg";
            this.Combo_ShortConfCtg.Location = new System.Drawing.Point(8, 92);
            this.Combo_ShortConfCtg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_ShortConfCtg.Size = new System.Drawing.Size(140, 21);
            this.Combo_ShortConf.Name = "Combo_ShortConf";
            this.Combo_ShortConf.Location = new System.Drawing.Point(158, 92);
            this.Combo_ShortConf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_ShortConf.Size = new System.Drawing.Size(140, 21);
            this.Combo_ShortExitCtg.Name = "Combo_ShortExitCtg";
            this.Combo_ShortExitCtg.Location = new System.Drawing.Point(308, 92);
            this.Combo_ShortExitCtg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_ShortExitCtg.Size = new System.Drawing.Size(140, 21);
            this.Combo_ShortExit.Name = "Combo_ShortExit";
            this.Combo_ShortExit.Location = new System.Drawing.Point(8, 120);
            this.Combo_ShortExit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_ShortExit.Size = new System.Drawing.Size(140, 21);
            this.Combo_ShortStop.Name = "Combo_ShortStop";
            this.Combo_ShortStop.Location = new System.Drawing.Point(158, 120);
            this.Combo_ShortStop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_ShortStop.Size = new System.Drawing.Size(140, 21);
            this.Combo_Entryline.Name = "Combo_Entryline";
            this.Combo_Entryline.Location = new System.Drawing.Point(308, 120);
            this.Combo_Entryline.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_Entryline.Size = new System.Drawing.Size(140, 21);
            this.Combo_ExitLine.Name = "Combo_ExitLine";
            this.Combo_ExitLine.Location = new System.Drawing.Point(8, 148);
            this.Combo_ExitLine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_ExitLine.Size = new System.Drawing.Size(140, 21);
            this.cmb_EndReentryBuy.Name = "cmb_EndReentryBuy";
            this.cmb_EndReentryBuy.Location = new System.Drawing.Point(158, 148);
            this.cmb_EndReentryBuy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_EndReentryBuy.Size = new System.Drawing.Size(140, 21);
            this.cmb_EndReentrySell.Name = "cmb_EndReentrySell";
            this.cmb_EndReentrySell.Location = new System.Drawing.Point(308, 148);
            this.cmb_EndReentrySell.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_EndReentrySell.Size = new System.Drawing.Size(140, 21);
            this.combo_LongEndReCtg.Name = "combo_LongEndReCtg";
            this.combo_LongEndReCtg.Location = new System.Drawing.Point(8, 176);
            this.combo_LongEndReCtg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_LongEndReCtg.Size = new System.Drawing.Size(140, 21);
            this.combo_ShortEndReCtg.Name = "combo_ShortEndReCtg";
            this.combo_ShortEndReCtg.Location = new System.Drawing.Point(158, 176);
            this.combo_ShortEndReCtg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_ShortEndReCtg.Size = new System.Drawing.Size(140, 21);
            this.InputStopType.Name = "InputStopType";
            this.InputStopType.Location = new System.Drawing.Point(308, 176);
            this.InputStopType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InputStopType.Size = new System.Drawing.Size(140, 21);
            this.InputStopType.Items.AddRange(new object[] { "Points", "Percent" });
            this.InputPrftTyp.Name = "InputPrftTyp";
            this.InputPrftTyp.Location = new System.Drawing.Point(8, 204);
            this.InputPrftTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InputPrftTyp.Size = new System.Drawing.Size(140, 21);
            this.InputPrftTyp.Items.AddRange(new object[] { "Amount", "Percent" });
            this.ProfitTarget.Name = "ProfitTarget";
            this.ProfitTarget.Location = new System.Drawing.Point(158, 204);
            this.ProfitTarget.Size = new System.Drawing.Size(140, 20);
            this.ProfitTarget.Maximum = new decimal(1000000);
            this.ProfitTarget.DecimalPlaces = 2;
            this.EntryStop.Name = "EntryStop";
            this.EntryStop.Location = new System.Drawing.Point(308, 204);
            this.EntryStop.Size = new System.Drawing.Size(140, 20);
            this.EntryStop.Maximum = new decimal(1000000);
            this.EntryStop.DecimalPlaces = 2;
            this.TrailTrigger.Name = "TrailTrigger";
            this.TrailTrigger.Location = new System.Drawing.Point(8, 232);
            this.TrailTrigger.Size = new System.Drawing.Size(140, 20);
            this.TrailTrigger.Maximum = new decimal(1000000);
            this.TrailTrigger.DecimalPlaces = 2;
            this.TrailStop.Name = "TrailStop";
            this.TrailStop.Location = new System.Drawing.Point(158, 232);
            this.TrailStop.Size = new System.Drawing.Size(140, 20);
            this.TrailStop.Maximum = new decimal(1000000);
            this.TrailStop.DecimalPlaces = 2;
            this.TrailAfterBe.Name = "TrailAfterBe";
            this.TrailAfterBe.Location = new System.Drawing.Point(308, 232);
            this.TrailAfterBe.Size = new System.Drawing.Size(140, 20);
            this.TrailAfterBe.Maximum = new decimal(1000000);
            this.TrailAfterBe.DecimalPlaces = 2;
            this.StopIncr.Name = "StopIncr";
            this.StopIncr.Location = new System.Drawing.Point(8, 260);
            this.StopIncr.Size = new System.Drawing.Size(140, 20);
            this.StopIncr.Maximum = new decimal(1000000);
            this.StopIncr.DecimalPlaces = 2;
            this.Slippage.Name = "Slippage";
            this.Slippage.Location = new System.Drawing.Point(158, 260);
            this.Slippage.Size = new System.Drawing.Size(140, 20);
            this.Slippage.Maximum = new decimal(1000000);
            this.Slippage.DecimalPlaces = 2;
            this.reentryprice_numeric.Name = "reentryprice_numeric";
            this.reentryprice_numeric.Location = new System.Drawing.Point(308, 260);
            this.reentryprice_numeric.Size = new System.Drawing.Size(140, 20);
            this.reentryprice_numeric.Maximum = new decimal(1000000);
            this.reentryprice_numeric.DecimalPlaces = 2;
            this.Entry_Delay.Name = "Entry_Delay";
            this.Entry_Delay.Location = new System.Drawing.Point(8, 288);
            this.Entry_Delay.Size = new System.Drawing.Size(140, 20);
            this.Entry_Delay.Maximum = new decimal(1000000);
            this.Entry_Delay.DecimalPlaces = 2;
            this.Exit_Delay.Name = "Exit_Delay";
            this.Exit_Delay.Location = new System.Drawing.Point(158, 288);
            this.Exit_Delay.Size = new System.Drawing.Size(140, 20);
            this.Exit_Delay.Maximum = new decimal(1000000);
            this.Exit_Delay.DecimalPlaces = 2;
            this.reentry_checkBox.Name = "reentry_checkBox";
            this.reentry_checkBox.Location = new System.Drawing.Point(308, 288);
            this.reentry_checkBox.Size = new System.Drawing.Size(140, 20);
            this.reentry_checkBox.Text = "reentry_checkBox";
            this.checkBox_trailtillbe.Name = "checkBox_trailtillbe";
            this.checkBox_trailtillbe.Location = new System.Drawing.Point(8, 316);
            this.checkBox_trailtillbe.Size = new System.Drawing.Size(140, 20);
            this.checkBox_trailtillbe.Text = "checkBox_trailtillbe";
            this.Rs_radio.Name = "Rs_radio";
            this.Rs_radio.Location = new System.Drawing.Point(158, 316);
            this.Rs_radio.Size = new System.Drawing.Size(140, 20);
            this.Rs_radio.Text = "Rs_radio";
            this.txtCodeName.Name = "txtCodeName";
            this.txtCodeName.Location = new System.Drawing.Point(308, 316);
            this.txtCodeName.Size = new System.Drawing.Size(140, 20);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Location = new System.Drawing.Point(8, 344);
            this.txtPassword.Size = new System.Drawing.Size(140, 20);
            this.lblpassword.Name = "lblpassword";
            this.lblpassword.Location = new System.Drawing.Point(158, 344);
            this.lblpassword.Size = new System.Drawing.Size(140, 20);
            this.lblpassword.Text = "lblpassword";
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.Combo_LongSigCtg,
                this.Combo_LongSig,
                this.Combo_LongConfCtg,
                this.Combo_LongConf,
                this.Combo_LongExitCtg,
                this.Combo_LongExit,
                this.Combo_LongStop,
                this.Combo_ShortSigCtg,
                this.Combo_ShortSig,
                this.Combo_ShortConfCtg,
                this.Combo_ShortConf,
                this.Combo_ShortExitCtg,
                this.Combo_ShortExit,
                this.Combo_ShortStop,
                this.Combo_Entryline,
                this.Combo_ExitLine,
                this.cmb_EndReentryBuy,
                this.cmb_EndReentrySell,
                this.combo_LongEndReCtg,
                this.combo_ShortEndReCtg,
                this.InputStopType,
                this.InputPrftTyp,
                this.ProfitTarget,
                this.EntryStop,
                this.TrailTrigger,
                this.TrailStop,
                this.TrailAfterBe,
                this.StopIncr,
                this.Slippage,
                this.reentryprice_numeric,
                this.Entry_Delay,
                this.Exit_Delay,
                this.reentry_checkBox,
                this.checkBox_trailtillbe,
                this.Rs_radio,
                this.txtCodeName,
                this.txtPassword,
                this.lblpassword });
            this.Name = "StrategyProUC";
            this.Size = new System.Drawing.Size(460, 380);
            this.ResumeLayout(false);
        }
    }
}
