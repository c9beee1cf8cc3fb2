namespace HelperUtility
{
    partial class FrmChatBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle rowsCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle columnCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.Panel_Buttom = new System.Windows.Forms.Panel();
            this.Panel_Message = new System.Windows.Forms.Panel();
            this.Txt_Message = new System.Windows.Forms.TextBox();
            this.Lbl_Send = new System.Windows.Forms.Label();
            this.Panel_Receiver = new System.Windows.Forms.Panel();
            this.Txt_Receiver = new System.Windows.Forms.TextBox();
            this.Lbl_Receiver = new System.Windows.Forms.Label();
            this.Panel_Buttons = new System.Windows.Forms.Panel();
            this.Button_Clear = new System.Windows.Forms.Button();
            this.Button_Send = new System.Windows.Forms.Button();
            this.Split_Vertical = new System.Windows.Forms.Splitter();
            this.Dg_Chat_Msg = new System.Windows.Forms.DataGridView();
            this.Col_Message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Panel_Buttom.SuspendLayout();
            this.Panel_Message.SuspendLayout();
            this.Panel_Receiver.SuspendLayout();
            this.Panel_Buttons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Dg_Chat_Msg)).BeginInit();
            this.SuspendLayout();
            // 
            // Panel_Buttom
            // 
            this.Panel_Buttom.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.Panel_Buttom.Controls.Add(this.Panel_Message);
            this.Panel_Buttom.Controls.Add(this.Panel_Receiver);
            this.Panel_Buttom.Controls.Add(this.Panel_Buttons);
            this.Panel_Buttom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Panel_Buttom.Location = new System.Drawing.Point(0, 226);
            this.Panel_Buttom.MinimumSize = new System.Drawing.Size(609, 40);
            this.Panel_Buttom.Name = "Panel_Buttom";
            this.Panel_Buttom.Size = new System.Drawing.Size(609, 40);
            this.Panel_Buttom.TabIndex = 99;
            // 
            // Panel_Message
            // 
            this.Panel_Message.Controls.Add(this.Txt_Message);
            this.Panel_Message.Controls.Add(this.Lbl_Send);
            this.Panel_Message.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel_Message.Location = new System.Drawing.Point(82, 0);
            this.Panel_Message.Name = "Panel_Message";
            this.Panel_Message.Size = new System.Drawing.Size(453, 40);
            this.Panel_Message.TabIndex = 2;
            // 
            // Txt_Message
            // 
            this.Txt_Message.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.Txt_Message.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Txt_Message.Location = new System.Drawing.Point(0, 20);
            this.Txt_Message.MaxLength = 250;
            this.Txt_Message.Multiline = true;
            this.Txt_Message.Name = "Txt_Message";
            this.Txt_Message.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Txt_Message.Size = new System.Drawing.Size(453, 20);
            this.Txt_Message.TabIndex = 2;
            // 
            // Lbl_Send
            // 
            this.Lbl_Send.Dock = System.Windows.Forms.DockStyle.Top;
            this.Lbl_Send.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Send.ForeColor = System.Drawing.Color.White;
            this.Lbl_Send.Location = new System.Drawing.Point(0, 0);
            this.Lbl_Send.Name = "Lbl_Send";
            this.Lbl_Send.Size = new System.Drawing.Size(453, 20);
            this.Lbl_Send.TabIndex = 6;
            this.Lbl_Send.Text = "Message";
            this.Lbl_Send.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Panel_Receiver
            // 
            this.Panel_Receiver.Controls.Add(this.Txt_Receiver);
            this.Panel_Receiver.Controls.Add(this.Lbl_Receiver);
            this.Panel_Receiver.Dock = System.Windows.Forms.DockStyle.Left;
            this.Panel_Receiver.Location = new System.Drawing.Point(0, 0);
            this.Panel_Receiver.Name = "Panel_Receiver";
            this.Panel_Receiver.Size = new System.Drawing.Size(82, 40);
            this.Panel_Receiver.TabIndex = 1;
            // 
            // Txt_Receiver
            // 
            this.Txt_Receiver.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.Txt_Receiver.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.Txt_Receiver.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Txt_Receiver.Location = new System.Drawing.Point(0, 20);
            this.Txt_Receiver.MaxLength = 15;
            this.Txt_Receiver.Name = "Txt_Receiver";
            this.Txt_Receiver.Size = new System.Drawing.Size(82, 20);
            this.Txt_Receiver.TabIndex = 1;
            // 
            // Lbl_Receiver
            // 
            this.Lbl_Receiver.Dock = System.Windows.Forms.DockStyle.Top;
            this.Lbl_Receiver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Receiver.ForeColor = System.Drawing.Color.White;
            this.Lbl_Receiver.Location = new System.Drawing.Point(0, 0);
            this.Lbl_Receiver.Name = "Lbl_Receiver";
            this.Lbl_Receiver.Size = new System.Drawing.Size(82, 20);
            this.Lbl_Receiver.TabIndex = 99;
            this.Lbl_Receiver.Text = "Receiver";
            this.Lbl_Receiver.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Panel_Buttons
            // 
            this.Panel_Buttons.Controls.Add(this.Button_Clear);
            this.Panel_Buttons.Controls.Add(this.Button_Send);
            this.Panel_Buttons.Dock = System.Windows.Forms.DockStyle.Right;
            this.Panel_Buttons.Location = new System.Drawing.Point(535, 0);
            this.Panel_Buttons.Name = "Panel_Buttons";
            this.Panel_Buttons.Size = new System.Drawing.Size(74, 40);
            this.Panel_Buttons.TabIndex = 3;
            // 
            // Button_Clear
            // 
            this.Button_Clear.Dock = System.Windows.Forms.DockStyle.Top;
            this.Button_Clear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button_Clear.ForeColor = System.Drawing.Color.White;
            this.Button_Clear.Location = new System.Drawing.Point(0, 22);
            this.Button_Clear.Margin = new System.Windows.Forms.Padding(0);
            this.Button_Clear.Name = "Button_Clear";
            this.Button_Clear.Size = new System.Drawing.Size(74, 21);
            this.Button_Clear.TabIndex = 4;
            this.Button_Clear.Text = "Clear";
            this.Button_Clear.UseVisualStyleBackColor = false;
            this.Button_Clear.Click += new System.EventHandler(this.Button_Clear_Click);
            // 
            // Button_Send
            // 
            this.Button_Send.Dock = System.Windows.Forms.DockStyle.Top;
            this.Button_Send.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button_Send.ForeColor = System.Drawing.Color.White;
            this.Button_Send.Location = new System.Drawing.Point(0, 0);
            this.Button_Send.Margin = new System.Windows.Forms.Padding(0);
            this.Button_Send.Name = "Button_Send";
            this.Button_Send.Size = new System.Drawing.Size(74, 22);
            this.Button_Send.TabIndex = 3;
            this.Button_Send.Text = "Send";
            this.Button_Send.UseVisualStyleBackColor = false;
            this.Button_Send.Click += new System.EventHandler(this.Button_Send_Click);
            // 
            // Split_Vertical
            // 
            this.Split_Vertical.BackColor = System.Drawing.Color.White;
            this.Split_Vertical.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Split_Vertical.Location = new System.Drawing.Point(0, 223);
            this.Split_Vertical.Name = "Split_Vertical";
            this.Split_Vertical.Size = new System.Drawing.Size(609, 3);
            this.Split_Vertical.TabIndex = 6;
            this.Split_Vertical.TabStop = false;
            // 
            // Dg_Chat_Msg
            // 
            this.Dg_Chat_Msg.AllowUserToAddRows = false;
            this.Dg_Chat_Msg.AllowUserToDeleteRows = false;
            this.Dg_Chat_Msg.AllowUserToResizeColumns = false;
            this.Dg_Chat_Msg.AllowUserToResizeRows = false;
            this.Dg_Chat_Msg.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.Dg_Chat_Msg.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.Dg_Chat_Msg.BackgroundColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.Dg_Chat_Msg.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.Dg_Chat_Msg.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.Dg_Chat_Msg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Dg_Chat_Msg.ColumnHeadersVisible = false;
            this.Dg_Chat_Msg.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_Message});
            this.Dg_Chat_Msg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Dg_Chat_Msg.Location = new System.Drawing.Point(0, 0);
            this.Dg_Chat_Msg.Name = "Dg_Chat_Msg";
            this.Dg_Chat_Msg.RowHeadersVisible = false;
            this.Dg_Chat_Msg.RowHeadersWidth = 60;
            rowsCellStyle.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            rowsCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Dg_Chat_Msg.RowsDefaultCellStyle = rowsCellStyle;
            this.Dg_Chat_Msg.Size = new System.Drawing.Size(609, 223);
            this.Dg_Chat_Msg.TabIndex = 100;
            this.Dg_Chat_Msg.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Dg_Chat_Msg_CellClick);
            // 
            // Col_Message
            // 
            this.Col_Message.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            columnCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Col_Message.DefaultCellStyle = columnCellStyle;
            this.Col_Message.HeaderText = "Chat";
            this.Col_Message.Name = "Message";
            this.Col_Message.ReadOnly = true;
            // 
            // FrmChatBox
            // 
            this.AcceptButton = this.Button_Send;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(609, 266);
            this.Controls.Add(this.Dg_Chat_Msg);
            this.Controls.Add(this.Split_Vertical);
            this.Controls.Add(this.Panel_Buttom);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FrmChatBox";
            this.Text = "FrmChatBox";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmChatBox_FormClosing);
            this.Panel_Buttom.ResumeLayout(false);
            this.Panel_Message.ResumeLayout(false);
            this.Panel_Message.PerformLayout();
            this.Panel_Receiver.ResumeLayout(false);
            this.Panel_Receiver.PerformLayout();
            this.Panel_Buttons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Dg_Chat_Msg)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel Panel_Buttom;
        private System.Windows.Forms.Splitter Split_Vertical;
        private System.Windows.Forms.Panel Panel_Buttons;
        private System.Windows.Forms.Panel Panel_Message;
        private System.Windows.Forms.Panel Panel_Receiver;
        private System.Windows.Forms.TextBox Txt_Message;
        private System.Windows.Forms.TextBox Txt_Receiver;
        private System.Windows.Forms.Button Button_Clear;
        private System.Windows.Forms.Button Button_Send;
        private System.Windows.Forms.Label Lbl_Send;
        private System.Windows.Forms.Label Lbl_Receiver;
        private System.Windows.Forms.DataGridView Dg_Chat_Msg;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Message;
    }
}
