/*
 * Provides a dockable chat window that sends text messages to a named receiver through the shared
 * BroadCastConverterObj and lists sent and received messages in a grid, newest first. The
 * constructor links the form to that object and subscribes MSG_from_Others to its SSDataOut event,
 * so incoming replies arrive there, possibly off the UI thread. Button_Send_Click checks the
 * input, packs a ChatMessage header followed by the ASCII text, logs it to a daily file and sends
 * it only while the strategy server connection is up. Closing by the user hides the form instead
 * of disposing it, so it keeps receiving messages.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using CommonTypes.EOD;
using WeifenLuo.WinFormsUI.Docking;



namespace HelperUtility
{
    public partial class FrmChatBox : DockContent
    {
        private BroadCastConverterObj _broadCastObj;

        #region Constructors & Initializers

        public FrmChatBox(BroadCastConverterObj bcastobjmain)
        {
            this.InitializeComponent();

            _broadCastObj = bcastobjmain;
            // Registers this form on the shared object and hooks its data event, so received chat
            // reaches MSG_from_Others.
            _broadCastObj.CHATBOX_Instance = this;
            _broadCastObj.SSDataOut += new SSDataOutDelegate(MSG_from_Others);

            this.Text = "메세지";

            #region Layouting

            // These runtime colours override the colours set in InitializeComponent.
            Txt_Receiver.BackColor = Constants.MODULE_BACK_2_COLOR;
            Txt_Message.BackColor = Constants.MODULE_BACK_2_COLOR;

            Txt_Receiver.ForeColor = Constants.SELECTED_ITEM_COLOR;
            Txt_Message.ForeColor = Constants.SELECTED_ITEM_COLOR;

            Button_Send.BackColor = Constants.MODULE_BACK_2_COLOR;
            Button_Clear.BackColor = Constants.MODULE_BACK_2_COLOR;

            Button_Send.ForeColor = Constants.SELECTED_ITEM_COLOR;
            Button_Clear.ForeColor = Constants.SELECTED_ITEM_COLOR;

            Panel_Buttom.BackColor = Constants.MODULE_BACK_2_COLOR;
            Split_Vertical.BackColor = Constants.SELECTED_ITEM_COLOR;

            Lbl_Receiver.ForeColor = Constants.SELECTED_ITEM_COLOR;
            Lbl_Send.ForeColor = Constants.SELECTED_ITEM_COLOR;

            #endregion
            
        }

        #endregion



        #region Command

        /// <summary>
        /// Packs a timestamp into the int sendTime field; the cast truncates the value returned by
        /// ToTotalSeconds.
        /// </summary>
        internal int DateTimeToInt(DateTime theDate)
        {
            return (int)theDate.ToTotalSeconds();
        }

        private void Button_Send_Click(Object sender, EventArgs e)
        {
            try
            {

            // The own ID comes from the login request's char array and is trimmed, so padding does
            // not stop the self-send check from matching.
            if (Txt_Receiver.Text.Trim() == new string(_broadCastObj.LoginRequest.FEUserID).Trim())
            {
                MessageBox.Show("본인은 수신할 사람에게 넣을 수 없습니다");
                return;
            }

            // An empty receiver or message after trimming stops here, before any buffer is built.
            if (Txt_Receiver.Text.Trim().Length <= 0 || Txt_Message.Text.Trim().Length <= 0)
            {
                MessageBox.Show("수신할 사람과 전송할 메세지를 입력해주십시요");
                return;
            }

            List<byte> Buffer = new List<byte>();

            CommonTypes.EOD.ChatMessage lcb_chat;
            
            lcb_chat.sendTime = this.DateTimeToInt(DateTime.Now );
            // Txt_Message.MaxLength is 250, so the trimmed length fits in a byte (at most 255).
            // ASCII gives one byte per character, so MsgLen equals the length of the text bytes
            // appended below.
            lcb_chat.MsgLen = Convert.ToByte(Txt_Message.Text.Trim().Length);

            string _LogMessage = lcb_chat.sendTime.ToDateTime().ToString() + " | " + Txt_Receiver.Text.Trim() + " | " + Txt_Message.Text.Trim();

            byte[] Message_Bytes = System.Text.Encoding.ASCII.GetBytes(Txt_Message.Text.Trim());
            
            // The payload is the ChatMessage bytes followed by the text with no terminator; the
            // reader cuts the text with MsgLen.
            Buffer.AddRange(lcb_chat.ToByteArray());
            Buffer.AddRange(Message_Bytes);

            //Send Message to selected client ID.
            if (_broadCastObj.Connection.isStrategyServerConnected)
            {
                // One log file per day, named by the current date under BinPath; each send appends
                // one line.
                var _file = BroadCastConverterObj.BinPath + DateTime.Now.ToString("yyyy-MM-dd") + "_ChatMessage.log";
                var _time = lcb_chat.sendTime.ToDateTime().ToString("yyyy-MM-dd-HH:mm:ss:fff");
                var _content = "Send " + _time + "| Receiver " + new string(_broadCastObj.LoginRequest.FEUserID).Trim() + " | Message | " + Txt_Message.Text + Environment.NewLine;

                System.IO.File.AppendAllText(_file, _content);

                // Code 74 is the same value MSG_from_Others accepts as ReplyType.
                _broadCastObj.SendRequestToEODServer(74, Buffer.ToArray(), Txt_Receiver.Text.Trim(), 0);

                
                // Inserting at row 0 keeps the newest message on top. Sent lines are aqua to set
                // them apart from received ones, and setting CurrentCell scrolls to the new row.
                Dg_Chat_Msg.Rows.Insert(0, 1);
                Dg_Chat_Msg.Rows[0].Height = 50;
                Dg_Chat_Msg[0, 0].Value = _LogMessage;
                Dg_Chat_Msg[0, 0].Style.ForeColor = Color.Aqua;
                Dg_Chat_Msg.CurrentCell = Dg_Chat_Msg[0, 0];


                // Inputs are cleared only after a send; when the server is not connected the text
                // stays so the user can retry.
                Txt_Receiver.Clear();
                Txt_Message.Clear();


            } // end of if - IsConnected
            else
            {
                MessageBox.Show("전략서버가 연결되어있지않습니다");
            }

            Txt_Receiver.Focus();
    
            }
            catch(Exception ex)
            {
                // Any exception is logged and swallowed, so the form stays open after a failed
                // send.
                ex.Log();
            }
            
        }

        //Message Received
        internal void MSG_from_Others(CommonTypes.EOD.TEODReplyHeaderRecord ReplyHdr, AllReplyNewRecord[] Replybody)
        {
            //Get Chatting message and update on Msg Box

            if (ReplyHdr.ReplyType == 74)
            {

                // Each entry up to ReplyCnt is one message. Msg is cut to MsgLen characters: with
                // MsgLen 5, only the first 5 characters of a longer buffer are kept.
                for (int i = 0; i < ReplyHdr.ReplyCnt; i++)
                {

                    CommonTypes.EOD.ChatMessage Req = Replybody[i].ChattingMessages;
                    string Message = Replybody[i].Msg.Substring(0, Req.MsgLen);

                    // The sender ID comes from the reply header, cut to FEUserIDLength characters.
                    string _log_message = Req.sendTime.ToDateTime() + " | " + new string(ReplyHdr.FEUserID).Substring(0, ReplyHdr.FEUserIDLength).ToString() + " | " + Message;

                    // The event can be raised off the UI thread. BeginInvoke queues the grid
                    // update without blocking the caller, and because _log_message is declared
                    // inside the loop, each queued lambda keeps its own text.
                    if (Dg_Chat_Msg.InvokeRequired)
                    {
                        Dg_Chat_Msg.BeginInvoke((Action)(() =>
                        {
                            Dg_Chat_Msg.Rows.Insert(0, 1);
                            Dg_Chat_Msg.Rows[0].Height = 50;
                            Dg_Chat_Msg[0, 0].Value = _log_message;
                            Dg_Chat_Msg[0, 0].Style.ForeColor = Constants.SELECTED_ITEM_COLOR;
                            Dg_Chat_Msg.CurrentCell = Dg_Chat_Msg[0, 0];
                        }));
                    }
                    else
                    {
                        Dg_Chat_Msg.Rows.Insert(0, 1);
                        Dg_Chat_Msg.Rows[0].Height = 50;
                        Dg_Chat_Msg[0, 0].Value = _log_message;
                        Dg_Chat_Msg[0, 0].Style.ForeColor = Constants.SELECTED_ITEM_COLOR;
                        Dg_Chat_Msg.CurrentCell = Dg_Chat_Msg[0, 0];

                    }
                }
            }
        }




        #endregion


        
        private void Button_Clear_Click(object sender, EventArgs e)
        {
            Txt_Message.Clear();
            Txt_Receiver.Clear();
        }

        /// <summary>
        /// Escape calls Close, which FrmChatBox_FormClosing handles. Returning false lets keys
        /// continue normal processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
            }

            return false;
        }

        /// <summary>
        /// Gives the docking library's layout persistence the type name plus the window title.
        /// </summary>
        protected override string GetPersistString()
        {
            return this.GetType().ToString() + "," + this.Text;
        }

        private void FrmChatBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {


                // Closing only hides the form so this instance stays registered as
                // CHATBOX_Instance and subscribed to SSDataOut. Only a user close is turned into a
                // hide; any other close really closes it.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    this.Hide();
                    // After hiding, focus goes back to the owner form when there is one.
                    if (this.Owner != null)
                    {
                        this.Owner.Select();
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log();
            }
        }

        private void Dg_Chat_Msg_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

    } // End of Class

}
