/*
 * Builds a small fixed dialog of checkboxes split between a "Settings" group and a "Display
 * Setting" group. The form wires no event handlers, so the checkboxes only hold on/off state for
 * other code in the assembly to read or set. The constructor lays out the controls first and then
 * applies the module colors.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HelperUtility
{
    internal class FormStrategyDisplay : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpDisplay;
        private System.Windows.Forms.GroupBox grpSetting;
        /// <summary>
        /// Internal rather than private, so code elsewhere in the assembly can reach each checkbox
        /// directly.
        /// </summary>
        internal System.Windows.Forms.CheckBox chkTargetValue;
        internal System.Windows.Forms.CheckBox chkStopLoss;
        internal System.Windows.Forms.CheckBox chkCummProfit;
        internal System.Windows.Forms.CheckBox chkProfitabilityGraph;
        internal System.Windows.Forms.CheckBox chkTradeLine;
        internal System.Windows.Forms.CheckBox chkReEntrySignals;
        internal System.Windows.Forms.CheckBox chkShowPositionQty;
        internal System.Windows.Forms.CheckBox chkHideStoppLossLine;
        internal System.Windows.Forms.CheckBox chk_SpanLine;
        internal System.Windows.Forms.CheckBox chk_Colorfulchart;

        public FormStrategyDisplay()
        {
            InitializeComponent();

            // Child controls that don't set their own colors take these ambient form colors.
            BackColor = Constants.MODULE_BACK_COLOR;
            ForeColor = Constants.MODULE_FORE_COLOR;
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this check keeps Dispose from
            // throwing on null.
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
            this.grpSetting = new System.Windows.Forms.GroupBox();
            this.chk_SpanLine = new System.Windows.Forms.CheckBox();
            this.chkHideStoppLossLine = new System.Windows.Forms.CheckBox();
            this.chkShowPositionQty = new System.Windows.Forms.CheckBox();
            this.chkProfitabilityGraph = new System.Windows.Forms.CheckBox();
            this.chkTradeLine = new System.Windows.Forms.CheckBox();
            this.chkReEntrySignals = new System.Windows.Forms.CheckBox();
            this.chkTargetValue = new System.Windows.Forms.CheckBox();
            this.chkStopLoss = new System.Windows.Forms.CheckBox();
            this.grpDisplay = new System.Windows.Forms.GroupBox();
            this.chkCummProfit = new System.Windows.Forms.CheckBox();
            this.chk_Colorfulchart = new System.Windows.Forms.CheckBox();
            this.grpSetting.SuspendLayout();
            this.grpDisplay.SuspendLayout();
            this.SuspendLayout();
            // grpSetting
            this.grpSetting.Controls.Add(this.chk_Colorfulchart);
            this.grpSetting.Controls.Add(this.chk_SpanLine);
            this.grpSetting.Controls.Add(this.chkHideStoppLossLine);
            this.grpSetting.Controls.Add(this.chkShowPositionQty);
            this.grpSetting.Controls.Add(this.chkProfitabilityGraph);
            this.grpSetting.Controls.Add(this.chkTradeLine);
            this.grpSetting.Controls.Add(this.chkReEntrySignals);
            this.grpSetting.Location = new System.Drawing.Point(6, 12);
            this.grpSetting.Name = "grpSetting";
            this.grpSetting.Size = new System.Drawing.Size(154, 181);
            this.grpSetting.TabIndex = 0;
            this.grpSetting.TabStop = false;
            this.grpSetting.Text = "Settings";
            // chk_SpanLine
            this.chk_SpanLine.AutoSize = true;
            this.chk_SpanLine.Location = new System.Drawing.Point(11, 132);
            this.chk_SpanLine.Name = "chk_SpanLine";
            this.chk_SpanLine.Size = new System.Drawing.Size(99, 17);
            this.chk_SpanLine.TabIndex = 8;
            this.chk_SpanLine.Text = "Span Chart Line";
            this.chk_SpanLine.UseVisualStyleBackColor = true;
            // chkHideStoppLossLine
            this.chkHideStoppLossLine.AutoSize = true;
            this.chkHideStoppLossLine.Location = new System.Drawing.Point(11, 109);
            this.chkHideStoppLossLine.Name = "chkHideStoppLossLine";
            this.chkHideStoppLossLine.Size = new System.Drawing.Size(121, 17);
            this.chkHideStoppLossLine.TabIndex = 7;
            this.chkHideStoppLossLine.Text = "Hide SL-Trail  Lines";
            this.chkHideStoppLossLine.UseVisualStyleBackColor = true;
            // chkShowPositionQty
            this.chkShowPositionQty.AutoSize = true;
            this.chkShowPositionQty.Location = new System.Drawing.Point(11, 44);
            this.chkShowPositionQty.Name = "chkShowPositionQty";
            this.chkShowPositionQty.Size = new System.Drawing.Size(118, 17);
            this.chkShowPositionQty.TabIndex = 6;
            this.chkShowPositionQty.Text = "Show Position Qty";
            this.chkShowPositionQty.UseVisualStyleBackColor = true;
            // chkProfitabilityGraph
            this.chkProfitabilityGraph.AutoSize = true;
            this.chkProfitabilityGraph.Location = new System.Drawing.Point(11, 88);
            this.chkProfitabilityGraph.Name = "chkProfitabilityGraph";
            this.chkProfitabilityGraph.Size = new System.Drawing.Size(133, 17);
            this.chkProfitabilityGraph.TabIndex = 4;
            this.chkProfitabilityGraph.Text = "Hide Profitability Chart";
            this.chkProfitabilityGraph.UseVisualStyleBackColor = true;
            // chkTradeLine
            this.chkTradeLine.AutoSize = true;
            this.chkTradeLine.Location = new System.Drawing.Point(11, 66);
            this.chkTradeLine.Name = "chkTradeLine";
            this.chkTradeLine.Size = new System.Drawing.Size(137, 17);
            this.chkTradeLine.TabIndex = 3;
            this.chkTradeLine.Text = "Show Order Trade Line";
            this.chkTradeLine.UseVisualStyleBackColor = true;
            // chkReEntrySignals
            this.chkReEntrySignals.AutoSize = true;
            this.chkReEntrySignals.Location = new System.Drawing.Point(11, 23);
            this.chkReEntrySignals.Name = "chkReEntrySignals";
            this.chkReEntrySignals.Size = new System.Drawing.Size(134, 17);
            this.chkReEntrySignals.TabIndex = 2;
            this.chkReEntrySignals.Text = "Show Re-Entry Signals";
            this.chkReEntrySignals.UseVisualStyleBackColor = true;
            // chkTargetValue
            this.chkTargetValue.AutoSize = true;
            this.chkTargetValue.Location = new System.Drawing.Point(12, 66);
            this.chkTargetValue.Name = "chkTargetValue";
            this.chkTargetValue.Size = new System.Drawing.Size(112, 17);
            this.chkTargetValue.TabIndex = 4;
            this.chkTargetValue.Text = "Show Target Line";
            this.chkTargetValue.UseVisualStyleBackColor = true;
            // chkStopLoss
            this.chkStopLoss.AutoSize = true;
            this.chkStopLoss.Location = new System.Drawing.Point(12, 44);
            this.chkStopLoss.Name = "chkStopLoss";
            this.chkStopLoss.Size = new System.Drawing.Size(128, 17);
            this.chkStopLoss.TabIndex = 2;
            this.chkStopLoss.Text = "Show Stop Loss Line";
            this.chkStopLoss.UseVisualStyleBackColor = true;
            // grpDisplay
            this.grpDisplay.Controls.Add(this.chkTargetValue);
            this.grpDisplay.Controls.Add(this.chkCummProfit);
            this.grpDisplay.Controls.Add(this.chkStopLoss);
            this.grpDisplay.Location = new System.Drawing.Point(167, 12);
            this.grpDisplay.Name = "grpDisplay";
            this.grpDisplay.Size = new System.Drawing.Size(148, 181);
            this.grpDisplay.TabIndex = 1;
            this.grpDisplay.TabStop = false;
            this.grpDisplay.Text = "Display Setting";
            // chkCummProfit
            this.chkCummProfit.AutoSize = true;
            this.chkCummProfit.Location = new System.Drawing.Point(12, 23);
            this.chkCummProfit.Name = "chkCummProfit";
            this.chkCummProfit.Size = new System.Drawing.Size(105, 17);
            this.chkCummProfit.TabIndex = 0;
            this.chkCummProfit.Text = "Cummin. Profit";
            this.chkCummProfit.UseVisualStyleBackColor = true;
            // chk_Colorfulchart
            this.chk_Colorfulchart.AutoSize = true;
            this.chk_Colorfulchart.Location = new System.Drawing.Point(11, 155);
            this.chk_Colorfulchart.Name = "chk_Colorfulchart";
            this.chk_Colorfulchart.Size = new System.Drawing.Size(117, 17);
            this.chk_Colorfulchart.TabIndex = 9;
            this.chk_Colorfulchart.Text = "Colorful Bar Chart";
            this.chk_Colorfulchart.UseVisualStyleBackColor = true;
            // FormDisplayStSt
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(321, 205);
            this.Controls.Add(this.grpDisplay);
            this.Controls.Add(this.grpSetting);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDisplayStSt";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FormDisplayStSt";
            this.grpSetting.ResumeLayout(false);
            this.grpSetting.PerformLayout();
            this.grpDisplay.ResumeLayout(false);
            this.grpDisplay.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
