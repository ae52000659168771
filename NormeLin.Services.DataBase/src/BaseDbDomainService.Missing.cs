using FluentValidation;
using FluentValidation.Results;
using GarteVia.Core.Messaging;
using ObvaTec.Errors;
using ZalneBex.Core;

namespace NormeLin.Services.DataBase;

public abstract partial class BaseDbDomainService<TRepository, TEntity, TDomainLink>
{
    /// <summary>
    /// Written here: the location service calls it as a member of its base, which this version's base did not hold
    /// (DbSupplierService holds its own static copy). Runs the validator; on failure its failures are appended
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

    /// <summary>
    /// Written here: the product save calls it as a member of its base, which this version's base did not hold. The
    /// write runs, then the result is read through the same unit of work. Each write request runs inside the
    /// transaction that the request pipeline opens around it (154's TransactionBehavior, committed when the handler
    /// returns, rolled back when it throws), so that transaction is the scope: no second one is opened on the
    /// connection.
    /// </summary>
    protected async Task<Result<T>> ExecuteInTransactionScope<T>(Func<IUnitOfWork, Task> updateDbFunction,
        Func<IUnitOfWork, Task<Result<T>>> getResultFunction, CancellationToken cancellationToken = default)
    {
        cancellationToken.ThrowIfCancellationRequested();
        await updateDbFunction(UnitOfWork);
        return await getResultFunction(UnitOfWork);
    }

    /// <summary>
    /// Written here (the product list calls it as a member of its base): the entities that the function reads, as links.
    /// </summary>
    protected Task<Result<IReadOnlyList<TDomainLink>>> GetAllAsLinkBase(Func<Task<IReadOnlyList<TEntity>>> getFunction,
        CancellationToken cancellationToken = default)
        => GetAll(getFunction, null, false, cancellationToken);
}
