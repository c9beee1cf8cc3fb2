/*
 * Per-type singleton shell that owns a ComponentManager for discovering remote components and a
 * JobsManager, and exposes lookups and start and stop controls over them. The constructor
 * registers the instance and wires the discovery, failure and statistics callbacks to virtual
 * hooks that subclasses override. SetProperties must run before any Activate method, which
 * otherwise throws; it copies the TCP and multicast settings into the manager. LoadApplication and
 * UnLoadApplication delegate to the abstract Load and UnLoad, and UnLoadApplication always stops
 * discovery afterwards.
 */
using System;
using System.Runtime.CompilerServices;
using CoreFrameworkLibrary;
using System.Data;
using System.Data.SqlClient;


namespace ApplicationModel
{
    public abstract class ApplicationShellModel<T>:CoreFrameworkLibrary.CoreClass
    {
        #region Members

        private ComponentManager m_ComponentManager;
        private CoreFrameworkLibrary.JobsManager m_JobsManager;
        private clsApplicationProperties m_Properties;
        /// <summary>
        /// Static in a generic class, so there is one slot per closed type T rather than one shared
        /// by all subclasses.
        /// </summary>
        private static T m_Instance;
        #endregion

        #region Properties

        public clsApplicationProperties Properties
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Properties; }
        }

        public CoreFrameworkLibrary.JobsManager JobsManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_JobsManager; }
        }

        public static T Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Instance; }
        }

        #endregion

        #region C'tor & D'tor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ApplicationShellModel(ComponentIdentifier Component, uint pius32ComponentId)
            : base()
        {
            // A second construction for the same T throws, leaving the first instance in place.
            if (m_Instance != null)
                throw new NotSupportedException("Trying in create instance of Singleton object Again");

            // The double cast compiles for any T; if this object is not a T it throws
            // InvalidCastException at runtime.
            m_Instance = (T)(object)this;

            m_ComponentManager = new ComponentManager(Component, pius32ComponentId);
            // These hooks are virtual, so a subclass's overrides are the ones invoked for these
            // manager events.
            m_ComponentManager.OnComponentDiscovery = OnComponentConnect;
            m_ComponentManager.OnComponentFailure = OnComponentFail;
            m_ComponentManager.OnStatisticsReceive = OnStatisticsReceive;

            m_JobsManager = new CoreFrameworkLibrary.JobsManager(this);
            
        }

        #endregion

        #region Public Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnStatisticsReceive(clsComponentMessage CompMsg)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnComponentConnect(ComponentManager Manager, Component Comp)
        {
           
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnComponentFail(ComponentManager Manager, Component Comp)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Component GetComponent(ComponentIdentifier Identifier)
        {
            Component component = m_ComponentManager.GetNextAvailableComponent(Identifier);
            return component;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Component GetComponent(ComponentIdentifier Identifier, int CollectionIndex, bool isReportServer)
        {
            // Report server lookups pass the index to the manager's availability search. Otherwise
            // the index is treated as a component id, and a negative value wraps when cast, for
            // example -1 becomes 4294967295.
            if (isReportServer)
            {
                Component component = m_ComponentManager.GetNextAvailableComponent(Identifier, CollectionIndex);
                return component;
            }
            else
            {
                Component component = GetComponent(Identifier, (uint)CollectionIndex);
                return component;
            }
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public Component GetComponent(ComponentIdentifier Identifier, uint  Id)
        {
            Component component = m_ComponentManager.GetComponent(Identifier, Id);
            return component;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Component[] GetComponents(ComponentIdentifier Identifier)
        {
            Component[] component = m_ComponentManager.GetAllComponents(Identifier);
            return component;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ActivateApplicationDiscovery()
        {
            // SetProperties must have been called first; the check only tests that a properties
            // object was stored.
            if(m_Properties==null)
                throw new ArgumentNullException("m_Properties", "Invoke SetProperty Method");
            m_ComponentManager.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeActivateApplicationDiscovery()
        {
            m_ComponentManager.Stop();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetProcessingFlag()
        {
            m_ComponentManager.ResetProcessingFlag();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadApplication()
        {
            this.Load();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnLoadApplication()
        {
            try
            {
                this.UnLoad();
            }
            finally
            {
                // Runs in finally so discovery stops even when UnLoad throws; that exception still
                // propagates afterwards.
                this.DeActivateApplicationDiscovery();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetProperties(clsApplicationProperties p_Properties)
        {
            // A null argument is stored before the next line throws NullReferenceException, so the
            // Activate methods keep rejecting calls.
            m_Properties = p_Properties;
            ComponentManagerProperties Prop = new ComponentManagerProperties();
            Prop.ApplicationPort = p_Properties.ServerPortForTCP;
            Prop.ApplicationIP = p_Properties.ServerIPForTCP;
            Prop.MultiCastAddress = p_Properties.MultiCastAddress;
            Prop.ServicePort = p_Properties.MultiCastPort;
            // The discovery interval is fixed here and cannot be set through
            // clsApplicationProperties.
            Prop.MilliSecondsToSendDiscovery = 1000;
            m_ComponentManager.SetProperties(Prop);
            
        }

        #endregion

        #region Abstract Methods

        /// <summary>
        /// Called by LoadApplication; UnLoad is called by UnLoadApplication before discovery is
        /// stopped.
        /// </summary>
        protected abstract void Load();
        protected abstract void UnLoad();

        #endregion

        #region API For Dispatcher

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Data.DataTable GetConnectedDispatcher()
        {
            // Returns whatever table the manager builds from its receiver; no copy is made here.
            System.Data.DataTable Tbl = this.m_ComponentManager.GetConnectedDispatcherfromReceiver();
            return Tbl;
        }

        #endregion

        #region API For Report Server

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ActivateReceiverApplicationDiscovery()
        {
            // Same precondition as ActivateApplicationDiscovery, but starts only the manager's
            // receiver side.
            if (m_Properties == null)
                throw new ArgumentNullException("m_Properties", "Invoke SetProperty Method");
            m_ComponentManager.StartReceiver();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ActivateSenderOnlyApplicationDiscovery()
        {
            // Starts only the sender side, with the same properties precondition.
            if (m_Properties == null)
                throw new ArgumentNullException("m_Properties", "Invoke SetProperty Method");
            m_ComponentManager.StartOnlySender();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RegenerateCancellationTokenReceiver()
        {
            m_ComponentManager.RegenerateCancellationTokenReceiver();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RegenerateCancellationTokenSender()
        {
            m_ComponentManager.RegenerateCancellationTokenSender();
        }

        #endregion

    }
}
