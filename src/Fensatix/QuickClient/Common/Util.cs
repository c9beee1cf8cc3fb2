/*
 * Converts numeric exchange timestamps into UTC DateTime values, using a different base time and
 * unit for each exchange code. It also appends timestamped lines to a daily text log. The log
 * folder is held in one shared static field that starts empty. Until setUtilLogpath supplies a
 * folder, AddtoLogFile writes beside the entry assembly.
 */
using System;
using System.IO;
using System.Reflection;

using Microsoft.VisualBasic;

namespace Fensatix.QuickClient.Common
{
    /// <summary>
    /// Descreption: Utility functions.
    /// </summary>
    public static class Util
    {

        /// <summary>
        /// Shared by every caller; an empty or null value makes AddtoLogFile use the entry
        /// assembly's directory instead.
        /// </summary>
        private static string utilLogPath;

        /// <summary>
        /// Descreption: Converts Exchange Time to .Net Time
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DateTime FromExchangeTime(long exchangeTime, int exchange)
        {
            DateTime result;
            // Codes 1, 8, 9 and 10 count milliseconds from 1970-01-01 05:30 UTC, so an
            // exchangeTime of 1000 gives 05:30:01 that day; the other branches count seconds from
            // their own base time.
            if (exchange == 1 || (exchange == 9 || (exchange == 10 || exchange == 8)))
            {
                DateTime prevDateTime = new DateTime(1970, 1, 1, 5, 30, 0, DateTimeKind.Utc);
                result = prevDateTime.AddMilliseconds(exchangeTime);
            }
            else if (exchange == 6)
            {
                DateTime prevDateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                result = prevDateTime.AddSeconds(exchangeTime);
            }
            else if (exchange == 5)
            {
                DateTime prevDateTime = new DateTime(1970, 1, 1, 11, 0, 0, DateTimeKind.Utc);
                result = prevDateTime.AddSeconds(exchangeTime);
            }
            else
            {
                // Any code not listed above, including zero or negative ones, counts seconds from
                // 1980-01-01 UTC.
                DateTime prevDateTime = new DateTime(1980, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                result = prevDateTime.AddSeconds(exchangeTime);
            }
            return result;
        }

        /// <summary>
        /// Descreption: Sets the log file path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void setUtilLogpath(string logPath)
        {
            // Nothing is checked here, so passing an empty or null value brings back the
            // entry-assembly folder on the next write.
            utilLogPath = logPath;
        }

        /// <summary>
        /// Descreption: Writes the log files onto the log file path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddtoLogFile(string Message, string Source)
        {
            string logPath = string.Empty;
            if (utilLogPath != "" && utilLogPath != null)
            {
                logPath = utilLogPath;
            }
            else
            {
                logPath = new FileInfo(Assembly.GetEntryAssembly().Location).Directory.ToString();
            }
            // Each local calendar day gets its own file with unpadded numbers, so month 3, day 5
            // yields OrionLogs_3_5_ followed by the year; ChrW(92) adds the backslash separator.
            string outputpath = logPath + Strings.ChrW(92) + "OrionLogs_" + DateTime.Now.Month + "_" + DateTime.Now.Day + "_" + DateTime.Now.Year + ".txt";
            // Any I/O or path failure inside this block is swallowed, so logging never throws to
            // the caller.
            try
            {
                // A file of the same name in the parent folder also leads to the append branch,
                // which still writes to outputpath; StreamWriter in append mode creates that file
                // if it is absent.
                if (File.Exists(outputpath) || File.Exists(Path.Combine(Directory.GetParent(Path.GetDirectoryName(outputpath)).FullName, Path.GetFileName(outputpath))))
                {
                    using (StreamWriter objStreamWrite = new StreamWriter(outputpath, true))
                    {
                        // Each line holds the local time in the current culture's format, four
                        // spaces, Source, a tab, then Message.
                        objStreamWrite.WriteLine(string.Concat(DateTime.Now, "    ", Source, "\t", Message));
                    }
                }
                else
                {
                    using (StreamWriter objStreamWrite = File.CreateText(outputpath))
                    {
                        objStreamWrite.WriteLine(string.Concat(DateTime.Now, "    ", Source, "\t", Message));
                        objStreamWrite.Close();
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs before the class is first used, so the entry-assembly fallback applies until
        /// setUtilLogpath is called.
        /// </summary>
        static Util()
        {
            utilLogPath = "";
        }

    }

}
