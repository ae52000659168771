using System.Windows.Forms;
using ValvoNia.Base.Xls;

namespace Jalvavel.Interfaces.Plm.Nomenclature.Import
{
    /// <summary>
    /// The preview of a BOM file that the Excel BOM options screen opens (in no part; written from that screen): the
    /// cells of the file's first sheet in a read-only grid, the file read as the import reads it (Excel, or CSV split
    /// on the separator).
    /// </summary>
    public class ExcelViewer : UserControl
    {
        private readonly DataGridView grid = new DataGridView();
        private string excelFilePath;

        public ExcelViewer()
        {
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            Controls.Add(grid);
        }

        /// <summary>The separator a CSV file's cells are split on; set before the path.</summary>
        public string CsvSeparator { get; set; }

        /// <summary>The file shown: setting it reads the file into the grid.</summary>
        public string ExcelFilePath
        {
            get { return excelFilePath; }
            set
            {
                excelFilePath = value;
                grid.Rows.Clear();
                grid.Columns.Clear();
                using (SpWorkBook workBook = SpWorkBook.GetFileExcelOrCSV(value, CsvSeparator))
                {
                    workBook.Sheet = 0;
                    for (int col = 0; col <= workBook.LastCol; col++)
                        grid.Columns.Add("c" + col, (col + 1).ToString());
                    for (int row = 0; row <= workBook.LastRow; row++)
                    {
                        int index = grid.Rows.Add();
                        for (int col = 0; col <= workBook.LastCol; col++)
                            grid.Rows[index].Cells[col].Value = workBook.readText(row, col);
                    }
                }
            }
        }
    }
}
