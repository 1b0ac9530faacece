/*
 * Provides HTTP helpers and chooses between two upload routes, a Windows share and FTP. GetResult
 * and Post hand back the response body, or an error message in its place, so callers learn of
 * failure only when they parse the result. Each init method tests one route, sets the shared rt
 * flags so at most one route is marked available, and stores the working route as the default.
 * initConnection and reTestConnection try a preferred route first and fall back to the other.
 */
using file_upload_v2019.defines;
using file_upload_v2019.prefix;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace file_upload_v2019.modules.components
{
    public class Net
    {
        public static string GetResult(string url)
        {
            string text = string.Empty;
            System.Uri uri = new System.Uri(url);
            HttpWebRequest httpWebRequest = WebRequest.Create(uri) as HttpWebRequest;
            // The request waits up to 60 seconds; a timeout or an HTTP error status comes back as
            // the exception's message text.
            httpWebRequest.Timeout = 60000;
            httpWebRequest.Method = "get";
            try
            {
                HttpWebResponse httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse;
                Stream responseStream = httpWebResponse.GetResponseStream();
                // Closing the reader hands the connection back; Mono keeps it until then.
                using (StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8))
                {
                    text = streamReader.ReadToEnd();
                }
                return text;
            }
            catch (Exception ex)
            {
                text = ex.Message;
                return text;
            }
        }

        public static string Post(string postdata, string url)
        {
            Logger.log("发送POST请求, url=" + url);
            string result = string.Empty;
            HttpWebRequest httpWebRequest = null;
            try
            {
                httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            }
            catch (Exception ex)
            {
                // Each stage returns its own prefixed message, so a caller can see whether
                // creating, sending or reading failed.
                return "不能创建连接: " + ex.Message;
            }
            httpWebRequest.Method = "POST";
            httpWebRequest.ContentType = "application/json";
            byte[] bytes = Encoding.UTF8.GetBytes(postdata);
            // ContentLength is the UTF-8 byte count, not the character count: "中" is one character
            // but three bytes.
            httpWebRequest.ContentLength = bytes.Length;
            try
            {
                using (Stream requestStream = httpWebRequest.GetRequestStream())
                {
                    requestStream.Write(bytes, 0, bytes.Length);
                    requestStream.Close();
                }
            }
            catch (Exception ex)
            {
                return "请求失败: " + ex.Message;
            }
            try
            {
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                Stream responseStream = httpWebResponse.GetResponseStream();
                using (StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8))
                {
                    result = streamReader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                Logger.log("获取响应异常, " + ex.Message);
                result = ex.Message;
            }
            return result;
        }

        private static bool initShareConnection()
        {
            // Each test first marks its kind unavailable, so a failed one never reads as working.
            rt.availableShareConnection = false;
            Logger.log("测试共享网络(" + prefix.Uri.getLocalStorageServer() + ")...");
            Ping ping = new Ping();
            string reply = ping.PingHost(prefix.Uri.getLocalStorageServer());
            // Reachability is judged only by the reply text starting with "Reply from"; any other
            // reply skips the share setup.
            bool reachable = reply.StartsWith("Reply from");
            if (reachable)
            {
                // Existing mapped connections are dropped first; if that reports any error, the
                // share route is abandoned.
                bool isOpened = FileShare.initConnection();
                if (!isOpened)
                {
                    string m = "共享连接初始化不成功, 无法上传";
                    Logger.log(m);
                    return false;
                }

                isOpened = FileShare.open(prefix.Uri.getLocalStoragePath(), prefix.User.ShareUserName, prefix.User.SharePassword);
                if (!isOpened)
                {
                    Logger.log("共享目录连接不成功");
                    return false;
                }
                // Success clears the FTP flag and stores "share", so the next initConnection tries
                // the share first.
                rt.availableShareConnection = true;
                rt.availableFtpConnection = false;
                prefix.DefaultNetwork.setDefault("share");
                return true;

            }

            Logger.log("没能Ping通(" + reply + ").");
            return false;
        }
        private static bool initFtpConnection()
        {
            rt.availableFtpConnection = false;
            Logger.log("测试FTP网络(" + prefix.FtpConfigure.host + ")...");
            var client = components.Ftp.connection();
            if (client != null)
            {
                // The previous client is disposed before the new one takes its place in
                // rt.ftpClient, the client every Ftp helper uses.
                rt.ftpClient?.Dispose();
                rt.ftpClient = client;
                rt.availableFtpConnection = true;
                rt.availableShareConnection = false;

                prefix.DefaultNetwork.setDefault("ftp");
                Logger.log("FTP网络正常");
                return true;
            }

            return false;
        }

        public static bool initConnection()
        {
            string networkType = prefix.DefaultNetwork.getDefault();
            // An empty stored default counts as FTP, so FTP is tried first until a share success
            // stores "share".
            if (networkType == "ftp" || networkType == "")
            {
                if (!initFtpConnection())
                {
                    initShareConnection();
                }
            }
            else
            {
                 if (!initShareConnection())
                {
                    initFtpConnection();
                }
            }
            // Each init clears its own flag before testing, so if both routes fail both flags are
            // false and this returns false.
            return (rt.availableShareConnection || rt.availableFtpConnection);
        }

        public static bool reTestConnection(ToolStripStatusLabel tsslMessage)
        {
            // The route in use is tried last: while on the share, FTP is tested first, otherwise
            // the share is; the label shows each step.
            if (rt.availableShareConnection)
            {
                tsslMessage.Text = "测试外部网络...";
                if (!initFtpConnection())
                {
                    tsslMessage.Text = "测试内部网络...";
                    initShareConnection();
                }
                else
                {
                    rt.availableFtpConnection = true;
                    rt.availableShareConnection = false;
                }

            }
            else
            {
                tsslMessage.Text = "测试内部网络...";
                if (!initShareConnection())
                {
                    tsslMessage.Text = "测试外部网络...";
                    initFtpConnection();
                }
                else
                {
                    rt.availableShareConnection = true;
                    rt.availableFtpConnection = false;
                }
            }
            tsslMessage.Text = "测试完成网络";
            return (rt.availableShareConnection || rt.availableFtpConnection);
        }

    }

}
