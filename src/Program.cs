/*
 * Shows the login dialog first and starts the main window's message loop only after a successful
 * login.
 */
using System;
using System.Windows.Forms;

namespace file_upload_v2019
{
    static class Program
    {
        /// <summary>
        /// 先登录，登录成功后打开主窗口
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (FormLogin login = new FormLogin())
            {
                // Any other result, such as closing the dialog, exits without opening the main
                // window.
                if (login.ShowDialog() != DialogResult.OK) return;
            }
            Application.Run(new FormMain());
        }
    }
}
