/*
 * Fills WinForms combo boxes with a placeholder item whose Tag is null, followed by entries from
 * the search module, and turns the records in rt.data into ListViewItems for a list view in
 * virtual mode. BindDataToListView parses each record's JSON columns into flat fields, caches the
 * built items in rt.lvis and hooks RetrieveVirtualItem to hand them out by index.
 * ListViewSelectedChanged rewrites column 1 of those cached items and repaints, so
 * BindDataToListView must run first.
 */
using file_upload_v2019.defines;
using file_upload_v2019.modules.components;
using file_upload_v2019.modules.fetch;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace file_upload_v2019.modules
{
    /// <summary>
    /// Static helpers that fill the form's drop-down lists and the record list. listView must be
    /// assigned before BindDataToListView or ListViewSelectedChanged runs.
    /// </summary>
    public class UI
    {
        public static ListView listView;

        public static void BindTableList(ComboBox cbTable)
        {
            // Each table row returned for rt.user.shortName is kept in its item's Tag, after the
            // placeholder.
            var rows = Search.getMyTables(rt.user.shortName);
            cbTable.Items.Clear();
            cbTable.Items.Add(new ComboBoxItem { text = "请选择", Tag = null });
            cbTable.Items.AddRange(rows.Select(i => new ComboBoxItem { text = i.table_name, Tag = i }).ToArray());
            // Selects the first real table when there is one, otherwise the placeholder at index
            // 0.
            if (cbTable.Items.Count > 1) cbTable.SelectedIndex = 1;
            else cbTable.SelectedIndex = 0;

        }


        public static void BindStatus(ComboBox cbStatus)
        {
            cbStatus.Items.Clear();
            var items = prefix.Search.codes
                .Select(status =>
                    {
                        var i = new ComboBoxItem();
                        // The status shows as key, logic and value followed by its comment, and
                        // Tag holds the status object itself.
                        i.text = $"{status.key} {status.logic} {status.value}, {status.comment}";
                        i.Tag = status;
                        return i;
                    });
            cbStatus.Items.Add(new ComboBoxItem { text = "请选择", Tag = null });
            cbStatus.Items.AddRange(items.ToArray());
            cbStatus.SelectedIndex = 0;
        }

        internal static void BindLogic(ComboBox cbLogic)
        {
            cbLogic.Items.Clear();
            cbLogic.Items.Add(new ComboBoxItem { text = "请选择", Tag = null });
            // Logic and field entries keep a null Tag, so they differ from the placeholder only by
            // text and index.
            var items = prefix.Search.logics.Select(i => new ComboBoxItem { text = i, Tag = null });
            cbLogic.Items.AddRange(items.ToArray());
            cbLogic.SelectedIndex = 0;
        }

        internal static void BindField(ComboBox cbField)
        {
            cbField.Items.Clear();
            cbField.Items.Add(new ComboBoxItem { text = "请选择", Tag = null });
            var items = prefix.Search.fields.Select(field => new ComboBoxItem { text = field, Tag = null });
            cbField.Items.AddRange(items.ToArray());
            cbField.SelectedIndex = 0;
        }

        internal static void BindDataToListView()
        {
            // Items.Clear throws in virtual mode, which the first search leaves on.
            if (!listView.VirtualMode) listView.Items.Clear();
            rt.lvis = null;
            // AsOrdered keeps the parallel output in rt.data order, so index i of rt.lvis belongs
            // to record i, which virtual retrieval and ListViewSelectedChanged rely on.
            rt.lvis = rt.data.AsParallel().AsOrdered().Select(d =>
            {
                var source = Serialization.From<SourceJson>(d.source_json);
                var dj = Serialization.From<List<DbJson>>(d.db_json);
                var ej = Serialization.From<EvaluationJson>(d.evaluation_json);
                var pj = Serialization.From<ProcessJson>(d.process_json);
                // Only the first element of the db list is used, and a null or empty list gives an
                // empty name.
                d.db_name = dj == null || dj.Count <= 0 ? "" : dj[0].db_name;
                // When a JSON column parses to null, defaults are filled in so that every column
                // still gets a value.
                if (source != null)
                {
                    d.local_path = source.local_path;
                    d.ref_domain = source.ref_domain;
                    d.file_md5 = source.file_md5;
                    d.file_size = source.file_size;
                }
                else
                {
                    d.local_path = "";
                    d.ref_domain = "";
                    d.file_md5 = "";
                    d.file_size = 0;
                }

                if (pj != null)
                {
                    d.dl_status = pj.dl_status;
                    d.cb_time = pj.cb_time;

                }
                else
                {
                    d.dl_status = 0;
                    // Formatted for the list, this default shows as 0001-01-01 00:00:00.
                    d.cb_time = DateTime.MinValue;
                }

                if (ej != null)
                {
                    d.pages = ej.pages;
                    d.words = ej.words;
                }
                else
                {
                    d.pages = 0;
                    d.words = 0;
                }

                var i = new ListViewItem();
                i.Tag = d;
                i.Text = d.id.ToString();
                // Column 1 is the chosen flag, rewritten by ListViewSelectedChanged.
                i.SubItems.Add("no");
                i.SubItems.Add(d.db_name);
                i.SubItems.Add(d.local_path);
                i.SubItems.Add(d.dl_status.ToString());
                i.SubItems.Add(d.cb_time.ToString("yyyy-MM-dd HH:mm:ss"));
                i.SubItems.Add(d.ref_domain);
                i.SubItems.Add("");
                return i;
            }).ToList();
            // Virtual mode pulls rows from rt.lvis on demand, so the list size must match the
            // number of built items.
            // The handler goes on first: Mono retrieves items as soon as the size is set.
            listView.RetrieveVirtualItem += ListView_RetrieveVirtualItem;
            listView.VirtualMode = true;
            // Select maps one record to one item, so this count equals the number of items in
            // rt.lvis.
            listView.VirtualListSize = rt.data.Count();
            listView.Invalidate();
        }

        private static void ListView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            try
            {
                // With nothing cached the item is left unset, and any exception from the lookup is
                // swallowed.
                if (rt.lvis == null || rt.lvis.Count == 0) return;
                e.Item = rt.lvis[e.ItemIndex];
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// The ids are row positions in rt.lvis, not record ids, because they are matched against
        /// the loop index. For example, {0, 2} marks rows 0 and 2 as yes and every other row as no.
        /// </summary>
        internal static void ListViewSelectedChanged(List<int> ids)
        {
            for (var i = 0; i < rt.lvis.Count; i++)
            {
                if (ids.Contains(i))
                {
                    rt.lvis[i].SubItems[1].Text = "yes";
                }
                else
                {
                    rt.lvis[i].SubItems[1].Text = "no";
                }
            }

            // Items in virtual mode are only redrawn on repaint, so the changed text shows only
            // after this call.
            listView.Invalidate();
        }
    }
}
