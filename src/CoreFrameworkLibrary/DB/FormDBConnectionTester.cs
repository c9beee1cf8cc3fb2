/*
 * Dialog that edits and tests the connection parameters held by a DBConnectionManager. On Load it
 * copies Params into the fields and tries a connection at once, so stored parameters that already
 * work close the dialog before the user acts. OK copies the fields back into Params and tests
 * again; a successful test sets DialogResult to OK and closes the form, while a failure shows a
 * message box and keeps it open. Cancel closes with DialogResult.Cancel, and Execute reports
 * whether the dialog ended with OK.
 */
namespace CoreFrameworkLibrary.DB
{
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

  public class FormDBConnectionTester : Form
    {
        /// <summary>
        /// The manager whose Params the form reads on Load and overwrites on OK.
        /// </summary>
        private DBConnectionManager ManagerValue;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox DBConnectionGB;
        private System.Windows.Forms.Label DBConnectionLabel;
        private System.Windows.Forms.TextBox DBConnectionAliasTB;
        private System.Windows.Forms.Label cfServerNamecaptionLabel;
        private System.Windows.Forms.TextBox cfServerServiceNameTB;
        private System.Windows.Forms.Label datasetserveruserlabel;
        private System.Windows.Forms.TextBox DSTserverUserTB;
        private System.Windows.Forms.Label jpWDpasswordlabel;
        private System.Windows.Forms.TextBox pWDpasswordTB;
        private System.Windows.Forms.Label jBarmTypecaptionLabel;
        private System.Windows.Forms.ComboBox cfServerBarmTypecb;
        private System.Windows.Forms.Button bOKButton;
        private System.Windows.Forms.Button bCancelButton;

        public DBConnectionManager Manager 
        {
            get { return ManagerValue;}
        }

        public FormDBConnectionTester(DBConnectionManager Manager)
        {
            this.ManagerValue = Manager;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Blocks in ShowDialog until the form closes, so it returns true only after a test
        /// connection opened; edits made before a failed test stay in Params even if the user then
        /// cancels.
        /// </summary>
        public static Boolean Execute(DBConnectionManager Manager) 
        {
            Application.EnableVisualStyles();
            FormDBConnectionTester FormconntestS = new FormDBConnectionTester(Manager);
            FormconntestS.ShowDialog();
            return FormconntestS.DialogResult == DialogResult.OK;
        }

        private void TestConnectionsStatus()
        {
            try
            {
                using (DBConnection conn = ManagerValue.CreateConnection(null)) {
                    Assertion.Assigned(conn, true);
                    // DialogResult is set after opening succeeds and before closing, so an
                    // exception from Active = true skips it and leaves the form open; Close then
                    // ends the modal loop started by ShowDialog.
                    conn.Active = true;
                    this.DialogResult = DialogResult.OK;
                    conn.Active = false;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // The error is shown and not rethrown, so neither OK nor Load lets a failed
                // test (an unsupported database type included) escape the form.
                MessageBox.Show("Failed to connect to database\n\n" + ex.Message + ex.StackTrace);
            }
        }


        private void InitializeComponent()
        {
            this.DBConnectionGB = new System.Windows.Forms.GroupBox();
            this.cfServerBarmTypecb = new System.Windows.Forms.ComboBox();
            this.jBarmTypecaptionLabel = new System.Windows.Forms.Label();
            this.jpWDpasswordlabel = new System.Windows.Forms.Label();
            this.pWDpasswordTB = new System.Windows.Forms.TextBox();
            this.datasetserveruserlabel = new System.Windows.Forms.Label();
            this.DSTserverUserTB = new System.Windows.Forms.TextBox();
            this.cfServerNamecaptionLabel = new System.Windows.Forms.Label();
            this.cfServerServiceNameTB = new System.Windows.Forms.TextBox();
            this.DBConnectionLabel = new System.Windows.Forms.Label();
            this.DBConnectionAliasTB = new System.Windows.Forms.TextBox();
            this.bOKButton = new System.Windows.Forms.Button();
            this.bCancelButton = new System.Windows.Forms.Button();
            this.DBConnectionGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // DBConnectionGB
            // 
            this.DBConnectionGB.BackColor = System.Drawing.Color.LightGray;
            this.DBConnectionGB.Controls.Add(this.cfServerBarmTypecb);
            this.DBConnectionGB.Controls.Add(this.jBarmTypecaptionLabel);
            this.DBConnectionGB.Controls.Add(this.jpWDpasswordlabel);
            this.DBConnectionGB.Controls.Add(this.pWDpasswordTB);
            this.DBConnectionGB.Controls.Add(this.datasetserveruserlabel);
            this.DBConnectionGB.Controls.Add(this.DSTserverUserTB);
            this.DBConnectionGB.Controls.Add(this.cfServerNamecaptionLabel);
            this.DBConnectionGB.Controls.Add(this.cfServerServiceNameTB);
            this.DBConnectionGB.Controls.Add(this.DBConnectionLabel);
            this.DBConnectionGB.Controls.Add(this.DBConnectionAliasTB);
            this.DBConnectionGB.Dock = System.Windows.Forms.DockStyle.Left;
            this.DBConnectionGB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DBConnectionGB.Location = new System.Drawing.Point(0, 0);
            this.DBConnectionGB.Name = "DBConnectionGB";
            this.DBConnectionGB.Size = new System.Drawing.Size(224, 279);
            this.DBConnectionGB.TabIndex = 0;
            this.DBConnectionGB.TabStop = false;
            this.DBConnectionGB.Text = "Database connection parameters";
            // 
            // cfServerBarmTypecb
            // 
            this.cfServerBarmTypecb.FormattingEnabled = true;
            this.cfServerBarmTypecb.Items.AddRange(new object[] {
            "Microsoft SQLServer",
            "Oracle",
            "MySQL"});
            this.cfServerBarmTypecb.Location = new System.Drawing.Point(14, 237);
            this.cfServerBarmTypecb.Name = "cfServerBarmTypecb";
            this.cfServerBarmTypecb.Size = new System.Drawing.Size(180, 21);
            this.cfServerBarmTypecb.TabIndex = 4;
            // 
            // jBarmTypecaptionLabel
            // 
            this.jBarmTypecaptionLabel.AutoSize = true;
            this.jBarmTypecaptionLabel.Location = new System.Drawing.Point(12, 221);
            this.jBarmTypecaptionLabel.Name = "jBarmTypecaptionLabel";
            this.jBarmTypecaptionLabel.Size = new System.Drawing.Size(81, 13);
            this.jBarmTypecaptionLabel.TabIndex = 8;
            this.jBarmTypecaptionLabel.Text = "Database type:";
            // 
            // jpWDpasswordlabel
            // 
            this.jpWDpasswordlabel.AutoSize = true;
            this.jpWDpasswordlabel.Location = new System.Drawing.Point(11, 170);
            this.jpWDpasswordlabel.Name = "jpWDpasswordlabel";
            this.jpWDpasswordlabel.Size = new System.Drawing.Size(61, 13);
            this.jpWDpasswordlabel.TabIndex = 7;
            this.jpWDpasswordlabel.Text = "Password:";
            // 
            // pWDpasswordTB
            // 
            this.pWDpasswordTB.Location = new System.Drawing.Point(14, 188);
            this.pWDpasswordTB.Name = "pWDpasswordTB";
            this.pWDpasswordTB.PasswordChar = '*';
            this.pWDpasswordTB.Size = new System.Drawing.Size(180, 21);
            this.pWDpasswordTB.TabIndex = 3;
            // 
            // datasetserveruserlabel
            // 
            this.datasetserveruserlabel.AutoSize = true;
            this.datasetserveruserlabel.Location = new System.Drawing.Point(11, 118);
            this.datasetserveruserlabel.Name = "datasetserveruserlabel";
            this.datasetserveruserlabel.Size = new System.Drawing.Size(49, 13);
            this.datasetserveruserlabel.TabIndex = 5;
            this.datasetserveruserlabel.Text = "Log On:";
            // 
            // DSTserverUserTB
            // 
            this.DSTserverUserTB.Location = new System.Drawing.Point(14, 136);
            this.DSTserverUserTB.Name = "DSTserverUserTB";
            this.DSTserverUserTB.Size = new System.Drawing.Size(180, 21);
            this.DSTserverUserTB.TabIndex = 2;
            // 
            // cfServerNamecaptionLabel
            // 
            this.cfServerNamecaptionLabel.AutoSize = true;
            this.cfServerNamecaptionLabel.Location = new System.Drawing.Point(11, 69);
            this.cfServerNamecaptionLabel.Name = "cfServerNamecaptionLabel";
            this.cfServerNamecaptionLabel.Size = new System.Drawing.Size(98, 13);
            this.cfServerNamecaptionLabel.TabIndex = 3;
            this.cfServerNamecaptionLabel.Text = "Database name:";
            // 
            // cfServerServiceNameTB
            // 
            this.cfServerServiceNameTB.Location = new System.Drawing.Point(14, 87);
            this.cfServerServiceNameTB.Name = "cfServerServiceNameTB";
            this.cfServerServiceNameTB.Size = new System.Drawing.Size(180, 21);
            this.cfServerServiceNameTB.TabIndex = 1;
            // 
            // DBConnectionLabel
            // 
            this.DBConnectionLabel.AutoSize = true;
            this.DBConnectionLabel.Location = new System.Drawing.Point(11, 23);
            this.DBConnectionLabel.Name = "DBConnectionLabel";
            this.DBConnectionLabel.Size = new System.Drawing.Size(96, 13);
            this.DBConnectionLabel.TabIndex = 1;
            this.DBConnectionLabel.Text = "Server address:";
            // 
            // DBConnectionAliasTB
            // 
            this.DBConnectionAliasTB.AllowDrop = true;
            this.DBConnectionAliasTB.Location = new System.Drawing.Point(14, 41);
            this.DBConnectionAliasTB.Name = "DBConnectionAliasTB";
            this.DBConnectionAliasTB.Size = new System.Drawing.Size(180, 21);
            this.DBConnectionAliasTB.TabIndex = 0;
            // 
            // bOKButton
            // 
            this.bOKButton.Location = new System.Drawing.Point(237, 41);
            this.bOKButton.Name = "bOKButton";
            this.bOKButton.Size = new System.Drawing.Size(154, 23);
            this.bOKButton.TabIndex = 1;
            this.bOKButton.Text = "OK";
            this.bOKButton.UseVisualStyleBackColor = true;
            this.bOKButton.Click += new System.EventHandler(this.bOKButton_Click);
            // 
            // bCancelButton
            // 
            this.bCancelButton.Location = new System.Drawing.Point(237, 85);
            this.bCancelButton.Name = "bCancelButton";
            this.bCancelButton.Size = new System.Drawing.Size(154, 23);
            this.bCancelButton.TabIndex = 2;
            this.bCancelButton.Text = "Cancel";
            this.bCancelButton.UseVisualStyleBackColor = true;
            this.bCancelButton.Click += new System.EventHandler(this.bCancelButton_Click);
            // 
            // FormDBConnectionTester
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 279);
            this.Controls.Add(this.bCancelButton);
            this.Controls.Add(this.bOKButton);
            this.Controls.Add(this.DBConnectionGB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormDBConnectionTester";
            this.Text = "Database manager";
            this.Load += new System.EventHandler(this.FormDBConnectionTester_Load);
            this.DBConnectionGB.ResumeLayout(false);
            this.DBConnectionGB.PerformLayout();
            this.ResumeLayout(false);

        }

        private void bOKButton_Click(Object sender, EventArgs e)
        {
            ManagerValue.Params.DatabaseName = cfServerServiceNameTB.Text;
            ManagerValue.Params.Password = pWDpasswordTB.Text;
            ManagerValue.Params.UserName = DSTserverUserTB.Text;
            ManagerValue.Params.ServerAddress = DBConnectionAliasTB.Text;
            // The combo index is cast straight to RDBMSType: the items are listed in the enum's
            // numeric order. With nothing selected the index is -1, which casts to an undefined
            // enum value.
            ManagerValue.Params.DatabaseType = (CoreFrameworkLibrary.DB.RDBMSType)cfServerBarmTypecb.SelectedIndex;
            // Params is filled before the test, so a failed test still leaves the edited values in
            // the manager.
            TestConnectionsStatus();
        }

        private void bCancelButton_Click(Object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FormDBConnectionTester_Load(Object sender, EventArgs e)
        {
            // Reverse of the mapping in the OK handler: the enum value becomes the combo index,
            // and a value above 2 makes the SelectedIndex setter throw, since the list holds three
            // items.
            cfServerBarmTypecb.SelectedIndex = (int)ManagerValue.Params.DatabaseType;
            cfServerServiceNameTB.Text = ManagerValue.Params.DatabaseName;
            DBConnectionAliasTB.Text = ManagerValue.Params.ServerAddress;
            DSTserverUserTB.Text = ManagerValue.Params.UserName;
            pWDpasswordTB.Text = ManagerValue.Params.Password;
            TestConnectionsStatus();
        }

    }
}
