/*
 * Saves and loads named text files in the folder given by Folder.getAppDataPath. Content passes
 * through Crypto.EncodeStr on write and Crypto.DecodeStr on read, so Read expects a file that
 * Write produced.
 */
using System.IO;
namespace file_upload_v2019.modules.components
{
    public class Storage
    {
        public static void Write(string content, string name)
        {
            string str = Crypto.EncodeStr(content);
            string filepath = Folder.getAppDataPath();
            string file = Path.Combine(filepath, name);
            // WriteAllText replaces any existing file with the same name.
            File.WriteAllText(file, str);
        }
        public static string Read(string name)
        {
            string filepath = Folder.getAppDataPath();
            string file = Path.Combine(filepath, name);
            string str = File.ReadAllText(file);
            string content = Crypto.DecodeStr(str);

            return content;
        }
    }
}
