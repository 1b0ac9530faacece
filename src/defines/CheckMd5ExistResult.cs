/*
 * Holds the reply to an MD5 existence check: the hash, whether it exists, a message and a success
 * flag.
 */
namespace file_upload_v2019.defines
{
    public class CheckMd5ExistResult
    {
        public string Md5 { get; set; }
        public bool Exist { get; set; }
        public string Msg { get; set; }

        public bool Success { get; set; }
    }
}
