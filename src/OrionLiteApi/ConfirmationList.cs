/*
 * Builds one confirmation record from its fields and, unless isFormFile is set, appends it as a
 * comma-separated line to a text file under a Logs folder. When isFormFile is set, nothing is
 * written and UserSystemTime is parsed from the supplied string instead. Every field is assigned
 * before any file work, so a failed write or parse still leaves a fully populated object.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Timers;


namespace OrionLiteApi
{
    class ConfirmationList : Form
    {

        public ConfirmationList(string pMessageType, int pTime, string pClientCode, string pScripName, string pTradeType, string pMessage, bool isFormFile = false, string pUserSystemTime = "")
        {

            Message = pMessage;
            MessageType = pMessageType;
            // pTime is passed through CommonUtils.SecondsToDateTimeString, so ExchTime holds
            // formatted text rather than a number.
            ExchTime = CommonUtils.SecondsToDateTimeString(pTime);
            ClientCode = pClientCode;
            ScripName = pScripName;
            TradeType = pTradeType;
            // This default stays in place unless the isFormFile branch parses a replacement.
            UserSystemTime = DateTime.Now;

            try
            {
                if (!isFormFile)
                {
                    // The folder must exist first because File.AppendAllText creates a missing
                    // file but not a missing directory.
                    if (!Directory.Exists(CommonUtils.TWSUserBasePath(true) + @"\" + "Logs"))
                    {
                        Directory.CreateDirectory(CommonUtils.TWSUserBasePath(true) + @"\" + "Logs");
                    }
                    // When called off the form's thread, the append is marshalled onto it; both
                    // branches write the identical line.
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            // The columns are MessageType, UserSystemTime in DATE_FORMAT, trimmed
                            // ExchTime, ClientCode, ScripName, TradeType and Message, and the file
                            // name carries the current time in DATE_FORMAT_SAVE.
                            File.AppendAllText(CommonUtils.TWSUserBasePath(true) + @"\" + "Logs" + @"\" + "ConfirmationWindow" + DateTime.Now.ToString(Constants.DATE_FORMAT_SAVE) + @".txt", MessageType + "," + UserSystemTime.ToString(Constants.DATE_FORMAT) + "," + ExchTime.Trim() + "," + ClientCode + "," + ScripName + "," + TradeType + "," + Message + Environment.NewLine);
                        }));
                    }
                    else
                    {
                        File.AppendAllText(CommonUtils.TWSUserBasePath(true) + @"\" + "Logs" + @"\" + "ConfirmationWindow" + DateTime.Now.ToString(Constants.DATE_FORMAT_SAVE) + @".txt", MessageType + "," + UserSystemTime.ToString(Constants.DATE_FORMAT) + "," + ExchTime.Trim() + "," + ClientCode + "," + ScripName + "," + TradeType + "," + Message + Environment.NewLine);
                    }
                }
                else
                {
                    // This uses the same DATE_FORMAT as the log's second column; a mismatched
                    // string throws and leaves the DateTime.Now default.
                    UserSystemTime = DateTime.ParseExact(pUserSystemTime, Constants.DATE_FORMAT, null, System.Globalization.DateTimeStyles.None);
                }
            }
            catch (Exception ex)
            {
                // Directory, file and parse errors are logged and swallowed, so the constructor
                // never throws for them.
                CommonUtils.WriteErrorLog(ex, "");
            }
        }
        private string _Message;
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }


        private string _MessageType;
        public string MessageType
        {
            get { return _MessageType; }
            set { _MessageType = value; }
        }

        private string _ClientCode;
        public string ClientCode
        {
            get { return _ClientCode; }
            set { _ClientCode = value; }
        }

        private string _ScripName;
        public string ScripName
        {
            get { return _ScripName; }
            set { _ScripName = value; }
        }
        private string _TradeType;
        public string TradeType
        {
            get { return _TradeType; }
            set { _TradeType = value; }
        }

        private string _ExchTime;
        public string ExchTime
        {
            get { return _ExchTime; }
            set { _ExchTime = value; }
        }

        private DateTime _UserSystemTime;
        public DateTime UserSystemTime
        {
            get { return _UserSystemTime; }
            set { _UserSystemTime = value; }
        }
    }
}
