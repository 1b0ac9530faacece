/*
 * Exercises Logger in three ways. A logged line lands in output.txt under a folder named for
 * today's date. A line logged after another stream has held that file still gets written.
 * Double-clicking the main window's status message causes the log folder to be written, as the
 * first line, to the file that EXPLORER_LOG names.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using file_upload_v2019.modules;
using Xunit;

namespace file_upload_v2019.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void LogWritesItsLineIntoTodaysOutput()
        {
            string line = "log line " + Guid.NewGuid();

            Logger.log(line);

            Assert.EndsWith(DateTime.Now.ToString("yyyy-MM-dd"), Logger.getPath());
            string output = Path.Combine(Logger.getPath(), "output.txt");
            // FileShare.ReadWrite lets this read succeed even if another stream still has
            // output.txt open for writing.
            using (var reader = new StreamReader(new FileStream(output, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                Assert.Contains(line, reader.ReadToEnd());
            }
        }

        [Fact]
        public void ADayWhoseLogIsHeldElsewhereIsWrittenOnceItIsFree()
        {
            string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // On Mono the application data folder follows XDG_CONFIG_HOME, so a fresh value gives
            // this test its own log folder; the finally block restores the old value for the other
            // tests.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Hosts.Files, Guid.NewGuid().ToString("N")));
            try
            {
                Directory.CreateDirectory(Logger.getPath());
                string output = Path.Combine(Logger.getPath(), "output.txt");
                // FileShare.None keeps output.txt locked for the whole using block, so the first
                // log call meets a file it cannot open.
                using (new FileStream(output, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    Logger.log("while another holds the file");
                }
                string line = "log line " + Guid.NewGuid();
                // Only the line logged after the lock is released is checked for.
                Logger.log(line);

                using (var reader = new StreamReader(new FileStream(output, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    Assert.Contains(line, reader.ReadToEnd());
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            }
        }

        [Fact]
        public void DoubleClickOnTheStatusMessageHandsTheLogFolderToTheOpener()
        {
            Directory.CreateDirectory(Hosts.Files);
            string opened = Path.Combine(Hosts.Files, "explorer-" + Guid.NewGuid() + ".log");
            Environment.SetEnvironmentVariable("EXPLORER_LOG", opened);
            using (FormMain main = Hosts.OpenMain())
            {
                // OnDoubleClick is protected on ToolStripItem, so reflection is used to raise the
                // double-click as a user would.
                typeof(ToolStripItem).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(main.tsslMessage, new object[] { EventArgs.Empty });
            }
            // The file appears asynchronously, so it is polled for up to about five seconds (50 ×
            // 100 ms), then given 200 ms more for its lines to be complete.
            for (int i = 0; i < 50 && !File.Exists(opened); i++) Thread.Sleep(100);
            Thread.Sleep(200);

            string[] lines = File.ReadAllLines(opened);
            Assert.Equal(Logger.getPath(), lines[0]);
            Assert.Contains(lines, l => l.EndsWith("output.txt"));
        }
    }
}
