using System;
using System.Threading;


namespace CoreFrameworkLibrary.Interfaces
{
    /// <summary>
    /// IJob defines an exchanges between the job and plugins that
    /// use it.
    /// </summary>
    public interface IJob : EvtaTiaClass
    {
        /// <summary>
        /// Job description
        /// </summary>
        string Description { get; }
        /// <summary>
        /// Unique Job Id
        /// </summary>
        UInt64 JobId { get; }

        /// <summary>
        /// Returns active status of the job. Inactive job is removed permanently.
        /// </summary>
        bool Active { get; set; }

        /// <summary>
        /// Executes the job
        /// </summary>
        /// <returns></returns>
        void ExecuteJob(out int ErrorCode);

        /// <summary>
        /// Holds the same code that ExecuteJob hands back through its out parameter.
        /// </summary>
        int ErrorCode { get; set; }
        
        /// <summary>
        /// Waits on the job and returns true if the job completes before the timeout
        /// </summary>
        /// <param name="Timeout"></param>
        /// <returns></returns>
        bool WaitOnJob(int Timeout = Int32.MaxValue);

        /// <summary>
        /// Job's reset event
        /// </summary>
        ManualResetEvent ResetEvent { get; }
    }
}
