/*
 * A docking panel holds one clickable picture that fills it. On Load the picture may be swapped
 * according to featureCode, and a click reports a refusal through the shared broadcast object and
 * then closes the panel. The caller must set featureCode after construction and before the panel
 * loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Drawing.Imaging;
using HelperUtility.Properties;
using System.Drawing.Drawing2D;
using System.Runtime.ConstrainedExecution;


namespace HelperUtility
{
    /// <summary>
    /// Docked panel shown for a feature the user lacks; the value in featureCode picks both the image and
    /// the code reported when the panel is clicked.
    /// </summary>
    class Subscription : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Left at 0, the panel keeps the designer image and reports 0 when clicked.
        /// </summary>
        internal int featureCode = 0;
        /// <summary>
        /// Set once by the constructor and read only by the click handler.
        /// </summary>
        private BroadCastConverterObj BrastObj;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox eventtracker;

        public Subscription(BroadCastConverterObj BcastObj)
        {
            InitializeComponent();
            this.BringToFront();
            BrastObj = BcastObj;
        }

        private void SetFormImage(object sender, EventArgs e)
        {
            // Runs on Load, so featureCode must be set before the panel is shown; values other than 1, 3
            // or 4 keep the designer's Tick_Watch image.
            if (featureCode == 1)
            { this.eventtracker.Image = new System.Drawing.Bitmap(Properties.Resources.Event_Tracker); }
            if (featureCode == 3)
            { this.eventtracker.Image = new System.Drawing.Bitmap(Properties.Resources.Spread_Watch); }
            if (featureCode == 4)
            { this.eventtracker.Image = new System.Drawing.Bitmap(Properties.Resources.Tick_Watch); }
        }

        void eventtracker_Click(object sender, EventArgs e)
        {
            // The same featureCode goes out with FEATURE_NOT_ALLOWED, so the receiver can tell which
            // feature was refused.
            BrastObj.RaiseOutMsgEventForTWS(TNewMsgTypeOut.FEATURE_NOT_ALLOWED, featureCode);
            // Closing right after the report removes the panel once its message has gone out.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so here only the base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.eventtracker = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.eventtracker)).BeginInit();
            this.SuspendLayout();
            // 
            // eventtracker
            // 
            this.eventtracker.Cursor = System.Windows.Forms.Cursors.Hand;
            this.eventtracker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eventtracker.Image = global::HelperUtility.Properties.Resources.Tick_Watch;
            this.eventtracker.Location = new System.Drawing.Point(0, 0);
            this.eventtracker.Name = "eventtracker";
            this.eventtracker.Size = new System.Drawing.Size(504, 339);
            this.eventtracker.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.eventtracker.TabIndex = 0;
            this.eventtracker.TabStop = false;
            this.eventtracker.Click += new System.EventHandler(this.eventtracker_Click);
            // 
            // Subscription
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 339);
            this.Controls.Add(this.eventtracker);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimizeBox = false;
            this.Name = "Subscription";
            this.ShowInTaskbar = false;
            this.Text = "Subscription";
            this.Load += new System.EventHandler(this.SetFormImage);
            ((System.ComponentModel.ISupportInitialize)(this.eventtracker)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
