/*
 * Upload target contract covering an existence check, directory creation, the upload itself and
 * remote path lookup, each taking one uploadFileInfo.
 */
using file_upload_v2019.defines;
using System.Windows.Forms;

namespace file_upload_v2019.modules.upload
{
    public interface iUpload
    {
        bool remoteExistThisFile(uploadFileInfo fi);
        string createDir(uploadFileInfo fi);
        string up(uploadFileInfo fi);
        string getRemotePath(uploadFileInfo fi);
    }
}
