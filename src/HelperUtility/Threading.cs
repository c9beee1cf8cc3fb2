/*
 * Runs queued Action delegates on a fixed set of worker threads started in the constructor.
 * EnqueueItem adds work under a shared lock. Workers wait on that lock until the queue is
 * non-empty, take items in FIFO order and run them. A null item is a stop marker: Shutdown queues
 * one per worker, can clear pending work first, then refuses new items and can wait for the
 * threads to end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Runtime.CompilerServices;

namespace HelperUtility
{
    class Threading
    {
        /// <summary>
        /// Guards WorkItems and is also the monitor that workers Wait on and EnqueueItem Pulses.
        /// </summary>
        private readonly object WorkQueueLock;
        private Thread[] WorkerThreads;
        private Queue<Action> WorkItems;
        /// <summary>
        /// Once true, EnqueueItem stops adding items, though it still pulses.
        /// </summary>
        private bool Shutdown_Called = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Threading(int workerCount)
        {
            WorkQueueLock = new object();
            WorkItems = new Queue<Action>();

            WorkerThreads = new Thread[workerCount];
            for (int i = 0; i < workerCount; i++)
            {
                Thread Thid = WorkerThreads[i] = new Thread(new ThreadStart(WorkerThreadStart));
                Thid.Start();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetQueueCount()
        {
            return this.WorkItems.Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Shutdown(bool waitForWorkers, bool KillForcefully)
        {
            // Dropping pending items puts the stop markers next in line; without this, workers
            // finish the queued work first.
            if(KillForcefully)
            {
                lock (this.WorkQueueLock)
                {
                    this.WorkItems.Clear();
                }
            }

            // Each worker exits after dequeuing one null, so one null per thread stops them all.
            foreach (Thread x in WorkerThreads)
            {
                this.EnqueueItem(null);
            }

            // Set only after the nulls are queued, because EnqueueItem discards anything once this
            // is true.
            Shutdown_Called = true;
           

            if (waitForWorkers)
            {
                foreach (Thread worker in WorkerThreads)
                {
                    worker.Join();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EnqueueItem(Action item)
        {
            lock (this.WorkQueueLock)
            {
                if (!Shutdown_Called)
                {
                    this.WorkItems.Enqueue(item);
                }
                // Each Pulse wakes one waiting worker, matching the one item just added.
                Monitor.Pulse(this.WorkQueueLock);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WorkerThreadStart()
        {
            while (true)
            {
                Action item;
                lock (this.WorkQueueLock)
                {
                    // Re-checks after every wake, since another worker may already have taken the
                    // item.
                    while (this.WorkItems.Count == 0)
                    {
                        Monitor.Wait(this.WorkQueueLock);
                    }
                    item = this.WorkItems.Dequeue();
                }

                if (item == null)
                {
                    return;
                }

                // The item runs outside the lock so other workers can dequeue meanwhile; a thrown
                // exception is logged and the thread keeps looping.
                try
                {
                    item();
                }
                catch (Exception ex)
                {
                    ex.Log();
                }
            }
        }        
    }
}
