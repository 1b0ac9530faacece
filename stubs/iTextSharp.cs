// Stand-in for iTextSharp 5, which NuGet does not serve here: only the members that
// modules/components/Pdf.cs calls, handing the work on to PdfPig.
using System;
using System.IO;
using UglyToad.PdfPig;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace iTextSharp.text.pdf
{
    public class PdfReader : IDisposable
    {
        internal PdfDocument document;

        public PdfReader(string filename)
        {
            document = PdfDocument.Open(filename);
            FileLength = new FileInfo(filename).Length;
        }

        public int NumberOfPages => document.NumberOfPages;

        public long FileLength { get; }

        public void Close() => document.Dispose();

        public void Dispose() => document.Dispose();
    }
}

namespace iTextSharp.text.pdf.parser
{
    public static class PdfTextExtractor
    {
        /// <summary>
        /// The page's text in content order: words separated by spaces, lines by newlines.
        /// </summary>
        public static string GetTextFromPage(PdfReader reader, int pageNumber)
        {
            return ContentOrderTextExtractor.GetText(reader.document.GetPage(pageNumber));
        }
    }
}
