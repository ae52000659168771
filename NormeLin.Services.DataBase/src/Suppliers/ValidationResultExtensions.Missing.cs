using GarteVia.Core.SqlData.Services.Database;
using ObvaTec.Errors;

namespace NormeLin.Services.DataBase.Suppliers;

/// <summary>
/// Written here: the error of a failed validation that DbSupplierService.ValidateDomain reports (no part held it): the
/// validation failure with the validator's messages, labelled with the domain's name.
/// </summary>
public static class ValidationResultExtensions
{
    public static Error GetError(this FluentValidation.Results.ValidationResult validationResult, string domainName)
    {
        var error = BaseDbServiceError.ValidationFailed(validationResult.Errors);
        return new Error(error.Code, $"{domainName}: {error.Message}", error.Value);
    }
}
