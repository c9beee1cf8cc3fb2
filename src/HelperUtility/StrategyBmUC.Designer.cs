namespace HelperUtility
{
    /// <summary>
    /// The basic strategy panel: the controls that StudySelection, FrmChartNew and ChartToolBox read. Input5 and Input6 hold the price inputs (the first entries of the dialog's input list); Input7 and Input8 the units of the stop and of the profit target.
    /// </summary>
    partial class StrategyBmUC
    {
        private static string Prices(int id) { return StringResources.Strings.Get(id); }

        internal System.Windows.Forms.ComboBox Input1;
        internal System.Windows.Forms.ComboBox Input2;
        internal System.Windows.Forms.ComboBox Input3;
        internal System.Windows.Forms.ComboBox Input4;
        internal System.Windows.Forms.ComboBox Input5;
        internal System.Windows.Forms.ComboBox Input6;
        internal System.Windows.Forms.ComboBox Input7;
        internal System.Windows.Forms.ComboBox Input8;
        internal System.Windows.Forms.NumericUpDown Entry_Delay;
        internal System.Windows.Forms.NumericUpDown Exit_Delay;
        internal System.Windows.Forms.NumericUpDown numericUpDown3;
        internal System.Windows.Forms.NumericUpDown Volatility;
        internal System.Windows.Forms.NumericUpDown Entry_Stop;
        internal System.Windows.Forms.NumericUpDown Trail_Trigger;
        internal System.Windows.Forms.NumericUpDown Trail_Stop;
        internal System.Windows.Forms.NumericUpDown Stop_;
        internal System.Windows.Forms.NumericUpDown Profit_Target;
        internal System.Windows.Forms.CheckBox checkBoxShowPos;
        internal System.Windows.Forms.Label UpColor;
        internal System.Windows.Forms.Label DownColor;

        private void InitializeComponent()
        {
            this.Input1 = new System.Windows.Forms.ComboBox();
            this.Input2 = new System.Windows.Forms.ComboBox();
            this.Input3 = new System.Windows.Forms.ComboBox();
            this.Input4 = new System.Windows.Forms.ComboBox();
            this.Input5 = new System.Windows.Forms.ComboBox();
            this.Input6 = new System.Windows.Forms.ComboBox();
            this.Input7 = new System.Windows.Forms.ComboBox();
            this.Input8 = new System.Windows.Forms.ComboBox();
            this.Entry_Delay = new System.Windows.Forms.NumericUpDown();
            this.Exit_Delay = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
            this.Volatility = new System.Windows.Forms.NumericUpDown();
            this.Entry_Stop = new System.Windows.Forms.NumericUpDown();
            this.Trail_Trigger = new System.Windows.Forms.NumericUpDown();
            this.Trail_Stop = new System.Windows.Forms.NumericUpDown();
            this.Stop_ = new System.Windows.Forms.NumericUpDown();
            this.Profit_Target = new System.Windows.Forms.NumericUpDown();
            this.checkBoxShowPos = new System.Windows.Forms.CheckBox();
            this.UpColor = new System.Windows.Forms.Label();
            this.DownColor = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.Input1.Name = "Input1";
            this.Input1.Location = new System.Drawing.Point(8, 8);
            this.Input1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input1.Size = new System.Drawing.Size(140, 21);
            this.Input2.Name = "Input2";
            this.Input2.Location = new System.Drawing.Point(158, 8);
            this.Input2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input2.Size = new System.Drawing.Size(140, 21);
            this.Input3.Name = "Input3";
            this.Input3.Location = new System.Drawing.Point(308, 8);
            this.Input3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input3.Size = new System.Drawing.Size(140, 21);
            this.Input4.Name = "Input4";
            this.Input4.Location = new System.Drawing.Point(8, 36);
            this.Input4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input4.Size = new System.Drawing.Size(140, 21);
            this.Input5.Name = "Input5";
            this.Input5.Location = new System.Drawing.Point(158, 36);
            this.Input5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input5.Size = new System.Drawing.Size(140, 21);
            this.Input5.Items.AddRange(new object[] { Prices(28290), Prices(38500), Prices(38544), Prices(38624), Prices(38584), Prices(38820) });
            this.Input6.Name = "Input6";
            this.Input6.Location = new System.Drawing.Point(308, 36);
            this.Input6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input6.Size = new System.Drawing.Size(140, 21);
            this.Input6.Items.AddRange(new object[] { Prices(28290), Prices(38500), Prices(38544), Prices(38624), Prices(38584), Prices(38820) });
            this.Input7.Name = "Input7";
            this.Input7.Location = new System.Drawing.Point(8, 64);
            this.Input7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input7.Size = new System.Drawing.Size(140, 21);
            this.Input7.Items.AddRange(new object[] { "Points", "Percent" });
            this.Input8.Name = "Input8";
            this.Input8.Location = new System.Drawing.Point(158, 64);
            this.Input8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input8.Size = new System.Drawing.Size(140, 21);
            this.Input8.Items.AddRange(new object[] { "Points", "Percent" });
            this.Entry_Delay.Name = "Entry_Delay";
            this.Entry_Delay.Location = new System.Drawing.Point(308, 64);
            this.Entry_Delay.Size = new System.Drawing.Size(140, 20);
            this.Entry_Delay.Maximum = new decimal(1000000);
            this.Entry_Delay.DecimalPlaces = 2;
            this.Exit_Delay.Name = "Exit_Delay";
            this.Exit_Delay.Location = new System.Drawing.Point(8, 92);
            this.Exit_Delay.Size = new System.Drawing.Size(140, 20);
            this.Exit_Delay.Maximum = new decimal(1000000);
            this.Exit_Delay.DecimalPlaces = 2;
            this.numericUpDown3.Name = "numericUpDown3";
            this.numericUpDown3.Location = new System.Drawing.Point(158, 92);
            this.numericUpDown3.Size = new System.Drawing.Size(140, 20);
            this.numericUpDown3.Maximum = new decimal(1000000);
            this.numericUpDown3.DecimalPlaces = 2;
            this.Volatility.Name = "Volatility";
            this.Volatility.Location = new System.Drawing.Point(308, 92);
            this.Volatility.Size = new System.Drawing.Size(140, 20);
            this.Volatility.Maximum = new decimal(1000000);
            this.Volatility.DecimalPlaces = 2;
            this.Entry_Stop.Name = "Entry_Stop";
            this.Entry_Stop.Location = new System.Drawing.Point(8, 120);
            this.Entry_Stop.Size = new System.Drawing.Size(140, 20);
            this.Entry_Stop.Maximum = new decimal(1000000);
            this.Entry_Stop.DecimalPlaces = 2;
            this.Trail_Trigger.Name = "Trail_Trigger";
            this.Trail_Trigger.Location = new System.Drawing.Point(158, 120);
            this.Trail_Trigger.Size = new System.Drawing.Size(140, 20);
            this.Trail_Trigger.Maximum = new decimal(1000000);
            this.Trail_Trigger.DecimalPlaces = 2;
            this.Trail_Stop.Name = "Trail_Stop";
            this.Trail_Stop.Location = new System.Drawing.Point(308, 120);
            this.Trail_Stop.Size = new System.Drawing.Size(140, 20);
            this.Trail_Stop.Maximum = new decimal(1000000);
            this.Trail_Stop.DecimalPlaces = 2;
            this.Stop_.Name = "Stop_";
            this.Stop_.Location = new System.Drawing.Point(8, 148);
            this.Stop_.Size = new System.Drawing.Size(140, 20);
            this.Stop_.Maximum = new decimal(1000000);
            this.Stop_.DecimalPlaces = 2;
            this.Profit_Target.Name = "Profit_Target";
            this.Profit_Target.Location = new System.Drawing.Point(158, 148);
            this.Profit_Target.Size = new System.Drawing.Size(140, 20);
            this.Profit_Target.Maximum = new decimal(1000000);
            this.Profit_Target.DecimalPlaces = 2;
            this.checkBoxShowPos.Name = "checkBoxShowPos";
            this.checkBoxShowPos.Location = new System.Drawing.Point(308, 148);
            this.checkBoxShowPos.Size = new System.Drawing.Size(140, 20);
            this.checkBoxShowPos.Text = "checkBoxShowPos";
            this.UpColor.Name = "UpColor";
            this.UpColor.Location = new System.Drawing.Point(8, 176);
            this.UpColor.Size = new System.Drawing.Size(140, 20);
            this.UpColor.Text = "UpColor";
            this.DownColor.Name = "DownColor";
            this.DownColor.Location = new System.Drawing.Point(158, 176);
            this.DownColor.Size = new System.Drawing.Size(140, 20);
            this.DownColor.Text = "DownColor";
            this.UpColor.BackColor = Constants.StudyUpColor;
            this.DownColor.BackColor = Constants.StudyDownColor;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.Input1,
                this.Input2,
                this.Input3,
                this.Input4,
                this.Input5,
                this.Input6,
                this.Input7,
                this.Input8,
                this.Entry_Delay,
                this.Exit_Delay,
                this.numericUpDown3,
                this.Volatility,
                this.Entry_Stop,
                this.Trail_Trigger,
                this.Trail_Stop,
                this.Stop_,
                this.Profit_Target,
                this.checkBoxShowPos,
                this.UpColor,
                this.DownColor });
            this.Name = "StrategyBmUC";
            this.Size = new System.Drawing.Size(460, 212);
            this.ResumeLayout(false);
        }
    }
}
