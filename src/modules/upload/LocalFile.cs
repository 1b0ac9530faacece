/*
 * Collects upload details for a local file: its name, size and MD5 and, for PDFs, its page and
 * word counts. getFilePath pulls the text after the first @ out of a stored value.
 */
using file_upload_v2019.defines;
using file_upload_v2019.modules.components;
using System;
using System.IO;

namespace file_upload_v2019.modules.upload
{
    public class LocalFile
    {
        public static string getFilePath(string local_path)
        {
            if (local_path.Contains("@"))
            {
                // Only the piece between the first and second @ is kept: "srv@D:\a.pdf" gives
                // "D:\a.pdf", and "a@b@c" gives "b".
                var d = local_path.Split('@');
                if (d.Length > 1)
                {
                    return d[1];
                }
            }
            return "";

        }

        public static uploadFileInfo getFileInfo(string path)
        {
            if (File.Exists(path))
            {
                var fi = new uploadFileInfo();

                FileInfo path_info = new FileInfo(path);
                fi.local_path = path;
                fi.name = path_info.Name;
                fi.file_size = (int)path_info.Length;

                // The hash is "" when the file can't be read, and the info is still returned with
                // that empty hash.
                fi.file_md5 = Crypto.GetMD5HashFromFile(path);

                try
                {
                    // The extension check ignores case. An unreadable PDF leaves pages and words
                    // at 0, while a PDF with no extractable text gives -1 words.
                    if (path.ToLower().EndsWith(".pdf"))
                    {
                        components.Pdf pdf = new components.Pdf(path);
                        fi.pages = pdf.pageSum;
                        fi.words = pdf.pdfWords;
                    }
                    else
                    {
                        Logger.log("非PDF，取页面和单词数");
                    }
                }
                catch (Exception e)
                {
                    Logger.log($"解析pdf({path})文件出错: {e.Message}");
                }

                return fi;
            }
            else
            {
                Logger.log($"文件不存在({path})");
                return null;
            }
        }


    }
}
