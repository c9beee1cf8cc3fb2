/*
 * Holds two FIFO queues of outgoing order messages, one for new orders and one for modify and
 * cancel, with a BackgroundWorker for each that sends queued messages through
 * InteractiveController.SendRequest. InitializeExecution must run before anything is enqueued,
 * since it creates the queues and workers. Producers such as SpreadOrderExecution only enqueue,
 * and sending happens when a worker's DoWork handler drains its own queue, independently of the
 * other queue.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Threading;

namespace OrionLiteApi.OrderManagement
{
    /// <summary>
    /// Queue based order routing support - Enque new order and Modify / Cancel requests 
    /// </summary>
    internal class ThreadExecution
    {
        #region Private Variables
        internal BackgroundWorker bgNewOrder;
        internal BackgroundWorker bgModifyCancel;
        #endregion

        #region Public Properties 
        /// <summary>
        /// Shared instance, created on first access; Lazy with a factory and default mode is
        /// thread-safe. The public constructor still allows separate instances with their own
        /// queues.
        /// </summary>
        public static ThreadExecution Instance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return instance.Value;
            }
        }
        #endregion 

        #region Internal Properties
        /// <summary>
        /// Null until InitializeExecution runs; ConcurrentQueue lets callers enqueue while a worker
        /// dequeues.
        /// </summary>
        internal ConcurrentQueue<object> NewOrderQueue;
        internal ConcurrentQueue<object> ModifyCancelOrderQueue;
        #endregion 

        #region Static Constructor
        static readonly Lazy<ThreadExecution> instance = new Lazy<ThreadExecution>(() => new ThreadExecution());
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ThreadExecution()
        {
        }
        #endregion 

        #region Internal Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void InitializeExecution()
        {
            // Calling this again replaces both queues and workers, and anything still queued in
            // the old ones is dropped.
            this.NewOrderQueue = new ConcurrentQueue<object>();
            this.ModifyCancelOrderQueue = new ConcurrentQueue<object>();

            this.bgNewOrder = new BackgroundWorker();
            this.bgModifyCancel = new BackgroundWorker();

            this.bgNewOrder.WorkerReportsProgress = true;
            this.bgNewOrder.WorkerSupportsCancellation = true;
            this.bgModifyCancel.WorkerReportsProgress = true;
            this.bgModifyCancel.WorkerSupportsCancellation = true;

            // Cancellation is checked only between messages, so a send in progress finishes first.
            this.bgNewOrder.DoWork += new DoWorkEventHandler(this.bg_NewOrder_DoWork);
            this.bgModifyCancel.DoWork += new DoWorkEventHandler(this.bg_ModifyCancel_DoWork);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void EnqueNewOrder(object TOMsg)
        {
            this.NewOrderQueue.Enqueue(TOMsg);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void EnqueModifyCancelOrder(object TOMsg)
        {
            this.ModifyCancelOrderQueue.Enqueue(TOMsg);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void bg_NewOrder_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                object NewOrderObject;

                // The loop stops when the queue is empty, when a cancel is pending, or when a null
                // item is dequeued, which is discarded. Items enqueued after the queue empties
                // wait for the worker's next run.
                while (this.NewOrderQueue.Count > 0 && !this.bgNewOrder.CancellationPending && this.NewOrderQueue.TryDequeue(out NewOrderObject) && NewOrderObject != null)
                {
                    InteractiveController.Instance.SendRequest(NewOrderObject);
                    // Thread.Sleep takes milliseconds, so SleepBetweenOrders spaces consecutive
                    // sends; a value of 0 only yields the thread.
                    Thread.Sleep(InteractiveController.Instance.LoggedInUserInformation.SleepBetweenOrders);
                }
            }
            catch (Exception exp)
            {
                // A failing send ends this run; messages still queued remain for a later run.
                CoreFrameworkLibrary.CoreFramework.DefaultLogger.Logger.WriteLog(this.ToString() + "bg_NewOrder_DoWork " + exp.ToString(), CoreFrameworkLibrary.Interfaces.LogType.Exception);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void bg_ModifyCancel_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                object Modify_CancelObject;

                // Same draining rules as the new-order worker, applied to the modify/cancel queue.
                while (this.ModifyCancelOrderQueue.Count > 0 && !this.bgModifyCancel.CancellationPending && this.ModifyCancelOrderQueue.TryDequeue(out Modify_CancelObject) && Modify_CancelObject != null)
                {
                    InteractiveController.Instance.SendRequest(Modify_CancelObject);
                    Thread.Sleep(InteractiveController.Instance.LoggedInUserInformation.SleepBetweenOrders);
                }
            }
            catch (Exception exp)
            {
                CoreFrameworkLibrary.CoreFramework.DefaultLogger.Logger.WriteLog(this.ToString() + "bg_ModifyCancel_DoWork " + exp.ToString(), CoreFrameworkLibrary.Interfaces.LogType.Exception);
            }
        }
        #endregion
    }
}
