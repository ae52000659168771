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
		TechnicalError = 10,
		/// <summary>Error code named by NormeLin.Base (another version); no part gives its value.</summary>
		ERROR_CODE_STOCK = 11,
		/// <summary>Error code named by NormeLin.Base (another version); no part gives its value.</summary>
		RowNotFound = 12,
		/// <summary>Error code named by NormeLin.Base (another version); no part gives its value.</summary>
		DatabaseUpdateRow = 13,
		/// <summary>Error code named by NormeLin.Base (another version); no part gives its value.</summary>
		ExceptionDuplicate = 14,
		/// <summary>Error code named by NormeLin.Base (another version); no part gives its value.</summary>
		UNIQUE_KEY_CONFLICT = 15,
		/// <summary>Error code named by NormeLin.Base (another version); no part gives its value.</summary>
		DUPLICATE_KEY = 16,
		/// <summary>Error code named by NormeLin.Base (another version); no part gives its value.</summary>
		DbCommand = 17,
		/// <summary>Error code named by NormeLin.Base (another version); no part gives its value.</summary>
		DbItemNotFound = 18,
		/// <summary>Error code named by NormeLin.Base (another version); no part gives its value.</summary>
		Duplicate = 19,
		/// <summary>Error code named by NormeLin.Base (another version); no part gives its value.</summary>
		GenericExceptionHasOccured = 20,
		/// <summary>Error code named by NormeLin.Base (another version); no part gives its value.</summary>
		ImpossibleToCreateStockOutput = 21,
		/// <summary>Error code named by NormeLin.Base (another version); no part gives its value.</summary>
		InvalidData = 22,
		/// <summary>Error code named by NormeLin.Base (another version); no part gives its value.</summary>
		OBJECT_NOT_FOUND = 23,
		/// <summary>Error code named by NormeLin.Base (another version); no part gives its value.</summary>
		ObjectAlreadyExists = 24,
		/// <summary>Error code named by NormeLin.Base (another version); no part gives its value.</summary>
		PriceResponseAlreadyExist = 25,
		/// <summary>Error code named by NormeLin.Base (another version); no part gives its value.</summary>
		SP_DUPLICATE_ENTRIES = 26,
		/// <summary>Error code named by NormeLin.Base (another version); no part gives its value.</summary>
		SQLUniqueConstraintException = 27,
		/// <summary>Error code named by NormeLin.Base (another version); no part gives its value.</summary>
		Stock_SerialAlreadyExist = 28,
		/// <summary>Error code named by NormeLin.Base Stock.Helper (an auto-completion pattern without its token); no part gives its value.</summary>
		InvalidPattern = 29,
		/// <summary>Error code named by ElnoRa MessageBoxDescription (an API answer); no part gives its value (value chosen).</summary>
		NotAuthenticated = 30,
		/// <summary>Error code named by ElnoRa MessageBoxDescription (an API answer); no part gives its value (value chosen).</summary>
		Forbidden = 31,
		/// <summary>Error code named by ElnoRa MessageBoxDescription (an API answer); no part gives its value (value chosen).</summary>
		NotFound = 32,
		/// <summary>Error code named by Jalvavel.Forms.Plm FormStockOrderManager (an API answer refusing a change after approval); no part gives its value (value chosen).</summary>
		CantModifyAfterApproval = 33,
		/// <summary>Error code named by NormeLin.Plm's providers (NestingProvider, ShipmentProvider); no part gives its value (value chosen).</summary>
		InvalidArguments = 34,
		/// <summary>Error code named by NormeLin.Plm's providers (NestingProvider, ShipmentProvider); no part gives its value (value chosen).</summary>
		ProviderError = 35,
		/// <summary>Error code named by NormeLin.Plm's providers (NestingProvider, ShipmentProvider); no part gives its value (value chosen).</summary>
		DatabaseUniqueKeyViolation = 36
	}
}
