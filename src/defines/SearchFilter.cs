/*
 * Groups the inputs of one search: table name, two conditions, a date range given as strings, and
 * a disk name.
 */
namespace file_upload_v2019.defines
{
    public class SearchFilter
    {
        public string DataTable { get; set; }
        public SearchCondition FieldValue { get; set; }
        public SearchCondition StatusCode { get; set; }
        public string DateFrom { get; set; }
        public string DateTo { get; set; }
        public string DiskName { get; set; }
    }
}
