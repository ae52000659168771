/*
 * Loads the records linked to a batch of suppliers and attaches them to each supplier in place. It
 * first collects the distinct supplier ids and subcontract company ids in one pass. It then runs
 * one batch query per requested expansion through the related database services. A second pass
 * hands each supplier its own share of the results. Errors from the queries are gathered in one
 * shared list and reported together at the end, after every successful result has already been
 * attached.
 */
using AutoMapper;
using FluentValidation;
using GarteVia.Core.Messaging;
using NormeLin.Lib.Enums;
using NormeLin.Services.DataBase.Companies;
using NormeLin.Services.DataBase.Contacts;
using NormeLin.Services.DataBase.SupplierAddresses;
using NormeLin.Services.DataBase.SupplierCompanies;
using NormeLin.Services.DataBase.SupplierToolings;
using NormeLin.Services.DataBase.Tools;
using ObvaTec.Errors;
using ZalneBex.Core.Extensions;

namespace NormeLin.Services.DataBase.Suppliers
{
    public partial class DbSupplierService : BaseDbIdDomainService<Model.Default.Entities.Common.Supplier.ISupplierRepository, Model.Default.Entities.Common.Supplier.SupplierEntity, SupplierLink>, IDbSupplierService
    {
        private async Task<Result> ManageLinks(IReadOnlyCollection<SupplierLink> supplierList,
            SupplierLink.ExpandLinks? expandLinks,
            SupplierLink.AdditionalProperties? additionalProperties,
            SupplierAddressLink.ExpandLinks? supplierAddressExpandLinks,
            SupplierAddressLink.AdditionalProperties? addressAdditionalProperties,
            ContactLink.AdditionalProperties? contactAdditionalProperties,
            SupplierToolingLink.ExpandLinks? supplierToolingExpandLinks,
            SupplierCompanyLink.ExpandLinks? supplierCompanyExpandLinks,
            CancellationToken cancellationToken)
        {
            // The method returns here before it reads additionalProperties, so a request for only
            // SubcontractorCompanyName, with no expansion flags, leaves every supplier untouched.
            if (expandLinks == null || expandLinks == SupplierLink.ExpandLinks.None)
                return await Task.FromResult(Result.Success());

            if (supplierList == null || supplierList.Count <= 0)
                return await Task.FromResult(Result.Success());

            // This list is shared by all sub-queries and handed to GetFromResult with each query's
            // result; if it holds any entries at the end, the outcome becomes a validation failure
            // instead of success.
            List<Error> errors = new List<Error>();

            bool fillSubcontractorCompanyName = additionalProperties?.HasFlag(SupplierLink.AdditionalProperties.SubcontractorCompanyName) == true;

            bool fillSupplierAddressList = expandLinks?.HasFlag(SupplierLink.ExpandLinks.SupplierAddressList) == true;
            bool fillContactList = expandLinks?.HasFlag(SupplierLink.ExpandLinks.ContactList) == true;
            bool fillSupplierToolingList = expandLinks?.HasFlag(SupplierLink.ExpandLinks.SupplierToolingList) == true;
            bool fillSupplierCompanyList = expandLinks?.HasFlag(SupplierLink.ExpandLinks.SupplierCompanyList) == true;

            // The hash sets remove duplicate ids so each batch query gets distinct keys; suppliers
            // with ids 5, 5 and 7 give {5, 7}.
            HashSet<int> supplierIdHashSet = new HashSet<int>();
            HashSet<int> companyIdHashSet = new HashSet<int>();

            bool requiresCompanyNames = false;

            foreach (SupplierLink t in supplierList)
            {
                // Id is nullable, and the lifted comparison is false for null, so suppliers
                // without an id are left out and .Value cannot throw.
                if (t.Id > 0)
                    supplierIdHashSet.Add(t.Id.Value);

                // Only subcontract suppliers add company ids, so the company dictionary built
                // below holds only their companies.
                if (t.Data?.SupplierType == SupplierType.Subcontract)
                {
                    requiresCompanyNames = true;
                    if (t.Data.CompanyId > 0)
                        companyIdHashSet.Add(t.Data.CompanyId.Value);
                }
            }

            IReadOnlyList<SupplierAddressLink> supplierAddressLinkList = null;
            if (fillSupplierAddressList)
            {
                // All four expansion queries use the same supplier id set; the nested expand and
                // property flags are passed through unchanged.
                Result<IReadOnlyList<SupplierAddressLink>> getSupplierAddressResult = await GetService<IDbSupplierAddressService>().GetBySupplierIds(supplierIdHashSet, supplierAddressExpandLinks, addressAdditionalProperties, cancellationToken);
                supplierAddressLinkList = GetFromResult(getSupplierAddressResult, errors);
            }

            IReadOnlyList<ContactLink> contactLinkList = null;
            if (fillContactList)
            {
                // Contacts are requested by owner id with ContactType.Supplier, and below they are
                // matched back through Data.SupplierId.
                Result<IReadOnlyList<ContactLink>> getContactListResult = await GetService<IDbContactService>().GetByContactTypeIds(supplierIdHashSet, ContactType.Supplier, contactAdditionalProperties, cancellationToken);
                contactLinkList = GetFromResult(getContactListResult, errors);
            }

            IReadOnlyList<SupplierToolingLink> supplierToolingLinkList = null;
            // Tooling is fetched whenever the tooling list expansion is requested.
            if (fillSupplierToolingList)
            {
                Result<IReadOnlyList<SupplierToolingLink>> getSupplierToolingListResult = await GetService<IDbSupplierToolingService>().GetBySupplierIds(supplierIdHashSet, supplierToolingExpandLinks, cancellationToken);
                supplierToolingLinkList = GetFromResult(getSupplierToolingListResult, errors);
            }

            IReadOnlyList<SupplierCompanyLink> supplierCompanyLinkList = null;
            if (fillSupplierCompanyList)
            {
                Result<IReadOnlyList<SupplierCompanyLink>> getSupplierCompanyListResult = await GetService<IDbSupplierCompanyService>().GetBySupplierIds(supplierIdHashSet, supplierCompanyExpandLinks, cancellationToken);
                supplierCompanyLinkList = GetFromResult(getSupplierCompanyListResult, errors);
            }

            Dictionary<int, Model.Default.Entities.Common.Company.CompanyEntity> fillCompanyDictionary = null; 
            if (fillSubcontractorCompanyName)
            {
                IReadOnlyList<Model.Default.Entities.Common.Company.CompanyEntity> companyEntityList = await GetService<IDbCompanyService>().GetByIdsAsEntityList(companyIdHashSet, false, cancellationToken);
                // The dictionary is keyed by company id, which the TryGetValue on CompanyId
                // further down depends on; a null entity list leaves it null.
                fillCompanyDictionary = companyEntityList?.ToDictionary();
            }

            // A failed query (null list) and an empty result both leave these flags false. In that
            // case the per-supplier loop skips that kind of link and does not touch the supplier's
            // existing property at all.
            bool hasSupplierAddressList = supplierAddressLinkList?.Any() == true;
            bool hasContactList = contactLinkList?.Any() == true;
            bool hasSupplierToolingList = supplierToolingLinkList?.Any() == true;
            bool hasSupplierCompanyList = supplierCompanyLinkList?.Any() == true;
            bool hasKeyValue = fillCompanyDictionary?.Any() == true;

            foreach (SupplierLink supplierLink in supplierList)
            {
                if (fillSupplierAddressList && hasSupplierAddressList)
                {
                    if (supplierLink.Id > 0)
                    {
                        // The whole fetched list is scanned once for each supplier, so the cost
                        // grows with suppliers times fetched rows.
                        List<SupplierAddressLink> supplierAddressList = supplierAddressLinkList
                            ?.Where(t => t.Data?.SupplierId == supplierLink.Id)
                            .ToList();

                        supplierLink.SupplierAddressList = supplierAddressList ?? new List<SupplierAddressLink>();
                        // A supplier with no matching addresses gets null rather than an empty
                        // list; the contact, tooling and company blocks below follow the same
                        // rule.
                        if (supplierLink.SupplierAddressList.Count <= 0) supplierLink.SupplierAddressList = null;
                    }
                }

                if (fillContactList && hasContactList)
                {
                    if (supplierLink.Id > 0)
                    {
                        // Contacts are matched on Data.SupplierId; a contact whose Data is null
                        // matches no supplier.
                        List<ContactLink> contactList = contactLinkList
                            ?.Where(t => t.Data?.SupplierId == supplierLink.Id)
                            .ToList();

                        supplierLink.ContactList = contactList ?? new List<ContactLink>();
                        if (supplierLink.ContactList.Count <= 0) supplierLink.ContactList = null;
                    }
                }

                if (fillSupplierToolingList && hasSupplierToolingList)
                {
                    if (supplierLink.Id > 0)
                    {
                        // Only tooling rows whose Data.SupplierId equals this supplier's id are
                        // kept; rows with a null Data are dropped by the null-conditional
                        // comparison.
                        List<SupplierToolingLink> supplierToolingList = supplierToolingLinkList
                            ?.Where(t => t.Data?.SupplierId == supplierLink.Id)
                            .ToList();

                        supplierLink.SupplierToolingList = supplierToolingList ?? new List<SupplierToolingLink>();
                        if (supplierLink.SupplierToolingList.Count <= 0) supplierLink.SupplierToolingList = null;
                    }
                }

                if (fillSupplierCompanyList && hasSupplierCompanyList)
                {
                    if (supplierLink.Id > 0)
                    {
                        // Company links are split by supplier the same way, so a link appears only
                        // under the supplier whose id it carries.
                        List<SupplierCompanyLink> supplierCompanyList = supplierCompanyLinkList
                            ?.Where(t => t.Data?.SupplierId == supplierLink.Id)
                            .ToList();

                        supplierLink.SupplierCompanyList = supplierCompanyList ?? new List<SupplierCompanyLink>();
                        if (supplierLink.SupplierCompanyList.Count <= 0) supplierLink.SupplierCompanyList = null;
                    }
                }
                
                if (fillSubcontractorCompanyName && hasKeyValue)
                {
                    // The lifted comparison is false when Data or CompanyId is null, which guards
                    // the .Value access. A supplier whose company id is not in the dictionary gets
                    // no name set.
                    if (supplierLink.Data?.CompanyId > 0 && fillCompanyDictionary!.TryGetValue(supplierLink.Data.CompanyId!.Value, out Model.Default.Entities.Common.Company.CompanyEntity? companyEntity))
                    {
                        supplierLink.SetAdditionalProperty(SupplierLink.AdditionalProperties.SubcontractorCompanyName, companyEntity.Name);
                    }
                }
            }
            
            // Errors are reported only after the attachment loop, so results from the queries that
            // succeeded are already applied even when this returns a failure.
            if (errors.Count > 0)
                return await Task.FromResult(ValidationResult.WithErrors(errors.ToArray()));
            
            return await Task.FromResult(Result.Success());
        }

    }
}
