using FluentValidation;
using FluentValidation.Results;
using GarteVia.Core.Messaging;
using ObvaTec.Errors;

namespace NormeLin.Services.DataBase;

public abstract partial class BaseDbDomainService<TRepository, TEntity, TDomainLink>
{
    /// <summary>
    /// Written here: the location service calls it as a member of its base, which this version's base did not hold
    /// (DbSupplierService, out, holds its own static copy). Runs the validator; on failure its failures are appended
    /// to the caller's list and come back as a validation failure.
    /// </summary>
    protected static Result ValidateDomain<TValidator, TDomain>(TValidator validator, TDomain domainToValidate, List<ValidationFailure> validations)
        where TValidator : IValidator<TDomain>
    {
        var resultValidation = validator.Validate(domainToValidate);
        if (resultValidation.IsValid)
            return Result.Success();

        validations.AddRange(resultValidation.Errors);
        return GarteVia.Core.Messaging.ValidationResult.WithErrors(resultValidation.Errors
            .Select(failure => Error.FromProperty(failure.PropertyName, failure.ErrorMessage, failure.AttemptedValue?.ToString() ?? string.Empty))
            .ToArray());
    }
}
