using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Data.SqlClient;
using System.Linq;

namespace HelperUtility
{
    #region IP and port
    public class IpAndPort
    {
        /// <summary>
        /// Starts at -1, before the first entry.
        /// </summary>
        public int CurrentPos = -1;
        
        public static IpAndPort _Instance;
        public static IpAndPort Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = new IpAndPort();

                return _Instance;
            }
        }
        public IpAndPort()
        {
            IpPortList = new List<InteractiveIpAndPort>();
            BCIpPortList = new List<InteractiveIpAndPort>();
            BCFensatixIpPortList = new List<InteractiveIpAndPort>();
            intReconnectMultiplier = 2;
        }
        public int InteractiveListPosition { get; set; }
        public int InteractiveconnectionAttempNo { get; set; }
        public int IpPortListCount { get; set; }
        public List<InteractiveIpAndPort> IpPortList { get; set; }
        public List<InteractiveIpAndPort> BCIpPortList { get; set; }
        public List<InteractiveIpAndPort> BCFensatixIpPortList { get; set; }
        public int ConnectedIpPortPosition { get; set; }

        public int intReconnectMultiplier { get; set; }
        public List<InteractiveIpAndPort> SetIpAndPort(string strIpAndport, List<InteractiveIpAndPort> list)
        {
            // The passed-in list is replaced, not filled; callers must store the returned list.
            list = new List<InteractiveIpAndPort>();
            string[] IpAndPort = new string[1];
            // Expected text is "ip,port|ip,port"; empty segments, such as from a trailing '|', are
            // skipped.
            IpAndPort = strIpAndport.Split('|');
            for (int i = 0; i < IpAndPort.Length; i++)
            {
                if (IpAndPort[i].Length > 0)
                {
                    InteractiveIpAndPort info;
                    info = new InteractiveIpAndPort();
                    info.Ip = IpAndPort[i].Split(',')[0].ToString();
                    // A segment with no comma or a non-numeric port throws here, and entries
                    // parsed before it are lost.
                    info.PortNo = Convert.ToInt32(IpAndPort[i].Split(',')[1].ToString());
                    list.Add(info);
                }
            }
            return list;
        }

        public InteractiveIpAndPort GetNextIpPort(int Pos = -1)
        {
            if (Pos < 0)
            {
                InteractiveListPosition++;
                if (InteractiveListPosition >= IpPortListCount)
                {
                    // Subtracting the count instead of resetting to zero keeps the cycle going
                    // round: with 3 entries, position 2 advances to 3 and wraps to 0.
                    InteractiveListPosition = InteractiveListPosition - IpPortListCount;
                }
            }
            else
            {
                // A non-negative Pos is used as given with no bounds check, so it must be a valid
                // index into the list.
                InteractiveListPosition = Pos;
            }

            // IpPortListCount is never set from IpPortList here, so the wrap at 70 uses whatever
            // the caller last stored; if it differs from IpPortList.Count this index can run past
            // the list.
            return IpPortList[InteractiveListPosition];
        }

        public InteractiveIpAndPort GetNextIpPortForBC(int Pos = -1)
        {
            if (Pos < 0)
            {
                // All three getters share InteractiveListPosition, so advancing the broadcast list
                // also moves the interactive cursor and the other way round.
                InteractiveListPosition++;
                if (InteractiveListPosition >= BCIpPortList.Count)
                {
                    InteractiveListPosition = InteractiveListPosition - BCIpPortList.Count;
                }
            }
            else
            {
                InteractiveListPosition = Pos;
            }

            ConnectedIpPortPosition = InteractiveListPosition;
            return BCIpPortList[InteractiveListPosition];
        }

        public InteractiveIpAndPort GetNextIpPortForBCFensatix(int Pos = -1)
        {
            if (Pos < 0)
            {
                InteractiveListPosition++;
                if (InteractiveListPosition >= BCFensatixIpPortList.Count)
                {
                    InteractiveListPosition = InteractiveListPosition - BCFensatixIpPortList.Count;
                }
            }
            else
            {
                InteractiveListPosition = Pos;
            }

            ConnectedIpPortPosition = InteractiveListPosition;
            return BCFensatixIpPortList[InteractiveListPosition];
        }

    }
    #endregion
    #region Exchange status
    public class ExchangeStatusMsg
    {
        public string Exchange { get; set; }
        public string ExchStatusMsg { get; set; }
        /// <summary>
        /// pRectime is accepted but not stored.
        /// </summary>
        public ExchangeStatusMsg(string pExch, string pExchStatus, int pRectime)
        {
            Exchange = pExch;
            ExchStatusMsg = pExchStatus;
        }
    }
    #endregion
}
