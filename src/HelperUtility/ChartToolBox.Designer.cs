namespace HelperUtility
{
    using System.Windows.Forms;

    partial class ChartToolBox : Form
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void InitializeComponent()
        {
            this.toolFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.btn_Trendline = new System.Windows.Forms.Button();
            this.btn_NormalLine = new System.Windows.Forms.Button();
            this.btn_Support_Resistance = new System.Windows.Forms.Button();
            this.btn_PriceExtension = new System.Windows.Forms.Button();
            this.btn_PriceRetracement = new System.Windows.Forms.Button();
            this.btn_FibonacciTimeCycle = new System.Windows.Forms.Button();
            this.btn_AndrewPitchfork = new System.Windows.Forms.Button();
            this.btn_Channel = new System.Windows.Forms.Button();
            this.btn_GannFan = new System.Windows.Forms.Button();
            this.btn_SpeedLines = new System.Windows.Forms.Button();
            this.btn_DiffLines = new System.Windows.Forms.Button();
            this.btn_FairBand = new System.Windows.Forms.Button();
            this.btn_ArrowLine = new System.Windows.Forms.Button();
            this.btn_Vertical_line = new System.Windows.Forms.Button();
            this.btn_Circle = new System.Windows.Forms.Button();
            this.btn_Rectangle = new System.Windows.Forms.Button();
            this.btn_Support_Band = new System.Windows.Forms.Button();
            this.btn_Resistance_Band = new System.Windows.Forms.Button();
            this.btn_RiskRewLong = new System.Windows.Forms.Button();
            this.btn_RiskRewShort = new System.Windows.Forms.Button();
            this.titleLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.studyCombo = new System.Windows.Forms.ComboBox();
            this.categoryBox = new System.Windows.Forms.ComboBox();
            this.bodyPanel = new System.Windows.Forms.Panel();
            this.maximizeButton = new System.Windows.Forms.Button();
            this.minimizeButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.toolGroupPanel = new System.Windows.Forms.Panel();
            this.autoHideCheckBox = new System.Windows.Forms.CheckBox();
            this.mainSplitter = new System.Windows.Forms.SplitContainer();
            this.toolFlowPanel.SuspendLayout();
            this.toolGroupPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitter)).BeginInit();
            this.mainSplitter.Panel1.SuspendLayout();
            this.mainSplitter.Panel2.SuspendLayout();
            this.mainSplitter.SuspendLayout();
            this.SuspendLayout();
            //
            // flowLayoutPanel1
            //
            this.toolFlowPanel.BackColor = System.Drawing.Color.Black;
            this.toolFlowPanel.Controls.Add(this.btn_Trendline);
            this.toolFlowPanel.Controls.Add(this.btn_NormalLine);
            this.toolFlowPanel.Controls.Add(this.btn_Support_Resistance);
            this.toolFlowPanel.Controls.Add(this.btn_PriceExtension);
            this.toolFlowPanel.Controls.Add(this.btn_PriceRetracement);
            this.toolFlowPanel.Controls.Add(this.btn_FibonacciTimeCycle);
            this.toolFlowPanel.Controls.Add(this.btn_AndrewPitchfork);
            this.toolFlowPanel.Controls.Add(this.btn_Channel);
            this.toolFlowPanel.Controls.Add(this.btn_GannFan);
            this.toolFlowPanel.Controls.Add(this.btn_SpeedLines);
            this.toolFlowPanel.Controls.Add(this.btn_DiffLines);
            this.toolFlowPanel.Controls.Add(this.btn_FairBand);
            this.toolFlowPanel.Controls.Add(this.btn_ArrowLine);
            this.toolFlowPanel.Controls.Add(this.btn_Vertical_line);
            this.toolFlowPanel.Controls.Add(this.btn_Circle);
            this.toolFlowPanel.Controls.Add(this.btn_Rectangle);
            this.toolFlowPanel.Controls.Add(this.btn_Support_Band);
            this.toolFlowPanel.Controls.Add(this.btn_Resistance_Band);
            this.toolFlowPanel.Controls.Add(this.btn_RiskRewLong);
            this.toolFlowPanel.Controls.Add(this.btn_RiskRewShort);
            this.toolFlowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolFlowPanel.Location = new System.Drawing.Point(0, 0);
            this.toolFlowPanel.Margin = new System.Windows.Forms.Padding(0);
            this.toolFlowPanel.Name = "flowLayoutPanel1";
            this.toolFlowPanel.Size = new System.Drawing.Size(354, 52);
            this.toolFlowPanel.TabIndex = 0;
            //
            // btn_Trendline
            //
            // A tool button carries its tool's one-character id (TnewToolsValues), which
            // btn_ToolBoxTool_Click reads.
            this.btn_Trendline.AccessibleDescription = "T";
            this.btn_Trendline.BackColor = System.Drawing.Color.Transparent;
            this.btn_Trendline.BackgroundImage = global::HelperUtility.Properties.Resources.Trend_line;
            this.btn_Trendline.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_Trendline.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_Trendline.Location = new System.Drawing.Point(0, 0);
            this.btn_Trendline.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Trendline.Name = "btn_Trendline";
            this.btn_Trendline.Size = new System.Drawing.Size(35, 25);
            this.btn_Trendline.TabIndex = 1;
            this.btn_Trendline.UseVisualStyleBackColor = false;
            this.btn_Trendline.Click += new System.EventHandler(this.btn_ToolBoxTool_Click);
            //
            // btn_NormalLine
            //
            this.btn_NormalLine.AccessibleDescription = "N";
            this.btn_NormalLine.BackColor = System.Drawing.Color.Transparent;
            this.btn_NormalLine.BackgroundImage = global::HelperUtility.Properties.Resources.Normal_line;
            this.btn_NormalLine.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_NormalLine.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_NormalLine.Location = new System.Drawing.Point(35, 0);
            this.btn_NormalLine.Margin = new System.Windows.Forms.Padding(0);
            this.btn_NormalLine.Name = "btn_NormalLine";
            this.btn_NormalLine.Size = new System.Drawing.Size(35, 25);
            this.btn_NormalLine.TabIndex = 2;
            this.btn_NormalLine.UseVisualStyleBackColor = false;
            this.btn_NormalLine.Click += new System.EventHandler(this.btn_ToolBoxTool_Click);
            //
            // btn_Support_Resistance
            //
            this.btn_Support_Resistance.AccessibleDescription = "S";
            this.btn_Support_Resistance.BackColor = System.Drawing.Color.Transparent;
            this.btn_Support_Resistance.BackgroundImage = global::HelperUtility.Properties.Resources.sr;
            this.btn_Support_Resistance.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_Support_Resistance.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_Support_Resistance.Location = new System.Drawing.Point(70, 0);
            this.btn_Support_Resistance.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Support_Resistance.Name = "btn_Support_Resistance";
            this.btn_Support_Resistance.Size = new System.Drawing.Size(35, 25);
            this.btn_Support_Resistance.TabIndex = 3;
            this.btn_Support_Resistance.UseVisualStyleBackColor = false;
            this.btn_Support_Resistance.Click += new System.EventHandler(this.btn_ToolBoxTool_Click);
            //
            // btn_PriceExtension
            //
            this.btn_PriceExtension.AccessibleDescription = "E";
            this.btn_PriceExtension.BackColor = System.Drawing.Color.Transparent;
            this.btn_PriceExtension.BackgroundImage = global::HelperUtility.Properties.Resources.fr;
            this.btn_PriceExtension.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_PriceExtension.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_PriceExtension.Location = new System.Drawing.Point(105, 0);
            this.btn_PriceExtension.Margin = new System.Windows.Forms.Padding(0);
            this.btn_PriceExtension.Name = "btn_PriceExtension";
            this.btn_PriceExtension.Size = new System.Drawing.Size(35, 25);
            this.btn_PriceExtension.TabIndex = 4;
            this.btn_PriceExtension.UseVisualStyleBackColor = false;
            this.btn_PriceExtension.Click += new System.EventHandler(this.btn_ToolBoxTool_Click);
            //
            // btn_PriceRetracement
            //
            this.btn_PriceRetracement.AccessibleDescription = "R";
            this.btn_PriceRetracement.BackColor = System.Drawing.Color.Transparent;
            this.btn_PriceRetracement.BackgroundImage = global::HelperUtility.Properties.Resources.fr_07;
            this.btn_PriceRetracement.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_PriceRetracement.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_PriceRetracement.Location = new System.Drawing.Point(140, 0);
            this.btn_PriceRetracement.Margin = new System.Windows.Forms.Padding(0);
            this.btn_PriceRetracement.Name = "btn_PriceRetracement";
            this.btn_PriceRetracement.Size = new System.Drawing.Size(35, 25);
            this.btn_PriceRetracement.TabIndex = 5;
            this.btn_PriceRetracement.UseVisualStyleBackColor = false;
            this.btn_PriceRetracement.Click += new System.EventHandler(this.btn_ToolBoxTool_Click);
            //
            // btn_FibonacciTimeCycle
            //
            this.btn_FibonacciTimeCycle.AccessibleDescription = "F";
            this.btn_FibonacciTimeCycle.BackColor = System.Drawing.Color.Transparent;
            this.btn_FibonacciTimeCycle.BackgroundImage = global::HelperUtility.Properties.Resources.ft;
            this.btn_FibonacciTimeCycle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_FibonacciTimeCycle.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_FibonacciTimeCycle.Location = new System.Drawing.Point(175, 0);
            this.btn_FibonacciTimeCycle.Margin = new System.Windows.Forms.Padding(0);
            this.btn_FibonacciTimeCycle.Name = "btn_FibonacciTimeCycle";
            this.btn_FibonacciTimeCycle.Size = new System.Drawing.Size(35, 25);
            this.btn_FibonacciTimeCycle.TabIndex = 6;
            this.btn_FibonacciTimeCycle.UseVisualStyleBackColor = false;
            this.btn_FibonacciTimeCycle.Click += new System.EventHandler(this.btn_ToolBoxTool_Click);
            //
            // btn_AndrewPitchfork
            //
            this.btn_AndrewPitchfork.AccessibleDescription = "A";
            this.btn_AndrewPitchfork.BackColor = System.Drawing.Color.Transparent;
            this.btn_AndrewPitchfork.BackgroundImage = global::HelperUtility.Properties.Resources.Ap;
            this.btn_AndrewPitchfork.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_AndrewPitchfork.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_AndrewPitchfork.Location = new System.Drawing.Point(210, 0);
            this.btn_AndrewPitchfork.Margin = new System.Windows.Forms.Padding(0);
            this.btn_AndrewPitchfork.Name = "btn_AndrewPitchfork";
            this.btn_AndrewPitchfork.Size = new System.Drawing.Size(35, 25);
            this.btn_AndrewPitchfork.TabIndex = 7;
            this.btn_AndrewPitchfork.UseVisualStyleBackColor = false;
            this.btn_AndrewPitchfork.Click += new System.EventHandler(this.btn_ToolBoxTool_Click);
            //
            // btn_Channel
            //
            this.btn_Channel.AccessibleDescription = "C";
            this.btn_Channel.BackColor = System.Drawing.Color.Transparent;
            this.btn_Channel.BackgroundImage = global::HelperUtility.Properties.Resources.ch;
            this.btn_Channel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_Channel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_Channel.Location = new System.Drawing.Point(245, 0);
            this.btn_Channel.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Channel.Name = "btn_Channel";
            this.btn_Channel.Size = new System.Drawing.Size(35, 25);
            this.btn_Channel.TabIndex = 8;
            this.btn_Channel.UseVisualStyleBackColor = false;
            this.btn_Channel.Click += new System.EventHandler(this.btn_ToolBoxTool_Click);
            //
            // btn_GannFan
            //
            this.btn_GannFan.AccessibleDescription = "G";
            this.btn_GannFan.BackColor = System.Drawing.Color.Transparent;
            this.btn_GannFan.BackgroundImage = global::HelperUtility.Properties.Resources.gf;
            this.btn_GannFan.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_GannFan.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_GannFan.Location = new System.Drawing.Point(280, 0);
            this.btn_GannFan.Margin = new System.Windows.Forms.Padding(0);
            this.btn_GannFan.Name = "btn_GannFan";
            this.btn_GannFan.Size = new System.Drawing.Size(35, 25);
            this.btn_GannFan.TabIndex = 9;
            this.btn_GannFan.UseVisualStyleBackColor = false;
            this.btn_GannFan.Click += new System.EventHandler(this.btn_ToolBoxTool_Click);
            //
            // btn_SpeedLines
            //
            this.btn_SpeedLines.AccessibleDescription = "s";
            this.btn_SpeedLines.BackColor = System.Drawing.Color.Transparent;
            this.btn_SpeedLines.BackgroundImage = global::HelperUtility.Properties.Resources.sl;
            this.btn_SpeedLines.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_SpeedLines.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_SpeedLines.Location = new System.Drawing.Point(315, 0);
            this.btn_SpeedLines.Margin = new System.Windows.Forms.Padding(0);
            this.btn_SpeedLines.Name = "btn_SpeedLines";
            this.btn_SpeedLines.Size = new System.Drawing.Size(35, 25);
            this.btn_SpeedLines.TabIndex = 10;
            this.btn_SpeedLines.UseVisualStyleBackColor = false;
            this.btn_SpeedLines.Click += new System.EventHandler(this.btn_ToolBoxTool_Click);
            //
            // btn_DiffLines
            //
            this.btn_DiffLines.AccessibleDescription = "d";
            this.btn_DiffLines.BackColor = System.Drawing.Color.Transparent;
            this.btn_DiffLines.BackgroundImage = global::HelperUtility.Properties.Resources.equal;
            this.btn_DiffLines.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_DiffLines.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_DiffLines.Location = new System.Drawing.Point(0, 25);
            this.btn_DiffLines.Margin = new System.Windows.Forms.Padding(0);
            this.btn_DiffLines.Name = "btn_DiffLines";
            this.btn_DiffLines.Size = new System.Drawing.Size(35, 25);
            this.btn_DiffLines.TabIndex = 11;
            this.btn_DiffLines.UseVisualStyleBackColor = false;
            this.btn_DiffLines.Click += new System.EventHandler(this.btn_ToolBoxTool_Click);
            //
            // btn_FairBand
            //
            this.btn_FairBand.AccessibleDescription = "B";
            this.btn_FairBand.BackColor = System.Drawing.Color.Transparent;
            this.btn_FairBand.BackgroundImage = global::HelperUtility.Properties.Resources.fb;
            this.btn_FairBand.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_FairBand.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_FairBand.Location = new System.Drawing.Point(35, 25);
            this.btn_FairBand.Margin = new System.Windows.Forms.Padding(0);
            this.btn_FairBand.Name = "btn_FairBand";
            this.btn_FairBand.Size = new System.Drawing.Size(35, 25);
            this.btn_FairBand.TabIndex = 12;
            this.btn_FairBand.UseVisualStyleBackColor = false;
            this.btn_FairBand.Click += new System.EventHandler(this.btn_ToolBoxTool_Click);
            //
            // btn_ArrowLine
            //
            this.btn_ArrowLine.AccessibleDescription = "a";
            this.btn_ArrowLine.BackColor = System.Drawing.Color.Transparent;
            this.btn_ArrowLine.BackgroundImage = global::HelperUtility.Properties.Resources.Arrow_line;
            this.btn_ArrowLine.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_ArrowLine.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_ArrowLine.Location = new System.Drawing.Point(70, 25);
            this.btn_ArrowLine.Margin = new System.Windows.Forms.Padding(0);
            this.btn_ArrowLine.Name = "btn_ArrowLine";
            this.btn_ArrowLine.Size = new System.Drawing.Size(35, 25);
            this.btn_ArrowLine.TabIndex = 13;
            this.btn_ArrowLine.UseVisualStyleBackColor = false;
            this.btn_ArrowLine.Click += new System.EventHandler(this.btn_ToolBoxTool_Click);
            //
            // btn_Vertical_line
            //
            this.btn_Vertical_line.AccessibleDescription = "V";
            this.btn_Vertical_line.BackColor = System.Drawing.Color.Transparent;
            this.btn_Vertical_line.BackgroundImage = global::HelperUtility.Properties.Resources.Vertical_Line;
            this.btn_Vertical_line.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_Vertical_line.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_Vertical_line.Location = new System.Drawing.Point(105, 25);
            this.btn_Vertical_line.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Vertical_line.Name = "btn_Vertical_line";
            this.btn_Vertical_line.Size = new System.Drawing.Size(35, 25);
            this.btn_Vertical_line.TabIndex = 14;
            this.btn_Vertical_line.UseVisualStyleBackColor = false;
            this.btn_Vertical_line.Click += new System.EventHandler(this.btn_ToolBoxTool_Click);
            //
            // btn_Circle
            //
            this.btn_Circle.AccessibleDescription = "c";
            this.btn_Circle.BackColor = System.Drawing.Color.Transparent;
            this.btn_Circle.BackgroundImage = global::HelperUtility.Properties.Resources.Circle;
            this.btn_Circle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_Circle.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_Circle.Location = new System.Drawing.Point(140, 25);
            this.btn_Circle.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Circle.Name = "btn_Circle";
            this.btn_Circle.Size = new System.Drawing.Size(35, 25);
            this.btn_Circle.TabIndex = 15;
            this.btn_Circle.UseVisualStyleBackColor = false;
            this.btn_Circle.Click += new System.EventHandler(this.btn_ToolBoxTool_Click);
            //
            // btn_Rectangle
            //
            this.btn_Rectangle.AccessibleDescription = "r";
            this.btn_Rectangle.BackColor = System.Drawing.Color.Transparent;
            this.btn_Rectangle.BackgroundImage = global::HelperUtility.Properties.Resources.Rectangle;
            this.btn_Rectangle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_Rectangle.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_Rectangle.Location = new System.Drawing.Point(175, 25);
            this.btn_Rectangle.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Rectangle.Name = "btn_Rectangle";
            this.btn_Rectangle.Size = new System.Drawing.Size(35, 25);
            this.btn_Rectangle.TabIndex = 16;
            this.btn_Rectangle.UseVisualStyleBackColor = false;
            this.btn_Rectangle.Click += new System.EventHandler(this.btn_ToolBoxTool_Click);
            //
            // btn_Support_Band
            //
            this.btn_Support_Band.AccessibleDescription = "$";
            this.btn_Support_Band.BackColor = System.Drawing.Color.Transparent;
            this.btn_Support_Band.BackgroundImage = global::HelperUtility.Properties.Resources.sb;
            this.btn_Support_Band.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_Support_Band.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_Support_Band.Location = new System.Drawing.Point(210, 25);
            this.btn_Support_Band.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Support_Band.Name = "btn_Support_Band";
            this.btn_Support_Band.Size = new System.Drawing.Size(35, 25);
            this.btn_Support_Band.TabIndex = 17;
            this.btn_Support_Band.UseVisualStyleBackColor = false;
            this.btn_Support_Band.Click += new System.EventHandler(this.btn_ToolBoxTool_Click);
            //
            // btn_Resistance_Band
            //
            this.btn_Resistance_Band.AccessibleDescription = "#";
            this.btn_Resistance_Band.BackColor = System.Drawing.Color.Transparent;
            this.btn_Resistance_Band.BackgroundImage = global::HelperUtility.Properties.Resources.rb;
            this.btn_Resistance_Band.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_Resistance_Band.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_Resistance_Band.Location = new System.Drawing.Point(245, 25);
            this.btn_Resistance_Band.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Resistance_Band.Name = "btn_Resistance_Band";
            this.btn_Resistance_Band.Size = new System.Drawing.Size(35, 25);
            this.btn_Resistance_Band.TabIndex = 20;
            this.btn_Resistance_Band.UseVisualStyleBackColor = false;
            this.btn_Resistance_Band.Click += new System.EventHandler(this.btn_ToolBoxTool_Click);
            //
            // btn_RiskRewLong
            //
            this.btn_RiskRewLong.AccessibleDescription = "L";
            this.btn_RiskRewLong.BackColor = System.Drawing.Color.Transparent;
            this.btn_RiskRewLong.BackgroundImage = global::HelperUtility.Properties.Resources.Risk_reward_long;
            this.btn_RiskRewLong.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_RiskRewLong.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_RiskRewLong.Location = new System.Drawing.Point(280, 25);
            this.btn_RiskRewLong.Margin = new System.Windows.Forms.Padding(0);
            this.btn_RiskRewLong.Name = "btn_RiskRewLong";
            this.btn_RiskRewLong.Size = new System.Drawing.Size(35, 25);
            this.btn_RiskRewLong.TabIndex = 18;
            this.btn_RiskRewLong.UseVisualStyleBackColor = false;
            this.btn_RiskRewLong.Click += new System.EventHandler(this.btn_ToolBoxTool_Click);
            //
            // btn_RiskRewShort
            //
            this.btn_RiskRewShort.AccessibleDescription = "l";
            this.btn_RiskRewShort.BackColor = System.Drawing.Color.Transparent;
            this.btn_RiskRewShort.BackgroundImage = global::HelperUtility.Properties.Resources.Risk_reward_short;
            this.btn_RiskRewShort.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_RiskRewShort.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_RiskRewShort.Location = new System.Drawing.Point(315, 25);
            this.btn_RiskRewShort.Margin = new System.Windows.Forms.Padding(0);
            this.btn_RiskRewShort.Name = "btn_RiskRewShort";
            this.btn_RiskRewShort.Size = new System.Drawing.Size(35, 25);
            this.btn_RiskRewShort.TabIndex = 19;
            this.btn_RiskRewShort.UseVisualStyleBackColor = false;
            this.btn_RiskRewShort.Click += new System.EventHandler(this.btn_ToolBoxTool_Click);
            //
            // label1
            //
            this.titleLabel.AutoSize = true;
            this.titleLabel.Location = new System.Drawing.Point(-1, 30);
            this.titleLabel.Name = "label1";
            this.titleLabel.Size = new System.Drawing.Size(42, 13);
            this.titleLabel.TabIndex = 3;
            this.titleLabel.Text = "Signal";
            //
            // label2
            //
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(-1, 6);
            this.statusLabel.Name = "label2";
            this.statusLabel.Size = new System.Drawing.Size(57, 13);
            this.statusLabel.TabIndex = 2;
            this.statusLabel.Text = "Time Unit";
            //
            // comboBox1
            //
            this.studyCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.studyCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.studyCombo.FormattingEnabled = true;
            this.studyCombo.Location = new System.Drawing.Point(55, 27);
            this.studyCombo.Name = "comboBox1";
            this.studyCombo.Size = new System.Drawing.Size(120, 21);
            this.studyCombo.TabIndex = 1;
            this.studyCombo.SelectedIndexChanged += new System.EventHandler(this.OnStudySelectionChanged);
            //
            // comboBox2
            //
            this.categoryBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.categoryBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.categoryBox.FormattingEnabled = true;
            this.categoryBox.Location = new System.Drawing.Point(55, 3);
            this.categoryBox.Name = "comboBox2";
            this.categoryBox.Size = new System.Drawing.Size(120, 21);
            this.categoryBox.TabIndex = 0;
            this.categoryBox.SelectedIndexChanged += new System.EventHandler(this.RefreshStudyList);
            //
            // m_PanelMenu
            //
            this.bodyPanel.BackColor = System.Drawing.Color.DimGray;
            this.bodyPanel.Controls.Add(this.autoHideCheckBox);
            this.bodyPanel.Controls.Add(this.maximizeButton);
            this.bodyPanel.Controls.Add(this.minimizeButton);
            this.bodyPanel.Controls.Add(this.closeButton);
            this.bodyPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.bodyPanel.Location = new System.Drawing.Point(0, 0);
            this.bodyPanel.Margin = new System.Windows.Forms.Padding(0);
            this.bodyPanel.Name = "m_PanelMenu";
            this.bodyPanel.Size = new System.Drawing.Size(536, 19);
            this.bodyPanel.TabIndex = 13;
            this.bodyPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DragWindowOnMouseDown);
            //
            // btnClose
            //
            this.maximizeButton.BackgroundImage = global::HelperUtility.Properties.Resources.icClose;
            this.maximizeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.maximizeButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.maximizeButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.maximizeButton.Location = new System.Drawing.Point(492, 0);
            this.maximizeButton.Margin = new System.Windows.Forms.Padding(0);
            this.maximizeButton.Name = "btnClose";
            this.maximizeButton.Size = new System.Drawing.Size(44, 19);
            this.maximizeButton.TabIndex = 14;
            this.maximizeButton.UseVisualStyleBackColor = true;
            this.maximizeButton.Click += new System.EventHandler(this.CloseForm);
            //
            // btnTopMost
            //
            this.minimizeButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.minimizeButton.Location = new System.Drawing.Point(44, 0);
            this.minimizeButton.Margin = new System.Windows.Forms.Padding(0);
            this.minimizeButton.Name = "btnTopMost";
            this.minimizeButton.Size = new System.Drawing.Size(44, 19);
            this.minimizeButton.TabIndex = 13;
            this.minimizeButton.Text = "Top";
            this.minimizeButton.UseVisualStyleBackColor = true;
            this.minimizeButton.Visible = false;
            this.minimizeButton.Click += new System.EventHandler(this.ResizeForLayout);
            //
            // btnChartColor
            //
            this.closeButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.closeButton.Location = new System.Drawing.Point(0, 0);
            this.closeButton.Margin = new System.Windows.Forms.Padding(0);
            this.closeButton.Name = "btnChartColor";
            this.closeButton.Size = new System.Drawing.Size(44, 19);
            this.closeButton.TabIndex = 15;
            this.closeButton.Text = "Color";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Visible = false;
            this.closeButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DragWindowOnMouseDown);
            //
            // m_panelToolBox
            //
            this.toolGroupPanel.BackColor = System.Drawing.Color.Black;
            this.toolGroupPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolGroupPanel.Controls.Add(this.titleLabel);
            this.toolGroupPanel.Controls.Add(this.categoryBox);
            this.toolGroupPanel.Controls.Add(this.statusLabel);
            this.toolGroupPanel.Controls.Add(this.studyCombo);
            this.toolGroupPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolGroupPanel.ForeColor = System.Drawing.Color.White;
            this.toolGroupPanel.Location = new System.Drawing.Point(0, 0);
            this.toolGroupPanel.Name = "m_panelToolBox";
            this.toolGroupPanel.Size = new System.Drawing.Size(180, 52);
            this.toolGroupPanel.TabIndex = 15;
            //
            // chkSignalLoading
            //
            this.autoHideCheckBox.AutoSize = true;
            this.autoHideCheckBox.ForeColor = System.Drawing.Color.White;
            this.autoHideCheckBox.Location = new System.Drawing.Point(91, 1);
            this.autoHideCheckBox.Name = "chkSignalLoading";
            this.autoHideCheckBox.Size = new System.Drawing.Size(94, 17);
            this.autoHideCheckBox.TabIndex = 16;
            this.autoHideCheckBox.Text = "Load Signal At";
            this.autoHideCheckBox.UseVisualStyleBackColor = true;
            this.autoHideCheckBox.CheckedChanged += new System.EventHandler(this.OnDetailsToggled);
            //
            // splitContainer1
            //
            this.mainSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplitter.Location = new System.Drawing.Point(0, 19);
            this.mainSplitter.Name = "splitContainer1";
            //
            // splitContainer1.Panel1
            //
            this.mainSplitter.Panel1.Controls.Add(this.toolFlowPanel);
            //
            // splitContainer1.Panel2
            //
            this.mainSplitter.Panel2.Controls.Add(this.toolGroupPanel);
            this.mainSplitter.Size = new System.Drawing.Size(536, 52);
            this.mainSplitter.SplitterDistance = 354;
            this.mainSplitter.SplitterWidth = 2;
            this.mainSplitter.TabIndex = 16;
            //
            // ChartToolBox
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.ClientSize = new System.Drawing.Size(536, 71);
            this.ControlBox = false;
            this.Controls.Add(this.mainSplitter);
            this.Controls.Add(this.bodyPanel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "ChartToolBox";
            this.ShowInTaskbar = false;
            this.Text = "frmToolBox";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
            this.Load += new System.EventHandler(this.PopulateCategories);
            this.toolFlowPanel.ResumeLayout(false);
            this.bodyPanel.ResumeLayout(false);
            this.bodyPanel.PerformLayout();
            this.toolGroupPanel.ResumeLayout(false);
            this.toolGroupPanel.PerformLayout();
            this.mainSplitter.Panel1.ResumeLayout(false);
            this.mainSplitter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitter)).EndInit();
            this.mainSplitter.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
