/*
 * Keeps one process-wide logger behind two properties that share the same field. Whichever getter
 * runs first decides whether a FileLogger or a TWSFileLogger is created. Its file is named by
 * today's yyyyMMdd stamp plus .txt inside ApplicationLogPath.
 */
using System;

namespace CoreFrameworkLibrary
{
    public static class CoreFramework
    {
        private static CoreFrameworkLibrary.Interfaces.ILogger FDefaultLogger;
        private static object locker = new object();
        public static CoreFrameworkLibrary.Interfaces.ILogger DefaultLogger
        {
           
            get
            {
                // Only this getter takes the lock; the TWS getter and both setters read and write
                // the field without it.
                lock (locker)
                {
                    if (FDefaultLogger == null)
                        FDefaultLogger = new CoreFrameworkLibrary.FileLogger(null, FrameworkUtils.ApplicationLogPath + DateTime.Now.ToString("yyyyMMdd") + ".txt");
                }
                return FDefaultLogger;
            }
            set
            {
                FDefaultLogger = value;
            }
        }

        public static CoreFrameworkLibrary.Interfaces.ILogger TWSDefaultLogger
        {

            get
            {
               
                if (FDefaultLogger == null)
                    FDefaultLogger = new CoreFrameworkLibrary.TWSFileLogger(null, FrameworkUtils.ApplicationLogPath + DateTime.Now.ToString("yyyyMMdd") + ".txt");
                return FDefaultLogger;
            }
            set
            {
                FDefaultLogger = value;
            }
        }


        public static void LoggerDispose()
        {
            // The type comparison is exact, so a subclass of TWSFileLogger or a FileLogger is not
            // disposed here; the process then exits with code 0 in every case.
            if (FDefaultLogger != null && FDefaultLogger.GetType() == typeof(CoreFrameworkLibrary.TWSFileLogger))
            {
                ((CoreFrameworkLibrary.TWSFileLogger)FDefaultLogger).Dispose();
            }
            System.Environment.Exit(0);
        }
    }
}
