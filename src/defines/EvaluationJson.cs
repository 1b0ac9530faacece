/*
 * Page and word counts, the same two values DbRecord also holds directly.
 */
namespace file_upload_v2019.defines
{
    public class EvaluationJson
    {
        public int pages { get; set; }
        public int words { get; set; }
    }
}
