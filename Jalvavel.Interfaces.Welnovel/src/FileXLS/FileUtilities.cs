/*
 * Reads trimmed cell text from a workbook using a letter column reference, which is turned into a
 * zero-based column index. A configured string either names a spreadsheet column, and the cell is
 * read, or is returned as a literal value.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Xls;
using Jalvavel.Interfaces.Welnovel.Import;

namespace Jalvavel.Interfaces.Welnovel.FileXLS
{
	internal static class FileUtilities
	{
		public static string GetXlsRowValue(int row, string col, SpWorkBook workBook)
		{
			int colnum = StringCol2NumCol(col);
			if (colnum < 0) return "";
			return workBook.readText(row, colnum, "").ToTrimNullable() ?? "";
		}


		public static string GetXlsValueOrOptionsValue(int row, string col, SpWorkBook workBook, ImportOptions options)
		{
			if (string.IsNullOrEmpty(col)) { return ""; }
			if (options.IsXlsField(col))
			{
				return GetXlsRowValue(row, col, workBook);
			}
			return col;
		}

		public static int StringCol2NumCol(string col)
		{
			if (string.IsNullOrEmpty(col))
			{
				return -1;
			}
			// Only the first character counts: "A" gives 0 and "C" gives 2 (67 minus 65).
			if ((col.Length > 0)) { return (int)(((char)(col[0])) - 65); }
			return -1;
		}
    }
}
