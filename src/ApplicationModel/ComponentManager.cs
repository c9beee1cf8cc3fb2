using System;
using System.Net;
using System.Data;
using ApplicationModel;
using CoreFrameworkLibrary;
using CoreFrameworkLibrary.Networking;

namespace ApplicationModel
{
    /// <summary>
    /// Tracks every component type in its own container and drives discovery over one multicast
    /// socket. The most recently constructed instance becomes the one returned by Instance.
    /// </summary>
    public class ComponentManager:CoreClass,IComponentManagerInternals
    {
        #region Private Members Declaration

        /// <summary>
        /// Static ComponentManager instance to represent singleton pattern
        /// </summary>
        private static ComponentManager mobjComponentManager;

        /// <summary>
        /// MultiCast socket instance for communication
        /// </summary>
        private MCastSocket mcmgSocket;

        /// <summary>
        /// Collection of component containers
        /// </summary>
        private ComponentContainerCollection mcptComponents;

        /// <summary>
        /// Current component Id
        /// </summary>
        private uint mintComponentId;

        /// <summary>
        /// Component Manager Properties Data
        /// </summary>
        private ComponentManagerProperties mobjComponentManagerProps;

        private bool blnIsStarted;
        clsComponentDiscoverySender mobjSender;
        clsComponentDiscoveryReceiver mobjReceiver;

        #endregion

        #region Property Declaration
        private ComponentIdentifier currentId;
        /// <summary>
        /// Get the Component Identifier
        /// </summary>
        public ComponentIdentifier CurrentId
        {
            get { return currentId; }
            private set { currentId = value; }
        }

        #endregion

        /// <summary>
        /// Constructor that takes current manager identifier and component id
        /// </summary>
        /// <param name="Id">Component Identifier</param>
        /// <param name="pius32ComponentId">Component id</param>
        public ComponentManager(ComponentIdentifier Id, uint pius32ComponentId)
            : base(null, null)
        {
            // Zero is rejected as this manager's own component id.
            if (pius32ComponentId == 0)
            {
                throw new ArgumentOutOfRangeException("Invalid component identifier");
            }
            CurrentId = Id;
            mintComponentId = pius32ComponentId;
            mcptComponents = new ComponentContainerCollection();
            // Every constructor call overwrites the static instance, so Instance always reflects
            // the last manager built.
            mobjComponentManager = this;
            Array objIds = Enum.GetValues(typeof(ComponentIdentifier));
            // A container is created up front for every identifier except Unknown, so lookups for
            // a real identifier never miss. Only Unknown, or a value outside the enum, falls
            // through to the null returns below.
            foreach (ComponentIdentifier Identifier in objIds)
            {
                if (Identifier == ComponentIdentifier.Unknown)
                {
                    continue;
                }
                ComponentContainer objComponentContainer = new ComponentContainer(Identifier);
                mcptComponents.Add(objComponentContainer.Identifier, objComponentContainer);
            }

            // Sender and receiver are created here but not started. Start or StartReceiver must
            // run first, because they create the socket these workers use through
            // CommunicationSocket.
            mobjSender = new clsComponentDiscoverySender(this);
            mobjReceiver = new clsComponentDiscoveryReceiver(this);
        }
        /// <summary>
        /// Removes the component from its container.
        /// </summary>
        /// <param name="Comp">The comp.</param>
        public void GetCompContainer(Component Comp)
        {
            // GetContainer returns null for an identifier with no container, such as Unknown. In
            // that case the next call throws NullReferenceException.
            ComponentContainer compContainer = mcptComponents.GetContainer(Comp.Identifier);
            compContainer.RemoveComponent(Comp.ComponentId);
        }

        /// <summary>
        /// Gets the singleton instance of ComponentManager
        /// </summary>
        public static ComponentManager Instance
        {
            get { return mobjComponentManager; }
        }

        /// <summary>
        /// Event delegate called when a component is discovered
        /// </summary>
        public ComponentNotification OnComponentDiscovery { get; set; }

        /// <summary>
        ///  Event delegate called when a component is failed
        /// </summary>
        public ComponentNotification OnComponentFailure { get; set; }

        /// <summary>
        /// Sets the component management properties.
        /// </summary>
        /// <param name="Properties">The component management properties.</param>
        public void SetProperties(ComponentManagerProperties Properties)
        {
            this.mobjComponentManagerProps = Properties;
        }

        /// <summary>
        /// Gets the Component Manager Properties.
        /// </summary>
        public ComponentManagerProperties Properties
        {
            get { return mobjComponentManagerProps; }
        }

        /// <summary>
        /// Starts the Component manager.
        /// </summary>
        public void Start()
        {
            // A second Start, or a Start after StartReceiver, throws until Stop clears the flag.
            if (blnIsStarted)
            {
                throw new NotSupportedException("Already Started...");
            }

            if (mobjComponentManagerProps == null)
                throw new ArgumentNullException("Component Manager Properties");

            // A new socket is created on every start and is not reused from a previous run.
            mcmgSocket = new MCastSocket(mobjComponentManagerProps.ServicePort);
            mcmgSocket.MakeActive();

            // The socket is activated and joined to the group before either worker starts, so
            // neither worker sees a socket that is not ready. An address that is not a valid IP
            // makes IPAddress.Parse throw FormatException here.
            mcmgSocket.JoinMulticast(IPAddress.Parse(mobjComponentManagerProps.MultiCastAddress));
            mobjSender.StartProcessing();
            mobjReceiver.StartProcessing();
            // The flag is set only after every step succeeds. If any step throws, it stays false
            // and Start may be called again.
            blnIsStarted = true;
        }

        /// <summary>
        /// Stops the Component Manager
        /// </summary>
        public void Stop()
        {
            // The flag is cleared before any teardown, so Start can be called again even if a
            // later step throws.
            blnIsStarted = false;
            if (mcmgSocket != null)
                mcmgSocket.MakeInActive();
            // Each worker stops itself only if it was started or its task is still running, even
            // before the task has begun. This lets Stop run safely after StartReceiver alone, or
            // when nothing was started.
            if (mobjReceiver != null)
                mobjReceiver.StopProcessing();

            if (mobjSender != null)
                mobjSender.StopProcessing();
        }

        /// <summary>
        /// Resets the processing flag.
        /// </summary>
        public void ResetProcessingFlag()
        {
            mobjReceiver.ResetProcessingFlag();
            mobjSender.ResetProcessingFlag();
        }

        /// <summary>
        /// Gets the next available ready component given its identifier.
        /// </summary>
        /// <param name="Identifier">Component Identifier</param>
        /// <returns>Component is available if any, else returns NULL</returns>
        public Component GetNextAvailableComponent(ComponentIdentifier Identifier)
        {
            ComponentContainer CompContainer;
            if (mcptComponents.TryGetValue(Identifier, out CompContainer))
            {
                return CompContainer.GetComponent();
            }
            return null;
        }
        /// <summary>
        /// Gets the next available ready component given its identifier and container collection index.
        /// </summary>
        /// <param name="Identifier">Component Identifier</param>
        /// <param name="CollectionIndex">Index of the collection</param>
        /// <returns>Component is available if any, else returns NULL</returns>
        public Component GetNextAvailableComponent(ComponentIdentifier Identifier, int CollectionIndex)
        {
            ComponentContainer CompContainer;
            // Only Reporting has the two id-prefix pools. Any other identifier returns null
            // instead of reaching the container.
            if (Identifier == ComponentIdentifier.Reporting && mcptComponents.TryGetValue(Identifier, out CompContainer))
            {
                return CompContainer.GetComponent(CollectionIndex);
            }
            return null;
        }

        /// <summary>
        /// Gets the list of components of the provided Identifier.
        /// </summary>
        /// <param name="Identifier">Component Identifier</param>
        /// <returns></returns>
        public Component[] GetAllComponents(ComponentIdentifier Identifier)
        {
            ComponentContainer CompContainer;
            if (mcptComponents.TryGetValue(Identifier, out CompContainer))
            {
                // The returned array is a snapshot in ascending id order. It is empty when the
                // container is empty and null when the identifier has no container.
                Component[] temp = new Component[CompContainer.ComponentCount];
                for (int count = 0; count < CompContainer.ComponentCount; count++)
                {
                    temp[count] = CompContainer[count];
                }
                return temp;
            }
            return null;
        }

        /// <summary>
        /// Gets the Component
        /// </summary>
        /// <param name="Identifier">Component identifier</param>
        /// <param name="ComponentId">Component id</param>
        /// <returns>Component if any or else returns NULL</returns>
        public Component GetComponent(ComponentIdentifier Identifier, uint ComponentId)
        {
            ComponentContainer CompContainer;
            if (mcptComponents.TryGetValue(Identifier, out CompContainer))
            {
                return CompContainer.GetComponent(ComponentId);
            }
            return null;
        }

        /// <summary>
        /// Internal Use only
        /// </summary>
        ComponentContainerCollection IComponentManagerInternals.Containers
        {
            get { return this.mcptComponents; }
        }

        /// <summary>
        /// Internal use only
        /// </summary>
        public uint ComponentId
        {
            get
            {
                return mintComponentId;
            }
        }

        /// <summary>
        /// Internal Use only
        /// </summary>
        MCastSocket IComponentManagerInternals.CommunicationSocket
        {
            get { return this.mcmgSocket; }
        }

        /// <summary>
        /// Get Dispatcher Data Table
        /// </summary>
        /// <returns></returns>
        public DataTable GetConnectedDispatcherfromReceiver()
        {
            DataTable DispatcherStatisticsTable = mobjReceiver.DispatcherStatisticsInfo;
            return DispatcherStatisticsTable;
        }

        public IComponentStatisticsSupplier StatisticsSupplier { get; set; }

        public StatisticsNotification OnStatisticsReceive { get; set; }
        /// <summary>
        /// Starts the Receiver.
        /// </summary>
        public void StartReceiver()
        {
            // This is the same guard as Start. Calling it marks the manager as started, so a later
            // Start throws until Stop runs.
            if (blnIsStarted)
            {
                throw new NotSupportedException("Already Started...");
            }

            if (mobjComponentManagerProps == null)
                throw new ArgumentNullException("Component Manager Properties");

            mcmgSocket = new MCastSocket(mobjComponentManagerProps.ServicePort);
            mcmgSocket.MakeActive();

            mcmgSocket.JoinMulticast(IPAddress.Parse(mobjComponentManagerProps.MultiCastAddress));
            // Only the receiver is started here. The sender is started separately through
            // StartOnlySender.
            mobjReceiver.StartProcessing();
            blnIsStarted = true;
        }

        /// <summary>
        /// Starts the Sender.
        /// </summary>
        public void StartOnlySender()
        {
            // There is no started-flag check or socket check here. This relies on StartReceiver or
            // Start having created the socket already.
            mobjSender.StartProcessing();
        }

        /// <summary>
        /// Resets the token for the Receiver.
        /// </summary>
        public void RegenerateCancellationTokenReceiver()
        {
            mobjReceiver.RegenerateCancellationToken();
        }

        /// <summary>
        /// Resets the token for the Sender.
        /// </summary>
        public void RegenerateCancellationTokenSender()
        {
            mobjSender.RegenerateCancellationToken();
        }
    }
}
