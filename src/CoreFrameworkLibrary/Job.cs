/*
 * Base for a unit of work that runs on its own thread, which the job manager creates and starts.
 * The manager injects the thread, the pause event and the observer through the explicitly
 * implemented setter interface, which keeps them off the public surface. JobId and WaitOnJob then
 * read the injected thread, so both depend on SetJobThread having run first.
 */
namespace CoreFrameworkLibrary
{
    using System.Linq;
    using CoreFrameworkLibrary.Interfaces;
    using System.Threading;
    using System.Runtime.CompilerServices;

    public abstract class Job : CoreClass , IJob , IJobParamSetter
    {
        private Thread m_Owner = null;
        private IJobManagerObserver m_Observer = null;
        private ManualResetEvent m_Event = null;
        private tyBoolean m_Active;
        private int m_ErrorCode = 0;

        public abstract string Description
        {
            get;
        }

        public abstract void ExecuteJob(out int ErrorCode);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IJobParamSetter.SetJobThread(Thread JobThread)
        {
            m_Owner = JobThread;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IJobParamSetter.SetResetEvent(ManualResetEvent Event)
        {
            m_Event = Event;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IJobParamSetter.SetJobObserver(IJobManagerObserver Observer)
        {
            m_Observer = Observer;
        }   
        /// <summary>
        /// Active goes through these virtual accessors so a subclass can replace its storage; the
        /// Active property routes both get and set through them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual tyBoolean GetActive()
        {
            return m_Active;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void SetActive(tyBoolean value)
        {
            m_Active = value;
        }

        public ulong JobId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (ulong) m_Owner.ManagedThreadId; }
        }

        public bool Active
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetActive(); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetActive((tyBoolean)value); }
        }

        public int ErrorCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ErrorCode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ErrorCode = value;}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WaitOnJob(int Timeout = int.MaxValue)
        {
            // The default of int.MaxValue milliseconds is about 24.8 days, not an infinite wait.
            // With no thread the call returns false at once.
            return (m_Owner != null) ? m_Owner.Join(Timeout) : false;
        }

        public ManualResetEvent ResetEvent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Event; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void NotifyLoad()
        { 
            // Marks the job active and drops the thread and observer references. Afterwards JobId
            // throws and WaitOnJob returns false until new values are injected.
            base.NotifyLoad();
            Active = true;
            m_Owner = null;
            m_Observer = null;
        }
     
        [MethodImpl(MethodImplOptions.NoInlining)]
        ~Job()
        {
            m_Owner = null;
            m_Observer = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Job()
            : base(null, null)
        {
        }

    }
}
