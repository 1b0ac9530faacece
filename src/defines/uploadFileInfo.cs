/*
 * Per-file upload data: host ip, original, new and backup local paths, name, MD5, size, page and
 * word counts, the remote path, relative path and directory, the publish URL, and the download
 * status.
 */
namespace file_upload_v2019.defines
{
    public class uploadFileInfo
    {
        public string ip { get; set; }

        public string new_local_path { get; set; }

        public string backup_path { get; set; }

        public string local_path { get; set; }

        public string name { get; set; }

        public string file_md5 { get; set; }

        public int file_size { get; set; }


        public int pages { get; set; }
        public int words { get; set; }

        public string remote_path { get; set; }

        public string remote_rel_path { get; set; }

        public string remote_dir { get; set; }

        public string urlforpublish { get; set; }

        public int dl_status { get; set; }
    }
}
