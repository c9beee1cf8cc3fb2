/*
 * Holds an exchange name and its status message text. The constructor sets both, and both stay
 * writable through public properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Data.SqlClient;
using System.Linq;

namespace HelperUtility
{
    #region Exchange status
    public class ExchangeStatusMsg
    {
        public string Exchange { get; set; }
        public string ExchStatusMsg { get; set; }
        public ExchangeStatusMsg(string pExch, string pExchStatus, int pRectime)
        {
            Exchange = pExch;
            ExchStatusMsg = pExchStatus;
        }
    }
    #endregion
}
