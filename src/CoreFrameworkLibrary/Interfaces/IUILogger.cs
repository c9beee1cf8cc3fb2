namespace CoreFrameworkLibrary.Interfaces
{
    /// <summary>
    /// Provides logging mechanism to the user. Compared to other loggers
    /// provided by the framework, this logger is optimized with buffering
    /// and queuing mechanism and can be safely used in scenarios that
    /// demands maximum speed. Example gateway application usecases.
    /// </summary>
    public interface IUILogger : ILogger
    {
        /// <summary>
        /// Start the logger
        /// </summary>
        void Start();

        /// <summary>
        /// Turn off the logger.
        /// </summary>
        void Stop();

        /// <summary>
        /// Logs events to a file also
        /// </summary>
        bool LogToFileAlso { get; set; }
    }
}
