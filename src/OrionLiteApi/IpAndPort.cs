    /*
     * Keeps lists of IP/port endpoints and a rotating position used to pick the next endpoint to
     * connect to. SetIpAndPort parses an "ip,port|ip,port" string into a new list that the caller
     * has to store, and can also mirror it into the HelperUtility broadcast list. GetNextIpPort
     * and GetNextIpPortForBC both move the same InteractiveListPosition, so calling one shifts
     * where the other continues. The lists have to be filled before either getter is called,
     * because both index without checking.
     */
    using System;
    using System.Collections.Generic;
    using System.Linq;

    namespace OrionLiteApi
    {
        public class IpAndPort
        {
            private int _ConnectedIpPortPosition = -1;
            private static IpAndPort _instance;
            private int _InteractiveListPosition;
            private int _InteractiveconnectionAttempNo;
            private int _IpPortListCount;
            private List<InteractiveIpAndPort> _IpPortList;
            private List<InteractiveIpAndPort> _BCIpPortList;
            /// <summary>
            /// Unlike the other two lists, the constructor leaves this one null until it is
            /// assigned.
            /// </summary>
            private List<InteractiveIpAndPort> _BCFensatixIpPortList;

            internal static IpAndPort Instance
            {
                get
                {
                    if (_instance == null)
                    {
                        _instance = new IpAndPort();
                    }
                    return _instance;
                }
            }

            /// <summary>
            /// Because the constructor is public, other code can create instances besides the
            /// shared Instance, each with its own lists and position.
            /// </summary>
            public IpAndPort()
            {
                _ConnectedIpPortPosition = -1;
                IpPortList = new List<InteractiveIpAndPort>();
                BCIpPortList = new List<InteractiveIpAndPort>();
            }

            public int InteractiveListPosition
            {
                get { return _InteractiveListPosition; }
                set { _InteractiveListPosition = value; }
            }

            public int InteractiveconnectionAttempNo
            {
                get { return _InteractiveconnectionAttempNo; }
                set { _InteractiveconnectionAttempNo = value; }
            }

            /// <summary>
            /// Kept separately from IpPortList.Count; GetNextIpPort wraps on this value, so it has
            /// to equal the list's length for its indexes to stay in range.
            /// </summary>
            public int IpPortListCount
            {
                get { return _IpPortListCount; }
                set { _IpPortListCount = value; }
            }

            public List<InteractiveIpAndPort> IpPortList
            {
                get { return _IpPortList; }
                set { _IpPortList = value; }
            }

            public List<InteractiveIpAndPort> BCIpPortList
            {
                get { return _BCIpPortList; }
                set { _BCIpPortList = value; }
            }

            public List<InteractiveIpAndPort> BCFensatixIpPortList
            {
                get { return _BCFensatixIpPortList; }
                set { _BCFensatixIpPortList = value; }
            }

            public int ConnectedIpPortPosition { get; set; }

            /// <summary>
            /// The incoming list is replaced at once, so the argument is neither read nor changed,
            /// and only the return value holds the result. "A,9000|B,9001" yields two entries. An
            /// empty string gives one empty part, and the port lookup then throws
            /// IndexOutOfRangeException.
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
                    HelperUtility.IpAndPort.Instance.BCIpPortList.Clear();
                }
                for (int i = 0; i < strIpPort.Length; i++)
                {
                    InteractiveIpAndPort objIpAndPort = new InteractiveIpAndPort();
                    objIpAndPort.Ip = strIpPort[i].Split(',')[0].ToString();
                    // Convert.ToInt32 throws FormatException on a non-numeric port, and any fields
                    // after the second comma are ignored.
                    objIpAndPort.PortNo = Convert.ToInt32(strIpPort[i].Split(',')[1].ToString());
                    list.Add(objIpAndPort);
                    if (isBroadcastSetting)
                    {
                        // Each copy is a separate HelperUtility object, added to that class's
                        // shared list and not to this object's BCIpPortList.
                        HelperUtility.InteractiveIpAndPort broadcastObjIpAndPort = new HelperUtility.InteractiveIpAndPort();
                        broadcastObjIpAndPort.Ip = objIpAndPort.Ip;
                        broadcastObjIpAndPort.PortNo = objIpAndPort.PortNo;
                        HelperUtility.IpAndPort.Instance.BCIpPortList.Add(broadcastObjIpAndPort);
                    }
                }
                return list;
            }

            /// <summary>
            /// A negative Pos advances one step and wraps by subtracting the count once: with a
            /// count of 3, position 2 becomes 3 and then 0. A non-negative Pos is used as given,
            /// with no range check.
            /// </summary>
            public InteractiveIpAndPort GetNextIpPort(int Pos = -1)
            {
                if (Pos < 0)
                {
                    InteractiveListPosition++;
                    if (InteractiveListPosition >= IpPortListCount)
                    {
                        InteractiveListPosition -= IpPortListCount;
                    }
                }
                else
                {
                    InteractiveListPosition = Pos;
                }

                return IpPortList[InteractiveListPosition];
            }

            /// <summary>
            /// Steps the same way but wraps with a modulo over BCIpPortList.Count, then records the
            /// result in ConnectedIpPortPosition. Math.Max avoids a divide by zero on an empty list
            /// and leaves the position at 0, after which the indexer throws
            /// ArgumentOutOfRangeException.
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
        }
    
}
