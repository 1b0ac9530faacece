/*
 * Pairs a record id with the error message reported for it.
 */
namespace file_upload_v2019.defines
{
    public class UpdateRecordError
    {
        public int id { get; set; }
        public string message { get; set; }
    }
}
