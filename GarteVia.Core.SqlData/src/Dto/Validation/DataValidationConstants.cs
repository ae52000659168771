namespace GarteVia.Core.SqlData.Dto.Validation;

/// <summary>
/// Error codes and message templates of the data rules that ValidatorExtensions sets; the codes go out with the
/// exported rules, so clients can tell the rules apart.
/// </summary>
public static class DataValidationConstants
{
    public const string EmptyPropertyValueErrorCode = "EmptyPropertyValue";
    public const string EmptyPropertyValueErrorDescription = "'{PropertyName}' must not be empty.";

    public const string InvalidIdErrorCode = "InvalidId";
    public const string InvalidIdErrorDescription = "'{PropertyName}' must be a valid id greater than 0.";

    public const string InvalidDoubleErrorCode = "InvalidDouble";
    public const string InvalidDoubleErrorDescription = "'{PropertyName}' must be greater than 0.";

    public const string InvalidEnumErrorCode = "InvalidEnum";
    public const string InvalidEnumErrorDescription = "'{PropertyName}' has a value that is not in its list.";

    public const string InvalidUpperCaseErrorCode = "InvalidUpperCase";
    public const string InvalidUpperCaseErrorDescription = "'{PropertyName}' must be in upper case.";

    public const string InvalidTextLengthErrorCode = "InvalidTextLength";
    public const string InvalidTextLengthErrorDescription = "'{PropertyName}' must be {MaxLength} characters or fewer.";
}
