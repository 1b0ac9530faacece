/*
 * Uploads PDFs chosen in the main window and checks what each upload leaves: the row's status and
 * result columns, the record the service holds, a backup copy, the file on the FTP folder or the
 * share, and the MD5 the service records. Before a test uploads a record of doc_usr_2020,
 * Hosts.PointAt points it at a newly made PDF. Upload then drives the same sign-in, search, row
 * choice and upload button a user would. Record 14 is uploaded without being pointed at a made
 * file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using file_upload_v2019.defines;
using file_upload_v2019.modules.upload;
using Newtonsoft.Json.Linq;
using Xunit;

namespace file_upload_v2019.Tests
{
    public class UploadTests
    {
        /// <summary>
        /// Signs in, opens the main window, finds the upload records and uploads the chosen one
        /// through the upload button.
        /// </summary>
        static ListViewItem Upload(int id, bool force = false, string defaultNetwork = "")
        {
            Hosts.SignIn().Dispose();
            using (FormMain main = Hosts.OpenMain(defaultNetwork))
            {
                // The search runs on table index 2 for the text "upload" so that the record id is
                // among rt.lvis. Choose uses Single, so it throws if the id is missing.
                main.cbTable.SelectedIndex = 2;
                Hosts.Search(main, field: 1, text: "upload");
                ListViewItem row = Hosts.Choose(main, id);
                main.ckbNoDuplicateCheck.Checked = force;
                main.btnUpload.PerformClick();
                // Both checks show the window is back at rest after the click; the force box does
                // not stay ticked for a later upload.
                Assert.Equal("上传", main.btnUpload.Text);
                Assert.False(main.ckbNoDuplicateCheck.Checked);
                return row;
            }
        }

        /// <summary>
        /// Checks what a finished upload leaves: the row, the record, the backup and the MD5.
        /// </summary>
        static JObject AssertUploaded(ListViewItem row, int id, uploadFileInfo local)
        {
            // Column 7 holds the result text and column 4 the status code. 16 is the finished
            // status, which is also checked against dl_status in process_json.
            Assert.Equal("ok", row.SubItems[7].Text);
            Assert.Equal("16", row.SubItems[4].Text);

            JObject record = Hosts.Record(id);
            JObject source = (JObject)record["source_json"];
            Assert.Equal(16, (int)record["process_json"]["dl_status"]);
            Assert.Equal(local.file_md5, (string)source["file_md5"]);
            Assert.Equal(local.file_size, (int)source["file_size"]);
            Assert.Equal(2, (int)record["evaluation_json"]["pages"]);
            // Pdf writes five words: "upload" and the tag, one GUID counted as a word, and "second
            // page", so 2 + 1 + 2 = 5.
            Assert.Equal(5, (int)record["evaluation_json"]["words"]);
            Assert.Equal("7001", (string)record["user_id"]);
            Assert.EndsWith("/" + local.name, (string)source["urlforpublish"]);
            Assert.True(Hosts.Md5Recorded(local.file_md5));

            string backup = ((string)source["local_path"]).Substring("127.0.0.1@".Length);
            Assert.EndsWith("采编备份\\" + DateTime.Now.ToString("yyyyMM") + "\\upload\\" + source["ref_domain"] + "\\" + local.name, backup);
            Assert.True(File.Exists(backup));
            // The upload moves the file, so its original path no longer exists.
            Assert.False(File.Exists(local.local_path));
            return source;
        }

        static string Pdf(string tag)
        {
            return Hosts.MakePdf(new[] { "upload " + tag, Guid.NewGuid().ToString() }, new[] { "second page" });
        }

        [Fact]
        public void UploadsAChosenPdfOverFtp()
        {
            string pdf = Pdf("ftp");
            Hosts.PointAt(10, pdf);
            var local = LocalFile.getFileInfo(pdf);

            ListViewItem row = Upload(10);

            JObject source = AssertUploaded(row, 10, local);
            string remote = (string)source["remote_path"];
            Assert.StartsWith("ftp://127.0.0.1:21211/cb/", remote);
            // The FTP path is /cb plus the publish URL, and the same path under Hosts.FtpFolder
            // holds a file of the uploaded size.
            Assert.Equal("/cb" + (string)source["urlforpublish"], new Uri(remote).AbsolutePath);
            Assert.Equal(local.file_size, new FileInfo(Hosts.FtpFolder + new Uri(remote).AbsolutePath).Length);
        }

        [Fact]
        public void UploadsAChosenPdfOverTheShare()
        {
            string pdf = Pdf("share");
            Hosts.PointAt(11, pdf);
            var local = LocalFile.getFileInfo(pdf);

            ListViewItem row = Upload(11, defaultNetwork: "share");

            JObject source = AssertUploaded(row, 11, local);
            string remote = (string)source["remote_path"];
            Assert.Equal(@"\\127.0.0.1\cb" + ((string)source["urlforpublish"]).Replace("/", "\\"), remote);
            Assert.Equal(local.file_size, new FileInfo(remote).Length);
        }

        [Fact]
        public void ARecordedMd5MarksTheRecordDuplicateUnlessForced()
        {
            string first = Pdf("duplicate");
            string second = Path.Combine(Hosts.Files, Guid.NewGuid().ToString("N") + ".pdf");
            // The copy has the same bytes under another name, so both files have one MD5.
            File.Copy(first, second);
            Hosts.PointAt(12, first);
            Hosts.PointAt(13, second);
            var local = LocalFile.getFileInfo(second);
            Assert.Equal("ok", Upload(12).SubItems[7].Text);

            // Record 12 has just been uploaded, so its MD5 is recorded by the time record 13 is
            // tried.
            ListViewItem row = Upload(13);

            Assert.Equal("MD5重复", row.SubItems[7].Text);
            // Status 9 marks a duplicate, and the file is left in place, so the forced retry below
            // can still upload it.
            Assert.Equal("9", row.SubItems[4].Text);
            Assert.Equal(9, (int)Hosts.Record(13)["process_json"]["dl_status"]);
            Assert.True(File.Exists(second));

            row = Upload(13, force: true);

            AssertUploaded(row, 13, local);
        }

        [Fact]
        public void AMissingLocalFileIsReportedOnItsRow()
        {
            ListViewItem row = Upload(14);

            // Record 14 is not pointed at a made file here. Its row gets the file-info error, and
            // its record gets status 1.
            Assert.Equal("不能获取文件信息或文件大小为0", row.SubItems[7].Text);
            Assert.Equal(1, (int)Hosts.Record(14)["process_json"]["dl_status"]);
        }
    }
}
