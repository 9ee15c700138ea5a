using System;

using MigraDocCore.DocumentObjectModel;
using MigraDocCore.Rendering;

namespace FxTest.Reports
{
    /// <summary>
    /// A PDF document of one section: a heading, a sub-heading that InclSubHeading repeats before
    /// each following page's table, and the PDFTables made on Section.
    /// </summary>
    public class PDFReport
    {
        public Document Document { get; private set; }
        public Section Section { get; private set; }
        private string oSubHeading;

        public PDFReport()
        {
            Document = new Document();
            Document.Styles["Normal"].Font.Name = "Verdana";
            // PDFTable gives each table the style "Table".
            Document.Styles.AddStyle("Table", "Normal").Font.Size = 8;
            Section = Document.AddSection();
        }

        public void AddHeading(string heading, string subHeading)
        {
            Paragraph paragraph = Section.AddParagraph(heading);
            paragraph.Format.Font.Size = 14;
            paragraph.Format.Font.Bold = true;
            paragraph.Format.SpaceAfter = 4;
            oSubHeading = subHeading;
            InclSubHeading();
        }

        public void InclSubHeading()
        {
            Paragraph paragraph = Section.AddParagraph(oSubHeading);
            paragraph.Format.Font.Size = 9;
            paragraph.Format.SpaceAfter = 8;
        }

        /// <summary>
        /// Renders the document and saves it as a PDF file.
        /// </summary>
        public void CreateReport(String fileName)
        {
            PdfDocumentRenderer renderer = new PdfDocumentRenderer(true) { Document = Document };
            renderer.RenderDocument();
            renderer.PdfDocument.Save(fileName);
        }
    }
}
