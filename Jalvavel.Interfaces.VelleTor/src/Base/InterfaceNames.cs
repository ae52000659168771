namespace Jalvavel.Interfaces.VelleTor.Base;

internal static class InterfaceNames
{
	private const string Namespace = "Sp.Interfaces.VelleTor";

	/// <summary>
	/// Both names are the namespace plus a suffix, giving values like
	/// "Sp.Interfaces.VelleTor.FabjobExport".
	/// </summary>
	public const string FabjobExport=Namespace+".FabjobExport";

	public const string StockImport=Namespace+".StockImport";
}
