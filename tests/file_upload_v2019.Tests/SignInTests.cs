/*
 * Checks FormLogin against the login service. A right password closes the form with OK and sets
 * rt.user's id from the reply, keeping its short name. A wrong password or an unreachable address
 * shows a message in lbMessage and leaves the form without OK. A remembered password refills the
 * form until a sign-in without remembering clears it.
 */
using System.Windows.Forms;
using file_upload_v2019.defines;
using Xunit;

namespace file_upload_v2019.Tests
{
    public class SignInTests
    {
        [Fact]
        public void RightPasswordSignsInAndFillsTheUser()
        {
            // rt.user is static state shared by all tests, so it is reset before each sign-in to
            // show what the sign-in itself sets.
            rt.user = new User { userId = "", shortName = "usr" };

            using (FormLogin login = Hosts.SignIn())
            {
                Assert.Equal(DialogResult.OK, login.DialogResult);
            }
            Assert.Equal("7001", rt.user.userId);
            Assert.Equal("usr", rt.user.shortName);
        }

        [Fact]
        public void WrongPasswordShowsTheReplysMessage()
        {
            rt.user = new User { userId = "", shortName = "usr" };

            using (FormLogin login = Hosts.SignIn(password: "wrong"))
            {
                Assert.Equal("用户名或密码错误", login.lbMessage.Text);
                Assert.NotEqual(DialogResult.OK, login.DialogResult);
            }
            // A failed sign-in leaves the user id as it was set above.
            Assert.Equal("", rt.user.userId);
        }

        [Fact]
        public void UnreachableServiceIsShownAsAMessage()
        {
            string url = Hosts.Web + "/login/pwd";
            // The address is pointed at port 1 on this machine to make the login call fail. The
            // finally block puts it back, because prefix.Uri is shared by later tests.
            prefix.Uri.user_login_url = "http://127.0.0.1:1/login/pwd";
            try
            {
                using (FormLogin login = Hosts.SignIn())
                {
                    Assert.StartsWith("登录失败: ", login.lbMessage.Text);
                    Assert.NotEqual(DialogResult.OK, login.DialogResult);
                }
            }
            finally
            {
                prefix.Uri.user_login_url = url;
            }
        }

        [Fact]
        public void RememberedPasswordComesBackUntilASignInWithoutIt()
        {
            Hosts.SignIn(remember: true).Dispose();
            // A new form reads the saved user name, password and checkbox when it is shown.
            using (FormLogin login = new FormLogin())
            {
                login.Show();
                Assert.Equal("tester", login.tbUserName.Text);
                Assert.Equal("right-pw", login.tbPassword.Text);
                Assert.True(login.ckbRememberPassword.Checked);
            }
            Assert.Equal("right-pw", modules.User.ReadPassword().password);

            Hosts.SignIn(remember: false).Dispose();
            // Signing in with remember off removes the saved password, so ReadPassword then
            // returns null.
            Assert.Null(modules.User.ReadPassword());
        }
    }
}
