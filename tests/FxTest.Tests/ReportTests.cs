using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

using FxTest;
using FxTest.Reports;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using Xunit;

namespace FxTest.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Needs pdftotext on the PATH. "-" sends the text to standard output, which is read to the
        /// end before WaitForExit so a full pipe cannot block the child.
        /// </summary>
        static string PdfText(string file)
        {
            Process pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + file + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            string text = pdftotext.StandardOutput.ReadToEnd();
            pdftotext.WaitForExit();
            return text;
        }

        [Fact]
        public void ReportOfTheListedUEsWritesAPdfOfTheirRows()
        {
            // A unique name keeps parallel runs from writing the same file.
            string file = Path.Combine(Path.GetTempPath(), "fxtest-report-" + Guid.NewGuid() + ".pdf");
            using (EngineConnection engine = new EngineConnection())
            {
                FxTestSUPITable table = new FxTestSUPITable() { FxSocket = engine.Socket };
                using (UI.Host(table))
                {
                    // MSIN 3 to 4 gives two UEs. Each IMSI is MCC, MNC and the MSIN padded to 10
                    // digits: "001"+"01"+"0000000003".
                    UETableTests.Query(table, "001", "01", "3", "4");
                    table.RefreshList();
                    UI.PumpUntil(() => table.UEList.Count == 2);

                    new ReportManager(table).CreateReport(file);
                }
            }
            // The PDF is read after the engine connection and the host form are closed.
            string text = PdfText(file);
            File.Delete(file);
            Assert.Contains("FxTest - UEs", text);
            Assert.Contains("PLMN 001/01, MSIN 3 - 4", text);
            Assert.Contains("001010000000003", text);
            Assert.Contains("001010000000004", text);
            Assert.Contains("Deregistered", text);
        }

        [Fact]
        public void ReportOfAnEmptyTableShowsWhyAndWritesNothing()
        {
            string file = Path.Combine(Path.GetTempPath(), "fxtest-report-" + Guid.NewGuid() + ".pdf");
            FxTestSUPITable table = new FxTestSUPITable();

            // An empty table shows its StatusMessage and never creates the file.
            var boxes = UI.CloseMessageBoxes(() => new ReportManager(table).CreateReport(file));

            Assert.Equal(new[] { table.StatusMessage }, boxes);
            Assert.False(File.Exists(file));
        }

        static string Text(Cell cell)
        {
            // The text of the cell's first paragraph, or "" when there is none.
            Paragraph paragraph = cell.Elements.Count > 0 ? cell.Elements[0] as Paragraph : null;
            return paragraph == null ? "" : string.Concat(paragraph.Elements.OfType<Text>().Select(t => t.Content));
        }

        static PDFReport Render(DataTable data, Action<PDFTable> setup)
        {
            PDFReport report = new PDFReport();
            report.AddHeading("Title", "Sub");
            PDFTable table = new PDFTable(report.Section, report) { DataTable = data };
            table.AddColumn(Unit.FromCentimeter(3), ParagraphAlignment.Left, "Name", "Name", false);
            table.AddColumn(Unit.FromCentimeter(3), ParagraphAlignment.Right, "Amount", "Amount", false);
            setup(table);
            table.RenderTable();
            return report;
        }

        static DataTable Amounts(int rows, object amount)
        {
            DataTable data = new DataTable();
            data.Columns.Add("Name");
            // The column type comes from the sample value, so a double gives currency text and a
            // string is shown as is.
            data.Columns.Add("Amount", amount.GetType());
            for (int i = 0; i < rows; i++)
                data.Rows.Add("row" + i, amount);
            return data;
        }

        static Table[] Tables(PDFReport report)
        {
            return report.Section.Elements.OfType<Table>().ToArray();
        }

        static void InCulture(Action test)
        {
            // en-US fixes "$", "." and the bracketed negatives that the expected strings use. The
            // old culture is restored even if the test fails.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try { test(); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void RowsSplitIntoTablesOfSixtyWithTheSubHeadingRepeated()
        {
            // 121 rows split 60, 60, 1. Each table adds a header row, so 61, 61, 2.
            PDFReport report = Render(Amounts(121, "x"), t => { });

            Table[] tables = Tables(report);
            Assert.Equal(new[] { 61, 61, 2 }, tables.Select(t => t.Rows.Count).ToArray());
            Assert.Equal("row120", Text(tables[2].Rows[1].Cells[0]));
            Assert.Equal("Amount", Text(tables[1].Rows[0].Cells[1]));
            string[] kinds = report.Section.Elements.Cast<DocumentObject>().Select(e => e.GetType().Name).ToArray();
            // A title and a sub-heading paragraph come first. Every later table follows a page
            // break and a repeated sub-heading.
            Assert.Equal(new[] { "Paragraph", "Paragraph", "Table", "PageBreak", "Paragraph", "Table", "PageBreak", "Paragraph", "Table" }, kinds);
        }

        [Fact]
        public void SubtotalsPerPageAndAFinalTotal()
        {
            InCulture(() =>
            {
                // With 61 rows of 1.5, table 0 holds a header, 60 rows and a page total of 90.00.
                // Table 1 holds a header, one row, a page total of 1.50 and the grand total of
                // 91.50.
                Table[] tables = Tables(Render(Amounts(61, 1.5), t => t.SetSubTotalField("Page total", "Total", "Amount")));

                Assert.Equal(62, tables[0].Rows.Count);
                Assert.Equal("Page total", Text(tables[0].Rows[61].Cells[0]));
                Assert.Equal("$90.00", Text(tables[0].Rows[61].Cells[1]));
                Assert.Equal(4, tables[1].Rows.Count);
                Assert.Equal("$1.50", Text(tables[1].Rows[2].Cells[1]));
                Assert.Equal("Total", Text(tables[1].Rows[3].Cells[0]));
                Assert.Equal("$91.50", Text(tables[1].Rows[3].Cells[1]));

                // An empty page-total label still adds the row: header, 2 rows, subtotal and total
                // give 5.
                tables = Tables(Render(Amounts(2, 1.5), t => t.SetSubTotalField("", "Total", "Amount")));
                Assert.Equal(5, tables[0].Rows.Count);
                Assert.Equal("", Text(tables[0].Rows[3].Cells[0]));
                Assert.Equal("$3.00", Text(tables[0].Rows[4].Cells[1]));
            });
        }

        [Fact]
        public void NegativeAmountsShowInBracketsAndBelowMinus99998AsBlank()
        {
            InCulture(() =>
            {
                // Adding no rows still types the column as double.
                DataTable data = Amounts(0, 0.0);
                data.Rows.Add("a", -12.5);
                data.Rows.Add("b", -99999.0);
                data.Rows.Add("c", 4.0);
                Table table = Tables(Render(data, t => t.SetSubTotalField("Page total", "Total", "Amount")))[0];

                Assert.Equal("($12.50)", Text(table.Rows[1].Cells[1]));
                // Negatives are drawn in this red as well as in brackets.
                Assert.Equal(new Color(238, 21, 75).RGB, table.Rows[1].Cells[1].Format.Font.Color.RGB);
                Assert.Equal("", Text(table.Rows[2].Cells[1]));
                Assert.Equal("$4.00", Text(table.Rows[3].Cells[1]));
                // Row 5 is the grand total after the page total in row 4. The blanked -99999 is
                // still summed: -12.5 - 99999 + 4 = -100007.5. It is compared with the runtime's
                // own C2 text for that value.
                Assert.Equal((-100007.5).ToString("C2"), Text(table.Rows[5].Cells[1]));
            });
        }

        [Fact]
        public void FormattedColumnsShowTheirValuesAndIntsBelowMinus99998AsBlank()
        {
            InCulture(() =>
            {
                DataTable data = Amounts(0, 0);
                data.Columns.Add("Other", typeof(object));
                data.Rows.Add("a", 42, 12.5m);
                data.Rows.Add("b", -99999, DBNull.Value);
                data.Rows.Add("c", 7, "7");
                PDFReport report = new PDFReport();
                report.AddHeading("Title", "Sub");
                PDFTable pdfTable = new PDFTable(report.Section, report) { DataTable = data };
                pdfTable.AddColumn(Unit.FromCentimeter(3), ParagraphAlignment.Left, "Name", "Name", false);
                pdfTable.AddColumn(Unit.FromCentimeter(3), ParagraphAlignment.Right, "Amount", "Amount", false, "{0:D5}");
                pdfTable.AddColumn(Unit.FromCentimeter(3), ParagraphAlignment.Right, "Other", "Other", false, "{0:0.00}");
                pdfTable.RenderTable();

                Table table = Tables(report)[0];
                Assert.Equal("00042", Text(table.Rows[1].Cells[1]));
                Assert.Equal("", Text(table.Rows[2].Cells[1]));
                // Values of the object column are formatted as numbers: decimal 12.5 and the
                // string "7" both get two decimals, and DBNull gives "".
                Assert.Equal(new[] { "12.50", "", "7.00" }, new[] { 1, 2, 3 }.Select(r => Text(table.Rows[r].Cells[2])).ToArray());
            });
        }

        [Fact]
        public void WithoutHeaderRowsTheDataStartsAtTheFirstRowAndTotalsStillWork()
        {
            InCulture(() =>
            {
                // With no header row, data starts at row 0 and the two totals make 4 rows; 2 + 2 =
                // 4.00.
                Table table = Tables(Render(Amounts(2, 2.0), t => { t.RenderHeaderRows = false; t.SetSubTotalField("Page total", "Total", "Amount"); }))[0];

                Assert.Equal("row0", Text(table.Rows[0].Cells[0]));
                Assert.Equal(4, table.Rows.Count);
                Assert.Equal("$4.00", Text(table.Rows[3].Cells[1]));
            });
        }
    }
}
