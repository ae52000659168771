namespace ZalneBex.Enums
{
	/// <summary>
	/// Undefined is 0, so an unset error code reads as Undefined.
	/// </summary>
	public enum ErrorCode
	{
		Undefined = 0,
		NoEntryFound = 1,
		ItemAlreadyExists = 2,
		NoEmployeeDefined = 3,
		NegativeStockQuantity = 4,
		NoFeedbackBarStock = 5,
		AutoStockOutputAlreadyRunning = 6,
		CannotClearOrder = 7,
		MandatoryPropertyMissing = 8,
		BusinessError = 9,
		TechnicalError = 10
	}
}
