/*
 * Shared string constants: one- and two-letter record tags, an export file prefix and extension,
 * and two separate field separators.
 */
namespace Jalvavel.Interfaces.VelleTor.Base;

internal static class Constants
{
	public const string HeaderTag="E";

	public const string BarMainTag="BM";

	public const string BarCutTag="BD";

	public const string ExportFilePrefix="EXPORT_";

	public const string StockImportSeparator=",";

	public const string FabjobExportSeparator=";";

	public const string ExportFileExtension=".txt";
}
