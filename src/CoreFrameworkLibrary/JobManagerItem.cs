/*
 * Wraps one job in a dedicated thread and controls it. The constructor injects the observer, event
 * and thread into the job and starts the thread at once. The thread body notifies creation, runs
 * ExecuteJob, records the error code, clears Active and notifies completion. Pause and resume only
 * flip the shared ManualResetEvent, while kill and end set it and abort the thread.
 */
namespace CoreFrameworkLibrary
{
    using System;
    using CoreFrameworkLibrary.Interfaces;
    using System.Threading;
    using System.Runtime.CompilerServices;

    public sealed class JobManagerItem : CoreClass, IJobManagerItem
    {
        private ManualResetEvent m_Event = null;
        private IJob m_Job = null;
        private Thread m_Thread = null;
        private bool m_IsAutoJob = false;

        public IJob Job
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Job; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool KillJob()
        {
            // To kill a job we should actually abort it 
            if (m_Thread != null)
            {
                m_Event.Set(); // hacky. In some cases the job may be caught in a "WaitOne" event, in this case abort is not ideal. 
                m_Thread.Abort();
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartJob()
        {
            // Starts only a thread that is still Unstarted, since starting one twice throws
            // ThreadStateException. Auto jobs are never started here.
            if ((IsAutoJob == false) && (m_Thread != null) && ((m_Thread.ThreadState & ThreadState.Unstarted) != 0))
                m_Thread.Start(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndJob()
        {
            // Auto jobs are left running. For other jobs the event is set first, so a job blocked
            // on it is released before the abort.
            if ((IsAutoJob == false) && (m_Thread != null))
            {
                m_Event.Set();
                m_Thread.Abort();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PauseJob()
        {
            // Pause the thread
            if (m_Thread != null)
            {
                // Pausing and resuming only change the event state, so they affect the job only
                // where its code waits on ResetEvent.
                m_Event.Reset();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResumeJob()
        {
            // Resume the thread
            if (m_Thread != null)
            {
                m_Event.Set();
            }
        }

        public bool IsAutoJob
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_IsAutoJob; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_IsAutoJob = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public JobManagerItem(IJobsManager Owner, IJob Job, IJobManagerObserver Observer = null)
            : base(Owner, null)
        {
            // Created unsignalled, so a job waiting on ResetEvent blocks until ResumeJob, KillJob
            // or EndJob sets it.
            m_Event = new ManualResetEvent(false);

            if (Job == null)
                throw new NullReferenceException("Job Class may not be blank");

            // Get the Functionality of what we need to execute
            IJobParamSetter js = Job as IJobParamSetter;

            // A job that does not implement IJobParamSetter leaves js null, and this call throws
            // NullReferenceException.
            js.SetJobObserver(Observer);
            m_Thread = new Thread((param) =>
            {
                if (Observer != null)
                    Observer.NotifyJobCreation(Job);

                int rc = 0;
                try
                {
                    // Start the Execution of the Job
                    Job.ExecuteJob(out rc);
                    Job.ErrorCode = rc;

                    // Mark as Job as Completed
                    Job.Active = false;
                }
                catch (System.Exception ex)
                {
                    // rc starts at 0 and is passed by reference. The stored code is therefore 0
                    // unless ExecuteJob assigned rc before throwing.
                    Job.ErrorCode = rc;
                    Logger.WriteLog("Job execute exception : " + ex.Message, LogType.Exception);
                }
                finally
                {
                    Job.Active = false;
                }

                if (Observer != null)
                    Observer.NotifyJobCompletion(Job);
            });
            m_Job = Job;
            js.SetResetEvent(m_Event);
            // The thread must be injected before Start and before the manager reads JobId, which
            // comes from this thread.
            js.SetJobThread(m_Thread);

            // Start the JOB
            m_Thread.Start(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        ~JobManagerItem() 
        {
            m_Job = null;
        }
    }
}
