/*
 * Carries out the upload steps for the Windows share by copying files into the storage path from
 * prefix.Uri, joined to the record's relative paths by plain concatenation. The string-returning
 * steps give "" on success or an error message.
 */
using file_upload_v2019.defines;
using file_upload_v2019.modules.components;
using file_upload_v2019.prefix;
using System;
using System.IO;

using Uri = file_upload_v2019.prefix.Uri;

namespace file_upload_v2019.modules.upload
{
    public class UploadShareImpl : iUpload
    {
        public string createDir(uploadFileInfo fi)
        {
            string newPath = Uri.getLocalStoragePath() + fi.remote_dir;
            var isExists = Directory.Exists(newPath);
            // An existing folder counts as success, and CreateDirectory also makes any missing
            // parent folders.
            if (isExists)
            {
                return "";
            }
            try
            {
                Directory.CreateDirectory(newPath);
                return "";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        public string getRemotePath(uploadFileInfo fi)
        {
            return Uri.getLocalStoragePath() + fi.remote_rel_path;
        }

        public bool remoteExistThisFile(uploadFileInfo fi)
        {
            // Checks fi.remote_path, which must already be filled in; a file counts as present
            // only if its length equals the local size.
            var path = fi.remote_path;
            var isExist = File.Exists(path);
            if (isExist)
            {
                FileInfo fileInfo = new FileInfo(path);
                if (fileInfo.Length == fi.file_size)
                {
                    return true;
                }
            }

            return false;
        }

        public string up(uploadFileInfo fi)
        {
            try
            {
                // Copy does not overwrite, so an existing target throws and comes back as an
                // upload failure message.
                File.Copy(fi.local_path, fi.remote_path);
                // The copy is checked by size only; a mismatch is reported even though the file
                // was written.
                if (getFileSize(fi.remote_path) == fi.file_size)
                {
                    return "";
                }
                else
                {
                    string msg = "已上传，但文件大小不一致";
                    Logger.log(msg);
                    return msg;
                }
            }
            catch (Exception e)
            {
                string msg = "上传失败：" + e.Message;
                Logger.log(msg);
                return msg;
            }
        }

        private int getFileSize(string url)
        {
            int result;
            try
            {
                result = (int)new FileInfo(url).Length;
            }
            catch
            {
                // -1 marks a file that can't be read, so the size check in up reports a mismatch.
                result = -1;
            }
            return result;
        }
    }
}
