/*
 * Integer code and message describing the outcome of an upload.
 */
namespace file_upload_v2019.defines
{
    public class UploadResult
    {
        public int code { get; set; }
        public string message { get; set; }
    }
}
