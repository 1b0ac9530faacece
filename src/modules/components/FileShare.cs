/*
 * Drives the Windows net command to manage share connections: initConnection drops the existing
 * mapped connections, and open then maps a share path with the given credentials. Both start a
 * hidden child process, wait for it to exit and judge success by whether anything reached standard
 * error. They log failures and return false rather than throwing.
 */
using System;
using System.Diagnostics;

namespace file_upload_v2019.modules.components
{
    public class FileShare
    {
        public static bool initConnection()
        {
            bool result = false;
            Process process = new Process();
            try
            {
                process.StartInfo.FileName = "cmd.exe";
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardInput = true;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardError = true;
                process.StartInfo.CreateNoWindow = true;
                process.Start();

                // The command is typed into an interactive cmd and followed by exit, so the shell
                // ends and the wait loop can finish; /y answers the confirmation for open
                // connections.
                string command = "net use * /del /y";
                process.StandardInput.WriteLine(command);
                process.StandardInput.WriteLine("exit");
                // Waits in one-second steps until the process ends; there is no overall time
                // limit.
                while (!process.HasExited)
                {
                    process.WaitForExit(1000);
                }

                string text = process.StandardError.ReadToEnd();
                process.StandardError.Close();
                // Any error text is rethrown so the catch logs it and the method returns false.
                if (string.IsNullOrEmpty(text))
                {
                    result = true;
                }
                else
                {
                    throw new Exception(text);
                }
            }
            catch (Exception ex)
            {
                Logger.log("初始化共享连接出错," + ex.Message);
            }
            finally
            {
                process.Close();
                process.Dispose();
            }

            return result;
        }

        public static bool open(string path, string userName, string passWord)
        {
            bool result = false;
            Process process = new Process();
            try
            {
                process.StartInfo.FileName = "net.exe";
                // Each value goes through quoteArgument, so a path or password with spaces stays
                // one argument; /PERSISTENT:YES keeps the mapping for later logons.
                process.StartInfo.Arguments = "use " + quoteArgument(path) + " /User:" + quoteArgument(userName) + " " + quoteArgument(passWord) + " /PERSISTENT:YES";
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardInput = true;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardError = true;
                process.StartInfo.CreateNoWindow = true;
                process.Start();

                // Input is closed at once, so a prompt from net reads end of input instead of
                // waiting for a reply.
                process.StandardInput.Close();
                while (!process.HasExited)
                {
                    process.WaitForExit(1000);
                }

                string s = process.StandardError.ReadToEnd();
                process.StandardError.Close();

                if (string.IsNullOrEmpty(s))
                {
                    result = true;
                    Logger.log("连接共享成功");
                }
                else
                {
                    result = false;
                    Logger.log("连接共享失败: " + s);
                }
            }
            catch (Exception e)
            {
                Logger.log($"连接共享({path} with {userName})出错," + e.Message);
            }
            finally
            {
                process.Close();
                process.Dispose();
            }

            return result;
        }

        private static string quoteArgument(string value)
        {
            // Wraps the value in double quotes and puts a backslash before each inner quote; null
            // becomes an empty pair of quotes. For example, ab"c becomes "ab\"c".
            return "\"" + (value ?? "").Replace("\"", "\\\"") + "\"";
        }
    }
}
