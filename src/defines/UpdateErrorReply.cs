/*
 * Error reply with timestamp, status, error, exception, message and path, all kept as strings,
 * status included.
 */
namespace file_upload_v2019.defines
{
    public class UpdateErrorReply
    {
        public string timestamp { get; set; }
        public string status { get; set; }
        public string error { get; set; }
        public string exception { get; set; }
        public string message { get; set; }
        public string path { get; set; }
    }
}
