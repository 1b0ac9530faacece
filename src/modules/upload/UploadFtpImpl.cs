/*
 * Carries out the upload steps over FTP through the Ftp helpers and the shared rt.ftpClient; the
 * string-returning steps give "" on success or an error message.
 */
using file_upload_v2019.defines;
using file_upload_v2019.modules.components;
using System;
using file_upload_v2019.prefix;

namespace file_upload_v2019.modules.upload
{
    public class UploadFtpImpl : iUpload
    {
        public string createDir(uploadFileInfo fi)
        {
            var success = Ftp.createDirectory(fi.remote_dir);
            return success ? "" : "创建远程文件夹失败";
        }

        public string getRemotePath(uploadFileInfo fi)
        {
            return $"ftp://{FtpConfigure.host}:{FtpConfigure.port}{FtpConfigure.root}{fi.remote_rel_path.Replace("\\", "/")}";
        }

        public bool remoteExistThisFile(uploadFileInfo fi)
        {
            var fileSize = Ftp.fileSize(fi.remote_rel_path);
            // A match needs a positive remote size equal to the local one; with no client the size
            // is -1 and the file reads as absent.
            if (fileSize > 0 && fileSize == fi.file_size)
            {
                return true;
            }
            return false;
        }

        public string up(uploadFileInfo fi)
        {
            return Ftp.upload(fi.local_path, fi.remote_rel_path);
        }
    }
}
