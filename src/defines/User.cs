/*
 * User profile and session data: ids, nickname, numeric role, token, ip, icon and product. It also
 * has success and message fields, so the same object can report the outcome of a login.
 */
namespace file_upload_v2019.defines
{
    public class User
    {

        public string userId { get; set; }

        public string nickname { get; set; }

        public int role { get; set; }

        public string shortName { get; set; }

        public string oid { get; set; }

        public string token { get; set; }

        public string ip { get; set; }

        public string icon { get; set; }
        public string message { get; set; }
        public string grantType { get; set; }
        public bool success { get; set; }

        public string product { get; set; }
    }
}
