/*
 * Integer status and text message describing the outcome of an update.
 */
namespace file_upload_v2019.defines
{
    public class UpdateResult
    {
        public int status { get; set; }
        public string message { get; set; }
    }
}
