/*
 * Renders a DataTable into MigraDoc tables inside one section, sixty data rows per table, with a
 * page break and the parent report's sub heading between tables. Callers add columns, optionally
 * name a subtotal field, set DataTable, then call RenderTable, which for each chunk creates a
 * table, adds its columns and heading, and fills its rows. Cells are read by column position, so
 * column definitions must match the DataTable's column order. With a subtotal field, each chunk
 * can end in a subtotal row and the last chunk in a final total row.
 */
using System;
using System.Collections.Generic;

using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel;
using System.Data;

namespace FxTest.Reports
{
    public class PDFTable
    {
        Table pTable;
        PDFReport oParent;

        /// <summary>
        /// Cell j of each row comes from DataTable column j by position, so this order must match
        /// the DataTable's columns.
        /// </summary>
        private List<PDFColumn> PDFColumns = new List<PDFColumn>();
        Section pSection;
        private string oTextSubTotal;
        private string oTextFinalTotal;
        private string oFieldText;
        /// <summary>
        /// Set by RenderHeader; also decides how many leading cells the total labels span.
        /// </summary>
        private int oFieldIndex;
        public bool RenderHeaderRows = true;
        bool enableSubTotal = false;
        /// <summary>
        /// oDoubleSubTotal is reset at the start of each RenderRows call, while oDoubleFinalTotal
        /// is not reset here and keeps adding across every chunk.
        /// </summary>
        double oDoubleSubTotal = 0;
        double oDoubleFinalTotal = 0;

        public Unit LeftIndent = 0;

        public bool VisibleTableBorder = true;

        public int FontSize = 8;

        /// <summary>
        /// Each chunk of this many rows becomes its own table followed by a page break.
        /// </summary>
        int RowsPerPage = 60;

        private DataTable dataTable;

        /// <summary>
        /// The parent is used here only to add a sub heading after each page break.
        /// </summary>
        public PDFTable(Section section, PDFReport parent)
        {
            pSection = section;
            oParent = parent;
        }

        public void AddColumn(Unit width, ParagraphAlignment eParagraphAlignment, string headerText, string dataField, bool bold)
        {
            PDFColumn oColumn = new PDFColumn();
            oColumn.Width = width;
            oColumn.Alignment = eParagraphAlignment;
            oColumn.HeaderText = headerText;
            oColumn.DataField = dataField;
            oColumn.Bold = bold;
            PDFColumns.Add(oColumn);
        }

        public void AddColumn(Unit width, ParagraphAlignment eParagraphAlignment, string headerText, string dataField, bool bold, string Format)
        {
            PDFColumn oColumn = new PDFColumn();
            oColumn.Width = width;
            oColumn.Alignment = eParagraphAlignment;
            oColumn.HeaderText = headerText;
            oColumn.DataField = dataField;
            oColumn.Bold = bold;
            oColumn.Format = Format;
            PDFColumns.Add(oColumn);
        }

        /// <summary>
        /// Only stores the values; RenderHeader later finds the column whose DataField equals
        /// dataField. An empty textSubTotal suppresses per-chunk subtotal rows but keeps the final
        /// total.
        /// </summary>
        public void SetSubTotalField(string textSubTotal, string textFinalTotal, string dataField)
        {
            oTextFinalTotal = textFinalTotal;
            oTextSubTotal = textSubTotal;
            oFieldText = dataField;
        }      

        /// <summary>
        /// Needs pTable from initTable; adds one table column per PDFColumn with its width and
        /// alignment, and, when RenderHeaderRows is true, a bold shaded heading row.
        /// </summary>
        public void RenderHeader()
        {
            if (RenderHeaderRows == false)
            {
                foreach (PDFColumn c in PDFColumns)
                {
                    Column column = pTable.AddColumn(c.Width);
                    column.Format.Alignment = c.Alignment;
                }

                for (int i = 0; i < PDFColumns.Count; i++)
                {
                    // The subtotal column is matched by DataField against the field given to
                    // SetSubTotalField. If nothing matches, subtotals stay disabled.
                    if (PDFColumns[i].DataField == oFieldText)
                    {
                        enableSubTotal = true;
                        oFieldIndex = i;
                        break;
                    }
                }
            }
            else
            {
                foreach (PDFColumn c in PDFColumns)
                {
                    Column column = pTable.AddColumn(c.Width);
                    column.Format.Alignment = c.Alignment;
                }

                Row headerRow = pTable.AddRow();
                // HeadingFormat makes MigraDoc repeat this row at the top of each page the table
                // runs onto.
                headerRow.HeadingFormat = true;
                headerRow.Format.Font.Bold = true;
                headerRow.BottomPadding = Unit.FromPoint(3);
                headerRow.TopPadding = Unit.FromPoint(3);
                headerRow.Shading.Color = new Color(167, 230, 230);

                for (int i = 0; i < PDFColumns.Count; i++)
                {
                    headerRow.Cells[i].AddParagraph(PDFColumns[i].HeaderText);
                    headerRow.Cells[i].Format.Font.Bold = true;
                    headerRow.Cells[i].Format.Alignment = PDFColumns[i].Alignment;
                    headerRow.Cells[i].VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
                    headerRow.Cells[i].Format.Font.Name = "Times New Roman";
                    headerRow.Cells[i].Format.Font.Name = "Verdana";
                    headerRow.Cells[i].Format.Font.Size = FontSize;
                    headerRow.Cells[i].Format.SpaceAfter = 1;
                    headerRow.Cells[i].Format.SpaceBefore = 1;
                    if (PDFColumns[i].DataField == oFieldText)
                    {
                        enableSubTotal = true;
                        oFieldIndex = i;
                    }
                }

                if (VisibleTableBorder)
                {
                    // Boxes the heading row: from column 0, row 0, across all columns and one row
                    // down.
                    pTable.SetEdge(0, 0, PDFColumns.Count, 1, Edge.Box, BorderStyle.Single, 0.75, Color.Empty);
                }
            }
        }

        /// <summary>
        /// Renders chunk iCount, rows from iCount*60 up to but not including (iCount+1)*60, clamped
        /// to the row count. With 130 rows, chunk 2 covers rows 120 to 129, and since 180 &gt;= 130
        /// it is the last chunk and gets the final total.
        /// </summary>
        public void RenderRows(int iCount)
        {
            int fromrecord = iCount * RowsPerPage;
            int torecord = (iCount + 1) * RowsPerPage;
            if (iCount == 0)
            {
                torecord = RowsPerPage;
            }

            bool bTotalRow = false;
            // An exact multiple also counts as the end, e.g. 120 rows makes chunk 1 the last.
            if (torecord >= dataTable.Rows.Count)
            {
                torecord = dataTable.Rows.Count;
                if (enableSubTotal)
                {
                    bTotalRow = true;
                }
            }

            oDoubleSubTotal = 0;
            for (int i = fromrecord; i < torecord; i++)
            {
                Row row = pTable.AddRow();
                for (int j = 0; j < PDFColumns.Count; j++)
                {
                    // Negative doubles above -99998 show as the absolute currency value in red
                    // parentheses, e.g. -12.5 becomes (12.50) with the current culture's symbol;
                    // -99998 and below show blank.
                    if (dataTable.Rows[i][j] is double)
                    {
                        double value = Convert.ToDouble(dataTable.Rows[i][j]);
                        if (value < 0)
                        {
                            if (value > -99998) // -99998 <<- Means print nothing on sum or sub total.
                            {
                                row.Cells[j].AddParagraph("(" + Math.Abs(value).ToString("C2") + ")");
                                row.Cells[j].Format.Font.Color = new MigraDocCore.DocumentObjectModel.Color(238, 21, 75);
                            }
                            else
                            {
                                row.Cells[j].AddParagraph("");
                            }
                        }
                        else
                        {
                            row.Cells[j].AddParagraph(value.ToString("C2"));
                        }
                    }
                    else if (dataTable.Rows[i][j] is int)
                    {
                        int value = Convert.ToInt32(dataTable.Rows[i][j]);
                        // For ints the blank cut-off is strictly below -99998, so -99998 itself is
                        // printed.
                        if (value < -99998)
                        {
                            row.Cells[j].AddParagraph("");
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(PDFColumns[j].Format))
                            {
                                row.Cells[j].AddParagraph(dataTable.Rows[i][j].ToString());
                            }
                            else
                            {
                                // The column Format is a composite format whose {0} receives the
                                // value as Int64, e.g. {0:N0}.
                                string text = string.Format(PDFColumns[j].Format, Convert.ToInt64(dataTable.Rows[i][j].ToString()));
                                row.Cells[j].AddParagraph(text);

                            }

                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(PDFColumns[j].Format))
                        {
                            row.Cells[j].AddParagraph(dataTable.Rows[i][j].ToString());
                        }
                        else
                        {
                            // Integral text still goes through Int64; decimals, dates and nulls are
                            // formatted as they are.
                            long number;
                            object cell = dataTable.Rows[i][j];
                            string text = string.Format(PDFColumns[j].Format, long.TryParse(cell.ToString(), out number) ? number : cell);
                            row.Cells[j].AddParagraph(text);
                            
                        }
                    }
                    row.Cells[j].Format.Font.Size = FontSize;
                    row.Cells[j].Format.Font.Bold = PDFColumns[j].Bold;
                    row.BottomPadding = Unit.FromPoint(3);
                    row.TopPadding = Unit.FromPoint(3);
                    row.Cells[j].Format.Alignment = PDFColumns[j].Alignment;

                    if (enableSubTotal == true)
                    {
                        if (PDFColumns[j].DataField == oFieldText)
                        {

                            oDoubleSubTotal = oDoubleSubTotal + Convert.ToDouble(dataTable.Rows[i][oFieldText]);
                            oDoubleFinalTotal = oDoubleFinalTotal + Convert.ToDouble(dataTable.Rows[i][oFieldText]);
                        }
                    }
                }

            }
            if (enableSubTotal == true)
            {
                // A subtotal row follows each chunk unless its label is empty; then only the last
                // chunk gets a blank spacer row before the final total.
                if (oTextSubTotal != "")
                {
                    Row row = pTable.AddRow();
                    row.Borders.Visible = false;
                    row.Cells[0].AddParagraph(oTextSubTotal);
                    // Spans the label over the columns before the subtotal column, e.g.
                    // oFieldIndex 3 gives MergeRight 2, covering cells 0 to 2, with the amount in
                    // cell 3.
                    row.Cells[0].MergeRight = oFieldIndex - 1;
                    row.Cells[0].Format.Alignment = ParagraphAlignment.Right;
                    row.Cells[0].Format.Font.Bold = true;
                    row.Cells[oFieldIndex].AddParagraph(oDoubleSubTotal.ToString("C2"));
                    row.Cells[oFieldIndex].Format.Font.Bold = true;
                }
                else
                {
                    if (bTotalRow == true)
                    {
                        Row row = pTable.AddRow();
                        row.Borders.Visible = false;
                        row.Cells[0].AddParagraph("");
                    }
                }
                // Appears once under the last chunk and holds the sum of every chunk rendered on
                // this instance.
                if (bTotalRow == true)
                {
                    Row row = pTable.AddRow();
                    row.Borders.Visible = false;
                    row.Cells[0].AddParagraph(oTextFinalTotal);
                    row.Cells[0].MergeRight = oFieldIndex - 1;
                    row.Cells[0].Format.Alignment = ParagraphAlignment.Right;
                    row.Cells[0].Format.Font.Bold = true;
                    row.Cells[oFieldIndex].AddParagraph(oDoubleFinalTotal.ToString("C2"));
                    row.Cells[oFieldIndex].Format.Font.Bold = true;
                }
            }

        }

        /// <summary>
        /// Must be set before RenderTable; its column order must match the added columns.
        /// </summary>
        public System.Data.DataTable DataTable
        {
            get
            {
                return dataTable;
            }
            set
            {
                dataTable = value;
            }
        }

        /// <summary>
        /// Creates a new table per chunk, referring to a style named Table; borders are hidden when
        /// VisibleTableBorder is false.
        /// </summary>
        void initTable()
        {
            pTable = pSection.AddTable();
            pTable.Style = "Table";            
            pTable.Borders.Visible = VisibleTableBorder;
            if (VisibleTableBorder)
            {
                pTable.Borders.Color = new MigraDocCore.DocumentObjectModel.Color(81, 125, 192);
                pTable.Borders.Width = 0.25;
                pTable.Borders.Left.Width = 0.5;
            }
            pTable.Rows.LeftIndent = LeftIndent;
        }


        public void RenderTable()
        {
            if (dataTable != null)
            {
                // Ceiling division: 130 rows give 2 full chunks plus 10, so 3 chunks. With zero
                // rows pageCount is 0 and no table, not even a heading, is added.
                int pageCount = dataTable.Rows.Count / RowsPerPage;
                int remainder = dataTable.Rows.Count % RowsPerPage;
                if (remainder > 0)
                {
                    pageCount++;
                }
                for (int i = 0; i < pageCount; i++)
                {
                    initTable();
                    RenderHeader();
                    RenderRows(i);

                    // The page break and sub heading go only between chunks, not after the last
                    // one.
                    if (i + 1 < pageCount)
                    {
                        pSection.AddPageBreak();
                        oParent.InclSubHeading();
                    }
                }
            }
            else
            {
                // Without data, only an empty table with its columns and heading row is produced.
                initTable();
                RenderHeader();
            }

        }
    }

    /// <summary>
    /// Settings for one column; an empty Format prints values with ToString.
    /// </summary>
    public class PDFColumn
    {
        public Unit Width;
        public string HeaderText = "";
        public string DataField = "";
        public string Format = "";
        public ParagraphAlignment Alignment;
        public bool Bold;

        public PDFColumn()
        {
            Alignment = ParagraphAlignment.Left;
        }
    }

}
