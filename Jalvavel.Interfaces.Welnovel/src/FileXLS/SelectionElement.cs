/*
 * Holds one selection taken from a workbook row: assembly and piece names, a piece quantity, and
 * id fields that stay zero here. LoadData clears earlier values, then fills the fields from the
 * columns that ImportOptions names, and returns false when a name column is not mapped or its cell
 * is empty. isProcessed starts false on every load.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Xls;
using Jalvavel.Interfaces.Welnovel.Import;
using System;

namespace Jalvavel.Interfaces.Welnovel.FileXLS
{
    public class SelectionElement
    {
        public int dataRowXls; // For every selections, the XLS row
        public string dataComNam;
        public string dataAssNam;
        public string dataPceNam;
        public int dataPceQty;
        public int dataComId;
        public int dataPceId;
        public int dataDwgId;
        public int dataAssId;

        public bool isProcessed;

        public SelectionElement()
        {
            Reset();
        }

        private void Reset()
        {
            dataRowXls = 0;
            dataComNam = string.Empty;
            isProcessed = false;
            dataDwgId = 0;
            dataAssNam = string.Empty;
            dataComId = 0;
            dataPceNam = string.Empty;
            dataPceId = 0;
            dataPceQty = 0;
            dataAssId = 0;
        }

        public bool LoadData(int row, SpWorkBook workBook, ImportOptions options)
        {
            Reset();
            // If either name field is not mapped to a column, the element stays reset and
            // dataRowXls stays 0.
            if (!options.IsXlsField(options.XlsPceNam)) { return false; }
            if (!options.IsXlsField(options.XlsAssNam)) { return false; }

            dataRowXls = row;

            dataAssNam = FileUtilities.GetXlsRowValue(row, options.XlsAssNam, workBook);
            dataPceNam = FileUtilities.GetXlsRowValue(row, options.XlsPceNam, workBook);
            // The quantity comes from a cell, or from the options string read directly as a
            // number, with 0 passed as the default.
            if (options.IsXlsField(options.XlsPceQty))
            {
                dataPceQty = FileUtilities.GetXlsRowValue(row, options.XlsPceQty, workBook).ToInt32(0);
            }
            else
            {
                dataPceQty = options.XlsPceQty.ToInt32(0);
            }
            // Gives a quantity of at least 1: a blank cell or "0" becomes 1, and "-3" also becomes
            // 1.
            dataPceQty = Math.Max(1, dataPceQty);
            // An empty name rejects the row, but dataRowXls and the quantity already hold this
            // row's values.
            if (string.IsNullOrEmpty(dataPceNam)) return false;
            if (string.IsNullOrEmpty(dataAssNam)) return false;
            isProcessed = false;

            return true;
        }
    }
}
