namespace HelperUtility
{
    using System.Drawing;
    using System.Windows.Forms;

    // The study dialog's designer code: the controls declared in StudySelection.cs, with the
    // handlers that its files define. There is no .resx; a control shows its own name where the
    // code sets no text.
    internal partial class StudySelection : Form
    {
        /// <summary>
        /// The input panel, under the name the chart window reads it by.
        /// </summary>
        internal UserControl1 UC1
        {
            get { return InputPanel; }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new Panel();
            this.tabControlStudySel = new TabControl();
            this.StudiesTabPage = new TabPage();
            this.tabPage1 = new TabPage();
            this.SearchLabel = new Label();
            this.SearchTextBox = new TextBox();
            this.ClearSearchButton = new Button();
            this.CategoryLabel = new Label();
            this.categories_comboBox = new ComboBox();
            this.StudyNames = new DataGridView();
            this.StudyNameColumn = new DataGridViewTextBoxColumn();
            this.NotSortableColumn = new DataGridViewTextBoxColumn();
            this.LblStudyName = new Label();
            this.buttonAddStudy = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.StudyNames)).BeginInit();
            this.panel1.SuspendLayout();
            this.tabControlStudySel.SuspendLayout();
            this.StudiesTabPage.SuspendLayout();
            this.SuspendLayout();

            // The studies tab: search box, category list and the grid of study names.
            this.SearchLabel.Name = "SearchLabel";
            this.SearchLabel.Text = "SearchLabel";
            this.SearchLabel.AutoSize = true;
            this.SearchLabel.Location = new Point(6, 9);
            this.SearchTextBox.Name = "SearchTextBox";
            this.SearchTextBox.Location = new Point(110, 6);
            this.SearchTextBox.Size = new Size(170, 20);
            this.SearchTextBox.TextChanged += new System.EventHandler(this.OnSearchTextChanged);
            this.ClearSearchButton.Name = "ClearSearchButton";
            this.ClearSearchButton.Text = "ClearSearchButton";
            this.ClearSearchButton.Location = new Point(286, 5);
            this.ClearSearchButton.Size = new Size(70, 22);
            this.CategoryLabel.Name = "CategoryLabel";
            this.CategoryLabel.Text = "CategoryLabel";
            this.CategoryLabel.AutoSize = true;
            this.CategoryLabel.Location = new Point(6, 36);
            this.categories_comboBox.Name = "categories_comboBox";
            this.categories_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.categories_comboBox.Location = new Point(110, 33);
            this.categories_comboBox.Size = new Size(246, 21);
            this.categories_comboBox.SelectedIndexChanged += new System.EventHandler(this.OnCategoryChanged);
            this.StudyNameColumn.Name = "StudyNameColumn";
            this.StudyNameColumn.HeaderText = "StudyNameColumn";
            this.StudyNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.NotSortableColumn.Name = "NotSortableColumn";
            this.NotSortableColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.NotSortableColumn.Visible = false;
            this.StudyNames.Name = "StudyNames";
            this.StudyNames.AllowUserToAddRows = false;
            this.StudyNames.Columns.AddRange(new DataGridViewColumn[] { this.StudyNameColumn, this.NotSortableColumn });
            this.StudyNames.Location = new Point(6, 60);
            this.StudyNames.Size = new Size(350, 530);
            this.StudyNames.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.StudyNames.CellClick += new DataGridViewCellEventHandler(this.OnStudyNameCellClick);
            this.StudyNames.CellDoubleClick += new DataGridViewCellEventHandler(this.OnGridCellClick);
            this.StudyNames.KeyDown += new KeyEventHandler(this.OnSearchKeyDown);
            this.StudyNames.KeyPress += new KeyPressEventHandler(this.SearchByKeyPress);
            this.StudiesTabPage.Name = "StudiesTabPage";
            this.StudiesTabPage.Text = "StudiesTabPage";
            this.StudiesTabPage.Controls.AddRange(new Control[] {
                this.SearchLabel, this.SearchTextBox, this.ClearSearchButton,
                this.CategoryLabel, this.categories_comboBox, this.StudyNames });

            // The inputs tab: the code puts the panel of the chosen study here.
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.AutoScroll = true;

            this.tabControlStudySel.Name = "tabControlStudySel";
            this.tabControlStudySel.Dock = DockStyle.Fill;
            this.tabControlStudySel.Controls.Add(this.StudiesTabPage);
            this.tabControlStudySel.Controls.Add(this.tabPage1);
            this.LblStudyName.Name = "LblStudyName";
            this.LblStudyName.Dock = DockStyle.Top;
            this.LblStudyName.Size = new Size(380, 20);
            this.buttonAddStudy.Name = "buttonAddStudy";
            this.buttonAddStudy.Text = "&Add";
            this.buttonAddStudy.Dock = DockStyle.Bottom;
            this.buttonAddStudy.Size = new Size(380, 26);
            this.buttonAddStudy.Click += new System.EventHandler(this.OnApplyClick);

            // panel1 holds the whole dialog; it is hidden while the unlock panel is shown.
            this.panel1.Name = "panel1";
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Controls.Add(this.tabControlStudySel);
            this.panel1.Controls.Add(this.LblStudyName);
            this.panel1.Controls.Add(this.buttonAddStudy);

            this.Name = "StudySelection";
            this.Text = "StudySelection";
            this.ClientSize = new Size(380, 680);
            this.Controls.Add(this.panel1);
            this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.StudyNames)).EndInit();
            this.StudiesTabPage.ResumeLayout(false);
            this.StudiesTabPage.PerformLayout();
            this.tabControlStudySel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
