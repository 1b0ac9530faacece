/*
 * Global static state shared across the program: the current user, search filters, results, the
 * upload flag and connection state. Event handlers write the filter fields, setting "" when a box
 * has no selection.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using file_upload_v2019.defines;
using FluentFTP;

namespace file_upload_v2019
{
    public class rt
    {
        public static User user = new User() { userId = "", shortName="usr" };

        public static string table = "";
        public static string search_status_field = "";
        public static string search_status_logic = "";
        public static string search_status_code = "";

        public static string search_field_name = "";
        public static string search_field_logic = "";
        public static string search_field_text = "";

        public static string search_date_from = "";
        public static string search_date_to = "";

        /// <summary>
        /// Null until a search has run.
        /// </summary>
        public static List<DbRecord> data = null;
        public static List<ListViewItem> lvis = null;

        /// <summary>
        /// Set while the upload loop runs; clearing it stops the loop before its next item.
        /// </summary>
        public static bool working = false;

        public static bool availableShareConnection = false;
        /// <summary>
        /// prefix.Uri reads this to choose between internet and intranet endpoints.
        /// </summary>
        public static bool availableFtpConnection = false;
        public static FtpClient ftpClient = null;


    }
}
