using System;

namespace CoreFrameworkLibrary.Interfaces
{
    /// <summary>
    /// Maintains a list of jobs and is and interface layer between 
    /// jobs and the plugins interested in executing that job.
    /// </summary>
    public interface IJobsManager : EvtaTiaClass
    {
        /// <summary>
        /// Get Job from list by index. Can be used to iterate
        /// through the list of the jobs.
        /// 
        /// You should always iterate backwards as jobs are removed
        /// from list as the list job execution is completed.
        /// </summary>
        IJobManagerItem this[uint index] { get; }

        /// <summary>
        /// Add a job to the JobManagers execution queue. 
        /// Please note that, job manager makes a copy of the thread 
        /// passed and so the object that is passed cannot be made visible
        /// to rest of the world.
        /// </summary>
        /// <param name="Job"></param>
        /// <param name="Observer"></param>
        /// <returns></returns>
        IJobManagerItem AddJob(IJob Job, IJobManagerObserver Observer = null);

        /// <summary>
        /// Same as above except that it gives an option to the caller to
        /// request and "AutoJob". In this scenario, Job manager will be 
        /// only used to inform about job completion.  As job execution
        /// will not be carried out in seperate thread, there is a good
        /// chance that GUI could get hanged.
        /// </summary>
        /// <param name="Job"></param>
        /// <param name="IsAutoJob"></param>
        /// <param name="Observer"></param>
        /// <returns></returns>
        IJobManagerItem AddJob(IJob Job, bool IsAutoJob = false, IJobManagerObserver Observer = null);

        /// <summary>
        /// Find a job using its ID. Returns null if nothing was 
        /// found
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        IJobManagerItem FindJob(UInt64 Id);
    }
}
