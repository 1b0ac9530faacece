/*
 * Drives the main window's search after a sign-in and checks which record ids fill rt.lvis under
 * status, field text and date-range filters, along with the count labels. It also checks how
 * choosing a row changes its second column.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace file_upload_v2019.Tests
{
    public class SearchTests
    {
        [Fact]
        public void SearchesByStatusFieldAndDateRangeAgainAndAgain()
        {
            Hosts.SignIn().Dispose();
            using (FormMain main = Hosts.OpenMain())
            {
                // Hosts.Search sets every box on each call, so each search below stands alone;
                // filters from the previous search are not kept.
                Hosts.Search(main, status: 8);
                Assert.Equal(new[] { 2 }, Hosts.ShownIds());
                Assert.Equal("总计=1", main.tsslTotalSearchCount.Text);

                Hosts.Search(main, status: 9, field: 1, text: "jour%");
                Assert.Equal(new[] { 1 }, Hosts.ShownIds());

                // "A&B+C#1" holds characters with meaning in a URL query, and it still finds only
                // record 4.
                Hosts.Search(main, field: 1, text: "A&B+C#1");
                Assert.Equal(new[] { 4 }, Hosts.ShownIds());

                // Both dates given, so the range applies. Row 2's columns start with its id, then
                // its "no" choice mark, then the values the service holds.
                Hosts.Search(main, from: "2019-04-01", to: "2019-05-30");
                Assert.Equal(new[] { 2, 3 }, Hosts.ShownIds());
                Assert.Equal(2, main.listView1.VirtualListSize);
                Assert.Equal(new[] { "2", "no", "journal", "", "16", "2019-04-15 12:00:00", "b.example.org", "" },
                    Hosts.Row(2).SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            }
        }

        [Fact]
        public void ADateRangeWithOneEndIsIgnored()
        {
            Hosts.SignIn().Dispose();
            using (FormMain main = Hosts.OpenMain())
            {
                // With only the from date filled, the range is dropped and the field text alone
                // picks records 1 and 2.
                Hosts.Search(main, field: 1, text: "journal", from: "2019-04-01");
                Assert.Equal(new[] { 1, 2 }, Hosts.ShownIds());
            }
        }

        [Fact]
        public void ChoosingRowsMarksThemYes()
        {
            Hosts.SignIn().Dispose();
            using (FormMain main = Hosts.OpenMain())
            {
                Hosts.Search(main, field: 1, text: "journal");
                // Choose clears the selection first, so only row 2 is selected.
                Hosts.Choose(main, 2);

                Assert.Equal("yes", Hosts.Row(2).SubItems[1].Text);
                Assert.Equal("no", Hosts.Row(1).SubItems[1].Text);
                Assert.Equal("选择=1", main.tsslSelectedCount.Text);
            }
        }
    }
}
