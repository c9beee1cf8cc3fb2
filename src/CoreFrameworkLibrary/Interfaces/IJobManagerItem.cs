namespace CoreFrameworkLibrary.Interfaces
{
    /// <summary>
    /// List item that is accessible from manager. wraps the actual job with a 
    /// thread. Also, provides a way to observe state of the of the job.
    /// </summary>
    public interface IJobManagerItem : EvtaTiaClass
    {
        /// <summary>
        /// Wrapped job.
        /// </summary>
        IJob Job { get; }

        /// <summary>
        /// Kills the job even while it is still executing. Normally,
        /// this command shuts down the job right away, but it could 
        /// take a while before the job closes.
        /// </summary>
        /// <returns></returns>
        bool KillJob();

        /// <summary>
        /// starts executing the job
        /// </summary>
        void StartJob();

        /// <summary>
        /// Stops executing the job. Job is terminated and the thread
        /// creating the job gets butchered.
        /// </summary>
        void EndJob();

        /// <summary>
        /// Pause the job without closing the thread corresponding to 
        /// the job
        /// </summary>
        void PauseJob();

        /// <summary>
        /// Resume the job
        /// </summary>
        void ResumeJob();

        /// <summary>
        /// Auto jobs are not bounded to any manager even after it has been
        /// added to the manager. Thus, an auto job can be executed without
        /// waiting for job manager.
        /// 
        /// Real jobs wait till job manager executes it.
        /// 
        /// Jobmanager sets this property when it makes a copy of the ManagerJob.
        /// </summary>
        bool IsAutoJob { get; set; }
    }
}
