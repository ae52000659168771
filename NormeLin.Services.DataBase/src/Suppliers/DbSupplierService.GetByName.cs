/*
 * Reads suppliers for the database service layer and returns them as SupplierLink results, by
 * name, by company and type, by id, or by a set of ids. Each public method logs a trace entry and
 * then hands two delegates to a base-class helper: one loads entities through SupplierRepository,
 * and one turns what was loaded into links or into a response. The expand and additional-property
 * options pass unchanged into GetLink or GetLinks, so callers choose how much related address,
 * contact, tooling and company data each link carries.
 */
using AutoMapper;
using FluentValidation;
using Microsoft.Extensions.Logging;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.SupplierCompany;
using NormeLin.Services.DataBase.Addresses;
using NormeLin.Services.DataBase.Contacts;
using NormeLin.Services.DataBase.SupplierAddresses;
using NormeLin.Services.DataBase.SupplierCompanies;
using NormeLin.Services.DataBase.SupplierToolings;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using GarteVia.Core.Utilities;
using GarteVia.DataBase.Messages.Messages.Suppliers;
using NormeLin.Lib.Enums;
using System.Collections.Immutable;
using System.Linq.Expressions;

namespace NormeLin.Services.DataBase.Suppliers;

public partial class DbSupplierService(ISupplierRepository supplierRepository, IValidator<SupplierEntity> supplierValidator, IMapper mapper)
    : BaseDbIdDomainService<ISupplierRepository, SupplierEntity, SupplierLink>(supplierRepository, supplierValidator, mapper)
    , IDbSupplierService
{
    public async Task<Result<GetSupplierByNameResponse>> GetByName(string name, int? companyId, SupplierType supplierType, CancellationToken cancellationToken)
    {
        Logger.LogTrace("SupplierService GetByName", Array.Empty<object>());
        // The response is built before the query so the callback below can fill it. The value
        // returned by GetAll is not used; only its error state is checked.
        var supplierByNameResponse = new GetSupplierByNameResponse();
        // Lookup is by name, narrowed by the optional companyId and by supplierType, which here is
        // required rather than nullable.
        Result<IReadOnlyList<SupplierLink>> entityResult = await GetAll(async () => await SupplierRepository.GetListByName(name, companyId, supplierType, isDefaultQuery: false, cancellationToken), linksResult =>
        {
            // Converts the fetched links to an immutable list and stores it on the response. The
            // callback returns an empty Result, so this step adds no error of its own.
            supplierByNameResponse.Suppliers = linksResult.ToImmutableList();
            return Task.FromResult(new Result());
        }, false, cancellationToken);
        // On failure, the failed entityResult is passed to ToResult so its outcome goes back with
        // the response. On success, null is passed and the filled response is returned.
        return entityResult.HasError ? supplierByNameResponse.ToResult(entityResult) : supplierByNameResponse.ToResult(null);
    }

    public async Task<Result<IReadOnlyList<SupplierLink>>> GetAll(int? companyId, SupplierType? supplierType, CancellationToken cancellationToken, SupplierLink.ExpandLinks? expandLinks = null, SupplierLink.AdditionalProperties? additionalProperties = null, SupplierAddressLink.ExpandLinks? supplierAddressExpandLinks = null, AddressLink.AdditionalProperties? addressAdditionalProperties = null, ContactLink.AdditionalProperties? contactAdditionalProperties = null, SupplierToolingLink.ExpandLinks? supplierToolingExpandLinks = null, SupplierCompanyLink.ExpandLinks? supplierCompanyExpandLinks = null)
    {
        Logger.LogTrace("SupplierCompanyService GetAll", Array.Empty<object>());
        // A null companyId or supplierType is passed straight to the repository filter. GetLinks
        // receives supplierType too, with every expand option, when it builds links from the
        // loaded entities.
        return await GetAll(async () => await SupplierRepository.GetAll(companyId, supplierType, cancellationToken), async entities => await GetLinks(entities, supplierType, expandLinks, additionalProperties, supplierAddressExpandLinks, addressAdditionalProperties, contactAdditionalProperties, supplierToolingExpandLinks, supplierCompanyExpandLinks, cancellationToken), false, cancellationToken);
    }

    public async Task<Result<SupplierLink>> GetById(int id, CancellationToken cancellationToken, SupplierType? supplierType, SupplierLink.ExpandLinks? expandLinks, SupplierLink.AdditionalProperties? additionalProperties, SupplierAddressLink.ExpandLinks? supplierAddressExpandLinks = null, AddressLink.AdditionalProperties? addressAdditionalProperties = null, ContactLink.AdditionalProperties? contactAdditionalProperties = null, SupplierToolingLink.ExpandLinks? supplierToolingExpandLinks = null, SupplierCompanyLink.ExpandLinks? supplierCompanyExpandLinks = null)
    {
        Logger.LogTrace("SupplierCompanyService GetById", Array.Empty<object>());
        // The lambda's id shadows the method parameter. The base GetById supplies the value it
        // loads, and GetLink then maps that one entity using the same options as GetAll.
        return await GetById(id, async id => await SupplierRepository.GetById(id, cancellationToken), async entity => await GetLink(entity, supplierType, expandLinks, additionalProperties, supplierAddressExpandLinks, addressAdditionalProperties, contactAdditionalProperties, supplierToolingExpandLinks, supplierCompanyExpandLinks, cancellationToken), false, cancellationToken);
    }

    public async Task<Result<IReadOnlyList<SupplierLink>>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken, SupplierType? supplierType, SupplierLink.ExpandLinks? expandLinks = null, SupplierLink.AdditionalProperties? additionalProperties = null, SupplierAddressLink.ExpandLinks? supplierAddressExpandLinks = null, AddressLink.AdditionalProperties? addressAdditionalProperties = null, ContactLink.AdditionalProperties? contactAdditionalProperties = null, SupplierToolingLink.ExpandLinks? supplierToolingExpandLinks = null, SupplierCompanyLink.ExpandLinks? supplierCompanyExpandLinks = null)
    {
        Logger.LogTrace("SupplierService GetByIds", Array.Empty<object>());
        // GetByIds follows the GetAll pattern for an explicit id set: the repository loads the
        // entities for the ids, and GetLinks expands them with the given options.
        return await GetByIds(ids, async ids => await SupplierRepository.GetByIds(ids, cancellationToken), async entities => await GetLinks(entities, supplierType, expandLinks, additionalProperties, supplierAddressExpandLinks, addressAdditionalProperties, contactAdditionalProperties, supplierToolingExpandLinks, supplierCompanyExpandLinks, cancellationToken), false, cancellationToken);
    }
}
