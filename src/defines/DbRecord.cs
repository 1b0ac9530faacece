/*
 * Flat row for one stored file: paths, download status, time, MD5, counts, size and publish URL.
 * The four _json fields are plain strings named after the DbJson, SourceJson, ProcessJson and
 * EvaluationJson classes, and nothing here keeps them in step with the flat fields.
 */
using System;

namespace file_upload_v2019.defines
{
    public class DbRecord
    {
        public int id { get; set; }
        public string db_name { get; set; }
        public string local_path { get; set; }
        public string remote_path { get; set; }
        public int dl_status { get; set; }
        public DateTime cb_time { get; set; }
        public string ref_domain { get; set; }

        public string file_md5 { get; set; }
         
        public int pages { get; set; }
        public int words { get; set; }
        public int file_size { get; set; }
        public string urlforpublish { get; set; }
        public string db_json { get; set; }
        public string source_json { get; set; }
        public string process_json { get; set; }
        public string evaluation_json { get; set; }


        public bool allowForceUpload { get; set; }

        public string dateDir { get; set; }
    }
}
