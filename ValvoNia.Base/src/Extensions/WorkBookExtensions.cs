using ValvoNia.Base.Xls;
using SmartXLS;
using System;
using System.Globalization;

namespace ValvoNia.Base.Extensions
{
	/// <summary>
	/// Extension forms of SmartXLSHelper cell reads and CSV writes; defaults, parsing and file
	/// encoding are all handled by that helper.
	/// </summary>
	public static class WorkBookExtensions
	{
		/// <summary>
		/// Lit un texte dans la cellule indiquée
		/// </summary>
		/// <param name="row"></param>
		/// <param name="col"></param>
		/// <returns></returns>
		public static string ReadText(this WorkBook workbook, int row, int col, string defaultText = "")
		{
			return SmartXLSHelper.ReadText(workbook, row, col, defaultText);
		}

		/// <summary>
		/// Overload that hands the culture to the helper for converting the cell's content to text.
		/// </summary>
		public static string ReadText(this WorkBook workbook, int row, int col, CultureInfo culture, string defaultText = "")
		{
			return SmartXLSHelper.ReadText(workbook, row, col, culture, defaultText);
		}

		/// <summary>
		/// Lit un nombre décimal dans la cellule indiquée
		/// </summary>
		/// <param name="workbook"></param>
		/// <param name="row"></param>
		/// <param name="col"></param>
		/// <returns></returns>
		public static Double ReadNumber(this WorkBook workbook, int row, int col, Double defaultNumber = 0)
		{
			return SmartXLSHelper.ReadNumber(workbook, row,col, defaultNumber);
		}

		/// <summary>
		/// Lit un datetime dans la cellule indiquée
		/// </summary>
		/// <param name="workbook"></param>
		/// <param name="row"></param>
		/// <param name="col"></param>
		/// <param name="format"></param>
		/// <param name="parseFormat"></param>
		/// <returns></returns>
		public static DateTime? ReadDateTime(this WorkBook workbook, int row, int col, InterfaceFileFormat format = InterfaceFileFormat.CSV, string parseFormat = "dd/MM/yyyy", DateTime? defaultDateTime = null)
		{
			return SmartXLSHelper.ReadDateTime(workbook, row, col, format, parseFormat, defaultDateTime);
		}

		/// <summary>
		/// Ecrit un fichier CSV à partir des données du workbook
		/// </summary>
		/// <param name="workbook"></param>
		/// <param name="fileName"></param>
		/// <param name="separator"></param>
		/// <param name="encoding"></param>
		public static void WriteCSV(this WorkBook workbook, string fileName, Char separator, Base.Enums.EnumEncoding encoding)
		{
			SmartXLSHelper.WriteCSV(workbook, fileName, separator, encoding);
		}

		public static void WriteCSV(this WorkBook workbook, String fileName, Char separator, Boolean unicode)
		{
			SmartXLSHelper.WriteCSV(workbook, fileName, separator, unicode);
		}
	}
}
