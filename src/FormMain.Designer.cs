namespace file_upload_v2019
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lbTable = new System.Windows.Forms.Label();
            this.cbTable = new System.Windows.Forms.ComboBox();
            this.lbStatus = new System.Windows.Forms.Label();
            this.cbStatus = new System.Windows.Forms.ComboBox();
            this.lbField = new System.Windows.Forms.Label();
            this.cbField = new System.Windows.Forms.ComboBox();
            this.cbLogic = new System.Windows.Forms.ComboBox();
            this.tbContent = new System.Windows.Forms.TextBox();
            this.lbDate = new System.Windows.Forms.Label();
            this.tbDateFrom = new System.Windows.Forms.TextBox();
            this.lbDateTo = new System.Windows.Forms.Label();
            this.tbDateTo = new System.Windows.Forms.TextBox();
            this.lbDateHelper = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.ckbNoDuplicateCheck = new System.Windows.Forms.CheckBox();
            this.btnUpload = new System.Windows.Forms.Button();
            this.btnTestNetwork = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.chId = new System.Windows.Forms.ColumnHeader();
            this.chChosen = new System.Windows.Forms.ColumnHeader();
            this.chDbName = new System.Windows.Forms.ColumnHeader();
            this.chLocalPath = new System.Windows.Forms.ColumnHeader();
            this.chDlStatus = new System.Windows.Forms.ColumnHeader();
            this.chCbTime = new System.Windows.Forms.ColumnHeader();
            this.chRefDomain = new System.Windows.Forms.ColumnHeader();
            this.chMessage = new System.Windows.Forms.ColumnHeader();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslTotalSearchCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslSelectedCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslUploadQueueCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTable
            // 
            this.lbTable.AutoSize = true;
            this.lbTable.Location = new System.Drawing.Point(12, 15);
            this.lbTable.Name = "lbTable";
            this.lbTable.Text = "数据表";
            // 
            // cbTable
            // 
            this.cbTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTable.Location = new System.Drawing.Point(70, 12);
            this.cbTable.Name = "cbTable";
            this.cbTable.Size = new System.Drawing.Size(200, 20);
            this.cbTable.TabIndex = 0;
            this.cbTable.SelectedIndexChanged += new System.EventHandler(file_upload_v2019.modules.Events.cbTable_SelectedIndexChanged);
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.Location = new System.Drawing.Point(290, 15);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Text = "状态";
            // 
            // cbStatus
            // 
            this.cbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStatus.Location = new System.Drawing.Point(335, 12);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Size = new System.Drawing.Size(330, 20);
            this.cbStatus.TabIndex = 1;
            this.cbStatus.SelectedIndexChanged += new System.EventHandler(file_upload_v2019.modules.Events.cbStatus_SelectedIndexChanged);
            // 
            // lbField
            // 
            this.lbField.AutoSize = true;
            this.lbField.Location = new System.Drawing.Point(12, 47);
            this.lbField.Name = "lbField";
            this.lbField.Text = "字段";
            // 
            // cbField
            // 
            this.cbField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbField.Location = new System.Drawing.Point(70, 44);
            this.cbField.Name = "cbField";
            this.cbField.Size = new System.Drawing.Size(100, 20);
            this.cbField.TabIndex = 2;
            this.cbField.SelectedIndexChanged += new System.EventHandler(file_upload_v2019.modules.Events.cbField_SelectedIndexChanged);
            // 
            // cbLogic
            // 
            this.cbLogic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLogic.Location = new System.Drawing.Point(176, 44);
            this.cbLogic.Name = "cbLogic";
            this.cbLogic.Size = new System.Drawing.Size(94, 20);
            this.cbLogic.TabIndex = 3;
            this.cbLogic.SelectedIndexChanged += new System.EventHandler(file_upload_v2019.modules.Events.cbLogic_SelectedIndexChanged);
            // 
            // tbContent
            // 
            this.tbContent.Location = new System.Drawing.Point(276, 44);
            this.tbContent.Name = "tbContent";
            this.tbContent.Size = new System.Drawing.Size(160, 21);
            this.tbContent.TabIndex = 4;
            this.tbContent.TextChanged += new System.EventHandler(file_upload_v2019.modules.Events.tbContent_TextChanged);
            // 
            // lbDate
            // 
            this.lbDate.AutoSize = true;
            this.lbDate.Location = new System.Drawing.Point(450, 47);
            this.lbDate.Name = "lbDate";
            this.lbDate.Text = "入库日期";
            // 
            // tbDateFrom
            // 
            this.tbDateFrom.Location = new System.Drawing.Point(510, 44);
            this.tbDateFrom.Name = "tbDateFrom";
            this.tbDateFrom.Size = new System.Drawing.Size(90, 21);
            this.tbDateFrom.TabIndex = 5;
            this.tbDateFrom.TextChanged += new System.EventHandler(file_upload_v2019.modules.Events.tbDateFrom_TextChanged);
            // 
            // lbDateTo
            // 
            this.lbDateTo.AutoSize = true;
            this.lbDateTo.Location = new System.Drawing.Point(604, 47);
            this.lbDateTo.Name = "lbDateTo";
            this.lbDateTo.Text = "至";
            // 
            // tbDateTo
            // 
            this.tbDateTo.Location = new System.Drawing.Point(624, 44);
            this.tbDateTo.Name = "tbDateTo";
            this.tbDateTo.Size = new System.Drawing.Size(90, 21);
            this.tbDateTo.TabIndex = 6;
            this.tbDateTo.TextChanged += new System.EventHandler(file_upload_v2019.modules.Events.tbDateTo_TextChanged);
            // 
            // lbDateHelper
            // 
            this.lbDateHelper.AutoSize = true;
            this.lbDateHelper.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbDateHelper.ForeColor = System.Drawing.Color.Blue;
            this.lbDateHelper.Location = new System.Drawing.Point(718, 47);
            this.lbDateHelper.Name = "lbDateHelper";
            this.lbDateHelper.Text = "格式?";
            this.lbDateHelper.Click += new System.EventHandler(file_upload_v2019.modules.Events.lbDateHelper_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(780, 42);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 25);
            this.btnSearch.TabIndex = 7;
            this.btnSearch.Text = "检索";
            this.btnSearch.Click += new System.EventHandler(file_upload_v2019.modules.Events.btnSearch_Click);
            // 
            // ckbNoDuplicateCheck
            // 
            this.ckbNoDuplicateCheck.AutoSize = true;
            this.ckbNoDuplicateCheck.Location = new System.Drawing.Point(12, 78);
            this.ckbNoDuplicateCheck.Name = "ckbNoDuplicateCheck";
            this.ckbNoDuplicateCheck.TabIndex = 8;
            this.ckbNoDuplicateCheck.Text = "强制上传(不检查MD5重复)";
            // 
            // btnUpload
            // 
            this.btnUpload.Location = new System.Drawing.Point(276, 74);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(75, 25);
            this.btnUpload.TabIndex = 9;
            this.btnUpload.Text = "上传";
            this.btnUpload.Click += new System.EventHandler(file_upload_v2019.modules.Events.btnUpload_Click);
            // 
            // btnTestNetwork
            // 
            this.btnTestNetwork.Location = new System.Drawing.Point(780, 74);
            this.btnTestNetwork.Name = "btnTestNetwork";
            this.btnTestNetwork.Size = new System.Drawing.Size(75, 25);
            this.btnTestNetwork.TabIndex = 10;
            this.btnTestNetwork.Text = "测试网络";
            this.btnTestNetwork.Click += new System.EventHandler(this.btnTestNetwork_Click);
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chId,
            this.chChosen,
            this.chDbName,
            this.chLocalPath,
            this.chDlStatus,
            this.chCbTime,
            this.chRefDomain,
            this.chMessage});
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(12, 108);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(960, 420);
            this.listView1.TabIndex = 11;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(file_upload_v2019.modules.Events.listView1_SelectedIndexChanged);
            this.listView1.VirtualItemsSelectionRangeChanged += new System.Windows.Forms.ListViewVirtualItemsSelectionRangeChangedEventHandler(file_upload_v2019.modules.Events.listView1_VirtualItemsSelectionRangeChanged);
            // 
            // chId
            // 
            this.chId.Text = "id";
            this.chId.Width = 50;
            // 
            // chChosen
            // 
            this.chChosen.Text = "选择";
            this.chChosen.Width = 45;
            // 
            // chDbName
            // 
            this.chDbName.Text = "db_name";
            this.chDbName.Width = 100;
            // 
            // chLocalPath
            // 
            this.chLocalPath.Text = "本地路径";
            this.chLocalPath.Width = 260;
            // 
            // chDlStatus
            // 
            this.chDlStatus.Text = "dl_status";
            this.chDlStatus.Width = 65;
            // 
            // chCbTime
            // 
            this.chCbTime.Text = "cb_time";
            this.chCbTime.Width = 130;
            // 
            // chRefDomain
            // 
            this.chRefDomain.Text = "ref_domain";
            this.chRefDomain.Width = 120;
            // 
            // chMessage
            // 
            this.chMessage.Text = "消息";
            this.chMessage.Width = 180;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslTotalSearchCount,
            this.tsslSelectedCount,
            this.tsslUploadQueueCount,
            this.tsslMessage});
            this.statusStrip1.Location = new System.Drawing.Point(0, 539);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(984, 22);
            // 
            // tsslTotalSearchCount
            // 
            this.tsslTotalSearchCount.Name = "tsslTotalSearchCount";
            this.tsslTotalSearchCount.Text = "总计=0";
            // 
            // tsslSelectedCount
            // 
            this.tsslSelectedCount.Name = "tsslSelectedCount";
            this.tsslSelectedCount.Text = "选择=0";
            // 
            // tsslUploadQueueCount
            // 
            this.tsslUploadQueueCount.Name = "tsslUploadQueueCount";
            this.tsslUploadQueueCount.Text = "上传队列=0";
            // 
            // tsslMessage
            // 
            this.tsslMessage.DoubleClickEnabled = true;
            this.tsslMessage.Name = "tsslMessage";
            this.tsslMessage.Spring = true;
            this.tsslMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsslMessage.DoubleClick += new System.EventHandler(file_upload_v2019.modules.Events.tsslMessage_DoubleClick);
            // 
            // FormMain
            // 
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.Controls.Add(this.lbTable);
            this.Controls.Add(this.cbTable);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.cbStatus);
            this.Controls.Add(this.lbField);
            this.Controls.Add(this.cbField);
            this.Controls.Add(this.cbLogic);
            this.Controls.Add(this.tbContent);
            this.Controls.Add(this.lbDate);
            this.Controls.Add(this.tbDateFrom);
            this.Controls.Add(this.lbDateTo);
            this.Controls.Add(this.tbDateTo);
            this.Controls.Add(this.lbDateHelper);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.ckbNoDuplicateCheck);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.btnTestNetwork);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "文件上传";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.Label lbTable;
        internal System.Windows.Forms.ComboBox cbTable;
        internal System.Windows.Forms.Label lbStatus;
        internal System.Windows.Forms.ComboBox cbStatus;
        internal System.Windows.Forms.Label lbField;
        internal System.Windows.Forms.ComboBox cbField;
        internal System.Windows.Forms.ComboBox cbLogic;
        internal System.Windows.Forms.TextBox tbContent;
        internal System.Windows.Forms.Label lbDate;
        internal System.Windows.Forms.TextBox tbDateFrom;
        internal System.Windows.Forms.Label lbDateTo;
        internal System.Windows.Forms.TextBox tbDateTo;
        internal System.Windows.Forms.Label lbDateHelper;
        internal System.Windows.Forms.Button btnSearch;
        internal System.Windows.Forms.CheckBox ckbNoDuplicateCheck;
        internal System.Windows.Forms.Button btnUpload;
        internal System.Windows.Forms.Button btnTestNetwork;
        internal System.Windows.Forms.ListView listView1;
        internal System.Windows.Forms.ColumnHeader chId;
        internal System.Windows.Forms.ColumnHeader chChosen;
        internal System.Windows.Forms.ColumnHeader chDbName;
        internal System.Windows.Forms.ColumnHeader chLocalPath;
        internal System.Windows.Forms.ColumnHeader chDlStatus;
        internal System.Windows.Forms.ColumnHeader chCbTime;
        internal System.Windows.Forms.ColumnHeader chRefDomain;
        internal System.Windows.Forms.ColumnHeader chMessage;
        internal System.Windows.Forms.StatusStrip statusStrip1;
        internal System.Windows.Forms.ToolStripStatusLabel tsslTotalSearchCount;
        internal System.Windows.Forms.ToolStripStatusLabel tsslSelectedCount;
        internal System.Windows.Forms.ToolStripStatusLabel tsslUploadQueueCount;
        internal System.Windows.Forms.ToolStripStatusLabel tsslMessage;
    }
}
