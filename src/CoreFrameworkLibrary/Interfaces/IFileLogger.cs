namespace CoreFrameworkLibrary.Interfaces
{
    /// <summary>
    /// Provide a logging mechanism using a file.
    /// Please note that the file I/O will be hides you main loop
    /// This is not optimized logger.
    /// </summary>
    public interface IFileLogger : ILogger
    {
        /// <summary>
        /// Name of the file to which logs would be written
        /// </summary>
        string FileName { get; }
    }
}
