/*
 * Picks broadcast network endpoints for one of three connection types from the login
 * configuration, then starts the receive handler that feeds broadcast data into the shared request
 * collection. The controller is a lazily created singleton, so the configuration is read once, on
 * the first access to Instance. The constructor sets its own multicast and TCP endpoints and
 * pushes the strat server address and ports into the converter held by the request collection. The
 * handler is bound by reference to the collection's DataReceived storage, which Dispose later
 * clears before disposing the converter.
 */
using System.Net;
using StringTable;


namespace OrionLiteApi
{


    /// <summary>
    /// Has only a private constructor, so every caller goes through Instance and shares one set of
    /// endpoints.
    /// </summary>
    internal class BroadCastController
    {
        private BroadCast.DataReceiveHandler dataReceiveHandler;
        private static  BroadCastController instance;
        private OrionLiteApi.BroadCast.DataReceiveHandler DataReceiveHandlerDatastream { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return dataReceiveHandler; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { dataReceiveHandler = value; } }
        /// <summary>
        /// The first read runs the constructor, which reads the configuration and starts the
        /// receive handler. Later reads return that same object, so changed settings are not picked
        /// up.
        /// </summary>
        internal static  BroadCastController Instance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (instance == null)
                {
                    instance = new BroadCastController();
                }
                return instance;
            }
        }


            
        /// <summary>
        /// Holds the configured connection-type character. Only 'D', 'V' and 'I' select endpoints;
        /// any other value leaves the IP fields null and the ports 0.
        /// </summary>
        public readonly char IsWANUser;
        public readonly IPAddress BroadCastMCIP;
        public readonly int BroadCastMCPort;
        public readonly IPAddress BroadCastTCPIP;
        public readonly int BroadCastTCPPort;
        public readonly IPAddress AWACSMsgIP;
        public readonly int AWACSMsgPort;
        public readonly int BCUdpPort;
        public readonly int BCUdpTCPPort;
        public readonly string BCUdpTCPIpAddress;

        /// <summary>
        /// Forwards to the RequestCollection singleton, so the converter settings written here are
        /// seen by all of its users.
        /// </summary>
        internal static OrionLiteApi.BroadCast.RequestCollection RequestCollection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return OrionLiteApi.BroadCast.RequestCollection.Instance;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private BroadCastController()
        {
                 // Read once, before the switch. It decides whether each branch uses the
                 // TGS-specific strat address or the normal one.
                 bool TGSValid = InteractiveController.Instance.LoggedInUserInformation.IsTGSValid;
                IsWANUser = InteractiveController.Instance.ConfigLoginFormSetings.ConnectionType;
                // Each case reads its own suffixed group of settings (_D, none, _I). For example,
                // 'I' uses MultiCastGroup_I and BroadCastPort_I. An unmatched value skips every
                // assignment, and the handler is still started below.
                switch (IsWANUser)
                 {
                     case 'D':
                        BroadCastMCIP = CommonUtils.GetIPAddress(InteractiveController.Instance.ConfigLoginFormSetings.MultiCastGroup_D);
                        BroadCastMCPort = InteractiveController.Instance.ConfigLoginFormSetings.MultiCastPort_D;
                        BroadCastTCPIP = CommonUtils.GetIPAddress(InteractiveController.Instance.ConfigLoginFormSetings.BroadCastIP_D);
                        BroadCastTCPPort = InteractiveController.Instance.ConfigLoginFormSetings.BroadCastPort_D;
                        // The TGS flag changes only the strat server IP. The two strat ports come
                        // from the same settings either way.
                        if (TGSValid)
                        {
                            RequestCollection.BroadCastConverterInstance.StratServerIP = CommonUtils.GetIPAddress(InteractiveController.Instance.ConfigLoginFormSetings.AwacsStratIP_D_ForTGS).ToString();
                        }
                        else
                        {
                            RequestCollection.BroadCastConverterInstance.StratServerIP = CommonUtils.GetIPAddress(InteractiveController.Instance.ConfigLoginFormSetings.AwacsStratIP_D).ToString();
                        }

                        RequestCollection.BroadCastConverterInstance.StratServerPort1 = InteractiveController.Instance.ConfigLoginFormSetings.AwacsPort_D;
                        RequestCollection.BroadCastConverterInstance.StratServerPort2 = InteractiveController.Instance.ConfigLoginFormSetings.StratPort_D;
                        break;
                     case 'V':
                        BroadCastMCIP = CommonUtils.GetIPAddress(InteractiveController.Instance.ConfigLoginFormSetings.MultiCastGroup);
                        BroadCastMCPort = InteractiveController.Instance.ConfigLoginFormSetings.MultiCastPort;
                        BroadCastTCPIP = CommonUtils.GetIPAddress(InteractiveController.Instance.ConfigLoginFormSetings.BroadCastIP);
                        BroadCastTCPPort = InteractiveController.Instance.ConfigLoginFormSetings.BroadCastPort;
                        if (TGSValid)
                        {
                            RequestCollection.BroadCastConverterInstance.StratServerIP = CommonUtils.GetIPAddress(InteractiveController.Instance.ConfigLoginFormSetings.AwacsStratIP_ForTGS).ToString();
                        }
                        else
                        {
                            RequestCollection.BroadCastConverterInstance.StratServerIP = CommonUtils.GetIPAddress(InteractiveController.Instance.ConfigLoginFormSetings.AwacsStratIP).ToString();
                        }
                        RequestCollection.BroadCastConverterInstance.StratServerPort1 = InteractiveController.Instance.ConfigLoginFormSetings.AwacsPort;
                        RequestCollection.BroadCastConverterInstance.StratServerPort2 = InteractiveController.Instance.ConfigLoginFormSetings.StratPort;
                        break;
                     // Unlike the other two cases, this branch resolves the address first and
                     // assigns it only when it is non-null. A missing address therefore leaves
                     // StratServerIP at whatever the converter already held.
                     case 'I':
                        BroadCastMCIP = CommonUtils.GetIPAddress(InteractiveController.Instance.ConfigLoginFormSetings.MultiCastGroup_I);
                        BroadCastMCPort = InteractiveController.Instance.ConfigLoginFormSetings.MultiCastPort_I;
                        BroadCastTCPIP = CommonUtils.GetIPAddress(InteractiveController.Instance.ConfigLoginFormSetings.BroadCastIP_I);
                        BroadCastTCPPort = InteractiveController.Instance.ConfigLoginFormSetings.BroadCastPort_I;
                        if (TGSValid)
                        {
                            if (CommonUtils.GetIPAddress(InteractiveController.Instance.ConfigLoginFormSetings.AwacsStratIP_I_ForTGS) != null)
                            {
                                RequestCollection.BroadCastConverterInstance.StratServerIP = CommonUtils.GetIPAddress(InteractiveController.Instance.ConfigLoginFormSetings.AwacsStratIP_I_ForTGS).ToString();
                            }
                        }
                        else if (CommonUtils.GetIPAddress(InteractiveController.Instance.ConfigLoginFormSetings.AwacsStratIP_I) != null)
                        {
                            RequestCollection.BroadCastConverterInstance.StratServerIP = CommonUtils.GetIPAddress(InteractiveController.Instance.ConfigLoginFormSetings.AwacsStratIP_I).ToString();
                        }
                        // The ports are assigned even when no address was set above.
                        RequestCollection.BroadCastConverterInstance.StratServerPort1 = InteractiveController.Instance.ConfigLoginFormSetings.AwacsPort_I;
                        RequestCollection.BroadCastConverterInstance.StratServerPort2 = InteractiveController.Instance.ConfigLoginFormSetings.StratPort_I;
                        break;
                }


            // Passing DataReceived by ref hands the handler the collection's storage location
            // rather than a copy of its current value. This is why clearing it in Dispose affects
            // the handler's target.
            DataReceiveHandlerDatastream = new BroadCast.DataReceiveHandler(ref RequestCollection.DataReceived);
            // Guarded by IsStarted so that a handler which is already running is not started a
            // second time.
            if (!DataReceiveHandlerDatastream.IsStarted) DataReceiveHandlerDatastream.StartProcessing();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {

            // The null check makes Dispose act once. A second call finds DataReceived already null
            // and does not dispose the converter again.
            if (RequestCollection.DataReceived != null)
            {
                // Cleared before the converter is disposed. The singleton itself is not reset, so
                // a later access to Instance returns this same controller, and its constructor
                // does not run again.
                RequestCollection.DataReceived = null;
                RequestCollection.BroadCastConverterInstance.Dispose();
            }
        }
    }
}
