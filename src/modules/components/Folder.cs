/*
 * Gives the current user's roaming application data folder with a file-upload9 subfolder appended;
 * nothing is created.
 */
using System;
using System.IO;

namespace file_upload_v2019.modules.components
{
    public class Folder
    {
        public static string getAppDataPath()
        {
            var dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return Path.Combine(dir, "file-upload9");
        }
    }
}
