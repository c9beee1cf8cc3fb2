/*
 * Tracks one owner's jobs in a dictionary keyed by JobId, the managed thread id of each job's
 * thread. Adding a job builds a JobManagerItem, which starts its thread immediately, and only then
 * records it.
 */
namespace CoreFrameworkLibrary
{
    using System.Collections.Generic;
    using System.Linq;
    using CoreFrameworkLibrary.Interfaces;
    using System.Runtime.CompilerServices;

    public class JobsManager : CoreClass , IJobsManager
    {
        private Dictionary<ulong, IJobManagerItem> m_List = null;

        /// <summary>
        /// Copies the values into a new array on each access; an index past the count throws
        /// IndexOutOfRangeException.
        /// </summary>
        public IJobManagerItem this[uint index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_List.Values.ToArray<IJobManagerItem>()[index]; }
        }

        /// <summary>
        /// Add Job
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IJobManagerItem AddJob(IJob Job, IJobManagerObserver Observer = null)
        {
            IJobManagerItem item = new JobManagerItem(this, Job, Observer);
            // A duplicate thread id makes Add throw ArgumentException while the job's thread is
            // already running.
            m_List.Add(item.Job.JobId, item);
            return item;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IJobManagerItem AddJob(IJob Job, bool IsAutoJob = false, IJobManagerObserver Observer = null)
        {
            JobManagerItem item = new JobManagerItem(this, Job, Observer);
            // The thread has already started by now, so this flag only affects later StartJob and
            // EndJob calls.
            item.IsAutoJob = IsAutoJob;
            m_List.Add(item.Job.JobId, item);
            return item;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IJobManagerItem FindJob(ulong Id)
        {
            // An unknown id throws KeyNotFoundException rather than returning null.
            return m_List[Id];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public JobsManager(EvtaTiaClass Owner)
            : base(Owner, null)
        {
            m_List = new Dictionary<ulong, IJobManagerItem>();
        }

    }
}
