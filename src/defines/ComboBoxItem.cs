/*
 * Display item pairing a text label, which ToString returns, with an attached tag object.
 */
namespace file_upload_v2019.defines
{
    public class ComboBoxItem
    {
        public string text { get; set; }
        public object Tag { get; set; }

        public override string ToString()
        {
            return text;
        }
    }
}
