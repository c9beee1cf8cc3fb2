namespace CoreFrameworkLibrary.Interfaces
{
    /// <summary>
    /// The logger methods default to General when no type is given.
    /// </summary>
    public enum LogType
    {
        General,
        Exception,
        Error,
        Warning
    }
    /// <summary>
    /// Provide an interface to the log engine. Any object creating a logger
    /// will be responsible for flushing logs to the log engine itself.
    /// </summary>
    public interface ILogger : EvtaTiaClass
    {
        /// <summary>
        /// Writes a general log.
        /// </summary>
        /// <param name="Text"></param>
        void WriteLog(string Text, LogType Type = LogType.General);

        /// <summary>
        /// Same as above except that it accepts array of log entries
        /// </summary>
        /// <param name="Arguments"></param>
        void WriteLog(string Text, object[] Arguments, LogType Type = LogType.General);
    }
}
