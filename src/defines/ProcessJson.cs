/*
 * Status codes for the cb, dl and zr stages, plus a cb timestamp.
 */
using System;

namespace file_upload_v2019.defines
{
    public class ProcessJson
    {
        public int cb_status { get; set; }
        public int dl_status { get; set; }
        public int zr_status { get; set; }
        public DateTime cb_time { get; set; }
    }
}
