/*
 * Describes one export format for a DataGridView and writes a grid to a file in that format
 * through a SmartXLS WorkBook. The name and file pattern pair forms one file-dialog filter entry,
 * and the static GetFilter joins several entries into one filter string. Run copies the visible
 * columns in display order into a bold header row and freezes panes. It then copies each row's
 * formatted cell text below the header and writes an XLSX file or a tab- or semicolon-separated
 * CSV file, depending on ExportType.
 */
namespace ElnoRa.NormeLinGridView
{
    using SmartXLS;
    using ValvoNia.Base.Extensions;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class DataGridExport
    {
        public DataGridExportType ExportType { get; } = DataGridExportType.CsvPV;
        public string Name { get; }
        public string FileFilter { get; }

        public DataGridExport(DataGridExportType exportType, string name, string fileFilter)
        {
            // Null, empty and whitespace-only values are all rejected with ArgumentNullException.
            if (string.IsNullOrEmpty(name) || string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException("name");
            }

            if (string.IsNullOrEmpty(fileFilter) || string.IsNullOrWhiteSpace(fileFilter))
            {
                throw new ArgumentNullException("fileFilter");
            }

            this.ExportType = exportType;
            this.Name = name;
            this.FileFilter = fileFilter;
        }

        public string GetFilter()
        {
            return String.Format("{0}|{1}", this.Name, this.FileFilter);
        }


        public static string GetFilter(DataGridExport[] exportCollection)
        {
            if (exportCollection == null)
            {
                throw new ArgumentNullException("exportCollection");
            }

            string result = null;

            for (var i = 0; i < exportCollection.Length; i++)
            {
                var export = exportCollection[i];

                // Entries are joined with "|" and no separator comes before the first, so
                // "CSV|*.csv" and "Excel|*.xlsx" become "CSV|*.csv|Excel|*.xlsx"; an empty array
                // leaves the result null.
                result += (result == null ? "" : "|") + export.GetFilter();
            }

            return result;
        }


        public void Run(DataGridView dataGridView, string fileName)
        {
            using (WorkBook book = new WorkBook())
            {
                var columns = new List<DataGridViewColumn>();

                // GetFirstColumn and GetNextColumn walk the columns in display order, so the sheet
                // follows what the user sees, not the Columns collection order.
                var column = dataGridView.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                while (column != null)
                {
                    columns.Add(column);

                    column = dataGridView.Columns.GetNextColumn(column, DataGridViewElementStates.Visible, DataGridViewElementStates.None);
                }

                // Maps each exported grid column to its workbook column index, which is used later
                // to place cells and find the freeze position.
                var cols = new Dictionary<DataGridViewColumn, int>();

                int bookColIndex = -1;
                foreach (var col in columns)
                {
                    if (!col.Visible)
                    {
                        continue;
                    }

                    bookColIndex++;

                    RangeStyle bookColStyle = book.getRangeStyle(0, bookColIndex, 0, bookColIndex);

                    bookColStyle.FontBold = true;
                    bookColStyle.FontName = "Calibri";
                    // The font size is passed as the point size multiplied by 20, here 8 points.
                    bookColStyle.FontSize = 8 * 20;

                    book.setRangeStyle(bookColStyle, 0, bookColIndex, 0, bookColIndex);

                    book.setText(0, bookColIndex, col.HeaderText);
                    book.setColWidth(bookColIndex, col.Width * 35);

                    cols.Add(col, bookColIndex);
                }

                // The last visible frozen column is looked up in cols, so it must be one of the
                // visible columns added above.
                var frozenColumn = dataGridView.Columns.GetLastColumn(DataGridViewElementStates.Visible | DataGridViewElementStates.Frozen, DataGridViewElementStates.None);
                if (frozenColumn != null)
                {
                    bookColIndex = cols[frozenColumn];
                    // The workbook index of that column is passed to freezePanes together with the
                    // header row; with no frozen column, 0 is passed instead.
                    book.freezePanes(0, bookColIndex, 1, 1, false);
                }
                else
                {
                    book.freezePanes(0, 0, 1, 1, false);
                }

                // Row 0 holds the headers, so the index is raised before each grid row and the
                // first data row lands at 1.
                var bookRowIndex = 0;
                foreach (DataGridViewRow dataGridViewRow in dataGridView.Rows)
                {
                    bookRowIndex++;
                    foreach (DataGridViewCell cell in dataGridViewRow.Cells)
                    {
                        // Cells of columns that were not exported have no workbook index and are
                        // skipped.
                        if (!cols.ContainsKey(cell.OwningColumn))
                        {
                            continue;
                        }

                        bookColIndex = cols[cell.OwningColumn];

                        RangeStyle bookStyle = book.getRangeStyle(bookRowIndex, bookColIndex, bookRowIndex, bookColIndex);

                        bookStyle.FontName = "Calibri";
                        bookStyle.FontSize = 11 * 20;
                        bookStyle.FontBold = false;

                        book.setRangeStyle(bookStyle, bookRowIndex, bookColIndex, bookRowIndex, bookColIndex);

                        book.setText(bookRowIndex, bookColIndex, cell.FormattedValue.ToString());
                    }
                }


                // Any other export type writes no file, and the workbook is disposed when the
                // using block ends.
                switch (this.ExportType)
                {
                    case DataGridExportType.Excel:
                        book.writeXLSX(fileName);
                        break;
                    case DataGridExportType.CsvTab:
                        book.WriteCSV(fileName, '\t');
                        break;
                    case DataGridExportType.CsvPV:
                        book.WriteCSV(fileName, ';');
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
