/*
 * Builds supplier entities ready to be added or updated, and validates domain objects. The add and
 * update entry points both call the shared PrepareSupplierEntity method and differ only in the
 * update flag, the id and the existing supplier list they pass. ValidateDomain is a static helper
 * that runs any FluentValidation validator and copies its failures into a list the caller
 * supplies. Persistence work goes through the repository, mapper and unit of work that the
 * constructor hands to the base class.
 */
using AutoMapper;
using FluentValidation;
using FluentValidation.Results;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Suppliers;
using ObvaTec.Errors;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Company;
using ZalneBex.Default.Entities.Common.Supplier;

namespace NormeLin.Services.DataBase.Suppliers;

public partial class DbSupplierService : BaseDbIdDomainService<ISupplierRepository, SupplierEntity, SupplierLink>, IDbSupplierService
{
    private readonly ILogger<DbSupplierService> _logger;
    private readonly IValidator<Supplier> _supplierValidator;

    public DbSupplierService(ILogger<DbSupplierService> logger,
        IValidator<Supplier> supplierValidator,
        ISupplierRepository repository,
        IMapper mapper,
        IUnitOfWork unitOfWork,
        IServiceProvider serviceProvider)
        : base(repository, mapper, unitOfWork, serviceProvider)
    {
        // A null logger or validator fails at construction with ArgumentNullException rather than
        // later during preparation.
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _supplierValidator = supplierValidator ?? throw new ArgumentNullException(nameof(supplierValidator));
    }

    /// <summary>
    /// Each call creates a new Error carrying the wrong-supplier-type code, with the service name
    /// as its source.
    /// </summary>
    public static Error WrongSupplierTypeResponse() => new(DbSupplierServiceErrors.WrongSupplierType, nameof(DbSupplierService), null);

    public Result<PreparedEntity<SupplierEntity>> PrepareSupplierEntityForAdd(Supplier supplierToPrepare,
        IReadOnlyList<CompanyEntity> existingCompanyList)
    {
        _logger.LogTrace("PrepareSupplierEntityForAdd Start");

        // An add has no stored row yet, so the update flag is false, the id is 0 and there is no
        // existing supplier list. Only the company list is passed through.
        return PrepareSupplierEntity(supplierToPrepare, false, 0, null, existingCompanyList);
    }

    public Result<PreparedEntity<SupplierEntity>> PrepareSupplierEntityForUpdate(Supplier supplierToPrepare,
        int id,
        IReadOnlyList<SupplierEntity> existingSupplierList,
        IReadOnlyList<CompanyEntity> existingCompanyList)
    {
        _logger.LogTrace("PrepareSupplierEntityForUpdate Start");

        return PrepareSupplierEntity(supplierToPrepare, true, id, existingSupplierList, existingCompanyList);
    }

    /// <summary>
    /// Bad arguments come back as failure results instead of exceptions. The message prefix names
    /// both generic types, so for TDomain Supplier it contains "&gt;Supplier&lt;".
    /// </summary>
    public static Result ValidateDomain<TValidator, TDomain>(TValidator validator, TDomain domainToValidate, List<ValidationFailure>? validations)
        where TValidator : IValidator<TDomain>
    {
        var message = nameof(DbSupplierService) +
                      $">{typeof(TValidator).Name}<>{typeof(TDomain).Name}< validation: ";

        if (validator is null) return Result.Failure(BaseDbServiceError.ArgumentNullError(nameof(validator), message));

        if (domainToValidate is null)
            return Result.Failure(BaseDbServiceError.ArgumentNullError(nameof(domainToValidate), message));

        // The list must be non-null even when validation would pass.
        if (validations == null) return Result.Failure(BaseDbServiceError.ArgumentNullError(nameof(validations), message));

        var resultValidation = validator.Validate(domainToValidate);

        if (!resultValidation.IsValid)
        {
            // Failures are appended rather than replacing the list's contents, so one list can
            // collect failures from several calls.
            if (resultValidation.Errors is { Count: not 0 } && validations is not null)
                validations.AddRange(resultValidation.Errors);

            return Result.Failure(resultValidation.GetError(nameof(Supplier)));
        }

        return Result.Success();
    }
}
