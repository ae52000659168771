namespace ZalneBex.Enums.Nesting
{
	/// <summary>
	/// NotImported is 0 and is the default.
	/// </summary>
	public enum NestingStockImportOrigin
	{
		NotImported,
		Imported,
		BusinessLength,
		CuttingSheetImport
	}
}
