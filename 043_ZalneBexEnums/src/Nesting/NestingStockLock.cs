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
		NestingStockCreated = 8
	}
}
