/*
 * Carries a database name and a category, with no logic.
 */
namespace file_upload_v2019.defines
{
    public class DbJson
    {
        public string db_name { get; set; }
        public string category { get; set; }
    }
}
