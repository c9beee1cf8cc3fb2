using System.Threading;

namespace CoreFrameworkLibrary.Interfaces
{
    /// <summary>
    /// Interface to set the internal job parameters that should be set by 
    /// the execution framework. Not to be used by job manually.
    /// 
    /// Please use in scenarios where there is a complete control over interfaces.
    /// Not ideal in other cases.
    /// </summary>
    interface IJobParamSetter : EvtaTiaClass
    {
        /// <summary>
        /// Set the job observer.
        /// </summary>
        /// <param name="Observer"></param>
        void SetJobObserver(IJobManagerObserver Observer);

        /// <summary>
        /// Set the thread handling the job. Will be used to kill the job.
        /// </summary>
        /// <param name="JobThread"></param>
        void SetJobThread(Thread JobThread);

        /// <summary>
        /// Set internal event variable
        /// </summary>
        /// <param name="Event"></param>
        void SetResetEvent(ManualResetEvent Event);
    }
}
