namespace HelperUtility
{
    partial class UserControl1
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.textBox8 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.Input1 = new System.Windows.Forms.ComboBox();
            this.Input2 = new System.Windows.Forms.ComboBox();
            this.Input3 = new System.Windows.Forms.ComboBox();
            this.Input4 = new System.Windows.Forms.ComboBox();
            this.ToDate = new System.Windows.Forms.DateTimePicker();
            this.textBox9 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBox10 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.Input5 = new System.Windows.Forms.ComboBox();
            this.Input6 = new System.Windows.Forms.ComboBox();
            this.Input8 = new System.Windows.Forms.ComboBox();
            this.Input9 = new System.Windows.Forms.ComboBox();
            this.Input10 = new System.Windows.Forms.ComboBox();
            this.Input11 = new System.Windows.Forms.ComboBox();
            this.Input12 = new System.Windows.Forms.ComboBox();
            this.Input13 = new System.Windows.Forms.ComboBox();
            this.Input14 = new System.Windows.Forms.ComboBox();
            this.Input15 = new System.Windows.Forms.ComboBox();
            this.Input16 = new System.Windows.Forms.ComboBox();
            this.FromDate = new System.Windows.Forms.DateTimePicker();
            this.chkIncludeFirstBar = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnDesc = new System.Windows.Forms.Button();
            this.btnCodeName = new System.Windows.Forms.Button();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblpassword = new System.Windows.Forms.Label();
            this.txtCodeName = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Input7 = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textBoxOS2 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxOB2 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.checkBoxMoreLevels = new System.Windows.Forms.CheckBox();
            this.groupBoxLimits = new System.Windows.Forms.GroupBox();
            this.textBoxOS = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxOB = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.checkBoxShowOBOS = new System.Windows.Forms.CheckBox();
            this.groupBoxSubGraph = new System.Windows.Forms.GroupBox();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.combo_INPUT17 = new System.Windows.Forms.ComboBox();
            this.cmbSeriesWidth = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.colorPicker1 = new TestColorPicker.ColorPicker();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBoxLimits.SuspendLayout();
            this.groupBoxSubGraph.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(15, 10);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Buy Input";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(15, 34);
            this.label2.Name = "label2";
            this.label2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Exit Input 1";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox1
            // 
            this.textBox1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox1.Location = new System.Drawing.Point(106, 7);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(47, 20);
            this.textBox1.TabIndex = 2;
            this.textBox1.Text = "0";
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox1.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // textBox2
            // 
            this.textBox2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox2.Location = new System.Drawing.Point(106, 31);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(47, 20);
            this.textBox2.TabIndex = 3;
            this.textBox2.Text = "1";
            this.textBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox2.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(15, 106);
            this.label5.Name = "label5";
            this.label5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label5.Size = new System.Drawing.Size(56, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "Buy Input";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label5.Visible = false;
            // 
            // textBox4
            // 
            this.textBox4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox4.Location = new System.Drawing.Point(106, 79);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(47, 20);
            this.textBox4.TabIndex = 10;
            this.textBox4.Text = "3";
            this.textBox4.Visible = false;
            this.textBox4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox4.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // textBox3
            // 
            this.textBox3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox3.Location = new System.Drawing.Point(106, 55);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(47, 20);
            this.textBox3.TabIndex = 9;
            this.textBox3.Text = "0";
            this.textBox3.Visible = false;
            this.textBox3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox3.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(15, 58);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Exit Input 2";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label3.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(15, 82);
            this.label4.Name = "label4";
            this.label4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label4.Size = new System.Drawing.Size(67, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Confirmation";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label4.Visible = false;
            // 
            // textBox6
            // 
            this.textBox6.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox6.Location = new System.Drawing.Point(106, 125);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new System.Drawing.Size(47, 20);
            this.textBox6.TabIndex = 14;
            this.textBox6.Text = "1";
            this.textBox6.Visible = false;
            this.textBox6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox6.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // textBox5
            // 
            this.textBox5.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox5.Location = new System.Drawing.Point(106, 103);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(47, 20);
            this.textBox5.TabIndex = 13;
            this.textBox5.Text = "2";
            this.textBox5.Visible = false;
            this.textBox5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox5.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(15, 130);
            this.label6.Name = "label6";
            this.label6.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label6.Size = new System.Drawing.Size(62, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Exit Input 1";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label6.Visible = false;
            // 
            // textBox7
            // 
            this.textBox7.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox7.Location = new System.Drawing.Point(106, 150);
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new System.Drawing.Size(47, 20);
            this.textBox7.TabIndex = 21;
            this.textBox7.Text = "2";
            this.textBox7.Visible = false;
            this.textBox7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox7.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // textBox8
            // 
            this.textBox8.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox8.Location = new System.Drawing.Point(106, 174);
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new System.Drawing.Size(47, 20);
            this.textBox8.TabIndex = 19;
            this.textBox8.Text = "3";
            this.textBox8.Visible = false;
            this.textBox8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox8.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(15, 154);
            this.label7.Name = "label7";
            this.label7.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label7.Size = new System.Drawing.Size(67, 13);
            this.label7.TabIndex = 18;
            this.label7.Text = "Confirmation";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label7.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(15, 175);
            this.label8.Name = "label8";
            this.label8.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label8.Size = new System.Drawing.Size(56, 13);
            this.label8.TabIndex = 17;
            this.label8.Text = "Buy Input";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label8.Visible = false;
            // 
            // Input1
            // 
            this.Input1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.Input1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input1.FormattingEnabled = true;
            this.Input1.Location = new System.Drawing.Point(90, 6);
            this.Input1.Name = "Input1";
            this.Input1.Size = new System.Drawing.Size(134, 21);
            this.Input1.TabIndex = 2;
            this.Input1.Visible = false;
            this.Input1.SelectedIndexChanged += new System.EventHandler(this.Input1_SelectedIndexChanged);
            this.Input1.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // Input2
            // 
            this.Input2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.Input2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input2.FormattingEnabled = true;
            this.Input2.Location = new System.Drawing.Point(90, 30);
            this.Input2.Name = "Input2";
            this.Input2.Size = new System.Drawing.Size(134, 21);
            this.Input2.TabIndex = 4;
            this.Input2.Visible = false;
            this.Input2.SelectedIndexChanged += new System.EventHandler(this.Input2_SelectedIndexChanged);
            this.Input2.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // Input3
            // 
            this.Input3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.Input3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input3.FormattingEnabled = true;
            this.Input3.Location = new System.Drawing.Point(90, 54);
            this.Input3.Name = "Input3";
            this.Input3.Size = new System.Drawing.Size(134, 21);
            this.Input3.TabIndex = 6;
            this.Input3.Visible = false;
            this.Input3.SelectedIndexChanged += new System.EventHandler(this.Input3_SelectedIndexChanged);
            this.Input3.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // Input4
            // 
            this.Input4.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.Input4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input4.FormattingEnabled = true;
            this.Input4.Location = new System.Drawing.Point(90, 78);
            this.Input4.Name = "Input4";
            this.Input4.Size = new System.Drawing.Size(134, 21);
            this.Input4.TabIndex = 8;
            this.Input4.Visible = false;
            this.Input4.SelectedIndexChanged += new System.EventHandler(this.Input4_SelectedIndexChanged);
            this.Input4.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // ToDate
            // 
            this.ToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ToDate.Location = new System.Drawing.Point(90, 54);
            this.ToDate.Name = "ToDate";
            this.ToDate.Size = new System.Drawing.Size(118, 20);
            this.ToDate.TabIndex = 26;
            this.ToDate.Visible = false;
            // 
            // textBox9
            // 
            this.textBox9.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox9.Location = new System.Drawing.Point(106, 197);
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new System.Drawing.Size(47, 20);
            this.textBox9.TabIndex = 28;
            this.textBox9.Text = "3";
            this.textBox9.Visible = false;
            this.textBox9.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox9.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(15, 199);
            this.label9.Name = "label9";
            this.label9.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label9.Size = new System.Drawing.Size(56, 13);
            this.label9.TabIndex = 27;
            this.label9.Text = "Buy Input";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label9.Visible = false;
            // 
            // textBox10
            // 
            this.textBox10.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textBox10.Location = new System.Drawing.Point(106, 222);
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new System.Drawing.Size(47, 20);
            this.textBox10.TabIndex = 30;
            this.textBox10.Text = "3";
            this.textBox10.Visible = false;
            this.textBox10.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox10.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(15, 223);
            this.label10.Name = "label10";
            this.label10.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label10.Size = new System.Drawing.Size(56, 13);
            this.label10.TabIndex = 29;
            this.label10.Text = "Buy Input";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label10.Visible = false;
            // 
            // Input5
            // 
            this.Input5.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.Input5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input5.FormattingEnabled = true;
            this.Input5.Location = new System.Drawing.Point(90, 102);
            this.Input5.Name = "Input5";
            this.Input5.Size = new System.Drawing.Size(134, 21);
            this.Input5.TabIndex = 10;
            this.Input5.Visible = false;
            this.Input5.SelectedIndexChanged += new System.EventHandler(this.Input5_SelectedIndexChanged);
            this.Input5.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // Input6
            // 
            this.Input6.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.Input6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input6.FormattingEnabled = true;
            this.Input6.Location = new System.Drawing.Point(90, 125);
            this.Input6.Name = "Input6";
            this.Input6.Size = new System.Drawing.Size(134, 21);
            this.Input6.TabIndex = 12;
            this.Input6.Visible = false;
            this.Input6.SelectedIndexChanged += new System.EventHandler(this.Input6_SelectedIndexChanged);
            this.Input6.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // Input8
            // 
            this.Input8.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.Input8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input8.FormattingEnabled = true;
            this.Input8.Location = new System.Drawing.Point(90, 173);
            this.Input8.Name = "Input8";
            this.Input8.Size = new System.Drawing.Size(134, 21);
            this.Input8.TabIndex = 14;
            this.Input8.Visible = false;
            this.Input8.SelectedIndexChanged += new System.EventHandler(this.Input8_SelectedIndexChanged);
            this.Input8.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // Input9
            // 
            this.Input9.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.Input9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input9.FormattingEnabled = true;
            this.Input9.Location = new System.Drawing.Point(90, 197);
            this.Input9.Name = "Input9";
            this.Input9.Size = new System.Drawing.Size(134, 21);
            this.Input9.TabIndex = 15;
            this.Input9.Visible = false;
            this.Input9.SelectedIndexChanged += new System.EventHandler(this.Input9_SelectedIndexChanged);
            this.Input9.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // Input10
            // 
            this.Input10.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.Input10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input10.FormattingEnabled = true;
            this.Input10.Location = new System.Drawing.Point(90, 221);
            this.Input10.Name = "Input10";
            this.Input10.Size = new System.Drawing.Size(134, 21);
            this.Input10.TabIndex = 16;
            this.Input10.Visible = false;
            this.Input10.SelectedIndexChanged += new System.EventHandler(this.Input10_SelectedIndexChanged);
            this.Input10.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // Input11
            // 
            this.Input11.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.Input11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input11.FormattingEnabled = true;
            this.Input11.Location = new System.Drawing.Point(230, 8);
            this.Input11.Name = "Input11";
            this.Input11.Size = new System.Drawing.Size(97, 21);
            this.Input11.TabIndex = 1;
            this.Input11.Visible = false;
            this.Input11.SelectedIndexChanged += new System.EventHandler(this.Input11_SelectedIndexChanged);
            this.Input11.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // Input12
            // 
            this.Input12.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.Input12.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input12.FormattingEnabled = true;
            this.Input12.Location = new System.Drawing.Point(230, 28);
            this.Input12.Name = "Input12";
            this.Input12.Size = new System.Drawing.Size(97, 21);
            this.Input12.TabIndex = 3;
            this.Input12.Visible = false;
            this.Input12.SelectedIndexChanged += new System.EventHandler(this.Input12_SelectedIndexChanged);
            this.Input12.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // Input13
            // 
            this.Input13.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.Input13.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input13.FormattingEnabled = true;
            this.Input13.Location = new System.Drawing.Point(230, 53);
            this.Input13.Name = "Input13";
            this.Input13.Size = new System.Drawing.Size(97, 21);
            this.Input13.TabIndex = 5;
            this.Input13.Visible = false;
            this.Input13.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // Input14
            // 
            this.Input14.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.Input14.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input14.FormattingEnabled = true;
            this.Input14.Location = new System.Drawing.Point(230, 77);
            this.Input14.Name = "Input14";
            this.Input14.Size = new System.Drawing.Size(97, 21);
            this.Input14.TabIndex = 7;
            this.Input14.Visible = false;
            this.Input14.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // Input15
            // 
            this.Input15.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.Input15.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input15.FormattingEnabled = true;
            this.Input15.Location = new System.Drawing.Point(230, 102);
            this.Input15.Name = "Input15";
            this.Input15.Size = new System.Drawing.Size(97, 21);
            this.Input15.TabIndex = 9;
            this.Input15.Visible = false;
            this.Input15.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // Input16
            // 
            this.Input16.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.Input16.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input16.FormattingEnabled = true;
            this.Input16.Location = new System.Drawing.Point(230, 125);
            this.Input16.Name = "Input16";
            this.Input16.Size = new System.Drawing.Size(97, 21);
            this.Input16.TabIndex = 11;
            this.Input16.Visible = false;
            this.Input16.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // FromDate
            // 
            this.FromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.FromDate.Location = new System.Drawing.Point(90, 32);
            this.FromDate.Name = "FromDate";
            this.FromDate.Size = new System.Drawing.Size(118, 20);
            this.FromDate.TabIndex = 45;
            this.FromDate.Visible = false;
            // 
            // chkIncludeFirstBar
            // 
            this.chkIncludeFirstBar.AutoSize = true;
            this.chkIncludeFirstBar.Location = new System.Drawing.Point(15, 55);
            this.chkIncludeFirstBar.Name = "chkIncludeFirstBar";
            this.chkIncludeFirstBar.Size = new System.Drawing.Size(61, 17);
            this.chkIncludeFirstBar.TabIndex = 47;
            this.chkIncludeFirstBar.Text = "Consider LOB";
            this.chkIncludeFirstBar.UseVisualStyleBackColor = true;
            this.chkIncludeFirstBar.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnDesc);
            this.groupBox2.Controls.Add(this.btnCodeName);
            this.groupBox2.Controls.Add(this.txtPassword);
            this.groupBox2.Controls.Add(this.lblpassword);
            this.groupBox2.Controls.Add(this.txtCodeName);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Location = new System.Drawing.Point(7, 335);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox2.Size = new System.Drawing.Size(335, 41);
            this.groupBox2.TabIndex = 48;
            this.groupBox2.TabStop = false;
            // 
            // btnDesc
            // 
            this.btnDesc.BackColor = System.Drawing.Color.White;
            this.btnDesc.Location = new System.Drawing.Point(154, 13);
            this.btnDesc.Name = "btnDesc";
            this.btnDesc.Size = new System.Drawing.Size(21, 21);
            this.btnDesc.TabIndex = 62;
            this.btnDesc.Text = "?";
            this.btnDesc.UseVisualStyleBackColor = false;
            this.btnDesc.Click += new System.EventHandler(this.btnDesc_Click);
            // 
            // btnCodeName
            // 
            this.btnCodeName.BackColor = System.Drawing.Color.White;
            this.btnCodeName.BackgroundImage = global::HelperUtility.Properties.Resources.lock_md;
            this.btnCodeName.Location = new System.Drawing.Point(173, 13);
            this.btnCodeName.Name = "btnCodeName";
            this.btnCodeName.Size = new System.Drawing.Size(21, 21);
            this.btnCodeName.TabIndex = 24;
            this.btnCodeName.UseVisualStyleBackColor = false;
            this.btnCodeName.Click += new System.EventHandler(this.btnCodeName_Click);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(250, 12);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(80, 20);
            this.txtPassword.TabIndex = 25;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.Visible = false;
            this.txtPassword.Leave += new System.EventHandler(this.txtPassword_Leave_1);
            // 
            // lblpassword
            // 
            this.lblpassword.AutoSize = true;
            this.lblpassword.ForeColor = System.Drawing.Color.White;
            this.lblpassword.Location = new System.Drawing.Point(192, 15);
            this.lblpassword.Name = "lblpassword";
            this.lblpassword.Size = new System.Drawing.Size(59, 13);
            this.lblpassword.TabIndex = 57;
            this.lblpassword.Text = "Password :";
            this.lblpassword.Visible = false;
            // 
            // txtCodeName
            // 
            this.txtCodeName.Location = new System.Drawing.Point(69, 12);
            this.txtCodeName.Name = "txtCodeName";
            this.txtCodeName.Size = new System.Drawing.Size(84, 20);
            this.txtCodeName.TabIndex = 23;
            this.txtCodeName.Leave += new System.EventHandler(this.txtCodeName_Leave_1);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(3, 15);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(66, 13);
            this.label11.TabIndex = 55;
            this.label11.Text = "Description";
            // 
            // Input7
            // 
            this.Input7.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.Input7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Input7.FormattingEnabled = true;
            this.Input7.Location = new System.Drawing.Point(90, 149);
            this.Input7.Name = "Input7";
            this.Input7.Size = new System.Drawing.Size(134, 21);
            this.Input7.TabIndex = 13;
            this.Input7.Visible = false;
            this.Input7.SelectedIndexChanged += new System.EventHandler(this.Input7_SelectedIndexChanged);
            this.Input7.MouseHover += new System.EventHandler(this.textBox_MouseHover);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.textBoxOS2);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.textBoxOB2);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.checkBoxMoreLevels);
            this.groupBox3.Location = new System.Drawing.Point(201, 247);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(122, 88);
            this.groupBox3.TabIndex = 51;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Multi-Timeframe";
            // 
            // textBoxOS2
            // 
            this.textBoxOS2.Location = new System.Drawing.Point(47, 55);
            this.textBoxOS2.Name = "textBoxOS2";
            this.textBoxOS2.Size = new System.Drawing.Size(65, 20);
            this.textBoxOS2.TabIndex = 22;
            this.textBoxOS2.Text = "7777";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(5, 58);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(42, 13);
            this.label14.TabIndex = 3;
            this.label14.Text = "TF ID 2";
            // 
            // textBoxOB2
            // 
            this.textBoxOB2.Location = new System.Drawing.Point(47, 34);
            this.textBoxOB2.Name = "textBoxOB2";
            this.textBoxOB2.Size = new System.Drawing.Size(65, 20);
            this.textBoxOB2.TabIndex = 21;
            this.textBoxOB2.Text = "7777";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.White;
            this.label15.Location = new System.Drawing.Point(4, 37);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(42, 13);
            this.label15.TabIndex = 1;
            this.label15.Text = "TF ID 1";
            // 
            // checkBoxMoreLevels
            // 
            this.checkBoxMoreLevels.AutoSize = true;
            this.checkBoxMoreLevels.Checked = true;
            this.checkBoxMoreLevels.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMoreLevels.ForeColor = System.Drawing.Color.White;
            this.checkBoxMoreLevels.Location = new System.Drawing.Point(5, 16);
            this.checkBoxMoreLevels.Name = "checkBoxMoreLevels";
            this.checkBoxMoreLevels.Size = new System.Drawing.Size(114, 17);
            this.checkBoxMoreLevels.TabIndex = 20;
            this.checkBoxMoreLevels.Text = "Show extra levels";
            this.checkBoxMoreLevels.UseVisualStyleBackColor = true;
            // 
            // groupBoxLimits
            // 
            this.groupBoxLimits.Controls.Add(this.textBoxOS);
            this.groupBoxLimits.Controls.Add(this.label12);
            this.groupBoxLimits.Controls.Add(this.textBoxOB);
            this.groupBoxLimits.Controls.Add(this.label13);
            this.groupBoxLimits.Controls.Add(this.checkBoxShowOBOS);
            this.groupBoxLimits.Location = new System.Drawing.Point(26, 247);
            this.groupBoxLimits.Name = "groupBoxLimits";
            this.groupBoxLimits.Size = new System.Drawing.Size(136, 88);
            this.groupBoxLimits.TabIndex = 49;
            this.groupBoxLimits.TabStop = false;
            this.groupBoxLimits.Text = "Multi-Timeframe";
            // 
            // textBoxOS
            // 
            this.textBoxOS.Location = new System.Drawing.Point(77, 55);
            this.textBoxOS.Name = "textBoxOS";
            this.textBoxOS.Size = new System.Drawing.Size(44, 20);
            this.textBoxOS.TabIndex = 19;
            this.textBoxOS.Text = "7.07";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(7, 58);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(57, 13);
            this.label12.TabIndex = 3;
            this.label12.Text = "OS Level :";
            // 
            // textBoxOB
            // 
            this.textBoxOB.Location = new System.Drawing.Point(77, 34);
            this.textBoxOB.Name = "textBoxOB";
            this.textBoxOB.Size = new System.Drawing.Size(44, 20);
            this.textBoxOB.TabIndex = 18;
            this.textBoxOB.Text = "3.93";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(7, 37);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(70, 13);
            this.label13.TabIndex = 6;
            this.label13.Text = "OB Level 1.5 :";
            // 
            // checkBoxShowOBOS
            // 
            this.checkBoxShowOBOS.AutoSize = true;
            this.checkBoxShowOBOS.Checked = true;
            this.checkBoxShowOBOS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowOBOS.ForeColor = System.Drawing.Color.White;
            this.checkBoxShowOBOS.Location = new System.Drawing.Point(6, 16);
            this.checkBoxShowOBOS.Name = "checkBoxShowOBOS";
            this.checkBoxShowOBOS.Size = new System.Drawing.Size(129, 17);
            this.checkBoxShowOBOS.TabIndex = 17;
            this.checkBoxShowOBOS.Text = "Show Bands Levels";
            this.checkBoxShowOBOS.UseVisualStyleBackColor = true;
            // 
            // groupBoxSubGraph
            // 
            this.groupBoxSubGraph.Controls.Add(this.radioButton5);
            this.groupBoxSubGraph.Controls.Add(this.radioButton4);
            this.groupBoxSubGraph.Controls.Add(this.radioButton3);
            this.groupBoxSubGraph.Controls.Add(this.radioButton2);
            this.groupBoxSubGraph.Controls.Add(this.radioButton1);
            this.groupBoxSubGraph.ForeColor = System.Drawing.Color.Black;
            this.groupBoxSubGraph.Location = new System.Drawing.Point(7, 417);
            this.groupBoxSubGraph.Name = "groupBoxSubGraph";
            this.groupBoxSubGraph.Size = new System.Drawing.Size(335, 138);
            this.groupBoxSubGraph.TabIndex = 0;
            this.groupBoxSubGraph.TabStop = false;
            this.groupBoxSubGraph.Text = "Sub Graph Settings";
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(6, 98);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(14, 13);
            this.radioButton5.TabIndex = 4;
            this.radioButton5.Tag = "Dash";
            this.radioButton5.UseVisualStyleBackColor = true;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(6, 77);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(14, 13);
            this.radioButton4.TabIndex = 3;
            this.radioButton4.Tag = "DashDotDot";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(6, 56);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(14, 13);
            this.radioButton3.TabIndex = 2;
            this.radioButton3.TabStop = true;
            this.radioButton3.Tag = "DashDot";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(6, 35);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(14, 13);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Tag = "Dot";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(6, 14);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(14, 13);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.Tag = "Solid";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // combo_INPUT17
            // 
            this.combo_INPUT17.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_INPUT17.FormattingEnabled = true;
            this.combo_INPUT17.Location = new System.Drawing.Point(9, 393);
            this.combo_INPUT17.Name = "combo_INPUT17";
            this.combo_INPUT17.Size = new System.Drawing.Size(121, 21);
            this.combo_INPUT17.TabIndex = 26;
            // 
            // cmbSeriesWidth
            // 
            this.cmbSeriesWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSeriesWidth.FormattingEnabled = true;
            // The line widths, 1 to 10: the code reads the item as a byte and selects width w at
            // index w - 1.
            this.cmbSeriesWidth.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.cmbSeriesWidth.Location = new System.Drawing.Point(281, 393);
            this.cmbSeriesWidth.Name = "cmbSeriesWidth";
            this.cmbSeriesWidth.Size = new System.Drawing.Size(49, 21);
            this.cmbSeriesWidth.TabIndex = 28;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(270, 380);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(67, 13);
            this.label16.TabIndex = 55;
            this.label16.Text = "Series Width";
            // 
            // colorPicker1
            // 
            this.colorPicker1.BackColor = System.Drawing.Color.White;
            this.colorPicker1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.colorPicker1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorPicker1.FormattingEnabled = true;
            this.colorPicker1.Location = new System.Drawing.Point(143, 393);
            this.colorPicker1.Name = "colorPicker1";
            this.colorPicker1.SelectedItem = null;
            this.colorPicker1.SelectedValue = System.Drawing.Color.White;
            this.colorPicker1.Size = new System.Drawing.Size(119, 21);
            this.colorPicker1.TabIndex = 27;
            this.colorPicker1.SelectionChangeCommitted += new System.EventHandler(this.colorPicker1_SelectionChangeCommitted);
            // 
            // UserControl1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(0,102,102);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.cmbSeriesWidth);
            this.Controls.Add(this.colorPicker1);
            this.Controls.Add(this.combo_INPUT17);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBoxLimits);
            this.Controls.Add(this.groupBoxSubGraph);
            this.Controls.Add(this.Input10);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.chkIncludeFirstBar);
            this.Controls.Add(this.FromDate);
            this.Controls.Add(this.Input16);
            this.Controls.Add(this.Input15);
            this.Controls.Add(this.Input14);
            this.Controls.Add(this.ToDate);
            this.Controls.Add(this.Input13);
            this.Controls.Add(this.Input12);
            this.Controls.Add(this.Input11);
            this.Controls.Add(this.Input9);
            this.Controls.Add(this.Input8);
            this.Controls.Add(this.Input7);
            this.Controls.Add(this.Input6);
            this.Controls.Add(this.Input5);
            this.Controls.Add(this.textBox10);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.textBox9);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.Input4);
            this.Controls.Add(this.Input3);
            this.Controls.Add(this.Input2);
            this.Controls.Add(this.Input1);
            this.Controls.Add(this.textBox7);
            this.Controls.Add(this.textBox8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.textBox6);
            this.Controls.Add(this.textBox5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBox4);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "UserControl1";
            this.Size = new System.Drawing.Size(352, 575);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBoxLimits.ResumeLayout(false);
            this.groupBoxLimits.PerformLayout();
            this.groupBoxSubGraph.ResumeLayout(false);
            this.groupBoxSubGraph.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.TextBox textBox1;
        public System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.ColorDialog colorDialog1;
        public System.Windows.Forms.TextBox textBox4;
        public System.Windows.Forms.TextBox textBox3;
        public System.Windows.Forms.TextBox textBox6;
        public System.Windows.Forms.TextBox textBox5;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.Label label6;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox textBox7;
        public System.Windows.Forms.TextBox textBox8;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.Label label8;
        public System.Windows.Forms.ComboBox Input1;
        public System.Windows.Forms.ComboBox Input2;
        public System.Windows.Forms.ComboBox Input3;
        public System.Windows.Forms.ComboBox Input4;
        public System.Windows.Forms.DateTimePicker ToDate;
        public System.Windows.Forms.TextBox textBox9;
        public System.Windows.Forms.Label label9;
        public System.Windows.Forms.TextBox textBox10;
        public System.Windows.Forms.Label label10;
        public System.Windows.Forms.ComboBox Input5;
        public System.Windows.Forms.ComboBox Input6;
        public System.Windows.Forms.ComboBox Input8;
        public System.Windows.Forms.ComboBox Input9;
        public System.Windows.Forms.ComboBox Input10;
        public System.Windows.Forms.ComboBox Input11;
        public System.Windows.Forms.ComboBox Input12;
        public System.Windows.Forms.ComboBox Input13;
        public System.Windows.Forms.ComboBox Input14;
        public System.Windows.Forms.ComboBox Input15;
        public System.Windows.Forms.ComboBox Input16;
        public System.Windows.Forms.DateTimePicker FromDate;
        public System.Windows.Forms.CheckBox chkIncludeFirstBar;
        public System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.Button btnDesc;
        public System.Windows.Forms.Button btnCodeName;
        public System.Windows.Forms.TextBox txtPassword;
        public System.Windows.Forms.Label lblpassword;
        public System.Windows.Forms.TextBox txtCodeName;
        public System.Windows.Forms.Label label11;
        private System.Windows.Forms.ToolTip toolTip1;
        public System.Windows.Forms.ComboBox Input7;
        public System.Windows.Forms.TextBox textBoxOS2;
        private System.Windows.Forms.Label label14;
        public System.Windows.Forms.TextBox textBoxOB2;
        private System.Windows.Forms.Label label15;
        public System.Windows.Forms.CheckBox checkBoxMoreLevels;
        public System.Windows.Forms.TextBox textBoxOS;
        private System.Windows.Forms.Label label12;
        public System.Windows.Forms.TextBox textBoxOB;
        private System.Windows.Forms.Label label13;
        public System.Windows.Forms.CheckBox checkBoxShowOBOS;
        public System.Windows.Forms.GroupBox groupBoxSubGraph;
        public System.Windows.Forms.RadioButton radioButton5;
        public System.Windows.Forms.RadioButton radioButton4;
        public System.Windows.Forms.RadioButton radioButton3;
        public System.Windows.Forms.RadioButton radioButton2;
        public System.Windows.Forms.RadioButton radioButton1;
        public System.Windows.Forms.ComboBox combo_INPUT17;
        public System.Windows.Forms.GroupBox groupBox3;
        public System.Windows.Forms.GroupBox groupBoxLimits;
        public TestColorPicker.ColorPicker colorPicker1;
        public System.Windows.Forms.ComboBox cmbSeriesWidth;
        private System.Windows.Forms.Label label16;

    }
}
