namespace CoreFrameworkLibrary.Interfaces
{
    /// <summary>
    /// To observe the state of job managers, the implement this interface.
    /// </summary>
    public interface IJobManagerObserver : EvtaTiaClass
    {
        /// <summary>
        /// Reports job creation.
        /// </summary>
        /// <param name="CreatedJob"></param>
        void NotifyJobCreation(IJob CreatedJob);

        /// <summary>
        /// Notifies progress of job.
        /// </summary>
        /// <param name="ExecutingJob"></param>
        /// <param name="Param"></param>
        void NotifyJobProgress(IJob ExecutingJob, object Param);

        /// <summary>
        /// Reports job completion.
        /// </summary>
        /// <param name="CompletedJob"></param>
        void NotifyJobCompletion(IJob CompletedJob);
    }
}
