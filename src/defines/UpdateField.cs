/*
 * Names one value to write by record id, table, field and subfield, holding the value as an
 * untyped object.
 */
namespace file_upload_v2019.defines
{
    public class UpdateField
    {
        public int id { get; set; }
        public string table_name {get; set;}
        public string field_name { get; set; }
        public string subfield_name { get; set; }
        public object value { get; set; }
    }
}
