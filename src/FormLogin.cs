/*
 * Login dialog: on load it refills the fields from any saved credentials, and on the login button
 * (also Enter, as the AcceptButton) it posts the credentials, parses the reply as a user and, on
 * success, keeps it in rt.user and sets DialogResult to OK, which closes the modal dialog that
 * Program waits on.
 */
using file_upload_v2019.defines;
using file_upload_v2019.modules;
using file_upload_v2019.modules.components;
using System;
using System.Windows.Forms;

namespace file_upload_v2019
{
    public partial class FormLogin : Form
    {
        public FormLogin()
        {
            InitializeComponent();
        }

        private void FormLogin_Load(object sender, EventArgs e)
        {
            // A null result means nothing was saved, so the fields stay empty and the box stays
            // unchecked.
            UserLoginInfo saved = modules.User.ReadPassword();
            if (saved != null)
            {
                tbUserName.Text = saved.username;
                tbPassword.Text = saved.password;
                ckbRememberPassword.Checked = true;
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            UserLoginInfo uli = new UserLoginInfo { username = tbUserName.Text, password = tbPassword.Text, clientId = prefix.App.clientId };
            string reply = Net.Post(Serialization.Stringify(uli), prefix.Uri.user_login_url);
            defines.User user;
            try
            {
                user = Serialization.From<defines.User>(reply);
            }
            catch (Exception ex)
            {
                // Post returns the error text when the service can't be reached
                Logger.log("登录失败, " + reply + ", " + ex.Message);
                lbMessage.Text = "登录失败: " + reply;
                return;
            }
            // A reply that parses but reports failure shows the service's own message and leaves
            // the dialog open for another try.
            if (!user.success)
            {
                lbMessage.Text = user.message;
                return;
            }
            rt.user = user;
            // Every successful login applies the box, so unchecking it clears what an earlier
            // login saved.
            if (ckbRememberPassword.Checked)
            {
                modules.User.SavePassword(uli);
            }
            else
            {
                modules.User.clear();
            }
            DialogResult = DialogResult.OK;
        }
    }
}
