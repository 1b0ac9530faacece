/*
 * One search clause made of a field key, a comparison operator, a value and a comment.
 */
namespace file_upload_v2019.defines
{
    public class SearchCondition
    {
        public string key { get; set; }
        public string logic { get; set; }
        public object value { get; set; }
        public string comment { get; set; }

        /// <summary>
        /// Leaves every field null, logic included.
        /// </summary>
        public SearchCondition() { }
        public SearchCondition(string key, object value, string comment)
        {
            // The operator defaults to "=", so ("key", 1, c) means key = 1.
            logic = "=";
            this.key = key;
            this.value = value;
            this.comment = comment;
        }

        public SearchCondition(string key, string logic, object value, string comment)
        {
            this.logic = logic;
            this.key = key;
            this.value = value;
            this.comment = comment;
        }
    }
}
