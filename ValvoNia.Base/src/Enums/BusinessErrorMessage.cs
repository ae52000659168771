using ValvoNia.Base.Attributes;

namespace ValvoNia.Base.Enums;

/// <summary>
/// Each TradKeyWord is a translation key and must match an entry in the translation tables.
/// </summary>
public enum BusinessErrorMessage
{
    [TradKeyWord("NO_ENTRIES_FOUND")]
    NoEntriesFound,

    [TradKeyWord("NO_EMPLOYEE_FOUND")]
    NoEmployeeFound,
    // The name 082's EmployeeReader (another version) gives the same error.
    Employee_is_Unknow = NoEmployeeFound,

    [TradKeyWord("EXISTING_TRACKING")]
    ExistingTracking,

    [TradKeyWord("TRACKING_FOUND_QTY_1")]
    TrackingFoundQty1,

    [TradKeyWord("TRACKING_FOUND_QTY_N")]
    TrackingFoundQtyN,

    [TradKeyWord("NO_TRACKING_FOUND")]
    NoTrackingFound,

    [TradKeyWord("QTY_HAS_CHANGED")]
    QtyHasChanged,

    [TradKeyWord("NO_PROCESSING_FOUND")]
    NoProcessingFound,

    [TradKeyWord("AUTHENTICATION_ERROR")]
    AuthenticationError,
    [TradKeyWord("TOKEN_ERROR")]
    TokenError,
    [TradKeyWord("TOKEN_EXPIRED")]
    TokenExpired,

    [TradKeyWord("NO_LICENCE")]
    NoLicence,
    [TradKeyWord("NO_AVAILABLE_LEASE")]
    NoAvailableLease,

    [TradKeyWord("MISSING_ENTRIES")]
    MissingEntries,

    [TradKeyWord("NO_FBK_RIGHT")]
    NoFeedbackRight,

    [TradKeyWord("DUPLICATE_NAME")]
    DuplicateName,

    [TradKeyWord("NO_COMPANY_FOUND")]
    NoCompanyFound,

    [TradKeyWord("NO_OPERATION_FOUND")]
    NoOperationFound,
    // The name 082's OperationReader (another version) gives the same error for an id with no row.
    OperationIdUnknown = NoOperationFound,

    [TradKeyWord("NO_OPERATION_TYPE_FOUND")]
    NoOperationTypeFound,

    [TradKeyWord("NO_OPERATION_IN_CHECKING_PROGRESS")]
    NoOperationInCheckingProgress,

    // The general error the mobile REST service's session check (145, another version) answers with its key; own value (chosen).
    ERREUR,

    // 082's OperationService (another version) refuses to stop a checking that is not in progress; own value (chosen).
    StartCheckingHasNotBeenCalled,

    // 082's CompanyReader refuses an asked company id that no row holds; own value (chosen).
    CompanyNotFound
}
