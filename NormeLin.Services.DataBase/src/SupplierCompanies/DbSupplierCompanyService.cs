/*
 * Loads supplier-company link records by supplier id and can fill in the company on each link. The
 * link-returning GetBySupplierIds hands the entity-returning overload to the base GetAll as its
 * loader and EnsureSupplierCompanyLinksExpandAsync as a step run on the resulting list. That step
 * collects the distinct company ids, fetches those companies in one call through IDbCompanyService
 * resolved from the service provider, and attaches each match to its link.
 * GetBySupplierIdsAsDictionary runs the same repository query and groups the rows per supplier id.
 */
using GarteVia.Core.Messaging;
using ZalneBex.Default.Entities.Common.SupplierCompany;
using NormeLin.Treatments;
using NormeLin.Lib;
using NormeLin.Services.DataBase.Companies;
using FluentValidation;
using GarteVia.Core.SqlData.Extensions;
using GarteVia.Core.SqlData.Services.Database;
using GarteVia.Core.Services;
using ZalneBex.Core;
using AutoMapper;
using Microsoft.Extensions.Logging;
using ObvaTec;
using ObvaTec.Errors;
using NormeLin.SupplierCompanies;
using NormeLin.Services.DataBase.Suppliers;

namespace NormeLin.Services.DataBase.SupplierCompanies;
public class DbSupplierCompanyService : BaseDbDomainService<ISupplierCompanyRepository, SupplierCompanyEntity, SupplierCompanyLink>, IDbSupplierCompanyService
{
    private readonly ILogger<DbSupplierCompanyService> _logger;

    public DbSupplierCompanyService(
        ILogger<DbSupplierCompanyService> logger,
        ISupplierCompanyRepository repository,
        IMapper mapper,
        IUnitOfWork unitOfWork,
        IServiceProvider serviceProvider
    ) : base(repository, mapper, unitOfWork, serviceProvider)
    {
        // Only the logger is checked here; the other dependencies go straight to the base
        // constructor.
        if (logger is null)
        {
            throw new ArgumentNullException(nameof(logger));
        }

        _logger = logger;
    }

    public async Task<Result<IReadOnlyList<SupplierCompanyLink>>> GetBySupplierIds(
                                       IEnumerable<int> supplierIds,
                                       SupplierCompanyLink.ExpandLinks? expandLinks = null,
                                       CancellationToken cancellationToken = default)
    {
        _logger.LogTrace($"{nameof(GetBySupplierIds)} called");

        // The first delegate loads the entities for the given supplier ids, and the second
        // receives the resulting link list so related data can be attached before the result is
        // returned.
        var result = await GetAll(
                        async () => await GetBySupplierIds(supplierIds, cancellationToken),
                        async list => await EnsureSupplierCompanyLinksExpandAsync(list, expandLinks, cancellationToken),
                        false,
                        cancellationToken);
        return result;
    }

    private async Task<Result> EnsureSupplierCompanyLinksExpandAsync(
            IReadOnlyList<SupplierCompanyLink>? supplierCompanyList, 
            SupplierCompanyLink.ExpandLinks? expandLinks, 
            CancellationToken cancellationToken)
    {
        // A null flags value or the zero value asks for no expansion, so it returns success
        // without any lookup.
        if (!expandLinks.HasValue
            || expandLinks == default(SupplierCompanyLink.ExpandLinks))
        {
            return Result.Success();
        }

        // With no links there is nothing to attach, which also avoids querying companies with an
        // empty id set.
        if (supplierCompanyList is null
            || supplierCompanyList.Count <= 0)
        {
            return Result.Success();
        }

        var listOfErrors = new List<Error>();

        var expandCompany = expandLinks.HasValue &&
                            expandLinks.Value.HasFlag(SupplierCompanyLink.ExpandLinks.Company);
        // The set removes duplicate ids, so three links pointing to company 7 request it only
        // once. Ids of zero or less are skipped.
        var companyIds = new HashSet<int>();
        foreach (var supplierCompanyLink in supplierCompanyList)
        {
            if (supplierCompanyLink.Data is not null
                    && supplierCompanyLink.Data.CompanyId > 0)
            {
                companyIds.Add(supplierCompanyLink.Data.CompanyId);
            }
        }

        IReadOnlyList<CompanyLink>? companies = null;
        if (expandCompany)
        {
            var companiesResult = await GetService<IDbCompanyService>()
                                            .GetByIds(companyIds, cancellationToken);
            // listOfErrors is passed in here and checked at the end, so a failed company lookup is
            // reported once the loop has run.
            companies = GetFromResult<IReadOnlyList<CompanyLink>>(companiesResult, listOfErrors);
        }

        // When the lookup yields nothing, the links are left as they are instead of having their
        // Company set to null.
        var anyCompanies = companies is not null && companies.Any();
        foreach (var supplierCompanyLink in supplierCompanyList)
        {
            if (expandCompany
                && anyCompanies)
            {
                if (supplierCompanyLink.Data is not null
                    && supplierCompanyLink.Data.CompanyId > 0)
                {
                    // Each link searches the whole company list, so the cost grows with links
                    // times companies. A link whose company id is not among the results gets null.
                    supplierCompanyLink.Company = companies?
                        .FirstOrDefault(t =>
                            t.Id == supplierCompanyLink.Data.CompanyId);
                }
            }
        }

        // Links expanded above keep their companies even when errors are returned.
        if (listOfErrors.Count > 0)
        {
            return await Task.FromResult(ValidationResult.WithErrors(listOfErrors.ToArray()));
        }

        return Result.Success();
    }

    public async Task<IReadOnlyDictionary<int, IReadOnlyList<SupplierCompanyEntity>>?> GetBySupplierIdsAsDictionary(
                                       IEnumerable<int> supplierIds,
                                       bool tracked = false,
                                       CancellationToken cancellationToken = default)
    {
        _logger.LogTrace($"{nameof(GetBySupplierIdsAsDictionary)} called");

        // The key selector makes the repository filter on SupplierId rather than on the entity's
        // own id, and tracked is passed through unchanged.
        var list = await Repository.GetByIds(
                                                supplierIds,
                                                t => t.SupplierId,
                                                cancellationToken,
                                                tracked);
        Dictionary<int, IReadOnlyList<SupplierCompanyEntity>>? dictionary = null;

        // No rows gives null rather than an empty dictionary. Rows for suppliers 3, 3 and 5 become
        // {3: two entities, 5: one entity}.
        if (list is not null && list.Count > 0)
        {
            dictionary = list.GroupBy(suco => suco.SupplierId)
                              .ToDictionary(
                                                g => g.Key,
                                                g => (IReadOnlyList<SupplierCompanyEntity>)g.ToList().AsReadOnly()
                              );
        }

        return dictionary;
    }

    public async Task<IReadOnlyList<SupplierCompanyEntity>?> GetBySupplierIds(
                                       IEnumerable<int> supplierIds,
                                       CancellationToken cancellationToken = default)
    {
        _logger.LogTrace($"{nameof(GetBySupplierIds)} called");

        // The repository's list is returned as is and may be null.
        IReadOnlyList<SupplierCompanyEntity>? list = await Repository.GetByIds(
                                                supplierIds,
                                                t => t.SupplierId,
                                                cancellationToken);

        return list;
    }
}
