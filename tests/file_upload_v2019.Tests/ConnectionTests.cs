/*
 * Tests of network selection: each opens the main window through Hosts.OpenMain with a
 * connection-kind string and checks the rt availability flags, the saved default and which upload
 * implementation ConnectFactory creates. Failures are forced with FTP port 1 or a wrong share
 * password, and finally blocks restore these static settings so later tests see the real ones.
 */
using System.IO;
using System.Threading.Tasks;
using file_upload_v2019.modules.components;
using file_upload_v2019.modules.upload;
using Xunit;

namespace file_upload_v2019.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void FtpIsTriedFirstWhenNoKindIsSaved()
        {
            using (FormMain main = Hosts.OpenMain(""))
            {
                Assert.True(rt.availableFtpConnection);
                Assert.False(rt.availableShareConnection);
                Assert.Equal("ftp", prefix.DefaultNetwork.getDefault());
                Assert.IsType<UploadFtpImpl>(ConnectFactory.CreateConnection());
            }
        }

        [Fact]
        public void ShareIsTakenWhenFtpIsDown()
        {
            int port = prefix.FtpConfigure.port;
            // Port 1 makes FTP fail, so the share connection has to be the one chosen.
            prefix.FtpConfigure.port = 1;
            try
            {
                using (FormMain main = Hosts.OpenMain(""))
                {
                    Assert.True(rt.availableShareConnection);
                    Assert.False(rt.availableFtpConnection);
                    Assert.Equal("share", prefix.DefaultNetwork.getDefault());
                    Assert.IsType<UploadShareImpl>(ConnectFactory.CreateConnection());
                }
            }
            finally
            {
                prefix.FtpConfigure.port = port;
            }
        }

        [Fact]
        public void APingThatGetsNoReplyTimesOut()
        {
            const string ignoreEcho = "/proc/sys/net/ipv4/icmp_echo_ignore_all";
            string answered = File.ReadAllText(ignoreEcho);
            // Writing 1 to this kernel switch makes Linux ignore ICMP echo requests, so the ping
            // gets no reply; the old value is read first so finally can restore it, and the test
            // needs write access to it.
            File.WriteAllText(ignoreEcho, "1");
            try
            {
                // Running on a task lets a ping that never returns fail the five-second wait
                // instead of hanging the test.
                Task<string> ping = Task.Run(() => new Ping().PingHost(prefix.Uri.getLocalStorageServer()));
                Assert.True(ping.Wait(5000));
                Assert.Equal("超时", ping.Result);
            }
            finally
            {
                File.WriteAllText(ignoreEcho, answered);
            }
        }

        [Fact]
        public void ARetestWithBothKindsDownLeavesNoneAvailable()
        {
            int port = prefix.FtpConfigure.port;
            string password = prefix.User.SharePassword;
            using (FormMain main = Hosts.OpenMain("share"))
            {
                // The failures are set only after the window opened on a working share connection,
                // so just the retest meets both kinds down.
                prefix.FtpConfigure.port = 1;
                prefix.User.SharePassword = "wrong";
                try
                {
                    main.btnTestNetwork.PerformClick();
                }
                finally
                {
                    prefix.FtpConfigure.port = port;
                    prefix.User.SharePassword = password;
                }
                Assert.False(rt.availableShareConnection);
                Assert.False(rt.availableFtpConnection);
            }
        }

        [Fact]
        public void SavedKindIsTriedFirstAndTheTestButtonSwitches()
        {
            using (FormMain main = Hosts.OpenMain("share"))
            {
                Assert.True(rt.availableShareConnection);

                // Each press switches to the other kind: share to FTP here, then back to share on
                // the next press.
                main.btnTestNetwork.PerformClick();
                Assert.True(rt.availableFtpConnection);
                Assert.False(rt.availableShareConnection);
                Assert.Equal("测试完成网络", main.tsslMessage.Text);

                main.btnTestNetwork.PerformClick();
                Assert.True(rt.availableShareConnection);
                Assert.False(rt.availableFtpConnection);
            }
        }
    }
}
