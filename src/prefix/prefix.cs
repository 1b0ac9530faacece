/*
 * Static configuration classes read across the program. They hold a client id, the saved default
 * network name, FTP settings, and the option lists for the search filters. Uri copies the endpoint
 * settings into static fields when the class is first used. Each getter then returns the internet
 * or intranet URL of a pair according to rt.availableFtpConnection.
 */
using file_upload_v2019.defines;
using file_upload_v2019.modules.components;
using System.Collections.Generic;

namespace file_upload_v2019.prefix
{
    public class App
    {
        public static string clientId = "YOUR_CLIENT_ID";
    }
    public class DefaultNetwork
    {
        /// <summary>
        /// Returns an empty string when nothing is stored or the read throws, so callers never get
        /// null.
        /// </summary>
        public static string getDefault()
        {
            try
            {
                string v = Storage.Read("default.network");
                if (v == null) return "";
                return v;
            }
            catch
            {
            }
            return "";
        }
        /// <summary>
        /// Write failures are ignored, so a value that can't be saved is lost without notice.
        /// </summary>
        public static void setDefault(string value)
        {
            try
            {
                Storage.Write(value, "default.network");
            }
            catch
            {
            }
        }
    }
    public class FtpConfigure
    {
        /// <summary>
        /// Copied from settings once, on first use of the class; a later settings change is not
        /// seen.
        /// </summary>
        public static string host = Properties.Settings.Default.host;
        public static int port = 21211;
        public static string root = "/cb";
        public static string username = "YOUR_FTP_USER";
        public static string password = "YOUR_FTP_PASSWORD";
    }

    public class Search
    {
        /// <summary>
        /// Choices for the field-name and operator filters.
        /// </summary>
        public static List<string> fields = new List<string> { "db_name", "ref_domain" };
        public static List<string> logics = new List<string> { "=", "like" };
        /// <summary>
        /// Each condition gives a field, operator, value and caption. Apart from the last one,
        /// entries match a single dl_status value; the last selects every row whose status is not
        /// 16.
        /// </summary>
        public static List<SearchCondition> codes = new List<SearchCondition> {
            new SearchCondition("dl_status","=",0, "不下载"),
            new SearchCondition("dl_status","=",1, "可以下载，等待下载工具自动下载"),
            new SearchCondition("dl_status","=",2, "正在下载"),
            new SearchCondition("dl_status","=",3, "测试用数据"),
            new SearchCondition("dl_status","=",4, "下载错误"),
            new SearchCondition("dl_status","=",8, "下载完成"),
            new SearchCondition("dl_status","=",9, "文件在服务器已存在"),
            new SearchCondition("dl_status","=",16, "质检完成,已上传到服务器"),
            new SearchCondition("dl_status","!=",16, "未传到服务器的"),

        };
    }
    public class Uri
    {
        /**
         *  服务器的IP
         */
        private static string local_server = Properties.Settings.Default.local_server;
        /**
         *  局域网内可以访问的URL
         */
        private static string fetch_intranet = Properties.Settings.Default.fetch_intranet;
        /**
         *  互联网可以访问的URL
         */
        private static string fetch_internet = Properties.Settings.Default.fetch_internet;
        /**
         *  局域网内可以访问的URL
         */
        private static string update_intranet = Properties.Settings.Default.update_intranet;
        /**
         *  互联网可以访问的URL
         */
        private static string update_internet = Properties.Settings.Default.update_internet;
        /**
         * 局域网内可以访问的URL
         */
        private static string fetch_table_intranet = Properties.Settings.Default.fetch_table_intranet;
        /**
         * 互联网可以访问的URL
         */
        private static string fetch_table_internet = Properties.Settings.Default.fetch_table_internet;

        /**
         *  局域网内可以访问的URL
         *  检查文件是否存在
         */
        private static string check_file_md5_url_intranet = Properties.Settings.Default.check_file_md5_url_intranet;
        /**
         *  互联网可以访问的URL
         *  检查文件是否存在
         */
        private static string check_file_md5_url_internet = Properties.Settings.Default.check_file_md5_url_internet;
        /**
         *  局域网内可以访问的URL
         *  上传文件的MD5三元组
         */
        private static string add_file_md5_url_intranet = Properties.Settings.Default.add_file_md5_url_intranet;
        /**
         *  互联网可以访问的URL
         *  上传文件的MD5三元组
         */
        private static string add_file_md5_url_internet = Properties.Settings.Default.add_file_md5_url_internet;

        /**
         *  用户登录
         */
        public static string user_login_url = Properties.Settings.Default.user_login_url;

        // 分享名称
        private static string share_storage_path = @"\\" + local_server + @"\cb";
     

        /// <summary>
        /// UNC path built from local_server, for example server "srv" gives \\srv\cb.
        /// </summary>
        public static string getLocalStoragePath()
        {
            return share_storage_path;
        }

        public static string getLocalStorageServer()
        {
            return local_server;
        }

        public static string getFetchUrl()
        {
            
            // The flag is read on every call, so a connection change made later switches the URL
            // on the next request. True selects the internet URL, false the intranet one.
            if (rt.availableFtpConnection)
            {
                return fetch_internet;
            } else
            {
                return fetch_intranet;
            }
            
        }
        public static string getFetchTableUrl()
        {

            if (rt.availableFtpConnection)
            {
                return fetch_table_internet;
            }
            else
            {
                return fetch_table_intranet;
            }

        }

        public static string getUpdateUrl()
        {

            if (rt.availableFtpConnection)
            {
                return update_internet;
            }
            else
            {
                return update_intranet;
            }

        }

        public static string getAddFileMd5Url()
        {

            if (rt.availableFtpConnection)
            {
                return add_file_md5_url_internet;
            }
            else
            {
                return add_file_md5_url_intranet;
            }

        }
        public static string getCheckFileMd5Url()
        {

            if (rt.availableFtpConnection)
            {
                return check_file_md5_url_internet;
            }
            else
            {
                return check_file_md5_url_intranet;
            }

        }
    }

    /// <summary>
    /// A separate class from modules.User and from the User type rt.user holds.
    /// </summary>
    public class User
    {
        public static string ShareUserName = "YOUR_SHARE_USER";
        public static string SharePassword = "YOUR_SHARE_PASSWORD";
    }
}
