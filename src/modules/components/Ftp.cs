/*
 * Wraps FluentFTP for uploads: connection builds and connects a client from the FtpConfigure
 * settings, and the other methods work through the shared rt.ftpClient that the network setup
 * stores. Each remote path is FtpConfigure.root with the relative path appended and its
 * backslashes turned into slashes. The checks return false or -1 when no client is held. Otherwise
 * their failures are shown or logged and rethrown, except in upload, which returns the error text.
 */
using FluentFTP;
using file_upload_v2019.defines;
using System;
using System.Windows.Forms;

namespace file_upload_v2019.modules.components
{
    public class Ftp
    {
        public static FtpClient connection()
        {
            try
            {
                FtpClient client = new FtpClient();
                client.Host = prefix.FtpConfigure.host;
                client.Port = prefix.FtpConfigure.port;
                client.Credentials = new System.Net.NetworkCredential(
                    prefix.FtpConfigure.username,
                    prefix.FtpConfigure.password
                );
                // A connect failure lands in the catch and gives null, which callers read as FTP
                // being unavailable.
                client.Connect();
                return client;
            }
            catch (Exception e)
            {
                Logger.log($"FTP连接失败: {e.Message}");
                return null;
            }
        }

        public static bool directoryExists(string remoteDirPath)
        {
            if (rt.ftpClient != null)
            {
                try
                {
                    // Root is joined by plain concatenation, so it must end where the relative
                    // path begins: root "/up/" with "a\b" gives "/up/a/b".
                    string remotePath = prefix.FtpConfigure.root + remoteDirPath.Replace("\\", "/");
                    return rt.ftpClient.DirectoryExists(remotePath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("检查远程目录是否存在失败, " + ex.Message);
                    throw ex;
                }
            }

            return false;
        }

        public static bool createDirectory(string remoteDirPath)
        {
            if (rt.ftpClient != null)
            {
                try
                {
                    string remotePath = prefix.FtpConfigure.root + remoteDirPath.Replace("\\", "/");
                    rt.ftpClient.CreateDirectory(remotePath);
                    return true;
                }
                catch (Exception ex)
                {
                    Logger.log("创建远程目录失败, " + ex.Message);
                    throw ex;
                }
            }

            return false;
        }

        public static bool fileExists(string remoteFilePath)
        {
            if (rt.ftpClient != null)
            {
                try
                {
                    string remotePath = prefix.FtpConfigure.root + remoteFilePath.Replace("\\", "/");
                    long size = rt.ftpClient.GetFileSize(remotePath);
                    // A size of zero or less counts as absent, so an empty remote file also reads
                    // as missing.
                    return size > 0;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("检查远程文件是否存发生错误: " + ex.Message);
                    throw ex;
                }
            }

            return false;
        }

        public static int fileSize(string remoteFilePath)
        {
            if (rt.ftpClient != null)
            {
                try
                {
                    string remotePath = prefix.FtpConfigure.root + remoteFilePath.Replace("\\", "/");
                    long size = rt.ftpClient.GetFileSize(remotePath);
                    // The long size is narrowed to int, the type callers compare it with.
                    return (int)size;
                }
                catch (Exception ex)
                {
                    Logger.log("检查远程文件大小失败, " + ex.Message);
                    throw ex;
                }
            }

            return -1;
        }

        public static string upload(string localFilePath, string remoteFilePath)
        {
            try
            {
                string remotePath = prefix.FtpConfigure.root + remoteFilePath.Replace("\\", "/");
                // Overwrite replaces a remote file of the same name. Without a client the call
                // throws inside the try, so its message is returned like any other failure.
                rt.ftpClient.UploadFile(localFilePath, remotePath, FtpRemoteExists.Overwrite);
                Logger.log("上传成功");
                return "";
            }
            catch (Exception ex)
            {
                Logger.log("上传失败, " + ex.Message);
                return ex.Message;
            }
        }
    }
}
