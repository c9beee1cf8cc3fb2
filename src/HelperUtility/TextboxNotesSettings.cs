/*
 * Modal dialog that edits one entry of the shared FrmChartNew.NotesListing: its font family, size,
 * style flags, text colour, background colour with alpha, and up to 250 characters of text.
 * SetControlsOnOpening must bind an index before OK, Cancel or Delete is used, because all three
 * index the list with SelectedIndex. Control events keep the text box as a live preview: the two
 * colour labels drive its colours and every font change goes through MakeFont. OK writes the
 * controls back into the same list slot, Cancel removes the slot only when it was opened as a
 * default, and Delete always removes it; each sets OutResult and DialogResult to end the modal
 * run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Timers;

namespace HelperUtility
{
    class TextboxNotesSettings : Form
    {
        /// <summary>
        /// Mirrors the outcome for the caller: OK only after a successful save, Cancel otherwise.
        /// </summary>
        internal DialogResult OutResult;
        FrmChartNew PrevForm;

        private IContainer components;

        /// <summary>
        /// Index into FrmChartNew.NotesListing of the entry being edited; -1 means none is bound.
        /// </summary>
        int SelectedIndex = -1;
        NotesText tmpLine;
        /// <summary>
        /// Style toggles kept apart from the controls because the style buttons have no pressed
        /// state; MakeFont and btnOK_Click read them.
        /// </summary>
        bool FontBold, FontItalic, FontUnderline, FontStrickOut, isDefault;

        public TextboxNotesSettings(FrmChartNew FN)
        {
            OutResult = DialogResult.Cancel;
            SelectedIndex = -1;
            InitializeComponent();

            PrevForm = FN;

            // InitializeComponent must already have run so the combo exists. Selecting the default
            // name below raises SelectedIndexChanged, which builds the first preview font.
            System.Drawing.Text.InstalledFontCollection fonts = new System.Drawing.Text.InstalledFontCollection();
            foreach (System.Drawing.FontFamily font in fonts.Families)
            {
                cmbFontFamily.Items.Add(font.Name);
            }
            cmbFontFamily.SelectedItem = Constants.DEFAULT_NOTES_FONT;
            this.BackColor = Constants.MODULE_BACK_COLOR;
            this.ForeColor = Constants.MODULE_FORE_COLOR;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty or blank text leaves the dialog open and the entry unchanged, but the
            // controls below are still reset.
            if (txtTextLabel.Text.Trim() != "")
            {
                OutResult = DialogResult.OK;
                tmpLine = FrmChartNew.NotesListing[SelectedIndex];

                // Fixed widths: the family name becomes a 30-char array and the text is padded to
                // 250, matching the text box MaxLength. Readers Trim these on reload.
                tmpLine.Font_Family = cmbFontFamily.SelectedItem.ToString().PadRight(30).ToCharArray();
                tmpLine.Size = NudBackSizefNotes.Value;
                // lblForeColor holds the background colour and lblBackColor the text colour, so
                // the crossing here is consistent with SetControlsOnOpening. Only RGB is stored;
                // alpha goes to Transparency.
                tmpLine.BackColorR = lblForeColor.BackColor.R; tmpLine.BackColorG = lblForeColor.BackColor.G; tmpLine.BackColorB = lblForeColor.BackColor.B;
                tmpLine.ForeColorR = lblBackColor.BackColor.R; tmpLine.ForeColorG = lblBackColor.BackColor.G; tmpLine.ForeColorB = lblBackColor.BackColor.B;
                tmpLine.Transparency = (byte)lblOpacity.Value;

                tmpLine.Text = txtTextLabel.Text.PadRight(250);

                tmpLine.Bold = FontBold; tmpLine.Italic = FontItalic;
                tmpLine.Underline = FontUnderline; tmpLine.StrikeOut = FontStrickOut;

                tmpLine.Width = 0;
                tmpLine.Height = 0;
                tmpLine.isEditing = false;

                // Assigning the modified value back to the same slot stores the edit in the list.
                FrmChartNew.NotesListing[SelectedIndex] = tmpLine;
                SelectedIndex = -1;
                // The dialog result ends the modal run and hides the form; unlike a bare Hide, it
                // enables the owners again under Mono.
                DialogResult = DialogResult.OK;
                PrevForm.Activate();
            }
            this.ActiveControl = txtTextLabel;
            _ResetControls();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            OutResult = DialogResult.Cancel;
            // RemoveAt must run before SelectedIndex is cleared, since it uses that index. An
            // existing note (isDefault false) stays untouched.
            if (isDefault) { FrmChartNew.NotesListing.RemoveAt(SelectedIndex); }
            SelectedIndex = -1;
            DialogResult = DialogResult.Cancel;
            PrevForm.Activate();
            _ResetControls();
        }

        void _ResetControls()
        {
            cmbFontFamily.SelectedItem = Constants.DEFAULT_NOTES_FONT;
            NudBackSizefNotes.Value = 10;
            lblForeColor.BackColor = System.Drawing.Color.Black;
            lblOpacity.Value = 100;
            lblBackColor.BackColor = System.Drawing.Color.White;
            txtTextLabel.Text = "";

            FontBold = false; FontItalic = false;
            FontUnderline = false; FontStrickOut = false;
            txtTextLabel.ForeColor = lblBackColor.BackColor;
        }

        /// <summary>
        /// isDefault true gives fixed defaults (size 10, black background, opacity 100, white
        /// text); false copies the entry at NoteLoc into the controls.
        /// </summary>
        internal void SetControlsOnOpening(bool isDefault, int NoteLoc)
        {
            this.isDefault = isDefault;
            SelectedIndex = NoteLoc;

            if (isDefault)
            {
                cmbFontFamily.SelectedItem = Constants.DEFAULT_NOTES_FONT;
                NudBackSizefNotes.Value = 10;
                lblForeColor.BackColor = System.Drawing.Color.Black;
                lblOpacity.Value = 100;
                lblBackColor.BackColor = System.Drawing.Color.White;
                txtTextLabel.Text = "";

                FontBold = false; FontItalic = false;
                FontUnderline = false; FontStrickOut = false;
                txtTextLabel.ForeColor = lblBackColor.BackColor;
            }
            else
            {
                cmbFontFamily.SelectedItem = new string(FrmChartNew.NotesListing[NoteLoc].Font_Family).Trim();
                NudBackSizefNotes.Value = FrmChartNew.NotesListing[NoteLoc].Size;
                // The colour is set before the opacity so that, when the opacity value changes,
                // lblOpacity_ValueChanged re-applies the alpha to the loaded colour.
                lblForeColor.BackColor = System.Drawing.Color.FromArgb(FrmChartNew.NotesListing[NoteLoc].BackColorR, FrmChartNew.NotesListing[NoteLoc].BackColorG, FrmChartNew.NotesListing[NoteLoc].BackColorB);
                lblOpacity.Value = (int)FrmChartNew.NotesListing[NoteLoc].Transparency;
                lblBackColor.BackColor = System.Drawing.Color.FromArgb(FrmChartNew.NotesListing[NoteLoc].ForeColorR, FrmChartNew.NotesListing[NoteLoc].ForeColorG, FrmChartNew.NotesListing[NoteLoc].ForeColorB);
                txtTextLabel.Text = FrmChartNew.NotesListing[NoteLoc].Text.Trim();

                FontBold = FrmChartNew.NotesListing[NoteLoc].Bold; FontItalic = FrmChartNew.NotesListing[NoteLoc].Italic;
                FontUnderline = FrmChartNew.NotesListing[NoteLoc].Underline; FontStrickOut = FrmChartNew.NotesListing[NoteLoc].StrikeOut;
                txtTextLabel.ForeColor = lblBackColor.BackColor;
            }
            this.ActiveControl = txtTextLabel;
        }

        private void FontSettingChanged(object sender, EventArgs e)
        {
            MakeFont();
        }

        private void StyleButtons(object sender, EventArgs e)
        {
            // Matches the AccessibleDescription letters set on the four style buttons; any other
            // value only refreshes the font.
            switch (((Button)sender).AccessibleDescription)
            {
                case "B":
                    FontBold = !FontBold;
                    break;
                case "I":
                    FontItalic = !FontItalic;
                    break;
                case "U":
                    FontUnderline = !FontUnderline;
                    break;
                case "S":
                    FontStrickOut = !FontStrickOut;
                    break;
                default:
                    break;
            }
            MakeFont();
        }

        internal void MakeFont()
        {
            // The flags combine bitwise, e.g. Bold and Underline give Bold | Underline.
            FontStyle style = FontStyle.Regular;
            if (FontBold) { style = style | FontStyle.Bold; }
            if (FontItalic) { style = style | FontStyle.Italic; }
            if (FontUnderline) { style = style | FontStyle.Underline; }
            if (FontStrickOut) { style = style | FontStyle.Strikeout; }
            if (!FontBold && !FontItalic && !FontUnderline && !FontStrickOut) { style = FontStyle.Regular; }
            // A failure while building the font, such as no selected family, is ignored and the
            // text box keeps its previous font.
            try
            {
                txtTextLabel.Font = new Font(cmbFontFamily.SelectedItem.ToString(), (float)NudBackSizefNotes.Value, style);
            }
            catch { }
        }

        /// <summary>
        /// Wired to lblForeColor.Click: picks the background colour, starting from the current one,
        /// and keeps the trackbar value as alpha.
        /// </summary>
        private void lblBackColor_Click(object sender, EventArgs e)
        {
            ColorDialog1.Color = lblForeColor.BackColor;
            if (ColorDialog1.ShowDialog() != DialogResult.OK)
                return;

            lblForeColor.BackColor = Color.FromArgb(lblOpacity.Value, ColorDialog1.Color);
        }

        /// <summary>
        /// Wired to lblBackColor.Click: picks the text colour, with no alpha applied.
        /// </summary>
        private void lblForeColor_Click(object sender, EventArgs e)
        {
            ColorDialog1.Color = lblBackColor.BackColor;
            if (ColorDialog1.ShowDialog() != DialogResult.OK)
                return;

            lblBackColor.BackColor = ColorDialog1.Color;
        }

        private void lblBackColor_BackColorChanged(object sender, EventArgs e)
        {
            txtTextLabel.ForeColor = lblBackColor.BackColor;
        }

        /// <summary>
        /// A TextBox rejects a translucent BackColor, so alpha is forced to 255. Only the label
        /// shows the opacity.
        /// </summary>
        private void lblforecolor_backcolorchanged(object sender, EventArgs e)
        {
            txtTextLabel.BackColor = Color.FromArgb(255, lblForeColor.BackColor);
        }

        private void lblOpacity_ValueChanged(object sender, EventArgs e)
        {
            lblTransLabel.Text = lblOpacity.Value.ToString();
            // Re-applies the trackbar value as alpha to the same RGB, e.g. 128 on black gives
            // ARGB(128,0,0,0). The BackColorChanged event then updates the preview.
            lblForeColor.BackColor = Color.FromArgb(lblOpacity.Value, lblForeColor.BackColor);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The entry is removed at once. The dialog then closes with Cancel and OutResult
            // Cancel.
            FrmChartNew.NotesListing.RemoveAt(SelectedIndex);
            OutResult = DialogResult.Cancel;
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The size trackbar runs 1 to 52, and its integer value is the point size saved as Size.
        /// </summary>
        private void NudBackSizefNotes_ValueChanged(object sender, EventArgs e)
        {
            lblFontLabel.Text = NudBackSizefNotes.Value.ToString();
            MakeFont();
        }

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Label3 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label12 = new System.Windows.Forms.Label();
            this.Label15 = new System.Windows.Forms.Label();
            this.cmbFontFamily = new System.Windows.Forms.ComboBox();
            this.btnBold = new System.Windows.Forms.Button();
            this.btnItalic = new System.Windows.Forms.Button();
            this.btnUngerline = new System.Windows.Forms.Button();
            this.btnStrikeOut = new System.Windows.Forms.Button();
            this.lblForeColor = new System.Windows.Forms.Label();
            this.lblBackColor = new System.Windows.Forms.Label();
            this.lblOpacity = new System.Windows.Forms.TrackBar();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtTextLabel = new System.Windows.Forms.TextBox();
            this.NudBackSizefNotes = new System.Windows.Forms.TrackBar();
            this.lblFontLabel = new System.Windows.Forms.Label();
            this.lblTransLabel = new System.Windows.Forms.Label();
            this.ColorDialog1 = new System.Windows.Forms.ColorDialog();
            this.btnDelete = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.lblOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NudBackSizefNotes)).BeginInit();
            this.SuspendLayout();
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(23, 24);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(60, 13);
            this.Label3.TabIndex = 0;
            this.Label3.Text = "Font Family";
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(23, 51);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(51, 13);
            this.Label5.TabIndex = 1;
            this.Label5.Text = "Font Size";
            // 
            // Label12
            // 
            this.Label12.AutoSize = true;
            this.Label12.Location = new System.Drawing.Point(23, 110);
            this.Label12.Name = "Label12";
            this.Label12.Size = new System.Drawing.Size(75, 13);
            this.Label12.TabIndex = 3;
            this.Label12.Text = "Transparency";
            // 
            // Label15
            // 
            this.Label15.AutoSize = true;
            this.Label15.Location = new System.Drawing.Point(23, 79);
            this.Label15.Name = "Label15";
            this.Label15.Size = new System.Drawing.Size(79, 13);
            this.Label15.TabIndex = 4;
            this.Label15.Text = "Text Color";
            // 
            // cmbFontFamily
            // 
            this.cmbFontFamily.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFontFamily.FormattingEnabled = true;
            this.cmbFontFamily.Location = new System.Drawing.Point(111, 21);
            this.cmbFontFamily.Name = "cmbFontFamily";
            this.cmbFontFamily.Size = new System.Drawing.Size(104, 21);
            this.cmbFontFamily.TabIndex = 5;
            this.cmbFontFamily.SelectedIndexChanged += new System.EventHandler(this.FontSettingChanged);
            // 
            // btnBold
            // 
            this.btnBold.AccessibleDescription = "B";
            this.btnBold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBold.Location = new System.Drawing.Point(221, 19);
            this.btnBold.Name = "btnBold";
            this.btnBold.Size = new System.Drawing.Size(31, 23);
            this.btnBold.TabIndex = 7;
            this.btnBold.Text = "B";
            this.btnBold.UseVisualStyleBackColor = false;
            this.btnBold.Click += new System.EventHandler(this.StyleButtons);
            // 
            // btnItalic
            // 
            this.btnItalic.AccessibleDescription = "I";
            this.btnItalic.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnItalic.Location = new System.Drawing.Point(255, 19);
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.Size = new System.Drawing.Size(31, 23);
            this.btnItalic.TabIndex = 8;
            this.btnItalic.Text = "I";
            this.btnItalic.UseVisualStyleBackColor = false;
            this.btnItalic.Click += new System.EventHandler(this.StyleButtons);
            // 
            // btnUngerline
            // 
            this.btnUngerline.AccessibleDescription = "U";
            this.btnUngerline.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUngerline.Location = new System.Drawing.Point(289, 19);
            this.btnUngerline.Name = "btnUngerline";
            this.btnUngerline.Size = new System.Drawing.Size(31, 23);
            this.btnUngerline.TabIndex = 9;
            this.btnUngerline.Text = "U";
            this.btnUngerline.UseVisualStyleBackColor = false;
            this.btnUngerline.Click += new System.EventHandler(this.StyleButtons);
            // 
            // btnStrikeOut
            // 
            this.btnStrikeOut.AccessibleDescription = "S";
            this.btnStrikeOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Strikeout, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStrikeOut.Location = new System.Drawing.Point(323, 18);
            this.btnStrikeOut.Name = "btnStrikeOut";
            this.btnStrikeOut.Size = new System.Drawing.Size(31, 23);
            this.btnStrikeOut.TabIndex = 10;
            this.btnStrikeOut.Text = "S";
            this.btnStrikeOut.UseVisualStyleBackColor = false;
            this.btnStrikeOut.Click += new System.EventHandler(this.StyleButtons);
            // 
            // lblForeColor
            // 
            this.lblForeColor.BackColor = System.Drawing.Color.Red;
            this.lblForeColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblForeColor.Location = new System.Drawing.Point(111, 79);
            this.lblForeColor.Name = "lblForeColor";
            this.lblForeColor.Size = new System.Drawing.Size(104, 23);
            this.lblForeColor.TabIndex = 11;
            this.lblForeColor.BackColorChanged += new System.EventHandler(this.lblforecolor_backcolorchanged);
            this.lblForeColor.Click += new System.EventHandler(this.lblBackColor_Click);
            // 
            // lblBackColor
            // 
            this.lblBackColor.BackColor = System.Drawing.Color.Red;
            this.lblBackColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBackColor.Location = new System.Drawing.Point(111, 110);
            this.lblBackColor.Name = "lblBackColor";
            this.lblBackColor.Size = new System.Drawing.Size(104, 23);
            this.lblBackColor.TabIndex = 12;
            this.lblBackColor.BackColorChanged += new System.EventHandler(this.lblBackColor_BackColorChanged);
            this.lblBackColor.Click += new System.EventHandler(this.lblForeColor_Click);
            // 
            // lblOpacity
            // 
            this.lblOpacity.AutoSize = false;
            this.lblOpacity.Location = new System.Drawing.Point(221, 78);
            this.lblOpacity.Maximum = 255;
            this.lblOpacity.Minimum = 1;
            this.lblOpacity.Name = "lblOpacity";
            this.lblOpacity.Size = new System.Drawing.Size(87, 24);
            this.lblOpacity.TabIndex = 13;
            this.lblOpacity.Value = 100;
            this.lblOpacity.ValueChanged += new System.EventHandler(this.lblOpacity_ValueChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(60, 274);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(141, 274);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtTextLabel
            // 
            this.txtTextLabel.BackColor = System.Drawing.Color.White;
            this.txtTextLabel.Location = new System.Drawing.Point(26, 145);
            this.txtTextLabel.MaxLength = 250;
            this.txtTextLabel.Multiline = true;
            this.txtTextLabel.Name = "txtTextLabel";
            this.txtTextLabel.Size = new System.Drawing.Size(308, 123);
            this.txtTextLabel.TabIndex = 16;
            this.txtTextLabel.WordWrap = false;
            // 
            // NudBackSizefNotes
            // 
            this.NudBackSizefNotes.AutoSize = false;
            this.NudBackSizefNotes.Location = new System.Drawing.Point(111, 48);
            this.NudBackSizefNotes.Maximum = 52;
            this.NudBackSizefNotes.Minimum = 1;
            this.NudBackSizefNotes.Name = "NudBackSizefNotes";
            this.NudBackSizefNotes.Size = new System.Drawing.Size(104, 24);
            this.NudBackSizefNotes.TabIndex = 17;
            this.NudBackSizefNotes.Value = 10;
            this.NudBackSizefNotes.ValueChanged += new System.EventHandler(this.NudBackSizefNotes_ValueChanged);
            // 
            // lblFontLabel
            // 
            this.lblFontLabel.AutoSize = true;
            this.lblFontLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFontLabel.Location = new System.Drawing.Point(221, 51);
            this.lblFontLabel.Name = "lblFontLabel";
            this.lblFontLabel.Size = new System.Drawing.Size(21, 13);
            this.lblFontLabel.TabIndex = 18;
            this.lblFontLabel.Text = "10";
            // 
            // lblTransLabel
            // 
            this.lblTransLabel.AutoSize = true;
            this.lblTransLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTransLabel.Location = new System.Drawing.Point(306, 79);
            this.lblTransLabel.Name = "lblTransLabel";
            this.lblTransLabel.Size = new System.Drawing.Size(28, 13);
            this.lblTransLabel.TabIndex = 19;
            this.lblTransLabel.Text = "100";
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(222, 274);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 20;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // TextboxNotesSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(366, 322);
            this.ControlBox = false;
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblTransLabel);
            this.Controls.Add(this.lblFontLabel);
            this.Controls.Add(this.NudBackSizefNotes);
            this.Controls.Add(this.txtTextLabel);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblOpacity);
            this.Controls.Add(this.lblBackColor);
            this.Controls.Add(this.lblForeColor);
            this.Controls.Add(this.btnStrikeOut);
            this.Controls.Add(this.btnUngerline);
            this.Controls.Add(this.btnItalic);
            this.Controls.Add(this.btnBold);
            this.Controls.Add(this.cmbFontFamily);
            this.Controls.Add(this.Label15);
            this.Controls.Add(this.Label12);
            this.Controls.Add(this.Label5);
            this.Controls.Add(this.Label3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "TextboxNotesSettings";
            this.ShowInTaskbar = false;
            this.Text = "TextboxNotesSettings";
            ((System.ComponentModel.ISupportInitialize)(this.lblOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NudBackSizefNotes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Label Label3;
        private Label Label5;
        private Label Label12;
        private Label Label15;
        private ComboBox cmbFontFamily;
        private Button btnBold;
        private Button btnItalic;
        private Button btnUngerline;
        private Button btnStrikeOut;
        /// <summary>
        /// Background colour swatch; its BackColor alpha follows lblOpacity.
        /// </summary>
        private Label lblForeColor;
        /// <summary>
        /// Text colour swatch shown as the preview text colour.
        /// </summary>
        private Label lblBackColor;
        /// <summary>
        /// Background alpha trackbar, 1 to 255, saved as Transparency.
        /// </summary>
        private TrackBar lblOpacity;
        private Button btnOK;
        private Button btnCancel;
        private TextBox txtTextLabel;
        private TrackBar NudBackSizefNotes;
        private Label lblFontLabel;
        private Label lblTransLabel;
        private ColorDialog ColorDialog1;
        private Button btnDelete;
    }
}
