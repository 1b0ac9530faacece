/*
 * Tests of the four filter boxes: after a sign-in through Hosts, the main window must list the
 * tables, status choices, fields and operators, each headed by the prompt item, and each selection
 * must be copied into its rt field.
 */
using System.Linq;
using System.Net;
using System.Reflection;
using file_upload_v2019.defines;
using file_upload_v2019.modules;
using Xunit;

namespace file_upload_v2019.Tests
{
    public class FilterTests
    {
        [Fact]
        public void FiltersListTheUsersTablesAndCopyEachChoiceIntoRt()
        {
            Hosts.SignIn().Dispose();
            using (FormMain main = Hosts.OpenMain())
            {
                Assert.Equal(new[] { "请选择", "doc_usr_2019", "doc_usr_2020" }, main.cbTable.Items.Cast<ComboBoxItem>().Select(i => i.text));
                Assert.Equal("doc_usr_2019", rt.table);
                // Index 0 is the prompt; choosing it resets rt.table to the empty string instead
                // of keeping the previous table.
                main.cbTable.SelectedIndex = 0;
                Assert.Equal("", rt.table);

                Assert.Equal(10, main.cbStatus.Items.Count);
                // The last of the ten status choices maps to the triple dl_status, !=, 16.
                main.cbStatus.SelectedIndex = 9;
                Assert.Equal(("dl_status", "!=", "16"), (rt.search_status_field, rt.search_status_logic, rt.search_status_code));
                main.cbStatus.SelectedIndex = 0;
                Assert.Equal("", rt.search_status_code);

                Assert.Equal(new[] { "请选择", "db_name", "ref_domain" }, main.cbField.Items.Cast<ComboBoxItem>().Select(i => i.text));
                main.cbField.SelectedIndex = 2;
                Assert.Equal("ref_domain", rt.search_field_name);

                Assert.Equal(new[] { "请选择", "=", "like" }, main.cbLogic.Items.Cast<ComboBoxItem>().Select(i => i.text));
                main.cbLogic.SelectedIndex = 2;
                Assert.Equal("like", rt.search_field_logic);
            }
        }

        [Fact]
        public void ABlankTableListLeavesOnlyThePrompt()
        {
            Hosts.SignIn().Dispose();
            using (HttpListener blank = new HttpListener())
            using (FormMain main = Hosts.OpenMain())
            {
                blank.Prefixes.Add("http://127.0.0.1:18906/");
                blank.Start();
                // The listener answers one request by closing the response with no body.
                blank.BeginGetContext(r => blank.EndGetContext(r).Response.Close(), null);
                // The table-list address is a private static field chosen by the connection the
                // window opened with, so reflection points it at the local listener and the
                // finally block puts it back.
                FieldInfo url = typeof(prefix.Uri).GetField(rt.availableFtpConnection ? "fetch_table_internet" : "fetch_table_intranet", BindingFlags.NonPublic | BindingFlags.Static);
                object served = url.GetValue(null);
                url.SetValue(null, "http://127.0.0.1:18906/");
                try
                {
                    UI.BindTableList(main.cbTable);
                }
                finally
                {
                    url.SetValue(null, served);
                }
                // An empty reply still leaves the prompt item.
                Assert.Equal(new[] { "请选择" }, main.cbTable.Items.Cast<ComboBoxItem>().Select(i => i.text));
            }
        }
    }
}
