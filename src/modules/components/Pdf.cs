/*
 * Reads a PDF once with iTextSharp to record its page count, word count and file length, then
 * closes the reader. The constructor fills everything in, and GetPages and GetAllContent rely on
 * the reader still being open and on pageSum already being set. A missing or unreadable file
 * leaves the counts at 0 and isPdfInUse false.
 */
using iTextSharp.text.pdf.parser;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace file_upload_v2019.modules.components
{
    public class Pdf : IDisposable
    {
        public string pdfPath { get; set; }
        public int pageSum { get; }
        public int pdfFileSize { get; }
        public int pdfWords { get; }
        public bool isPdfInUse { get; }

        public iTextSharp.text.pdf.PdfReader pr { get; set; }

        public Pdf() { }
        public Pdf(string path)
        {
            isPdfInUse = false;
            if (!File.Exists(path))
            {
                return;
            }
            try
            {
                // isPdfInUse becomes true only once the reader opens, so it marks a file that
                // could be parsed.
                pr = new iTextSharp.text.pdf.PdfReader(path);
                isPdfInUse = true;
            }
            catch (Exception)
            {
                if (pr != null)
                {
                    pr.Close();
                    pr.Dispose();
                }
                return;
            }

            pdfPath = path;
            // pageSum must be set before the word count, since GetAllContent loops from page 1 to
            // pageSum; the reader is closed only after both.
            pageSum = GetPages();
            pdfWords = GetPdfWordsLength();
            pdfFileSize = (int)pr.FileLength;

            pr.Dispose();
            pr.Close();
        }

        public string GetStr(string path)
        {
            string str = string.Empty;
            // Reads the whole file as text in the system default encoding; the PDF reader plays no
            // part.
            using (StreamReader reader = new StreamReader(path, Encoding.Default))
            {
                str = reader.ReadToEnd();
            }
            return str;
        }

        internal int GetPages()
        {
            return pr.NumberOfPages;
        }

        internal int GetPdfWordsLength()
        {
            string pdfContentAll = GetAllContent();
            // Words are runs split on any whitespace, spaces and newlines alike; text with
            // nothing extracted gives -1.
            return string.IsNullOrEmpty(pdfContentAll) ?
                -1 : pdfContentAll.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Length;
        }

        internal string GetAllContent()
        {
            StringBuilder sb = new StringBuilder();
            // Pages are numbered from 1. A page whose text extraction throws is skipped, so the
            // word count covers only pages that could be read.
            for (int i = 1; i <= pageSum; i++)
            {
                try
                {
                    sb.AppendLine(PdfTextExtractor.GetTextFromPage(pr, i));
                }
                catch
                {
                }
            }
            return sb.ToString();
        }

        #region IDisposable成员
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Nothing is released here; both the Dispose path and the finalizer path end in a forced
        /// garbage collection.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
            }
            GC.Collect();
        }
        #endregion

        ///析构函数
        ~Pdf()
        {
            Dispose(false);
        }
    }
}
