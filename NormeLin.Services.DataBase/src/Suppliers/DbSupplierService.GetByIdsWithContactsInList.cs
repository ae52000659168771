/*
 * Loads, filters and deletes supplier records by delegating to the supplier repository and to
 * sibling database services, which each call resolves from the service provider. Read paths turn
 * ids or supplier links into repository queries and wrap the rows in a success result. Type
 * filters are bit masks over the SupplierType flags. HandlePageData chains these steps: it
 * resolves suppliers, narrows them by type, gathers their addresses, contacts, toolings and
 * companies, and hands the whole set to the repository. Each DeleteBy method maps related records
 * to their SupplierId values and deletes those suppliers through the repository's checked delete.
 */
using FluentValidation;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.Messaging.SqlLogging;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Lib.Enums;
using NormeLin.Services.DataBase.BeautifyMachineTypes;
using NormeLin.Services.DataBase.Commodities;
using NormeLin.Services.DataBase.Contacts;
using NormeLin.Services.DataBase.DatabaseAbstractions;
using NormeLin.Services.DataBase.FunctionalFamilies;
using NormeLin.Services.DataBase.Materials;
using NormeLin.Services.DataBase.SearchPageDefaults;
using NormeLin.Services.DataBase.SupplierAddresses;
using NormeLin.Services.DataBase.SupplierCompanies;
using NormeLin.Services.DataBase.SupplierToolings;
using NormeLin.Services.DataBase.SupplierTypes;
using NormeLin.Services.DataBase.Toolings;
using NormeLin.Services.DataBase.TreatmentToolings;
using ZalneBex.Default.Entities.Common.Commodity;
using ZalneBex.Default.Entities.Common.Contact;
using ZalneBex.Default.Entities.Common.Contact.Metric;
using ZalneBex.Default.Entities.Common.Material;
using ZalneBex.Default.Entities.Common.SearchPageDefault;
using ZalneBex.Default.Entities.Common.SupplierAddress;
using ZalneBex.Default.Entities.Common.SupplierCompany;
using ZalneBex.Default.Entities.Common.SupplierTooling;
using ZalneBex.Default.Entities.Common.SupplierType;
using ZalneBex.Default.Entities.Common.Tooling;
using ZalneBex.Default.Entities.Common.TreatmentTooling;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Core;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace NormeLin.Services.DataBase.Suppliers;

public partial class DbSupplierService(ISupplierRepository supplierRepository)
    : BaseDbIdDomainService<ISupplierRepository, SupplierEntity, SupplierLink>(supplierRepository), IDbSupplierService
{
    /// <summary>
    /// Forwards to the SupplierLink overload of GetByIdsInList, which reduces the links to their Id
    /// values. A null list therefore reaches the repository as null ids.
    /// </summary>
    public async Task<Result<IReadOnlyList<SupplierLink>>> GetByIdsWithContactsInList(int? companyIdForLists, IEnumerable<SupplierLink>? supplierList,
        CancellationToken cancellationToken = default)
    {
        Logger.LogTrace(DbTranslations.TraceLogDescription);
        return await GetByIdsInList(companyIdForLists, supplierList, true, false, cancellationToken: cancellationToken);
    }

    /// <summary>
    /// Returns raw entities rather than a Result. When supplierType is given, a supplier is kept
    /// only if its SupplierTypes flags contain every bit of that value. For example, a filter of 3
    /// keeps a supplier flagged 7 but drops one flagged 1. A filter of 0 keeps every row, because
    /// any value ANDed with 0 equals 0.
    /// </summary>
    public async Task<IReadOnlyList<SupplierEntity>> GetByIdsForCacheData(IEnumerable<int> ids, int? supplierType,
        CancellationToken cancellationToken)
    {
        var suppliers = await Repository.GetByIds(ids, cancellationToken);
        if (supplierType is not null)
        {
            // The null-conditional keeps a null repository result as null instead of throwing, and
            // ToList materialises the filtered rows so later enumerations do not re-run the
            // predicate.
            suppliers = suppliers?.Where(x => (x.SupplierTypes & (SupplierType)supplierType) == (SupplierType)supplierType).ToList();
        }

        return suppliers;
    }

    /// <summary>
    /// The ident strings must parse as integers; int.Parse throws FormatException on any that do
    /// not. A supplierType of null means no type filtering.
    /// </summary>
    public async Task<Result<int>> HandlePageData(IEnumerable<string> suppliersOfSupplierIdentNumbers, SupplierType? supplierType,
        CancellationToken cancellationToken)
    {
        // Select is lazy, so each string is parsed only when the repository enumerates the
        // sequence, and any parse failure surfaces from inside that call.
        var suppliers = await GetByIdsWithContacts(suppliersOfSupplierIdentNumbers.Select(int.Parse), true, false, cancellationToken);
        if (suppliers.MessageType != MessageType.Success)
        {
            // Returns early so that no related data is loaded or written for a failed lookup; the
            // failure is carried over in the int-typed result the caller expects.
            return suppliers.CopyAs<int>();
        }

        // These services are resolved from the provider on each call rather than injected, so each
        // lookup below goes through whatever implementation is registered at that moment.
        var supplierAddressService = ServiceProvider.GetRequiredService<IDbSupplierAddressService>();
        var contactService = ServiceProvider.GetRequiredService<IDbContactService>();
        var supplierToolingService = ServiceProvider.GetRequiredService<IDbSupplierToolingService>();
        var supplierCompanyService = ServiceProvider.GetRequiredService<IDbSupplierCompanyService>();

        // The supplier ids are loaded a second time so the type filter can be applied. All later
        // lookups are keyed off this filtered list, so suppliers dropped by the filter also
        // contribute no addresses, contacts, toolings or companies.
        var supplierEntities = await GetByIdsForCacheData(suppliers.Data.Select(x => x.Supplier.Id), (int?)supplierType, cancellationToken);
        // supplierEntities is enumerated once per lookup; because the filter step materialised it
        // with ToList, the predicate does not run again.
        var supplierAddresses = await supplierAddressService.GetBySupplierIdsForCacheData(supplierEntities.Select(x => x.Id), cancellationToken);
        var supplierContacts = await contactService.GetBySupplierIdsForCacheData(supplierEntities.Select(x => x.Id),
            cancellationToken);
        var supplierToolings = await supplierToolingService.GetBySupplierIdsForCacheData(supplierEntities.Select(x => x.Id), cancellationToken);
        var supplierCompanies = await supplierCompanyService.GetBySupplierIdsForCacheData(supplierEntities.Select(x => x.Id), cancellationToken);

        // The five collections are passed in the order the repository expects, all keyed to the
        // same filtered supplier ids.
        return await Repository.HandlePageData(supplierEntities, supplierAddresses, supplierContacts, supplierToolings, supplierCompanies, cancellationToken);
    }

    /// <summary>
    /// Looks up the commodities, takes each one's SupplierId and deletes those suppliers. Repeated
    /// supplier ids are passed on as they are, with no de-duplication here.
    /// </summary>
    public async Task<Result<int>> DeleteByCommodityId(IReadOnlyCollection<int> commodityIds, CancellationToken cancellationToken = default)
    {
        var commoditiesService = ServiceProvider.GetRequiredService<IDbCommodityService>();
        var commodities = await commoditiesService.GetByIdsForCacheData(commodityIds, cancellationToken);
        var supplierIdsToBeDeleted = commodities.Select(x => x.SupplierId);
        return await Repository.DeleteByIdsChecked(supplierIdsToBeDeleted, cancellationToken);
    }

    /// <summary>
    /// Follows the same pattern for materials: each material found contributes its SupplierId to
    /// the checked delete.
    /// </summary>
    public async Task<Result<int>> DeleteByMaterialId(IReadOnlyCollection<int> materialIds, CancellationToken cancellationToken = default)
    {
        var materialsService = ServiceProvider.GetRequiredService<IDbMaterialService>();
        var materials = await materialsService.GetByIdsForCacheData(materialIds, cancellationToken);
        var supplierIdsToBeDeleted = materials.Select(x => x.SupplierId);

        return await Repository.DeleteByIdsChecked(supplierIdsToBeDeleted, cancellationToken);
    }

    /// <summary>
    /// Follows the same pattern for beautify machine types: ids with no matching record contribute
    /// no supplier to delete.
    /// </summary>
    public async Task<Result<int>> DeleteByBeautifyMachineTypeId(IReadOnlyCollection<int> beautifyMachineTypeIds,
        CancellationToken cancellationToken = default)
    {
        var beautifyMachineTypeService = ServiceProvider.GetRequiredService<IDbBeautifyMachineTypeService>();
        var beautifyMachineTypes = await beautifyMachineTypeService.GetByIdsForCacheData(beautifyMachineTypeIds, cancellationToken);
        var supplierIdsToBeDeleted = beautifyMachineTypes.Select(x => x.SupplierId);

        return await Repository.DeleteByIdsChecked(supplierIdsToBeDeleted, cancellationToken);
    }

    /// <summary>
    /// Removes the suppliers that own the given contacts, using the SupplierId on each contact
    /// found.
    /// </summary>
    public async Task<Result<int>> DeleteByContactId(IReadOnlyCollection<int> contactIds, CancellationToken cancellationToken = default)
    {
        var contactService = ServiceProvider.GetRequiredService<IDbContactService>();
        var contacts = await contactService.GetByIdsForCacheData(contactIds, cancellationToken);
        var supplierIdsToBeDeleted = contacts.Select(x => x.SupplierId);

        return await Repository.DeleteByIdsChecked(supplierIdsToBeDeleted, cancellationToken);
    }

    /// <summary>
    /// Resolves supplier type records and deletes the suppliers they point to through the same
    /// checked repository delete.
    /// </summary>
    public async Task<Result<int>> DeleteBySupplierTypeId(IReadOnlyCollection<int> supplierTypeIds, CancellationToken cancellationToken = default)
    {
        var supplierTypeService = ServiceProvider.GetRequiredService<IDbSupplierTypeService>();
        var supplierTypes = await supplierTypeService.GetByIdsForCacheData(supplierTypeIds, cancellationToken);
        var supplierIdsToBeDeleted = supplierTypes.Select(x => x.SupplierId);

        return await Repository.DeleteByIdsChecked(supplierIdsToBeDeleted, cancellationToken);
    }

    /// <summary>
    /// Resolves functional families and deletes the suppliers referenced by their SupplierId.
    /// </summary>
    public async Task<Result<int>> DeleteByFunctionalFamilyId(IReadOnlyCollection<int> functionalFamilyIds,
        CancellationToken cancellationToken = default)
    {
        var functionalFamilyService = ServiceProvider.GetRequiredService<IDbFunctionalFamilyService>();
        var functionalFamilies = await functionalFamilyService.GetByIdsForCacheData(functionalFamilyIds, cancellationToken);
        var supplierIdsToBeDeleted = functionalFamilies.Select(x => x.SupplierId);

        return await Repository.DeleteByIdsChecked(supplierIdsToBeDeleted, cancellationToken);
    }

    /// <summary>
    /// Resolves toolings and deletes the suppliers they belong to.
    /// </summary>
    public async Task<Result<int>> DeleteByToolingId(IReadOnlyCollection<int> toolingIds, CancellationToken cancellationToken = default)
    {
        var toolingService = ServiceProvider.GetRequiredService<IDbToolingService>();
        var toolings = await toolingService.GetByIdsForCacheData(toolingIds, cancellationToken);
        var supplierIdsToBeDeleted = toolings.Select(x => x.SupplierId);

        return await Repository.DeleteByIdsChecked(supplierIdsToBeDeleted, cancellationToken);
    }

    /// <summary>
    /// Resolves treatment toolings and deletes the suppliers they reference.
    /// </summary>
    public async Task<Result<int>> DeleteByTreatmentToolingId(IReadOnlyCollection<int> treatmentToolingIds,
        CancellationToken cancellationToken = default)
    {
        var treatmentService = ServiceProvider.GetRequiredService<IDbTreatmentToolingService>();
        var treatments = await treatmentService.GetByIdsForCacheData(treatmentToolingIds, cancellationToken);
        var supplierIdsToBeDeleted = treatments.Select(x => x.SupplierId);

        return await Repository.DeleteByIdsChecked(supplierIdsToBeDeleted, cancellationToken);
    }

    /// <summary>
    /// Resolves supplier addresses and deletes the suppliers they belong to.
    /// </summary>
    public async Task<Result<int>> DeleteBySupplierAddressId(IReadOnlyCollection<int> supplierAddressIds,
        CancellationToken cancellationToken = default)
    {
        var supplierAddressService = ServiceProvider.GetRequiredService<IDbSupplierAddressService>();
        var addresses = await supplierAddressService.GetByIdsForCacheData(supplierAddressIds, cancellationToken);
        var supplierIdsToBeDeleted = addresses.Select(x => x.SupplierId);
        return await Repository.DeleteByIdsChecked(supplierIdsToBeDeleted, cancellationToken);
    }

    /// <summary>
    /// Reduces the supplier links to their ids and defers to the int overload; the link objects'
    /// other fields are not used.
    /// </summary>
    public async Task<Result<IReadOnlyList<SupplierLink>>> GetByIdsInList(int? companyId, IEnumerable<SupplierLink>? supplierList,
        bool expandLinks,
        bool additionalProperties, CancellationToken cancellationToken = default)
    {
        var supplierIds = supplierList?.Select(x => x.Id);
        return await GetByIdsInList(companyId, supplierIds, true, false, cancellationToken);
    }

    /// <summary>
    /// Passes straight through to the repository and returns its list unwrapped, without a Result
    /// or trace logging.
    /// </summary>
    public Task<IReadOnlyList<SupplierLink>> GetByIdsWithSupplierCompanies(int supplierCompanyId, CancellationToken cancellationToken = default)
    {
        return Repository.GetByIdsWithSupplierCompanies(supplierCompanyId, cancellationToken);
    }

    /// <summary>
    /// The repository rows are wrapped in Ok, so the Result this overload returns is always a
    /// success; a failure can only surface as an exception from the repository.
    /// </summary>
    public async Task<Result<IReadOnlyList<SupplierLink>>> GetByIdsInList(int? companyId, IEnumerable<int>? ids, bool expandLinks,
        bool additionalProperties,
        CancellationToken cancellationToken = default)
    {
        Logger.LogTrace(DbTranslations.TraceLogDescription);
        var suppliers =
            await Repository.GetByIdsInList(companyId, ids, true, false, true, true,
                true,
                true, true, cancellationToken);
        return Ok(suppliers);
    }

    /// <summary>
    /// Passes a null company id, so the query is not scoped to a company.
    /// </summary>
    public async Task<Result<IReadOnlyList<SupplierLink>>> GetByIdsWithContacts(IEnumerable<int> ids, bool expandLinks,
        bool additionalProperties, CancellationToken cancellationToken = default)
    {
        Logger.LogTrace(DbTranslations.TraceLogDescription);
        return await GetByIdsInList(null, ids, true, false, cancellationToken: cancellationToken);
    }

    /// <summary>
    /// Builds a supplier-type mask from the stored search page defaults for the given ident
    /// numbers, then queries suppliers by those ids restricted to that mask.
    /// </summary>
    public async Task<Result<IReadOnlyList<SupplierLink>>> GetByIdsForPageOfSupplierIdentNumbers(IReadOnlyCollection<string> supplierIds,
        CancellationToken cancellationToken = default)
    {
        // This default is the arithmetic sum of the two flag values, cast to int so it can be
        // combined with the other selections below.
        const int supplierTypeDefault = (int)SupplierType.BeautifyMachine + (int)SupplierType.Coating;
        Logger.LogTrace(DbTranslations.TraceLogDescription);
        var searchPageDefaultService = ServiceProvider.GetRequiredService<IDbSearchPageDefaultService>();
        var searchPageDefaults = await searchPageDefaultService.GetByIdentNumberForCacheData(supplierIds, cancellationToken);
        // Only the first search page default is read. When its supplier list is empty the
        // BeautifyMachine and Coating default is added; otherwise the type starts at zero.
        // An empty result yields no first default.
        var defaults = searchPageDefaults?.FirstOrDefault();
        var supplierType = defaults?.SupplierList?.Count == 0 ? supplierTypeDefault : 0;
        // Each default selection is combined as an int with a bitwise OR, so the type mask holds the
        // chosen flags; a missing default adds nothing. For example, with an empty list and no
        // selections, the mask is the default pair alone.
        supplierType |= ((int?)defaults?.DefaultSelectedBasicSuppliers ?? 0) | ((int?)defaults?.DefaultSelectedProductSuppliers ?? 0) |
                        ((int?)defaults?.DefaultSelectedToolingSuppliers ?? 0) |
                        ((int?)defaults?.DefaultSelectedTreatmentToolingSuppliers ?? 0);

        // Unlike the int overload of GetByIdsInList, this call passes false as the last boolean
        // flag and adds the computed type mask. A mask of 0, which results when no default is
        // found, is still passed as a SupplierType value.
        var suppliers = await Repository.GetByIdsInList(null, supplierIds.Select(int.Parse), true, false, true,
            true, true, true, false, cancellationToken, (SupplierType)supplierType);
        // Wrapped in Ok in the same way as the other list reads, so a lookup that matches nothing
        // still returns a success.
        return Ok(suppliers);
    }
}
