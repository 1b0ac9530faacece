/*
 * Writes each message to debug output and appends it, with a timestamp, to a per-day file at app
 * data/log/yyyy-MM-dd/output.txt. One StreamWriter stays open between calls and is flushed after
 * every line. It is replaced when the date, and so the path, changes.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace file_upload_v2019.modules
{
    public class Logger
    {
        /// <summary>
        /// Path of the open writer's file, compared on each call to notice the change of day.
        /// </summary>
        private static string LogFile = "";
        private static StreamWriter swLogger = null;
        public static void log(string text)
        {
            Debug.WriteLine(text);
            /**
             * 日志保存到应用的 DATA 目录下
             */
            string appPath = components.Folder.getAppDataPath();
            string logPath = DateTime.Now.ToString("yyyy-MM-dd");
            string logName = "output.txt";
            string logFile = Path.Combine(appPath, "log", logPath, logName);
            /**
             * 首先只打开一次文件
             */
            if (LogFile != logFile)
            {
                if (swLogger != null)
                {
                    swLogger.Flush();
                    swLogger.Close();
                    swLogger = null;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(logFile));
                LogFile = logFile;
            }
            // A file that can't be opened now is opened again by the next call.
            if (swLogger == null) {
                try
                {
                    swLogger = new StreamWriter(logFile, true);
                } catch { }
            }
            // If the writer could not be opened it is still null. The exception is then caught and
            // this line is lost, not queued.
            try
            {
                swLogger.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text);
                swLogger.Flush();
            }
            catch { }
        }

        public static string getPath()
        {
            string appPath = components.Folder.getAppDataPath();
            string logPath = DateTime.Now.ToString("yyyy-MM-dd");
            return Path.Combine(appPath, "log", logPath);
        }
    }
}
