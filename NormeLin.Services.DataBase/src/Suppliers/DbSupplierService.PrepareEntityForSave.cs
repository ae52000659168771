/*
 * Prepares a supplier entity for saving by working out, from the incoming supplier link, which
 * addresses, supplier-address links, supplier toolings and supplier companies must be added,
 * updated or removed. Reference data and existing child rows are loaded from the query scope once,
 * up front. The address block then resolves each requested supplier address through the address
 * and supplier-address services, while the tooling and company blocks go through the shared
 * PrepareSubitem helper. Every failure is collected into one validation list rather than stopping
 * early. Finally the collected changes are queued on the repositories and the base class finishes
 * with the entity and the gathered validations.
 */
namespace NormeLin.Services.DataBase.Suppliers;

using AutoMapper;
using FluentValidation.Results;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using GarteVia.Core.Extensions;
using GarteVia.Core.Messaging;
using GarteVia.Core.Messaging.Enums;
using GarteVia.Core.SqlData.Extensions;
using GarteVia.Core.SqlData.Messaging;
using GarteVia.Core.SqlData.Messaging.Query;
using GarteVia.Core.SqlData.Model.Query;
using GarteVia.Core.SqlData.Services.Database;
using ZalneBex.Core.SqlData.Repositories;
using ZalneBex.Default;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Entities.Common.Address;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.SupplierAddress;
using ZalneBex.Default.Entities.Common.SupplierCompany;
using ZalneBex.Default.Entities.Common.SupplierTooling;
using ZalneBex.Default.Entities.Common.Tooling;
using ZalneBex.Default.Entities.Common.Company;
using ZalneBex.Default.Entities.Common.Country;
using ZalneBex.Default.Entities.Common.AddressType;
using ZalneBex.Default.SqlData.Enums;
using ZalneBex.Default.SqlData.Repositories.Common;
using NormeLin.Models.Common;
using BaseIdDomainService = GarteVia.Core.SqlData.Services.Database.BaseIdDomainService;
using Model = ZalneBex.Default.Entities.Common.Supplier.SupplierEntity;
using LocalModel = ZalneBex.Default.Entities.Common.Supplier.SupplierEntity;
using DataRepository = ZalneBex.Default.Entities.Common.Supplier.ISupplierRepository;
using Data = NormeLin.Supplier.Supplier;
using Data.Helpers;
using Data.Specifications;
using Data.Mapping.Profiles;
using GarteVia.Core.Enums;
using GarteVia.Core.Messaging.Clasifications;
using GarteVia.Core.Models.Query;
using NormeLin.Services.DataBase.SupplierAddresses;
using ProfileCore = NormeLin.Supplier.Mapping.Profiles.Core;
using static Strings.Backend.Core;
using static Strings.Data;
using static Strings.Data.Services;
using static Strings.Model;
using Supplier = NormeLin.Supplier.Supplier;
using SupplierEntity = ZalneBex.Default.Entities.Common.Supplier.SupplierEntity;
using NormeLin.Services.DataBase.Addresses;
using ZalneBex.Default.Entities.Common.SupplierRampupRequirement;
using System.Linq;

/// <summary>
/// Supplier database service built on the generic id-based domain service, pairing the supplier
/// repository and entity with the SupplierLink input type; it overrides only the save and merge
/// preparation hooks.
/// </summary>
public class DbSupplierService
    (
        DataRepository repository,
        IRelationalUnitSet unitSet,
        IServiceProvider serviceProvider
    ) : BaseDbIdDomainService<DataRepository, Model, SupplierLink>
    ( repository, unitSet, serviceProvider )
    , IDbSupplierService
{
    #region Protected Methods

    /// <summary>
    /// Runs before the base save logic and returns the base result, with validations gathered here
    /// appended to those already present in preparedEntity.
    /// </summary>
    protected override Result<PreparedEntity<SupplierEntity>> PrepareEntityForSave(SupplierEntity supplierToSave, SupplierLink supplier, Result<PreparedEntity<SupplierEntity>> preparedEntity, IDbQueryScope? queryScope = null)
    {
        // Copies the incoming validations into a mutable list so the steps below can append
        // failures; the list is handed back to the base call at the end.
        var validations = preparedEntity.Value.Validations.ToList();
        // The supplier-address and address services are resolved in scope and initialised with the
        // same query scope, so their preparation works against the same unit of work as this
        // method.
        var supplierAddressService = this.GetServiceInScope(supplierAddressService => supplierAddressService.Initialize(queryScope));
        // Existing supplier-address links are only needed for Patch, which is the only action that
        // can delete links; for New and Put this stays null and nothing is removed.
        var existingSupplierAddressList = supplier.Action == DomainAction.Patch ? queryScope?.Repository<ISupplierAddressRepository>().Get(SupplierAddressSpecification.OfSupplier(ExistingOnly.True, supplierToSave.Id)) : null;
        var addressService = this.GetServiceInScope(addressService => addressService.Initialize(queryScope));
        // The reference and existing-row lists are loaded once before any loop, so the per-item
        // lookups below search in memory. When queryScope is null, every one of these lists is
        // null.
        var existingAddressList = queryScope?.Repository<IAddressRepository>().Get(AddressSpecification.All(ExistingOnly.True));
        // Builds a map from SupplierId to that supplier's tooling rows. The wrappers carry
        // CompanyId and Supplier only for the grouping helper's property check; each dictionary
        // value is unwrapped back to the Entity values.
        var existingSupplierToolingDictionary = queryScope?.Repository<ISupplierToolingRepository>().Get(SupplierToolingSpecification.WhereCompanyIsSelectedAndSelectingSupplierTooling(ExistingOnly.True, false, default)).Select(supplierTooling => new SupplierToolingEntity() { Entity = supplierTooling, CompanyId = supplierTooling.Tooling.CompanyId, Supplier = supplierTooling.Supplier }).GroupByKeyAndAssertAllPropertiesEqual(supplierTooling => supplierTooling.SupplierId, supplierTooling => new { supplierTooling.CompanyId, Supplier = supplierTooling.Supplier }).Select(grouping => new { SupplierId = grouping.Key, List = grouping.Select(supplierTooling => supplierTooling.Entity).ToList() }).ToDictionary(grouping => grouping.SupplierId, grouping => grouping.List);
        // Map from SupplierId to its existing supplier-company rows, used below to pick this
        // supplier's current companies on Patch.
        var existingSupplierCompanyDictionary = queryScope?.Repository<ISupplierCompanyRepository>().Get(SupplierCompanySpecification.Of(ExistingOnly.True)).GroupBy(supplierCompany => supplierCompany.SupplierId).Select(grouping => new { SupplierId = grouping.Key, List = grouping.ToList() }).ToDictionary(grouping => grouping.SupplierId, grouping => grouping.List);
        var existingCountryList = queryScope?.Repository<ICountryRepository>().Get(CountrySpecification.AllWithAddressType(ExistingOnly.True));
        var existingAddressTypeList = queryScope?.Repository<IAddressTypeRepository>().Get(AddressTypeSpecification.All(ExistingOnly.True));
        var existingToolingList = queryScope?.Repository<IToolingRepository>().Get(ToolingSpecification.OfCompanyId(ExistingOnly.True));
        var existingCompanyList = queryScope?.Repository<ICompanyRepository>().Get(CompanySpecification.Of(ExistingOnly.True));

        // New may only create children, while Put and Patch may create and update; any other
        // action leaves both flags false.
        var isCreateAllowed = supplier.Action == DomainAction.New || supplier.Action == DomainAction.Put || supplier.Action == DomainAction.Patch;
        var isUpdateAllowed = supplier.Action == DomainAction.Put || supplier.Action == DomainAction.Patch;

        var addressToAddList = new List<AddressEntity>();
        var supplierAddressToAddList = new List<SupplierAddressEntity>();
        var supplierAddressToUpdateList = new List<SupplierAddressEntity>();
        var addressToUpdateList = new List<AddressEntity>();
        var supplierAddressToRemoveList = new List<SupplierAddressEntity>();
        // The saving supplier's own CompanyId is passed to PrepareSubitem for both the tooling and
        // the company lists.
        var companyIdForLists = supplierToSave.CompanyId;
        var supplierToolingToAddList = new List<SupplierToolingEntity>();
        var supplierToolingToRemoveList = new List<SupplierToolingEntity>();
        var supplierCompanyToAddList = new List<SupplierCompanyEntity>();
        var supplierCompanyToRemoveList = new List<SupplierCompanyEntity>();
        { //Supplier Addresses
            // Narrows the loaded links to this supplier's own links; the result is null unless the
            // action is Patch.
            var existingSupplierAddressListOfSupplier = supplier.Action == DomainAction.Patch ? existingSupplierAddressList?.Where(suad => suad.SupplierId == supplierToSave.Id).ToList() : null;
            // Starts as the set of every address id currently linked to this supplier. Each id the
            // request mentions is taken out, and whatever is left is deleted at the end of this
            // block. For example, with existing {10, 11, 12}, patching 10 and resolving 12 leaves
            // {11} to remove.
            var existingSupplierAddressIdHashsetToDelete = existingSupplierAddressListOfSupplier?.Select(suad => suad.AddressId).ToHashSet();
            if (supplier.SupplierAddressList?.Any() == true)
            {
                foreach (var supplierAddress in supplier.SupplierAddressList)
                {
                    var supplierAddressData = supplierAddress.Data;
                    // Passes CheckAction a create-or-update flag plus two flags that are true only
                    // when the supplier itself is being patched; the same flags are used for the
                    // nested address.
                    var isSupplierAddressUpdated = supplierAddress.CheckAction(isCreateAllowed || isUpdateAllowed, isUpdateAllowed && supplier.Action == DomainAction.Patch, isUpdateAllowed && supplier.Action == DomainAction.Patch);
                    var supplierAddressAddress = supplierAddress.Address;
                    var supplierAddressAddressData = supplierAddressAddress?.Data;
                    var isAddressUpdated = supplierAddressAddress?.CheckAction(isCreateAllowed || isUpdateAllowed, isUpdateAllowed && supplier.Action == DomainAction.Patch, isUpdateAllowed && supplier.Action == DomainAction.Patch) == true;
                    // A new supplier address must come with a nested address that is also New and
                    // has data; otherwise a MustHaveAddress failure is recorded and nothing is
                    // prepared for this item.
                    if (isSupplierAddressUpdated && supplierAddress.Action == DomainAction.New && supplierAddressData != null)
                    {
                        if (supplierAddressAddress?.Action != DomainAction.New || supplierAddressAddressData == null)
                        {
                            validations?.Add(new ValidationFailure(nameof(supplierAddressAddressData), MustHaveAddress));
                        }
                        else
                        {
                            // The new address is prepared first, checked against the loaded
                            // countries and address types, because the supplier-address entity
                            // built next needs the address entity it links to.
                            var addressPrepareResult = addressService.PrepareAddressEntityForAdd(supplierAddressAddressData, existingCountryList, existingAddressTypeList);
                            if (addressPrepareResult.IsSuccess)
                            {
                                var addressToAdd = addressPrepareResult.Value.Entity;
                                // If preparation yields no entity, any validations it returned are
                                // copied; when it yields neither an entity nor validations, the
                                // item is passed over without a failure.
                                if (addressToAdd != null)// Continue as normal to create supplier Address
                                {
                                    addressToAddList.Add(addressToAdd);

                                    // The link is built from the request data, the supplier being
                                    // saved and the new address entity, so both new rows are
                                    // queued together.
                                    var supplierAddressPrepareResult = supplierAddressService.PrepareSupplierAddressEntityForAdd(supplierAddressData, supplierToSave, addressToAdd);
                                    if (supplierAddressPrepareResult.IsSuccess)
                                    {
                                        var supplierAddressEntity = supplierAddressPrepareResult.Value.Entity;
                                        if (supplierAddressEntity != null)
                                        {
                                            supplierAddressToAddList.Add(supplierAddressEntity);
                                        }
                                        else if (supplierAddressPrepareResult.Value.Validations.Count > 0)
                                        {
                                            validations?.AddRange(supplierAddressPrepareResult.Value.Validations);
                                        }
                                    }
                                    else
                                    {
                                        validations?.Add(new ValidationFailure(nameof(supplierAddress), supplierAddressPrepareResult.Error.Message));
                                    }
                                }
                                else if (addressPrepareResult.Value.Validations.Count > 0)
                                {
                                    validations?.AddRange(addressPrepareResult.Value.Validations);
                                }
                            }
                            else
                            {
                                validations?.Add(new ValidationFailure(nameof(supplierAddressAddress), addressPrepareResult.Error.Message));
                            }
                        }
                    }
                    else if (isSupplierAddressUpdated && supplierAddress.Action == DomainAction.Patch && supplierAddressData != null)
                    {
                        var addressId = supplierAddress.Id!.Value;
                        var existingSupplierAddress = existingSupplierAddressListOfSupplier?.FirstOrDefault(suad => suad.AddressId == addressId);
                        if (existingSupplierAddress != null)
                        {
                            // Taking the id out of the delete set keeps the link even if its
                            // update fails validation below.
                            existingSupplierAddressIdHashsetToDelete?.Remove(addressId);
                            var supplierAddressPrepareResult = supplierAddressService.PrepareSupplierAddressEntityForUpdate(supplierAddressData, existingSupplierAddress);
                            if (supplierAddressPrepareResult.IsSuccess)
                            {
                                var supplierAddressEntityCopy = supplierAddressPrepareResult.Value.Entity;
                                if (supplierAddressEntityCopy != null)
                                {
                                    supplierAddressToUpdateList.Add(supplierAddressEntityCopy);
                                }
                                else if (supplierAddressPrepareResult.Value.Validations.Count > 0)
                                {
                                    validations?.AddRange(supplierAddressPrepareResult.Value.Validations);
                                }
                            }
                            else
                            {
                                validations?.Add(new ValidationFailure(nameof(supplierAddressAddress), supplierAddressPrepareResult.Error.Message));
                            }
                        }
                        else
                        {
                            validations?.Add(new ValidationFailure(nameof(addressId), string.Format(ErrorSupplierAddressNotFound, addressId)));
                        }
                        // The nested address may itself be patched only when it has a positive id
                        // and data, and only when it is one of this supplier's linked addresses;
                        // an address linked only to other suppliers reads as not found.
                        if (isAddressUpdated && supplierAddressAddress?.Action == DomainAction.Patch && (supplierAddressAddress?.Id ?? 0) > 0 && supplierAddressAddressData != null)
                        {
                            var addressIdForData = supplierAddressAddress.Id!.Value;
                            var isAddressOfSupplier = existingSupplierAddressListOfSupplier?.Any(suad => suad.AddressId == addressIdForData) == true;
                            var existingAddress = isAddressOfSupplier ? existingAddressList?.FirstOrDefault(ad => ad.Id == addressIdForData) : null;
                            if (existingAddress != null)
                            {
                                var addressPrepareResult = addressService.PrepareAddressEntityForUpdate(supplierAddressAddressData, existingAddress, existingCountryList, existingAddressTypeList);
                                if (addressPrepareResult.IsSuccess)
                                {
                                    var addressToUpdate = addressPrepareResult.Value.Entity;
                                    if (addressToUpdate != null)
                                    {
                                        addressToUpdateList.Add(addressToUpdate);
                                    }
                                    else if (addressPrepareResult.Value.Validations.Count > 0)
                                    {
                                        validations?.AddRange(addressPrepareResult.Value.Validations);
                                    }
                                }
                                else
                                {
                                    validations?.Add(new ValidationFailure(nameof(supplierAddressAddress), addressPrepareResult.Error.Message));
                                }
                            }
                            else
                            {
                                validations?.Add(new ValidationFailure(nameof(addressIdForData), string.Format(ErrorAddressNotFound, addressIdForData)));
                            }
                        }
                        else if (isAddressUpdated && supplierAddressAddress?.Action == DomainAction.Resolve && (supplierAddressAddress?.Id ?? 0) > 0)
                        {
                            addressId = supplierAddressAddress.Id!.Value;
                            if (existingSupplierAddressListOfSupplier?.FirstOrDefault(suad => suad.AddressId == addressId) is not null)
                            {
                                existingSupplierAddressIdHashsetToDelete?.Remove(addressId);
                            }
                            else
                            {
                                validations?.Add(new ValidationFailure(nameof(addressId), string.Format(ErrorSupplierAddressNotFound, addressId)));
                            }
                        }
                        else
                        {
                            validations?.Add(new ValidationFailure(nameof(supplierAddressAddress.Action), $"Address action is invalid {supplierAddressAddress?.Action}"));
                        }
                    }
                    else if (isSupplierAddressUpdated && supplierAddress.Action == DomainAction.Resolve)
                    {
                        var addressId = supplierAddress.Id!.Value;
                        if (existingSupplierAddressListOfSupplier?.FirstOrDefault(su => su.AddressId == addressId) is not null)
                        {
                            existingSupplierAddressIdHashsetToDelete?.Remove(addressId);
                        }
                        else
                        {
                            validations?.Add(new ValidationFailure(nameof(addressId), string.Format(ErrorSupplierAddressNotFound, addressId)));
                        }
                    }
                    else
                    {
                        // Reached for any other action, or for New and Patch items without data,
                        // or when CheckAction returns false.
                        validations?.Add(new ValidationFailure(nameof(supplierAddress.Action), $"Supplier Address action is invalid {supplierAddress?.Action}"));
                    }
                }
            }
            // Deletions are only computed for Patch; the lookup guards against an id with no
            // matching link, in which case nothing is added.
            if (supplier.Action == DomainAction.Patch && existingSupplierAddressIdHashsetToDelete?.Count > 0)
            {
                foreach (var addressIdToDelete in existingSupplierAddressIdHashsetToDelete)
                {
                    var supplierAddressToDelete = existingSupplierAddressListOfSupplier?.FirstOrDefault(x => x.AddressId == addressIdToDelete);
                    if (supplierAddressToDelete != null)
                    {
                        supplierAddressToRemoveList.Add(supplierAddressToDelete);
                    }
                }
            }
        }
        { //Supplier Toolings
            // Tooling links are handled only for Tooling-type suppliers; for any other type,
            // sending tooling ids is a validation failure and no tooling change is queued.
            if (supplierToSave.SupplierType == SupplierTypeEntity.Tooling)
            {
                IReadOnlyList<SupplierToolingEntity>? existingSupplierToolingList = null;
                // The existing tooling links are passed only on Patch when this supplier has
                // entries in the map; otherwise PrepareSubitem receives null.
                if (supplier.Action == DomainAction.Patch && existingSupplierToolingDictionary?.TryGetValue(supplierToSave.Id, out var supplierToolingList) == true)
                {
                    existingSupplierToolingList = supplierToolingList;
                }
                // PrepareSubitem receives the requested tooling ids, the existing links keyed by
                // ToolingId, the loaded tooling catalogue filtered through its CompanyId, and a
                // factory for new links. It returns the links to add in Item1 and the links to
                // remove in Item2, and it may also write into validations.
                var supplierToolingPrepareResult = PrepareSubitem(supplierToSave, supplier.ToolingIdList, supplier.Action, existingSupplierToolingList, existingToolingList, supplierTooling => supplierTooling.ToolingId, companyIdForLists, tooling => tooling.CompanyId, (s, toolingId) => new SupplierToolingEntity() { Supplier = s, ToolingId = toolingId }, validations);
                if (supplierToolingPrepareResult.IsSuccess)
                {
                    if (supplierToolingPrepareResult.Value.Item1.Count > 0)
                    {
                        supplierToolingToAddList.AddRange(supplierToolingPrepareResult.Value.Item1);
                    }
                    if (supplierToolingPrepareResult.Value.Item2.Count > 0)
                    {
                        supplierToolingToRemoveList.AddRange(supplierToolingPrepareResult.Value.Item2);
                    }
                }
                else
                {
                    // A failed result puts its error message in the shared validations under the
                    // ToolingIdList property name, and no tooling links are added or removed.
                    validations?.Add(new ValidationFailure(nameof(supplier.ToolingIdList), supplierToolingPrepareResult.Error.Message));
                }
            }
            else if (supplier.ToolingIdList?.Any() == true)
            {
                validations?.Add(new ValidationFailure(nameof(supplierToSave.SupplierType), "Tooling is not allowed for this supplier type"));
            }
        }
        { //Supplier Companies
            // Company links follow the same pattern as toolings but apply to every supplier type,
            // and existing companies are keyed by Id rather than by a company foreign key.
            IReadOnlyList<SupplierCompanyEntity>? existingSupplierCompanyList = null;
            if (supplier.Action == DomainAction.Patch && existingSupplierCompanyDictionary?.TryGetValue(supplierToSave.Id, out var supplierCompanyList) == true)
            {
                existingSupplierCompanyList = supplierCompanyList;
            }
            // Item1 is the list of company links to add and Item2 the list to remove, built with
            // the same Patch-only existing list as for toolings.
            var supplierCompanyPrepareResult = PrepareSubitem(supplierToSave, supplier.CompanyIdList, supplier.Action, existingSupplierCompanyList, existingCompanyList, supplierCompany => supplierCompany.CompanyId, companyIdForLists, company => company.Id, (s, companyId) => new SupplierCompanyEntity() { Supplier = s, CompanyId = companyId }, validations);
            if (supplierCompanyPrepareResult.IsSuccess)
            {
                if (supplierCompanyPrepareResult.Value.Item1.Count > 0)
                {
                    supplierCompanyToAddList.AddRange(supplierCompanyPrepareResult.Value.Item1);
                }
                if (supplierCompanyPrepareResult.Value.Item2.Count > 0)
                {
                    supplierCompanyToRemoveList.AddRange(supplierCompanyPrepareResult.Value.Item2);
                }
            }
            else
            {
                validations?.Add(new ValidationFailure(nameof(supplier.CompanyIdList), supplierCompanyPrepareResult.Error.Message));
            }
        }

        // New addresses are queued before the supplier-address links that reference them, and
        // address updates are queued after the link changes; every call is skipped when queryScope
        // is null.
        queryScope?.Repository<IAddressRepository>().Add(addressToAddList);
        queryScope?.Repository<ISupplierAddressRepository>().AddOrUpdateAndDelete(supplierAddressToAddList, supplierAddressToUpdateList, supplierAddressToRemoveList);
        queryScope?.Repository<IAddressRepository>().Update(addressToUpdateList);
        // Tooling and company changes are queued even when some items failed validation, because
        // failures are only collected and never stop the queuing.
        queryScope?.Repository<ISupplierToolingRepository>().AddAndRemove(supplierToolingToAddList, supplierToolingToRemoveList);
        queryScope?.Repository<ISupplierCompanyRepository>().AddAndRemove(supplierCompanyToAddList, supplierCompanyToRemoveList);

        // Builds a new prepared entity from the original entity and the combined validations, so
        // the base preparation sees every child-level failure.
        return base.PrepareEntityForSave(supplierToSave, supplier, new(preparedEntity.Value.Entity, validations), queryScope);
    }

    /// <summary>
    /// Merge adds no supplier-specific child handling and passes its arguments straight to the base
    /// implementation.
    /// </summary>
    protected override Result<PreparedEntity<SupplierEntity>> PrepareEntityForMerge(SupplierEntity supplierToMerge, SupplierLink supplier, Result<PreparedEntity<SupplierEntity>> preparedEntity, IDbQueryScope? queryScope = null)
    {
        return base.PrepareEntityForMerge(supplierToMerge, supplier, preparedEntity, queryScope);
    }

    #endregion
}
