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
		CuttingSheetImport,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		ChangeTypePurchaseRequestUsed = 4,
		ChangeTypePurchaseRequestNotUsed = 5,
		// StockMovementService.ManageRemnants: a remnant added by the automatic stock output (chosen)
		AutoRemnant = 6
	}
}
