/*
 * Keeps server endpoint lists and one rotating cursor over them, usually reached through the
 * lazily created Instance. SetIpAndPort turns an "ip,port|ip,port" string into a new list. The
 * GetNext methods all advance or set the same InteractiveListPosition, so moving between lists
 * carries the cursor over. The broadcast GetNext methods also record the chosen slot in
 * ConnectedIpPortPosition.
 */
using System;
using System.Collections.Generic;

namespace CoreFrameworkLibrary
{
    // The one list of servers that the client (HelperUtility) and the broker API (OrionLiteApi) share:
    // the class of HelperUtility/IpAndPort.cs with the broadcast-aware SetIpAndPort of
    // OrionLiteApi/IpAndPort.cs, and the entry struct of HelperUtility/connection.cs.
    public class IpAndPort
    {
        public int CurrentPos = -1;
        
        public static IpAndPort _Instance;
        /// <summary>
        /// The first access creates the shared object; _Instance is public, so assigning it
        /// replaces what later callers receive.
        /// </summary>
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
        /// <summary>
        /// Wrap bound for GetNextIpPort, set by callers rather than taken from IpPortList.Count, so
        /// it must not exceed that count.
        /// </summary>
        public int IpPortListCount { get; set; }
        public List<InteractiveIpAndPort> IpPortList { get; set; }
        public List<InteractiveIpAndPort> BCIpPortList { get; set; }
        public List<InteractiveIpAndPort> BCFensatixIpPortList { get; set; }
        public int ConnectedIpPortPosition { get; set; }

        public int intReconnectMultiplier { get; set; }
        public List<InteractiveIpAndPort> SetIpAndPort(string strIpAndport, List<InteractiveIpAndPort> list)
        {
            list = new List<InteractiveIpAndPort>();
            string[] IpAndPort = new string[1];
            IpAndPort = strIpAndport.Split('|');
            for (int i = 0; i < IpAndPort.Length; i++)
            {
                if (IpAndPort[i].Length > 0)
                {
                    InteractiveIpAndPort info;
                    info = new InteractiveIpAndPort();
                    info.Ip = IpAndPort[i].Split(',')[0].ToString();
                    info.PortNo = Convert.ToInt32(IpAndPort[i].Split(',')[1].ToString());
                    list.Add(info);
                }
            }
            return list;
        }

        /// <summary>
        /// The list argument is replaced, so use the return value. When isBroadcastSetting is true,
        /// each endpoint is also copied into the BCIpPortList of the shared Instance, not of this
        /// object.
        /// </summary>
        public List<InteractiveIpAndPort> SetIpAndPort(string strIpAndport, List<InteractiveIpAndPort> list, bool isBroadcastSetting)
        {
            list = new List<InteractiveIpAndPort>();
            string[] strIpPort = new string[1];
            strIpPort = strIpAndport.Split('|');
            // The broadcast list is cleared only when isBroadcastSetting is true, so a
            // non-broadcast call leaves it as it was.
            if (isBroadcastSetting)
            {
                IpAndPort.Instance.BCIpPortList.Clear();
            }
            for (int i = 0; i < strIpPort.Length; i++)
            {
                InteractiveIpAndPort objIpAndPort = new InteractiveIpAndPort();
                objIpAndPort.Ip = strIpPort[i].Split(',')[0].ToString();
                objIpAndPort.PortNo = Convert.ToInt32(strIpPort[i].Split(',')[1].ToString());
                list.Add(objIpAndPort);
                if (isBroadcastSetting)
                {
                    InteractiveIpAndPort broadcastObjIpAndPort = new InteractiveIpAndPort();
                    broadcastObjIpAndPort.Ip = objIpAndPort.Ip;
                    broadcastObjIpAndPort.PortNo = objIpAndPort.PortNo;
                    IpAndPort.Instance.BCIpPortList.Add(broadcastObjIpAndPort);
                }
            }
            return list;
        }

        /// <summary>
        /// A Pos of zero or more jumps straight to that slot. The default -1 steps once and wraps
        /// by subtracting IpPortListCount: with a count of 3 and position 2, the position becomes
        /// 3, wraps to 0, and IpPortList[0] is returned.
        /// </summary>
        public InteractiveIpAndPort GetNextIpPort(int Pos = -1)
        {
            if (Pos < 0)
            {
                InteractiveListPosition++;
                if (InteractiveListPosition >= IpPortListCount)
                {
                    InteractiveListPosition = InteractiveListPosition - IpPortListCount;
                }
            }
            else
            {
                InteractiveListPosition = Pos;
            }

            return IpPortList[InteractiveListPosition];
        }

        /// <summary>
        /// Wraps with a modulo, so any overshoot comes back into range: with 2 entries and position
        /// 1, the next call gives 2 % 2 = 0. Math.Max keeps the divisor at least 1, but indexing an
        /// empty list still throws.
        /// </summary>
        public InteractiveIpAndPort GetNextIpPortForBC(int Pos = -1)
        {
            if (Pos < 0)
            {
                InteractiveListPosition++;
                if (InteractiveListPosition >= BCIpPortList.Count)
                {
                    InteractiveListPosition %= Math.Max(BCIpPortList.Count, 1);
                }
            }
            else
            {
                InteractiveListPosition = Pos;
            }

            ConnectedIpPortPosition = InteractiveListPosition;
            return BCIpPortList[InteractiveListPosition];
        }

        /// <summary>
        /// Steps the same way as GetNextIpPortForBC, over BCFensatixIpPortList.
        /// </summary>
        public InteractiveIpAndPort GetNextIpPortForBCFensatix(int Pos = -1)
        {
            if (Pos < 0)
            {
                InteractiveListPosition++;
                if (InteractiveListPosition >= BCFensatixIpPortList.Count)
                {
                    InteractiveListPosition %= Math.Max(BCFensatixIpPortList.Count, 1);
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

    /// <summary>
    /// A value type, so changing a returned endpoint leaves the stored entry unchanged.
    /// </summary>
    public struct InteractiveIpAndPort
    {
        public string Ip;
        public int PortNo;
    }
}
