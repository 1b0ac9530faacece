using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using file_upload_v2019;
using file_upload_v2019.modules.components;
using Newtonsoft.Json.Linq;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace file_upload_v2019.Tests
{
    /// <summary>
    /// Joins the windows as Program does, against the stand-ins that stubs/run starts, and reads
    /// what the stand-ins hold.
    /// </summary>
    static class Hosts
    {
        public const string Web = "http://127.0.0.1:18905";
        public const string FtpFolder = "/tmp/file_upload_v2019/ftp";
        public static readonly string Files = Path.Combine(Path.GetTempPath(), "file_upload_v2019_tests");

        /// <summary>
        /// Mono's settings provider reads the entry assembly's config, which under the test host
        /// is not the tests' (stubs/App.config), so its settings are handed on here, as the tests
        /// load and before anything reads prefix; no test runs unless every address is this
        /// machine's.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void UseTheStandInsSettings()
        {
            var map = new ExeConfigurationFileMap { ExeConfigFilename = new System.Uri(typeof(Hosts).Assembly.CodeBase).LocalPath + ".config" };
            var section = (ClientSettingsSection)ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None)
                .GetSection("applicationSettings/file_upload_v2019.Properties.Settings");
            foreach (SettingElement setting in section.Settings)
            {
                Properties.Settings.Default[setting.Name] = setting.Value.ValueXml.InnerText;
            }
            foreach (SettingsProperty setting in Properties.Settings.Default.Properties)
            {
                Assert.StartsWith("127.0.0.1", ((string)Properties.Settings.Default[setting.Name]).Replace("http://", ""));
            }
            AssertPrefixReadTheSettings();
        }

        // Apart, as Mono may set a type's static fields up as soon as a method naming it is compiled.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void AssertPrefixReadTheSettings()
        {
            Assert.Equal("127.0.0.1", prefix.FtpConfigure.host);
            Assert.Equal("127.0.0.1", prefix.Uri.getLocalStorageServer());
        }

        public static FormLogin SignIn(string user = "tester", string password = "right-pw", bool remember = false)
        {
            FormLogin login = new FormLogin();
            login.Show();
            login.tbUserName.Text = user;
            login.tbPassword.Text = password;
            login.ckbRememberPassword.Checked = remember;
            login.btnLogin.PerformClick();
            return login;
        }

        /// <summary>
        /// Opens the main window with the given saved network kind ("" for none), as at a start.
        /// </summary>
        public static FormMain OpenMain(string defaultNetwork = "")
        {
            // The program's first log line makes its data folder before anything is saved there.
            Directory.CreateDirectory(Folder.getAppDataPath());
            prefix.DefaultNetwork.setDefault(defaultNetwork);
            rt.availableFtpConnection = rt.availableShareConnection = rt.working = false;
            rt.table = rt.search_status_field = rt.search_status_logic = rt.search_status_code = "";
            rt.search_field_name = rt.search_field_logic = rt.search_field_text = rt.search_date_from = rt.search_date_to = "";
            FormMain main = new FormMain();
            main.Show();
            return main;
        }

        public static void Search(FormMain main, int status = 0, int field = 0, string text = "", string from = "", string to = "")
        {
            main.cbStatus.SelectedIndex = status;
            main.cbField.SelectedIndex = field;
            main.tbContent.Text = text;
            main.tbDateFrom.Text = from;
            main.tbDateTo.Text = to;
            main.btnSearch.PerformClick();
        }

        public static int[] ShownIds()
        {
            return rt.lvis.Select(i => int.Parse(i.Text)).OrderBy(i => i).ToArray();
        }

        public static ListViewItem Row(int id)
        {
            return rt.lvis.Single(i => i.Text == id.ToString());
        }

        public static ListViewItem Choose(FormMain main, int id)
        {
            ListViewItem row = Row(id);
            main.listView1.SelectedIndices.Clear();
            main.listView1.SelectedIndices.Add(rt.lvis.IndexOf(row));
            return row;
        }

        /// <summary>
        /// A PDF with these pages of lines, under a name that differs on each run.
        /// </summary>
        public static string MakePdf(params string[][] pages)
        {
            PdfDocumentBuilder builder = new PdfDocumentBuilder();
            PdfDocumentBuilder.AddedFont font = builder.AddStandard14Font(Standard14Font.Helvetica);
            foreach (string[] lines in pages)
            {
                PdfPageBuilder page = builder.AddPage(PageSize.A4);
                for (int i = 0; i < lines.Length; i++)
                {
                    page.AddText(lines[i], 12, new PdfPoint(50, 780 - 20 * i), font);
                }
            }
            Directory.CreateDirectory(Files);
            string path = Path.Combine(Files, Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllBytes(path, builder.Build());
            return path;
        }

        /// <summary>
        /// Points a record of doc_usr_2020, the table of the uploads, at a local file, through the service's update call.
        /// </summary>
        public static void PointAt(int id, string path)
        {
            string body = new JObject { ["id"] = id, ["table_name"] = "doc_usr_2020", ["source_json"] = new JObject { ["local_path"] = "127.0.0.1@" + path } }.ToString();
            Assert.Contains("200", Net.Post(body, Web + "/api/storm/update"));
        }

        /// <summary>
        /// The record as the service holds it, with its JSON columns parsed.
        /// </summary>
        public static JObject Record(int id)
        {
            JObject record = JArray.Parse(Net.GetResult(Web + "/storm/upload/search?table=doc_usr_2020")).Cast<JObject>().Single(r => (int)r["id"] == id);
            foreach (string column in new[] { "source_json", "process_json", "evaluation_json" })
            {
                record[column] = JObject.Parse((string)record[column]);
            }
            return record;
        }

        public static bool Md5Recorded(string md5)
        {
            return (bool)JObject.Parse(Net.GetResult(Web + "/md5/exist/" + md5))["Exist"];
        }
    }
}
