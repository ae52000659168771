/*
 * Reads text cells from a spreadsheet workbook by column letter and turns one row into a
 * SelectionElement. Option values act either as column references, read from the row, or as
 * literal values used as they are. LoadData resets the element, checks that the four name options
 * refer to columns, reads those cells, and takes the quantity from a column or a literal. It then
 * accepts the row only if all four name values are non-empty.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Xls;
using Jalvavel.Interfaces.CydaRo.Import;
using System;
using System.Dynamic;
using System.Linq;

namespace Jalvavel.Interfaces.CydaRo.FileXLS
{
    static class FileUtilities
    {
        /// <summary>
        /// Busco un dato en un xls
        /// </summary>
        public static string GetXlsRowValue(int row, string col, SpWorkBook workBook)
        {
            int colNum = StringCol2NumCol(col);
            if (colNum < 0) return String.Empty;
            // Reads with an empty default, then trims; a null result becomes an empty string.
            return workBook.readText(row, colNum, "").ToTrimNullable() ?? String.Empty;
        }
        /// <summary>
        /// Devuelvo el valor de xls o el valor puesto en las opciones
        /// </summary>
        public static string GetXlsValueOrOptionsValue(int row, string col, SpWorkBook workBook, ImportOptions options)
        {
            if (String.IsNullOrEmpty(col)) return String.Empty;
            // When the option names a column, the cell in that column is returned; otherwise the
            // option text itself is the value.
            if (options.IsXlsField(col))
            {
                return GetXlsRowValue(row, col, workBook);
            }
            else
            {
                return col;
            }
        }
        /// <summary>
        /// Convierto una string con un caracter (o una letra) en el numero de columna
        /// </summary>
        public static int StringCol2NumCol(string col)
        {
            if (String.IsNullOrEmpty(col)) return -1;
            if (col.Length == 0) return -1;
            // Only the first character counts: "A" gives 0 and "C" gives 2. "AB" also gives 0, and
            // a character below 'A' gives a negative number, which GetXlsRowValue turns into an
            // empty string.
            return col[0] - 65;
        }
    }
    /// <summary>
    /// Holds one row's values; LoadData never sets the Id fields, so they stay 0 after Reset.
    /// </summary>
    public class SelectionElement
    {
        public int dataRowXls;
        public string dataComNam;
        public string dataPceNam;
        public string dataComSrc;
        public string dataPceSrc;
        public int dataPceQty;
        public int dataComSrcId;
        public int dataPceSrcId;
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
            dataComNam = String.Empty;
            dataPceNam = String.Empty;
            dataComSrc = String.Empty;
            dataPceSrc = String.Empty;
            dataPceQty = 0;
            dataComSrcId = 0;
            dataPceSrcId = 0;
            dataDwgId = 0;
            dataAssId = 0;
            isProcessed = false;
        }
        public bool LoadData(int row, SpWorkBook workBook, ImportOptions options)
        {
            Reset();
            // These four options must be column references; otherwise the method returns false
            // with every field still reset.
            if (!options.IsXlsField(options.XlsPceNam)) return false;  //necesito un campo
            if (!options.IsXlsField(options.XlsPceNam2)) return false;  //necesito un campo
            if (!options.IsXlsField(options.XlsComNam)) return false; //necesito un campo
            if (!options.IsXlsField(options.XlsComSrc)) return false; //necesito un campo

            dataRowXls = row;
            dataPceNam = FileUtilities.GetXlsRowValue(row, options.XlsPceNam, workBook);
            dataComSrc = FileUtilities.GetXlsRowValue(row, options.XlsComSrc, workBook);
            dataComNam = FileUtilities.GetXlsRowValue(row, options.XlsComNam, workBook);
            dataPceSrc = FileUtilities.GetXlsRowValue(row, options.XlsPceNam2, workBook);
            if (options.IsXlsField(options.XlsPceQty))
            {
                dataPceQty = FileUtilities.GetXlsRowValue(row, options.XlsPceQty, workBook).ToInt32(0);
            }
            else
            {
                // A literal quantity such as "3" gives 3.
                dataPceQty = options.XlsPceQty.ToInt32(0);
            }
            //el menor numero de piezas es 1
            dataPceQty = Math.Max(1, dataPceQty);
            // These checks come after every field is set, so a rejected row keeps its partly
            // loaded values.
            if (String.IsNullOrEmpty(dataComNam)) return false;
            if (String.IsNullOrEmpty(dataPceNam)) return false;
            if (String.IsNullOrEmpty(dataComSrc)) return false;
            if (String.IsNullOrEmpty(dataPceSrc)) return false;
            isProcessed = false;
            return true;
        }
        public string GetNewPceNam()
        {
            // The source text goes first, so "S1" and "P10" give "S1P10".
            return dataPceSrc + dataPceNam;
        }
    }
}
