/*
 * Static WinForms event handlers that copy control values into the shared static state in rt, run
 * a search, track list selection and drive the upload loop. Filter handlers only write rt fields,
 * and btnSearch_Click loads rt.data through fetch.Search. btnUpload_Click then uploads the items
 * in rt.lvis whose second column reads "yes", one at a time, writing each result back into that
 * row. The control fields below are static and used without null checks, so they must be assigned
 * before any handler runs. rt.working is the flag that a second click on the upload button clears
 * to stop the loop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using file_upload_v2019.defines;
using file_upload_v2019.modules.fetch;
using file_upload_v2019.modules.upload;

namespace file_upload_v2019.modules
{
    public class Events
    {
        /// <summary>
        /// Shared control references, read by every handler that updates labels or the list; assign
        /// them all once the form has built its controls.
        /// </summary>
        public static ListView listView;
        public static CheckBox ckbNoDuplicateCheck;
        public static ToolStripStatusLabel tsslTotalSearchCount;
        public static ToolStripStatusLabel tsslSelectedCount;
        public static ToolStripStatusLabel tsslUploadQueueCount;
        public static ToolStripStatusLabel tsslMessage;
        public static Form formMain;

        public static void btnSearch_Click(object sender, EventArgs e)
        {
            // A search is refused while an upload runs, because the loop refreshes the list from
            // rt.data after each item.
            if (rt.working)
            {
                MessageBox.Show("正在上传中，不能重新检索");
                return;
            }
            rt.data = fetch.Search.get();
            tsslMessage.Text = "开始检索...";
            // rt.data may be null here: the log then says NULL, and the total label keeps its old
            // text while the list is still rebound.
            Logger.log("获得数据 " + (rt.data == null ? "NULL" : rt.data.Count.ToString()) + " 条");
            UI.BindDataToListView();
            if (rt.data != null)
            {
                tsslTotalSearchCount.Text = string.Format("总计={0}", rt.data.Count);
            }
            tsslMessage.Text = "检索完成";
        }

        public static void cbTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cb = sender as ComboBox;
            rt.table = components.Strings.getNullString(cb.SelectedItem);
            // The placeholder entry is stored as an empty table name rather than as its caption.
            if (rt.table == "请选择")
            {
                rt.table = "";
            }
        }

        public static void cbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cb = sender as ComboBox;
            // Index 0 is the unrestricted entry. Any other entry carries a SearchCondition in its
            // Tag, and its key, logic and value fill the three status fields together. For
            // example, a condition built as (dl_status, "!=", 16) sets field dl_status, logic !=
            // and code "16". Clearing also resets all three fields, so none is left set from an
            // earlier pick.
            if (cb.SelectedIndex > 0)
            {
                ComboBoxItem cbi = cb.SelectedItem as ComboBoxItem;
                SearchCondition sc = cbi.Tag as SearchCondition;
                rt.search_status_field = sc.key;
                rt.search_status_logic = sc.logic;
                rt.search_status_code = sc.value.ToString();
                Logger.log("选择数据状态码为" + rt.search_status_code);
            } else
            {
                rt.search_status_code = "";
                rt.search_status_field = "";
                rt.search_status_logic = "";
                Logger.log("选择数据状态码为不限");
            }
            
        }
        internal static void cbField_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cb = sender as ComboBox;
            // Same index-0 rule as the status box, but here only the item's text is kept as the
            // field name.
            if(cb.SelectedIndex > 0)
            {
                var cbi = cb.SelectedItem as ComboBoxItem;
                rt.search_field_name = cbi.text;
            } else
            {
                rt.search_field_name = "";
            }
        }

        internal static void cbLogic_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cb = sender as ComboBox;
            if (cb.SelectedIndex > 0)
            {
                var cbi = cb.SelectedItem as ComboBoxItem;
                rt.search_field_logic = cbi.text;
            }
            else
            {
                rt.search_field_logic = "";
            }
        }

        internal static void tbContent_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            rt.search_field_text = tb.Text;
        }

        internal static void lbDateHelper_Click(object sender, EventArgs e)
        {
            MessageBox.Show("时间范围从早到晚,可以不填,但填写时要两个都填完整,格式为 ：四位年-两位月-两位日");
        }

        internal static void tbDateFrom_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            DateTime date_from;
            // Any text DateTime can parse is stored in yyyy-MM-dd form. Partial or invalid text
            // clears the value, so a half-typed date never stays in the filter.
            if ( DateTime.TryParse(tb.Text, out date_from))
            {
                rt.search_date_from = date_from.ToString("yyyy-MM-dd");
            } else
            {
                rt.search_date_from = "";
            }
        }

        internal static void tsslMessage_DoubleClick(object sender, EventArgs e)
        {
            // Opens today's log folder, the same one Logger.log is writing into.
            string log_path = Logger.getPath();
            // The folder goes to Explorer by name: Mono's shell execution never reaches an opener.
            Process.Start("explorer.exe", log_path);
        }

        internal static void tbDateTo_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            DateTime date_to;
            if (DateTime.TryParse(tb.Text, out date_to))
            {
                rt.search_date_to = date_to.ToString("yyyy-MM-dd");
            }
            else
            {
                rt.search_date_to = "";
            }
        }

        internal static void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While uploading, selection changes are not passed on, so the rows marked for the
            // running queue stay as they were.
            if (rt.working) return;
            ListView lv = sender as ListView;
            List<int> list = new List<int>();
            foreach (int idx in lv.SelectedIndices)
			{
                list.Add(idx);
            }
            UI.ListViewSelectedChanged(list);
            tsslSelectedCount.Text = string.Format("选择={0}", list.Count);
            Logger.log(string.Format("选择 {0} 条", list.Count));
        }

        internal static void listView1_VirtualItemsSelectionRangeChanged(object sender, ListViewVirtualItemsSelectionRangeChangedEventArgs e)
        {
            if (rt.working) return;
            // Virtual lists report selection as an inclusive range, and deselection ranges are
            // ignored. For example, StartIndex 3 and EndIndex 5 pass [3, 4, 5] and the label shows
            // 3.
            if (!e.IsSelected) return;
            List<int> list = new List<int>();
            for (int i = e.StartIndex; i <= e.EndIndex; i++)
            {
                list.Add(i);
            }
            UI.ListViewSelectedChanged(list);
            tsslSelectedCount.Text = string.Format("选择={0}", list.Count);
            Logger.log(string.Format("选择={0}", list.Count));
        }

        internal static void btnUpload_Click(object sender, EventArgs e)
        {
            var btn = sender as Button;
            // before_upload treats the button caption as the state. On the stop caption it clears
            // rt.working and returns false, which ends this click; the running loop sees the flag
            // on its next pass.
            bool res = before_upload(btn);
            if (!res) return;
            var queue = pushToQueue();
            // Nothing is marked for upload, so the state set by before_upload is undone.
            if (queue == null)
            {
                rt.working = false;
                btn.Text = "上传";
                return;
            }
            // 设置不禁止强制更新
            ckbNoDuplicateCheck.Checked = false;
            // The checkbox is reset only after pushToQueue has stamped its value on each record,
            // so forced upload applies to this run alone.
            ckbNoDuplicateCheck.Invalidate();
            /**
             * 循环处理每个文件项
             */
            for (int i = 0; i < queue.Count; i++)
            {
                // A stop only takes effect between items; the item being uploaded finishes first.
                if (rt.working == false) break;
                // Shows the items left, counting the current one. With 5 queued it shows 5 at i=0
                // and 1 at i=4.
                tsslUploadQueueCount.Text = string.Format("上传队列={0}", queue.Count-i);
                // Lets the form handle paints and clicks during this synchronous loop; the stop
                // click arrives here as a nested btnUpload_Click.
                Application.DoEvents();
                ListViewItem lvi = queue[i];
                DbRecord dbr = lvi.Tag as DbRecord;
                tsslMessage.Text = "上传中: " + dbr.local_path;
                /**
                 * 获得文件的本地路径
                 */
                LocalPath localFile = new LocalPath(dbr.local_path);
                string localPath = localFile.path;
                Logger.log("待上传文件的路径: " + localPath);
                if (localPath != null && localPath != "")
                {
                    uploadFileInfo localFileInfo = LocalFile.getFileInfo(localPath);
                    // A file that can't be read, or has zero length, is not uploaded, and its row
                    // gets the message instead.
                    if (localFileInfo != null && localFileInfo.file_size > 0)
                    {
                        localFileInfo.ip = localFile.ip;
                        UploadResult result = null;
                        try
                        {
                            // An exception is turned into a code -1 result, so one failing file
                            // does not end the whole queue.
                            result = Execute.start(localFileInfo, dbr);
                        } catch (Exception ex)
                        {
                            result = new UploadResult {
                                code = -1,
                                message = "上传出错，"+ex.Message
                            };
                            Logger.log("上传发生意外错误，"+ex.Message);
                        }
                        lvi.SubItems[7].Text = result.message;
                        tsslMessage.Text = localFileInfo.local_path + " " + result.message;
                        // A negative code marks failure. Only non-negative codes overwrite the
                        // status column (4); the message column (7) is always written.
                        if (result.code >= 0)
                        {
                            lvi.SubItems[4].Text = result.code.ToString();
                        }
                    }
                    else
                    {
                        var msg = "不能获取文件信息或文件大小为0";
                        lvi.SubItems[7].Text = msg;
                        tsslMessage.Text = msg;
                    }
                }
                else
                {
                    var msg = "不能得到正确的本地文件";
                    Logger.log(msg);
                    lvi.SubItems[7].Text = msg;
                }
                // Redraws after each item so its row shows the new text; this reads rt.data.Count,
                // which a search has set.
                listView.VirtualListSize = rt.data.Count;
                listView.Invalidate();
            }
            // Shows the finished caption whether the queue ran out or was stopped.
            tsslUploadQueueCount.Text = "完成";
            listView.VirtualListSize = rt.data.Count;
            listView.Invalidate();
            rt.working = false;
            btn.Text = "上传";
        }

        private static List<ListViewItem> pushToQueue()
        {
            // 将所有需要上传的文件进行上传
            List<ListViewItem> queue = rt.lvis == null ? null : rt.lvis.Where(lvi => lvi.SubItems[1].Text == "yes").ToList();
            if (queue == null || queue.Count == 0)
            {
                Logger.log("没有获得需要上传的列表");
                return null;
            }
            // The checkbox is read once, and the same value is copied onto every queued record.
            bool allowForceUpload = ckbNoDuplicateCheck.Checked;
            Logger.log(string.Format("本次上传是否强制上传？ {0}", allowForceUpload));
            queue.ForEach(lvi =>
            {
                lvi.SubItems[7].Text = "准备上传";
                DbRecord dbr = lvi.Tag as DbRecord;
                dbr.allowForceUpload = allowForceUpload;
            });
            Logger.log(string.Format("将 {0} 条数据推入上传队列", queue.Count));
            return queue;
        }

        private static bool before_upload(Button btn)
        {
            // The caption decides the action: on 上传 an upload starts, on any other caption the
            // running one is stopped.
            if (btn.Text == "上传")
            {
                rt.working = true;
                btn.Text = "停止";
            }
            else
            {
                rt.working = false;
                btn.Text = "上传";
                return false;
            }
            return true;
        }
    }
}
