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
		DatabaseUniqueKeyViolation = 36,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		StockQuantityCannotBeNegative = 37,
		DtoIsNotValideError = 38,
		None = 39,
		InvalidKeyOrDimension = 40,
		PriceEnquiryHandlingErrorQuantityNullOrNegativeOrWordIdNull = 41,
		TheObjectIsNull = 42,
		MandatoryFieldNotExistInDb = 43,
		CannotUpdatedFieldValue = 44,
		AlreadyExistSameValueInDb = 45,
		RequestParamSentNotValid = 46,
		MissingParameter = 47,
		ValueMissingForSaveOperation = 48,
		INVALID_PARAMETERS = 49,
		SQL_ERROR = 50,
		UnknownError = 51,
		Argument = 52,
		ClassicAlreadyExists = 53,
		NotAllowed = 54,
		SourceNullOrEmpty = 55,
		AutoIdNotInitialized = 56,
		ImmutableValueChangePrevented = 57,
		IdentifierAlreadyExists = 58,
		/// <summary>Same as InvalidArguments.</summary>
		INVALID_ARGUMENT = InvalidArguments,
		GenericFunctionalError = 60,
		ForbiddenModification = 61,
		PriceEnquiryNumberAlreadyExists = 62,
		NullValueError = 63,
		ArgumentNull = 64,
		CollectionNullOrEmpty = 65,
		NotEnoughPieceInStock = 66,
		InvalidParameter = 67,
		DataIntegrity = 68,
		ValidationError = 69,
		SystemError = 70,
		ConcurrencyError = 71,
		DuplicateValue = 72,
		NullEntityError = 73,
		ParametersAreNotValid = 74,
		PriceResponseAlreadyMatchedWithAnOrderDetail = 75,
		DatabaseComputationFailed = 76,
		NotEnoughFieldHaveBeenSent = 77,
		Error = 78,
		InvalidInputData = 79,
		WrongInput = 80,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		Stock_InventorySpecificationRequired = 81,
		Loading_InvalidReferential = 82,
		// Other-version members that Jalvavel.Logic's StockMovementRepository and ExceptionMapper name; own values (chosen).
		StockMovementError = 90,
		ExistingMachineCharacteristics = 91,
		// Other-version member that Jalvavel.Logic's PriceEnquiryExportImport names; own value (chosen).
		OperationInvalid = 92,
		// Other-version members that Jalvavel.Logic's StockManagementService names; own values (chosen).
		WrongArgument = 93,
		DBOperationFailure = 94,
		// Other-version members that Jalvavel.Logic's import/export data services name; own values (chosen).
		ProgrammingError = 95,
		ExistingParentObject = 96,
		// Other-version member that GarteVia.API's BackendApiController names (a post without its file part); own value (chosen).
		InvalidPost = 97,
		// Other-version member that Jalvavel.Forms.Plm's stock inventories screen (053) compares an API answer with (no licence: no message is shown); own value (chosen).
		NotLicense = 98,
		// Other-version member that Jalvavel.Forms.Plm's shipping destock control (053) compares an API answer with (the rows it returns are kept); own value (chosen).
		OperationCanceledForLocalStockGest = 99,
		// Other-version member that Jalvavel.Forms.Plm's automatic stock outputs screen (053) compares an API answer with (the rows it returns are kept, no message); own value (chosen).
		LanguageManagementIsDisable = 100
	}
}
