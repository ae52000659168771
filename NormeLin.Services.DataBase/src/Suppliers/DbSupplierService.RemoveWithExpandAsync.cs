/*
 * Deletes suppliers together with their dependent addresses, contacts, tooling and company links,
 * and validates incoming supplier link lists before they are used. RemoveWithExpandAsync loads the
 * suppliers and rejects a type mismatch. It then removes the children through their own services,
 * removes the suppliers and saves once. ValidateAsinc runs the base link validation and, when a
 * supplier is being created, hands the nested records to the address, contact, tooling and company
 * services. It then checks through the repository that the referenced supplier, supplier address
 * and group ids exist. Errors from every stage are gathered into one list rather than returned at
 * the first one, and RemoveExistingSupplierIds narrows a set of ids down to those with no stored
 * supplier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Lib.Enums;
using NormeLin.Services.DataBase.Addresses;
using NormeLin.Services.DataBase.Companies;
using NormeLin.Services.DataBase.Contacts;
using NormeLin.Services.DataBase.SupplierAddresses;
using NormeLin.Services.DataBase.SupplierCompanies;
using NormeLin.Services.DataBase.SupplierToolings;
using ObvaTec.Errors;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Company;
using ZalneBex.Default.Entities.Common.Contact;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.SupplierAddress;
using ZalneBex.Default.Entities.Common.SupplierCompany;
using ZalneBex.Default.Entities.Common.SupplierTooling;

namespace NormeLin.Services.DataBase.Suppliers;

public partial class DbSupplierService : BaseDbIdDomainService<ISupplierRepository, SupplierEntity, SupplierLink>, IDbSupplierService
{
    /// <summary>
    /// Returns the number of suppliers removed, or a failure. Each failure path returns before any
    /// Remove call is made. A null supplierType skips the type check entirely.
    /// </summary>
    public async Task<Result<int>> RemoveWithExpandAsync(SupplierType? supplierType, IEnumerable<int>? ids, CancellationToken cancellationToken)
    {
        Logger.LogTrace("RemoveWithExpandAsync");
        // `?.Any() == true` is false for both a null and an empty sequence, so either case falls
        // through to the InvalidResponse failure at the end. ids is passed to several lookups
        // below, and each of them enumerates it again.
        if (ids?.Any() == true)
        {
            // The child services are resolved up front because each one is used twice: once to
            // look up the rows owned by the suppliers and once to remove them.
            var supplierAddressRepository = GetService<IDbSupplierAddressService>();
            var contactRepository = GetService<IDbContactService>();
            var supplierToolingService = GetService<IDbSupplierToolingService>();
            var supplierCompanyService = GetService<IDbSupplierCompanyService>();
            // The loaded supplier entities, not the raw ids, are what gets type-checked, removed
            // and counted.
            var suppliersResult = await GetByIdsAsEntityList(ids, false, cancellationToken);
            if (suppliersResult is { Count: >0 })
            {
                // A single supplier of another type fails the whole request. For example, if type
                // A is requested with ids 1 and 2 and supplier 2 is type B,
                // WrongSupplierTypeResponse is returned and neither supplier is removed.
                if (supplierType.HasValue && suppliersResult.Any(w => w.Type != supplierType.Value))
                {
                    return await Task.FromResult(Result.Failure<int>(WrongSupplierTypeResponse()));
                }
                // Dependent rows are looked up with the requested ids rather than with the ids of
                // the loaded suppliers, so children are gathered for every id passed in.
                var supplierAddresses = await supplierAddressRepository.GetBySupplierIds(ids, cancellationToken);
                // ContactType.Supplier restricts the lookup to contacts attached to suppliers,
                // with the supplier ids as the owner ids.
                var contacts = await contactRepository.GetByContactTypeIdsAsEntityList(ids, ContactType.Supplier,false, cancellationToken);
                var suppliersTooling = await supplierToolingService.GetBySupplierIds(ids, cancellationToken);
                var suppliersCompany = await supplierCompanyService.GetBySupplierIds(ids, cancellationToken);
                // Each child set is removed only when its lookup returned something. `?.Count > 0`
                // is false for null, so a null lookup result is skipped rather than passed on to
                // Remove.
                if (supplierAddresses?.Count > 0)
                {
                    // Addresses go through RemoveWithExpand, which takes no boolean flag, while
                    // contacts, tooling and company links go through Remove with false.
                    await supplierAddressRepository.RemoveWithExpand(supplierAddresses, cancellationToken);
                }
                if (contacts?.Count > 0)
                {
                    await contactRepository.Remove(contacts, false, cancellationToken);
                }
                if (suppliersTooling?.Count > 0)
                {
                    await supplierToolingService.Remove(suppliersTooling, false, cancellationToken);
                }
                if (suppliersCompany?.Count > 0)
                {
                    await supplierCompanyService.Remove(suppliersCompany, false, cancellationToken);
                }
                // The suppliers are removed only after every dependent set has been handed to its
                // service, so nothing queued for removal still points at them. SaveChangesAsync on
                // the shared unit of work is then called once for the whole operation.
                await Repository.Remove(suppliersResult, cancellationToken);
                await UnitOfWork.SaveChangesAsync(cancellationToken);
                // The count is that of the loaded supplier entities, not of the ids passed in.
                return await Task.FromResult(Result.Success<int>(suppliersResult.Count));
            }
            // This path is reached when no supplier was loaded for the ids; every requested id is
            // listed in the error.
            return await Task.FromResult(Result.Failure<int>(BaseDbServiceError.EntitiesNotFound(ids.ToArray())));
        }
        return await Task.FromResult(Result.Failure<int>(Error.InvalidResponse()));
    }
    /// <summary>
    /// Validates a supplier link list and its nested links, and returns every error found rather
    /// than stopping at the first. It runs three passes in order: base validation, a creation pass
    /// for SupplierCreation requests, and then either the expand-link existence checks or the
    /// non-expand checks.
    /// </summary>
    public async Task<Result> ValidateAsinc(SupplierLink.ExpandLinks? expandLinks,
        IReadOnlyList<SupplierLink>? supplierList, SupplierLink.AdditionalProperties? additionalProperties,
        SupplierAddressLink.ExpandLinks? supplierAddressExpandLinks,
        AddressLink.AdditionalProperties? addressAdditionalProperties, CancellationToken cancellationToken, 
        ContactLink.AdditionalProperties? contactAdditionalProperties, SupplierToolingLink.ExpandLinks? supplierToolingExpandLinks, 
        SupplierCompanyLink.ExpandLinks? supplierCompanyExpandLinks)
    {
        // The shared error list is appended to by every section and turned into the single result
        // at the end.
        var errors = new List<Error>();
        // Each *ValidationChecked flag marks a section already handled by the creation pass. The
        // later expand and non-expand passes test it and skip that section instead of checking it
        // a second time.
        var supplierValidationChecked = false;
        var supplierAddressValidationChecked = false;
        var contactValidationChecked = false;
        var supplierToolingValidationChecked = false;
        var supplierCompanyValidationChecked = false;
        // These sets collect supplier and address ids that were left undefined or not found.
        // Several sections reuse them, and each section clears them after reporting so the next
        // one starts empty.
        var undefinedSupplierIds= new HashSet<int>();
        var undefinedAddressIds= new HashSet<int>();
        // This flag is set once creation-level address validation has run. The non-expand branch
        // then reports the ids gathered here instead of repeating the per-address field checks.
        var checkedSupplierAddressCreationObjectIds = false;
        IReadOnlyList<SupplierAddressLink>? supplierAddressCreationObjects = null;
        IReadOnlyList<ContactLink>? contactCreationObjects = null;
        IReadOnlyList<SupplierToolingLink>? supplierToolingCreationObjects = null;
        IReadOnlyList<SupplierCompanyLink>? supplierCompanyCreationObjects = null;
        // This is the flattened list of nested addresses. It stays null unless the
        // SupplierCreation path runs, and that null later gates the per-address field checks.
        List<SupplierAddressLink>? supplierAddressListResult = null;
        // The base validation of expand links, list and additional properties runs first. Its
        // failure skips the creation-specific checks but not the existence checks after them.
        var baseDbValidation = await ValidateAsync(expandLinks, supplierList, additionalProperties);
        if (baseDbValidation.IsFailure())
        {
            errors.AddRange(baseDbValidation.Errors);
        }
        else if (supplierList is { Count: > 0 } && additionalProperties.HasValue && additionalProperties.Value == SupplierLink.AdditionalProperties.SupplierCreation)
        {
            // This flag is set before any nested work, so the plain supplier existence check of
            // the later passes is skipped for every creation request, even one with no nested
            // addresses.
            supplierValidationChecked = true;
            // The nested addresses of every supplier are flattened into one list; for example,
            // suppliers with 2, 0 and 1 addresses give a list of 3. Suppliers with a null or empty
            // address list are filtered out first, so SelectMany never receives a null.
            supplierAddressListResult = supplierList.Where(c => c.SupplierAddresses?.Count > 0).SelectMany(c=>c.SupplierAddresses).ToList();
            if (supplierAddressListResult.Count>0)
            {
                var supplierAddressValidationExpandLinks=supplierAddressExpandLinks;
                if (expandLinks is not null)
                {
                    // Creation-level address validation is used only when the expand links include
                    // Suppliers or Addresses. Any other combination leaves flags empty, and the
                    // linked-object validation further down is used instead.
                    var flags = Enum.GetValues(typeof(SupplierLink.ExpandLinks))
                        .Cast<SupplierLink.ExpandLinks>()
                        .Where(f => expandLinks.Value.HasFlag(f) && (f == SupplierLink.ExpandLinks.Suppliers || f == SupplierLink.ExpandLinks.Addresses))
                        .ToList();
                    if (flags.Count > 0)
                    {
                        var supplierAddressCreationResult = await GetService<IDbSupplierAddressService>().ValidateForSupplierCreationAsync(supplierAddressListResult,
                             supplierAddressValidationExpandLinks, addressAdditionalProperties, cancellationToken);
                        // Both flags are set whether the creation validation succeeds or fails.
                        // Even a failure therefore suppresses the fallback validation and the
                        // later address existence checks.
                        supplierAddressValidationChecked = true;
                        checkedSupplierAddressCreationObjectIds = true;
                        if (supplierAddressCreationResult.IsFailure())
                        {
                            errors.AddRange(supplierAddressCreationResult.Errors);
                        }
                        else
                        {
                            // On success the validated objects are kept and scanned for entries
                            // that lack a supplier or an address id.
                            supplierAddressCreationObjects = supplierAddressCreationResult.Data;
                            foreach (var supplierAddressCreationObject in supplierAddressCreationObjects)
                            {
                                // These additions run only when the id has no value, so `?? 0`
                                // always yields 0. Each set therefore holds at most the single
                                // value 0, which marks that some object lacked that id.
                                if (!supplierAddressCreationObject.SupplierId.HasValue)
                                {
                                    undefinedSupplierIds.Add(supplierAddressCreationObject.SupplierId ?? 0);
                                }
                                if (!supplierAddressCreationObject.AddressId.HasValue)
                                {
                                    undefinedAddressIds.Add(supplierAddressCreationObject.AddressId ?? 0);
                                }
                            }
                        }
                    }
                }
                // The fallback runs when creation-level validation did not: expandLinks is null,
                // or it holds neither Suppliers nor Addresses.
                if (!supplierAddressValidationChecked)
                {
                    var supplierAddressValidationResult=await GetService<IDbSupplierAddressService>().ValidateLinkedObjectsAsinc(supplierAddressListResult,
                        supplierAddressValidationExpandLinks,addressAdditionalProperties, cancellationToken);
                    if (supplierAddressValidationResult.IsFailure())
                    {
                        errors.AddRange(supplierAddressValidationResult.Errors);
                    }
                }
            }
            // Contact, tooling and company validation run for every creation request, whether or
            // not it has nested addresses. Each call receives the whole supplier list and null for
            // whichever expand or property argument it does not use.
            var contactValidationResult=await GetService<IDbContactService>().ValidateLinkedObjectsAsinc(supplierList, null,contactAdditionalProperties, cancellationToken);
            if (contactValidationResult.IsFailure())
            {
                errors.AddRange(contactValidationResult.Errors);
            }
            var supplierToolingValidationResult=await GetService<IDbSupplierToolingService>().ValidateLinkedObjectsAsinc(supplierList,
                supplierToolingExpandLinks,null, cancellationToken);
            if (supplierToolingValidationResult.IsFailure())
            {
                errors.AddRange(supplierToolingValidationResult.Errors);
            }
            var supplierCompanyValidationResult=await GetService<IDbSupplierCompanyService>().ValidateLinkedObjectsAsinc(supplierList,
                supplierCompanyExpandLinks,null, cancellationToken);
            if (supplierCompanyValidationResult.IsFailure())
            {
                errors.AddRange(supplierCompanyValidationResult.Errors);
            }
        }

        // This pass runs whether or not the earlier passes reported errors, so one call can return
        // base, creation and existence errors together. When expandLinks holds only None, flags is
        // empty and no check below runs, including the empty-list check of the else branch.
        if (expandLinks.HasValue)
        {
            // None is excluded explicitly so that it does not count as a requested expansion.
            var flags = Enum.GetValues(typeof(SupplierLink.ExpandLinks))
                .Cast<SupplierLink.ExpandLinks>()
                .Where(f => expandLinks.Value.HasFlag(f) && f != SupplierLink.ExpandLinks.None)
                .ToList();
            if (flags.Count>0)
            {
                if (supplierList is { Count: > 0 })
                {
                    // Creation requests skip this check because the creation pass has already set
                    // supplierValidationChecked.
                    if (!supplierValidationChecked)
                    {
                        Error[]? supplierErrors = null;
                        // Only positive ids are checked. Entries with no id, or with zero or a
                        // negative id, are left out of the existence lookup.
                        var supplierIdsToCheck = supplierList.Where(c => c.Id.HasValue && c.Id > 0)
                            .Select(s => s.Id!.Value).ToList();
                        var supplierIdsToCheckCount = supplierIdsToCheck.Count;
                        if (supplierIdsToCheckCount > 0)
                        {
                            // This lookup and the other EntityRepository.FindByIds calls in this
                            // method are made without the cancellation token.
                            var suppliers=
                                await
                                    EntityRepository.FindByIds(supplierIdsToCheck, true);
                            if (suppliers is { Count: > 0 })
                            {
                                var notFoundIds = supplierIdsToCheck.GetNotFoundIds(suppliers.Select(s=>s.Id)).ToList();
                                if (notFoundIds.Count > 0)
                                {
                                    supplierErrors = [BaseDbServiceError.RequestedEntitiesNotFound("Supplier", [..notFoundIds])];
                                }
                            }
                            else
                            {
                                // When the lookup returns nothing, every requested id is reported
                                // in ascending order; for example, ids 9 and 4 give one error
                                // listing 4, 9.
                                supplierErrors =
                                [
                                    BaseDbServiceError.RequestedEntitiesNotFound("Supplier",
                                        [..supplierIdsToCheck.Order()])
                                ];
                            }
                        }

                        if (supplierErrors is { Length: > 0 })
                        {
                            errors.AddRange(supplierErrors);
                        }
                    }
                    // This section checks the supplier ids carried by nested addresses and the ids
                    // of the nested addresses themselves.
                    if (!supplierAddressValidationChecked)
                    {
                        var supplierIds = new HashSet<int>();
                        var supplierAddressIds = new HashSet<int>();
                        foreach (var supplier in supplierList)
                        {
                            if (supplier.SupplierAddresses is { Count: >0 })
                            {
                                foreach (var supplierAddress in supplier.SupplierAddresses)
                                {
                                    if (supplierAddress.Id.HasValue && supplierAddress.Id.Value > 0)
                                    {
                                        supplierAddressIds.Add(supplierAddress.Id.Value);
                                    }
                                    // When the Suppliers expansion is requested, the supplier ids
                                    // on nested addresses are not collected, so no existence check
                                    // is made for them in this section.
                                    if (!expandLinks.Value.HasFlag(SupplierLink.ExpandLinks.Suppliers))
                                    {
                                        if (supplierAddress.SupplierId.HasValue && supplierAddress.SupplierId.Value > 0)
                                        {
                                            supplierIds.Add(supplierAddress.SupplierId.Value);
                                        }
                                    }
                                }
                            }
                        }

                        // supplierIds is a HashSet, so an id repeated across several addresses is
                        // looked up only once.
                        var supplierIdsList = supplierIds.ToList();
                        Error[]? supplierErrors = null;
                        var supplierIdsToCheckCount = supplierIdsList.Count;
                        if (supplierIdsToCheckCount > 0)
                        {
                            var suppliers =
                                await
                                    EntityRepository.FindByIds(supplierIdsList, true);
                            if (suppliers is { Count: > 0 })
                            {
                                var notFoundIds = supplierIdsList.GetNotFoundIds(suppliers.Select(s => s.Id)).ToList();
                                if (notFoundIds.Count > 0)
                                {
                                    supplierErrors = [BaseDbServiceError.RequestedEntitiesNotFound("Supplier", [..notFoundIds])];
                                }
                            }
                            else
                            {
                                supplierErrors =
                                [
                                    BaseDbServiceError.RequestedEntitiesNotFound("Supplier",
                                        [..supplierIdsList.Order()])
                                ];
                            }
                        }
                        if (supplierErrors is { Length: > 0 })
                        {
                            errors.AddRange(supplierErrors);
                        }
                        // undefinedSupplierIds is cleared here so that the later sections do not
                        // report ids from this one.
                        undefinedSupplierIds.Clear();

                        Error[]? supplierAddressErrors = null;

                        var supplierAddressIdsList = supplierAddressIds.ToList();
                        var supplierAddressIdsToCheckCount = supplierAddressIdsList.Count;
                        if (supplierAddressIdsToCheckCount > 0)
                        {
                            // Supplier address ids are looked up through the supplier address
                            // service, so they are matched against supplier address ids.
                            var suppliersAddress =
                                await
                                    GetService<IDbSupplierAddressService>().GetByIdsAsEntityList(supplierAddressIdsList, false, cancellationToken);
                            if (suppliersAddress is { Count: > 0 })
                            {
                                var notFoundIds = supplierAddressIdsList.GetNotFoundIds(suppliersAddress.Select(s => s.Id)).ToList();
                                if (notFoundIds.Count > 0)
                                {
                                    // Missing nested addresses are reported under the label
                                    // SupplierAddress, in a separate error from any missing
                                    // suppliers.
                                    supplierAddressErrors =
                                        [BaseDbServiceError.RequestedEntitiesNotFound("SupplierAddress", [..notFoundIds])];
                                }
                            }
                            else
                            {
                                supplierAddressErrors =
                                [
                                    BaseDbServiceError.RequestedEntitiesNotFound("SupplierAddress",
                                        [..supplierAddressIdsList.Order()])
                                ];
                            }
                        }
                        if (supplierAddressErrors is { Length: > 0 })
                        {
                            errors.AddRange(supplierAddressErrors);
                        }
                    }
                    // The contact section checks the suppliers' own positive ids again. It
                    // collects them in a List, so an id repeated in the request is passed to the
                    // lookup more than once.
                    if (!contactValidationChecked)
                    {
                        var supplierIds = new List<int>();
                        foreach (var supplier in supplierList)
                        {
                            if (supplier.Id.HasValue && supplier.Id.Value > 0)
                            {
                                supplierIds.Add(supplier.Id.Value);
                            }
                        }

                        Error[]? supplierErrors = null;

                        var supplierIdsToCheckCount = supplierIds.Count;
                        if (supplierIdsToCheckCount > 0)
                        {
                            var suppliers =
                                await
                                    EntityRepository.FindByIds(supplierIds, true);
                            if (suppliers is { Count: > 0 })
                            {
                                var notFoundIds = supplierIds.GetNotFoundIds(suppliers.Select(s => s.Id)).ToList();
                                if (notFoundIds.Count > 0)
                                {
                                    supplierErrors = [BaseDbServiceError.RequestedEntitiesNotFound("Supplier", [..notFoundIds])];
                                }
                            }
                            else
                            {
                                supplierErrors =
                                [
                                    BaseDbServiceError.RequestedEntitiesNotFound("Supplier",
                                        [..supplierIds.Order()])
                                ];
                            }
                        }
                        if (supplierErrors is { Length: > 0 })
                        {
                            errors.AddRange(supplierErrors);
                        }
                    }

                    // The tooling section repeats the same supplier id existence check as the
                    // contact section above, with the same List-based collection.
                    if (!supplierToolingValidationChecked)
                    {
                        var supplierIds = new List<int>();
                        foreach (var supplier in supplierList)
                        {
                            if (supplier.Id.HasValue && supplier.Id.Value > 0)
                            {
                                supplierIds.Add(supplier.Id.Value);
                            }
                        }

                        Error[]? supplierErrors = null;

                        var supplierIdsToCheckCount = supplierIds.Count;
                        if (supplierIdsToCheckCount > 0)
                        {
                            var suppliers =
                                await
                                    EntityRepository.FindByIds(supplierIds, true);
                            if (suppliers is { Count: > 0 })
                            {
                                var notFoundIds = supplierIds.GetNotFoundIds(suppliers.Select(s => s.Id)).ToList();
                                if (notFoundIds.Count > 0)
                                {
                                    supplierErrors = [BaseDbServiceError.RequestedEntitiesNotFound("Supplier", [..notFoundIds])];
                                }
                            }
                            else
                            {
                                supplierErrors =
                                [
                                    BaseDbServiceError.RequestedEntitiesNotFound("Supplier",
                                        [..supplierIds.Order()])
                                ];
                            }
                        }
                        if (supplierErrors is { Length: > 0 })
                        {
                            errors.AddRange(supplierErrors);
                        }
                    }

                    // The company section checks the suppliers' own ids and also their GroupId
                    // values, which are looked up through the company service.
                    if (!supplierCompanyValidationChecked)
                    {
                        var supplierIds = new List<int>();
                        var companyIds = new List<int>();
                        foreach (var supplier in supplierList)
                        {
                            if (supplier.Id.HasValue && supplier.Id.Value > 0)
                            {
                                supplierIds.Add(supplier.Id.Value);
                            }
                            // Only positive group ids are collected; a null, zero or negative
                            // GroupId is not checked.
                            if (supplier.GroupId.HasValue && supplier.GroupId.Value>0)
                            {
                                companyIds.Add(supplier.GroupId.Value);
                            }
                        }
                        Error[]? supplierErrors = null;

                        var supplierIdsToCheckCount = supplierIds.Count;
                        if (supplierIdsToCheckCount > 0)
                        {
                            var suppliers =
                                await
                                    EntityRepository.FindByIds(supplierIds, true);
                            if (suppliers is { Count: > 0 })
                            {
                                var notFoundIds = supplierIds.GetNotFoundIds(suppliers.Select(s => s.Id))
                                    .ToList();
                                if (notFoundIds.Count > 0)
                                {
                                    supplierErrors =
                                        [BaseDbServiceError.RequestedEntitiesNotFound("Supplier", [..notFoundIds])];
                                }
                            }
                            else
                            {

                                supplierErrors =
                                [
                                    BaseDbServiceError.RequestedEntitiesNotFound("Supplier",
                                        [..supplierIds.Order()])
                                ];
                            }
                        }

                        if (supplierErrors is { Length: > 0 })
                        {
                            errors.AddRange(supplierErrors);
                        }

                        if (companyIds.Count > 0)
                        {
                            // supplierErrors is reset so that supplier errors already added above
                            // are not appended a second time when every group is found.
                            supplierErrors = null;
                            var companies = await
                                GetService<IDbCompanyService>()
                                    .GetByIdsAsEntityList(companyIds, false, cancellationToken);
                            if (companies is { Count: > 0 })
                            {
                                var notFoundIds = companyIds.GetNotFoundIds(companies.Select(s => s.Id))
                                    .ToList();
                                if (notFoundIds.Count > 0)
                                {
                                    // Missing group ids are reported under the label Group rather
                                    // than Supplier.
                                    supplierErrors =
                                    [
                                        BaseDbServiceError.RequestedEntitiesNotFound("Group", [..notFoundIds])
                                    ];
                                }
                            }
                            else
                            {
                                supplierErrors =
                                [
                                    BaseDbServiceError.RequestedEntitiesNotFound("Group",
                                        [..companyIds.Order()])
                                ];
                            }

                            if (supplierErrors is { Length: > 0 })
                            {
                                errors.AddRange(supplierErrors);
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Without expand links, a null or empty supplier list is itself an error; the else at
            // the end of this branch adds it.
            if (supplierList is { Count: > 0 })
            {
                if (!supplierValidationChecked)
                {
                    // A HashSet removes duplicate ids before the lookup.
                    var supplierIds = new HashSet<int>();
                    foreach (var supplier in supplierList)
                    {
                        if (supplier.Id.HasValue && supplier.Id.Value > 0)
                        {
                            supplierIds.Add(supplier.Id.Value);
                        }
                    }

                    Error[]? supplierErrors = null;
                    var supplierIdsToCheckCount = supplierIds.Count;
                    if (supplierIdsToCheckCount > 0)
                    {
                        var suppliers =
                            await
                                EntityRepository.FindByIds(supplierIds, true);
                        if (suppliers is { Count: > 0 })
                        {
                            // Except is a set difference over the found ids; for example,
                            // requested {3, 6, 9} with 3 and 9 found gives [6]. This branch
                            // reports with EntitiesNotFound under "Suppliers", while the expand
                            // branch uses RequestedEntitiesNotFound under "Supplier".
                            var supplierId = supplierIds.Except(suppliers.Select(s => s.Id)).ToArray();
                            if (supplierId.Length > 0)
                            {
                                supplierErrors =
                                [
                                    BaseDbServiceError.EntitiesNotFound("Suppliers",
                                        supplierId.Order().ToArray())
                                ];
                            }
                        }
                        else
                        {
                            supplierErrors =
                            [
                                BaseDbServiceError.EntitiesNotFound("Suppliers",
                                    supplierIds.Order().ToArray())
                            ];
                        }
                    }
                    if (supplierErrors is { Length: > 0 })
                    {
                        errors.AddRange(supplierErrors);
                    }
                }
                if (!supplierAddressValidationChecked)
                {
                    // supplierAddressListResult is filled only in the SupplierCreation pass, so
                    // these field checks apply only to the nested addresses of creation requests.
                    if (supplierAddressCreationObjects is null && supplierAddressListResult is { Count: > 0 })
                    {
                        foreach (var supplierAddress in supplierAddressListResult)
                        {
                            // One error is added for each address whose text is null, empty or
                            // whitespace; for example, three blank addresses give three identical
                            // errors.
                            if (string.IsNullOrWhiteSpace(supplierAddress.Address))
                            {
                                errors.Add(BaseDbServiceError
                                    .WrongParameterPropertyIsNull(nameof(supplierAddress.Address)));
                            }

                            if (additionalProperties is
                                SupplierLink.AdditionalProperties.SupplierAddressCreation)
                            {
                                if (!checkedSupplierAddressCreationObjectIds)
                                {
                                    // For a nullable int, `<= 0` is false when the value is null,
                                    // so only an explicit zero or negative SupplierId is reported
                                    // here.
                                    if (supplierAddress.SupplierId <= 0)
                                    {
                                        errors.Add(BaseDbServiceError
                                            .WrongParameterPropertyIsNullOrLessThenZero(
                                                nameof(supplierAddress.SupplierId)));
                                    }
                                }
                                else
                                {
                                    if (!supplierAddress.SupplierId.HasValue)
                                    {
                                        undefinedSupplierIds.Add(supplierAddress.SupplierId ?? 0);
                                    }
                                }

                                if (supplierAddress.AddressId == null)
                                {
                                    undefinedAddressIds.Add(supplierAddress.AddressId ?? 0);
                                }
                            }
                        }
                    }
                    else
                    {
                        // This branch reports the ids gathered during creation-level validation
                        // and clears both sets afterwards.
                        if (checkedSupplierAddressCreationObjectIds)
                        {
                            if (undefinedSupplierIds.Count>0)
                            {
                                errors.Add(BaseDbServiceError.RequestedEntitiesNotFound(nameof(SupplierEntity),
                                    [..undefinedSupplierIds.Order()]));
                            }
                            undefinedSupplierIds.Clear();
                            if (undefinedAddressIds.Count>0)
                            {
                                errors.Add(BaseDbServiceError.RequestedEntitiesNotFound(nameof(SupplierEntity),
                                    [..undefinedAddressIds.Order()]));
                            }
                            undefinedAddressIds.Clear();
                        }
                    }
                }

                if (!contactValidationChecked)
                {
                    // The contact check runs when no contact creation objects were produced
                    // earlier in this call.
                    if (contactCreationObjects is null)
                    {
                        foreach (var supplier in supplierList)
                        {
                            // Suppliers are recorded only for SupplierCreation requests, and only
                            // when they carry a ContactId.
                            if (additionalProperties is SupplierLink.AdditionalProperties.SupplierCreation)
                            {
                                if (supplier.ContactId.HasValue && supplier.Id is > 0)
                                {

                                    // Only suppliers with a positive Id are recorded and looked up.
                                    undefinedSupplierIds.Add(supplier.Id.Value);
                                }
                            }
                        }

                        // RemoveExistingSupplierIds strips out the ids that have a stored
                        // supplier; whatever is left is reported as not found.
                        await RemoveExistingSupplierIds(undefinedSupplierIds);
                        if (undefinedSupplierIds.Count > 0)
                        {
                            errors.Add(BaseDbServiceError.RequestedEntitiesNotFound(nameof(SupplierEntity),
                                [..undefinedSupplierIds.Order()]));
                        }

                        // The set is cleared so that the tooling check starts empty.
                        undefinedSupplierIds.Clear();
                    }
                }

                if (!supplierToolingValidationChecked)
                {
                    if (supplierToolingCreationObjects is null)
                    {
                        foreach (var supplier in supplierList)
                        {
                            // Unlike the contact check, this one applies regardless of
                            // additionalProperties. Every supplier with a ToolingId and a positive
                            // Id is checked.
                            if (supplier.ToolingId.HasValue && supplier.Id is > 0)
                            {
                                undefinedSupplierIds.Add(supplier.Id.Value);
                            }
                        }

                        await RemoveExistingSupplierIds(undefinedSupplierIds);
                        if (undefinedSupplierIds.Count > 0)
                        {
                            errors.Add(BaseDbServiceError.RequestedEntitiesNotFound(nameof(SupplierEntity),
                                [..undefinedSupplierIds.Order()]));
                        }

                        undefinedSupplierIds.Clear();
                    }
                }

                if (!supplierCompanyValidationChecked)
                {
                    if (supplierCompanyCreationObjects is null)
                    {
                        Error[]? supplierErrors = null;
                        // As in the expand branch, the supplier ids are collected together with
                        // the positive group ids for the company lookup.
                        var supplierIds = new List<int>();
                        var companyIds = new List<int>();
                        foreach (var supplier in supplierList)
                        {
                            if (supplier.Id.HasValue && supplier.Id.Value > 0)
                            {
                                supplierIds.Add(supplier.Id.Value);
                            }
                            if (supplier.GroupId.HasValue && supplier.GroupId.Value>0)
                            {
                                companyIds.Add(supplier.GroupId.Value);
                            }
                       }
                        var supplierIdsToCheckCount = supplierIds.Count;
                        if (supplierIdsToCheckCount > 0)
                        {
                            var suppliers =
                                await
                                    EntityRepository.FindByIds(supplierIds, false);
                            if (suppliers is { Count: > 0 })
                            {
                                var supplierId = supplierIds.Except(suppliers.Select(s => s.Id)).ToArray();
                                if (supplierId.Length > 0)
                                {
                                    supplierErrors =
                                    [
                                        BaseDbServiceError.EntitiesNotFound("Suppliers",
                                            supplierId.Order().ToArray())
                                    ];
                                }
                            }
                            else
                            {
                                supplierErrors =
                                [
                                    BaseDbServiceError.EntitiesNotFound("Suppliers",
                                        supplierIds.Order().ToArray())
                                ];
                            }
                        }
                        if (supplierErrors is { Length: > 0 })
                        {
                            errors.AddRange(supplierErrors);
                        }
                        // Group ids are checked only when at least one was collected, and their
                        // errors are reported under the label Group.
                        if (companyIds.Count > 0)
                        {
                            // supplierErrors is reset so that supplier errors already added are
                            // not appended again.
                            supplierErrors = null;
                            var companies = await
                                GetService<IDbCompanyService>()
                                    .GetByIdsAsEntityList(companyIds, false, cancellationToken);
                            if (companies is { Count: > 0 })
                            {
                                var notFoundIds = companyIds.GetNotFoundIds(companies.Select(s => s.Id)).ToList();
                                if (notFoundIds.Count > 0)
                                {
                                    supplierErrors =
                                    [
                                        BaseDbServiceError.RequestedEntitiesNotFound("Group", [..notFoundIds])
                                    ];
                                }
                            }
                            else
                            {
                                supplierErrors =
                                [
                                    BaseDbServiceError.RequestedEntitiesNotFound("Group",
                                        [..companyIds.Order()])
                                ];
                            }

                            if (supplierErrors is { Length: > 0 })
                            {
                                errors.AddRange(supplierErrors);
                            }
                        }
                    }
                }
            }
            else
            {
                // A null or empty supplier list with no expand links gives this single error in
                // place of the per-section checks.
                errors.Add(Error.RequestedListIsNullEmptyObjects());
            }
        }

        // Every error collected in any pass is returned together in one failure; success is
        // returned only when no section added an error.
        return errors.Count > 0 ? Result.Failure(errors) : Result.Success();
    }

    /// <summary>
    /// Narrows the given set in place to the ids that have no stored supplier. The caller reads the
    /// same set afterwards.
    /// </summary>
    private async Task RemoveExistingSupplierIds(HashSet<int> supplierIds)
    {
        // An empty set is returned untouched without querying the repository.
        if (supplierIds.Count > 0)
        {
            var suppliers = await EntityRepository.FindByIds(supplierIds.ToList(), true);
            if (suppliers is { Count: > 0 })
            {
                // ExceptWith removes the found ids from the caller's set; for example, {4, 9} with
                // supplier 4 found leaves {9}. If nothing is found, the set keeps every id.
                supplierIds.ExceptWith(suppliers.Select(s => s.Id));
            }
        }
    }
}
