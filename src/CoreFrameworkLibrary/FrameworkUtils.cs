/*
 * Builds and creates folders under the entry assembly's directory for logs, configuration and raw
 * data, each ending in a path separator. Logs and raw data go under a subfolder named after the
 * executable, then another named by today's yyyy.MM.dd. If a setter has stored a fixed path, that
 * path is returned as is, with no folder check.
 */
using System;
using System.IO;
using System.Reflection;


namespace CoreFrameworkLibrary
{
    public static class FrameworkUtils
    {
        public static string IncludeTrailingPathDelimeter(string TargetPath)
        {
            // C:\App becomes C:\App\, C:\App\ stays as is, and an empty string becomes the
            // separator alone.
            if (TargetPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                return TargetPath;
            else
                return TargetPath + Path.DirectorySeparatorChar;
        }

        public static string ApplicationPath
        {
            get
            {
                return IncludeTrailingPathDelimeter(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));
            }
        }

        private static string FApplicationLogPath = "";
        public static string ApplicationLogPath
        {
            get
            {
                if (FApplicationLogPath.Length == 0)
                {
                    // The result is not stored, so it is computed and created on each read while
                    // the field is empty; e.g. C:\App\ with Tool.exe gives C:\App\Logs\Tool\ plus
                    // the yyyy.MM.dd folder and a trailing separator.
                    var FullPath = IncludeTrailingPathDelimeter(ApplicationPath) + "Logs\\";

                    var exeFileName = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);

                    var logDir = Path.Combine(FullPath, exeFileName, IncludeTrailingPathDelimeter(DateTime.Today.ToString("yyyy.MM.dd")));

                    if (!Directory.Exists(logDir))
                    {
                        Directory.CreateDirectory(logDir);
                    }

                    return logDir;
                }
                else
                    return FApplicationLogPath;
            }
            set
            {
                FApplicationLogPath = value;
            }
        }

        public static string ApplicationConfigPath
        {
            get
            {
                // GetCallingAssembly names the folder after whichever assembly calls this getter,
                // using the text before the first comma of its full name, e.g.
                // C:\App\Config\MyLib\.
                var exeConfigDir = Path.Combine(IncludeTrailingPathDelimeter(ApplicationPath) + "Config\\", IncludeTrailingPathDelimeter(Assembly.GetCallingAssembly().FullName.Split(',')[0]));

                if (!Directory.Exists(exeConfigDir))
                {
                    Directory.CreateDirectory(exeConfigDir);
                }

                return exeConfigDir;
            }
        }

        private static string FApplicationRawDataPath = "";
        public static string ApplicationRawDataPath
        {
            get
            {
                if (FApplicationRawDataPath.Length == 0)
                {
                    var FullPath = IncludeTrailingPathDelimeter(ApplicationPath) + "RawDataPath\\";

                    var exeFileName = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);

                    // Same layout as ApplicationLogPath but rooted at RawDataPath.
                    var logDir = Path.Combine(FullPath, exeFileName, IncludeTrailingPathDelimeter(DateTime.Today.ToString("yyyy.MM.dd")));

                    if (!Directory.Exists(logDir))
                    {
                        Directory.CreateDirectory(logDir);
                    }

                    return logDir;
                }
                else
                    return FApplicationRawDataPath;
            }
            set
            {
                FApplicationRawDataPath = value;
            }
        }
    }
}
