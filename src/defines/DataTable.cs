/*
 * Names a data table and its row count; not System.Data.DataTable.
 */
namespace file_upload_v2019.defines
{
    public class DataTable
    {
        public string table_name { get; set; }
        public int table_rows { get; set; }
    }
}
