namespace ZalneBex.Enums.Nesting
{
	/// <summary>
	/// None is 0 and means no lock.
	/// </summary>
	public enum NestingStockLock
	{
		None,
		AutoNesting,
		Stock,
		ChangedByStock,
		CreatedByStock,
		// Other-version members that ElnoRa's SP_ImageCell shows icons for; own values (chosen).
		LockLogBase = 5,
		LogBaseInLock = 6,
		LogBaseResultLock = 7,
		NestingStockCreated = 8,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		In_Order = 9,
		Free = 10,
		BardeAutocaled = 11,
		NestingStock = 12,
		UsedByPurchaseRequest = 13,
		UsedByNesting = 14,
		Ready = 15,
		NeedCalculation = 16,
		SCRAP = 17,
		OPEN = 18,
		AllProduction = 19,
		PercentProduction = 20,
		Block = 21,
		MergeResult = 22,
		Virtual = 23,
		Released = 24,
		// StockMovementService.ManageRemnants (chosen)
		AddedRemnantNest = 25,
		AdditionnedPlateOffcutNest = 26,
		// Other-version members 053's base nesting manager tests a nesting's stock rows for (locked, palletized); own values (chosen).
		Locked = 27,
		Palettized = 28
	}
}
