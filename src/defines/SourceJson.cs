/*
 * Source details of one file: local and remote paths, publish URL, MD5, size and referring domain.
 */
namespace file_upload_v2019.defines
{
    public class SourceJson
    {
        public string local_path { get; set; }
        public string remote_path { get; set; }

        public string urlforpublish { get; set; }
        public string file_md5 { get; set; }
        public int file_size { get; set; }
        public string ref_domain { get; set; }
    }
}
