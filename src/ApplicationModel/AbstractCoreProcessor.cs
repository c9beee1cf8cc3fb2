/*
 * Runs a subclass's DoProcess work once on a background task and reports the outcome through
 * OnComplete or OnError. StartProcessing launches the task, and the task's callback sets the
 * started flag. StopProcessing and RequestCancelProcessing both signal the shared cancellation
 * token source, and StopProcessing also blocks until the task ends. The flag is not cleared when
 * the task finishes, so a restart needs ResetProcessingFlag, and after any cancel
 * RegenerateCancellationToken, before StartProcessing runs the work again.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Threading;



namespace ApplicationModel
{
    public abstract class AbstractCoreProcessor : CoreFrameworkLibrary.CoreClass
    {
        #region EventHandlers
        public EventHandler OnError { get; set; }
        public EventHandler OnComplete { get; set; }
        #endregion

        #region Members

        private CancellationTokenSource m_CancellationTokenSource;
        private CancellationToken m_CancellationToken;
        private bool m_IsStarted;
        private Task m_ProcessingTask;

        #endregion

        #region Properties

        protected Task ProcessingTask
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ProcessingTask; }
        }

        #endregion


        #region Base Overridden Routines

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AbstractCoreProcessor()
            : base()
        {
            m_CancellationTokenSource = new CancellationTokenSource();
            m_CancellationToken = m_CancellationTokenSource.Token;
            m_IsStarted = false;
        }

        #endregion

        #region Virtual Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartProcessing()
        {
            // The flag is only set once the callback starts running and stays true after it ends,
            // so this guard blocks restarts until the flag is cleared.
            if (!m_IsStarted)
                m_ProcessingTask = Task.Factory.StartNew(ProcessingTaskCallback);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StopProcessing()
        {
            if (m_IsStarted || (m_ProcessingTask != null && !m_ProcessingTask.IsCompleted))
            {
                // Cancellation is only a request: DoProcess must watch the token, and the wait
                // below blocks until it returns.
                m_CancellationTokenSource.Cancel();
                try
                {
                    m_ProcessingTask.Wait();
                }
                catch (AggregateException ex)
                {
                    // Exceptions surfaced by the wait are caught here and not rethrown, so
                    // StopProcessing does not throw for them.
                    foreach (var e in ex.Flatten().InnerExceptions)
                    {
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetProcessingFlag()
        {
            m_IsStarted = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RegenerateCancellationToken()
        {
            // The source is replaced because a cancelled CancellationTokenSource cannot be reset,
            // and the flag is cleared so StartProcessing will run again.
            m_CancellationTokenSource = new CancellationTokenSource();
            m_CancellationToken = m_CancellationTokenSource.Token;
            m_IsStarted = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RequestCancelProcessing()
        {
            if (m_IsStarted || (m_ProcessingTask != null && !m_ProcessingTask.IsCompleted))
                m_CancellationTokenSource.Cancel();
        }

        #endregion


        public bool IsStarted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_IsStarted; }
        }


        #region Private Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessingTaskCallback()
        {
            m_IsStarted = true;
            try
            {
                DoProcess(m_CancellationToken);
                // An exception thrown by an OnComplete handler is caught below as well, so it is
                // logged and followed by OnError.
                if (OnComplete != null)
                    OnComplete(this, null);
            }
            catch (Exception ex)
            {
                StringBuilder StrBuilder = new StringBuilder();
                StrBuilder.Append("Thread Id " + Thread.CurrentThread.ManagedThreadId + System.Environment.NewLine);
                StrBuilder.Append("Managed Thread Id " + ProcessingTask.Id + System.Environment.NewLine);
                StrBuilder.Append("Exception Message " + ex.Message + System.Environment.NewLine);
                StrBuilder.Append("Exception StackTrace " + ex.StackTrace + System.Environment.NewLine);

                Logger.WriteLog(StrBuilder.ToString(), CoreFrameworkLibrary.Interfaces.LogType.Exception);
                if (OnError != null)
                    OnError(this, null);
            }
        }


        #endregion

        #region Abstract Methods

        /// <summary>
        /// Work done on the background task; it receives the shared token and should return when
        /// cancellation is requested.
        /// </summary>
        protected abstract void DoProcess(CancellationToken piclCancellationToken);

        #endregion

    }
}
