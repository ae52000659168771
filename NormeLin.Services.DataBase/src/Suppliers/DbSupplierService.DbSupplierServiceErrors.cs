/*
 * Checks whether exactly one supplier has a given name and, if so, returns its id, whether its
 * stored type matches the requested type, and whether it is linked to a given company. The
 * repository is queried by name alone. The type comparison goes through AutoMapper, and links are
 * fetched from the supplier-company service only when a company id is supplied. Update preparation
 * is handed straight to DoPrepareSupplier.
 */
using AutoMapper;
using FluentValidation;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Lib.Enums;
using NormeLin.Services.DataBase.Materials;
using NormeLin.Services.DataBase.SupplierCompanies;
using ZalneBex.Default.Entities.Common.Company;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.SupplierCompany;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.DataBase.Suppliers;

public partial class DbSupplierService : BaseDbIdDomainService<ISupplierRepository, SupplierEntity, SupplierLink>,
    IDbSupplierService
{
    public enum DbSupplierServiceErrors
    {
        WrongSupplierType,
        PrepareSubitem,
    }

    public async Task<Result<GetSupplierByNameResponse>> GetSupplierSameNameSameTypeSameCompanyCheck(string? name,
        int? companyId,
        SupplierType supplierType, CancellationToken cancellationToken)
    {
        Logger.LogTrace(nameof(GetSupplierSameNameSameTypeSameCompanyCheck));
        // Null, empty or whitespace-only names fail with an argument error before any query runs.
        if (string.IsNullOrWhiteSpace(name))
        {
            return Result.Failure<GetSupplierByNameResponse>(
                BaseDbServiceError.ArgumentNullError(nameof(name),
                    nameof(GetSupplierSameNameSameTypeSameCompanyCheck)));
        }

        var supplierList = await Repository.GetAll(false, t => t.Name == name, cancellationToken: cancellationToken);

        // Zero matches and duplicate names both give NotFound, so a success result always
        // describes one unambiguous supplier.
        if (supplierList == null || supplierList.Count != 1)
        {
            return Result.NotFound<GetSupplierByNameResponse>(BaseDbServiceError.EntitiesNotFound());
        }

        var supplier = supplierList[0];

        int supplierId = supplier.Id;
        // The requested enum is mapped to the entity type so that both sides are compared as the
        // same type.
        bool sameType = supplier.SupplierType == Mapper.Map<SupplierTypeEntity>(supplierType);

        // Without a company id the company condition counts as met; for example, a null companyId
        // gives SameCompany true.
        bool sameCompany = true;
        if (companyId.HasValue)
        {
            var linkList = await GetService<IDbSupplierCompanyService>().GetBySupplierIds(new[] { supplier.Id },
                cancellationToken);
            var supplierCompanyEntity = linkList?.FirstOrDefault(t => t.CompanyId == companyId);
            sameCompany = supplierCompanyEntity != null;
        }

        return Result.Success(new GetSupplierByNameResponse(supplierId, sameType, sameCompany));
    }

    public async Task<Result<IReadOnlyList<SupplierLink>>> PrepareSupplierForUpdate(
        int? companyIdForLists,
        IEnumerable<SupplierLink>? supplierList,
        CancellationToken cancellationToken)
    {
        Logger.LogTrace(nameof(PrepareSupplierForUpdate));
        return await DoPrepareSupplier(companyIdForLists, supplierList, false, true, cancellationToken);
    }
}
