/*
 * Checks what LocalFile.getFileInfo reports: size and MD5 for any file, page and word counts only
 * for a PDF, and null when the path does not exist.
 */
using System.IO;
using file_upload_v2019.modules.components;
using file_upload_v2019.modules.upload;
using Xunit;

namespace file_upload_v2019.Tests
{
    public class LocalFileTests
    {
        [Fact]
        public void GetFileInfoCountsSizeMd5PagesAndWords()
        {
            // Two pages, with 3 + 3 words on the first and 2 + 1 on the second, so nine words in
            // all.
            string pdf = Hosts.MakePdf(new[] { "one two three", "four five six" }, new[] { "seven eight", "nine" });

            var info = LocalFile.getFileInfo(pdf);

            Assert.Equal(new FileInfo(pdf).Length, info.file_size);
            Assert.Equal(Crypto.GetMD5HashFromFile(pdf), info.file_md5);
            Assert.Matches("^[0-9a-f]{32}$", info.file_md5);
            Assert.Equal(2, info.pages);
            Assert.Equal(9, info.words);
        }

        [Fact]
        public void GetFileInfoLeavesCountsOfOtherFilesAndGivesNullForMissingOnes()
        {
            string text = Path.Combine(Hosts.Files, "notes.txt");
            Directory.CreateDirectory(Hosts.Files);
            File.WriteAllText(text, "a few words here");

            var info = LocalFile.getFileInfo(text);

            // "a few words here" is 16 ASCII characters, which File.WriteAllText writes as 16
            // bytes; a text file gets zero pages and zero words.
            Assert.Equal(16, info.file_size);
            Assert.Equal(0, info.pages);
            Assert.Equal(0, info.words);
            Assert.Null(LocalFile.getFileInfo(Path.Combine(Hosts.Files, "missing.pdf")));
        }
    }
}
