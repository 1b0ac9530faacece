/*
 * Username, password and client id that make up a login request.
 */
namespace file_upload_v2019.defines
{
    public class UserLoginInfo
    {
        public string username { get; set; }
        public string password { get; set; }
        public string clientId { get; set; }

    }
}
