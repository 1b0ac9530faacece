/*
 * Main window: the constructor hands its list view, checkbox and status labels to the static UI
 * and Events modules, whose handlers the designer wires to the controls, and on load it picks a
 * network before filling the four filter boxes.
 */
using file_upload_v2019.modules;
using file_upload_v2019.modules.components;
using System;
using System.Windows.Forms;

namespace file_upload_v2019
{
    public partial class FormMain : Form
    {
        public FormMain()
        {
            InitializeComponent();
            // These assignments come after InitializeComponent, which is what creates the
            // controls.
            UI.listView = listView1;
            modules.Events.listView = listView1;
            modules.Events.ckbNoDuplicateCheck = ckbNoDuplicateCheck;
            modules.Events.tsslTotalSearchCount = tsslTotalSearchCount;
            modules.Events.tsslSelectedCount = tsslSelectedCount;
            modules.Events.tsslUploadQueueCount = tsslUploadQueueCount;
            modules.Events.tsslMessage = tsslMessage;
            modules.Events.formMain = this;
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // 接口的地址取决于连接方式，所以先连接网络
            if (Net.initConnection())
            {
                // With a working connection the FTP flag decides the label; any other case is
                // reported as the share network.
                tsslMessage.Text = rt.availableFtpConnection ? "使用FTP网络" : "使用共享网络";
            }
            else
            {
                tsslMessage.Text = "没有网络可用";
            }
            // The boxes are bound even when no network was found.
            UI.BindTableList(cbTable);
            UI.BindStatus(cbStatus);
            UI.BindField(cbField);
            UI.BindLogic(cbLogic);
        }

        private void btnTestNetwork_Click(object sender, EventArgs e)
        {
            Net.reTestConnection(tsslMessage);
        }
    }
}
