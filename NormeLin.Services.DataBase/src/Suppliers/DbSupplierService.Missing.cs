using FluentValidation.Results;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Lib.Enums;
using NormeLin.Services.DataBase.Addresses;
using NormeLin.Services.DataBase.Companies;
using NormeLin.Services.DataBase.Contacts;
using NormeLin.Services.DataBase.SupplierAddresses;
using NormeLin.Services.DataBase.SupplierCompanies;
using NormeLin.Services.DataBase.SupplierToolings;
using NormeLin.Services.DataBase.Toolings;
using NormeLin.Suppliers;
using ObvaTec.Errors;
using ZalneBex.Default.Entities.Common.Company;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.SupplierCompany;
using ZalneBex.Default.Entities.Common.SupplierTooling;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.DataBase.Suppliers;

// Written here: the supplier preparation, list save, expanding reads and typed delete of IDbSupplierService, which no
// piece of this version held (the pieces that hold them are of other versions: .PrepareEntityForSave, .GetByIdsWithContactsInList, .RemoveWithExpandAsync, .GetByName, .Generic, .Write). Written
// as the painting and treatment saves of this tree (prepare every link, any refusal stops the list before writing, the
// company and tooling links through PrepareSubitem) and from .RemoveWithExpandAsync (the delete takes the supplier's addresses, contacts,
// tooling and company links with it) and .DbSupplierServiceErrors (the by-name check). A subcontractor is a supplier of type Subcontractor:
// a read or update naming a supplier of another type than asked is refused (WrongSupplierTypeResponse).
public partial class DbSupplierService
{
    /// <summary>
    /// The supplier validator runs (a refusal stops the supplier); the company it belongs to must be among the loaded
    /// companies; on update the supplier must be stored and of the same type. With no failure the entity is built
    /// (add) or the supplier mapped onto the stored one (update); otherwise Entity stays null and the failures are listed.
    /// </summary>
    private Result<PreparedEntity<SupplierEntity>> PrepareSupplierEntity(Supplier supplierToPrepare, bool isUpdate, int id,
        IReadOnlyList<SupplierEntity>? existingSupplierList, IReadOnlyList<CompanyEntity> existingCompanyList)
    {
        var preparedEntity = new PreparedEntity<SupplierEntity>();
        var result = ValidateDomain(_supplierValidator, supplierToPrepare, preparedEntity.Validations);
        if (result.IsFailure)
            return Result.Failure<PreparedEntity<SupplierEntity>>(result.Error);

        if (supplierToPrepare.CompanyId is int companyId && (existingCompanyList ?? []).All(company => company.Id != companyId))
            preparedEntity.Validations.Add(new ValidationFailure(nameof(Supplier.CompanyId), $"Company {companyId} does not exist"));

        var existingSupplier = isUpdate ? existingSupplierList?.FirstOrDefault(supplier => supplier.Id == id) : null;
        if (isUpdate && existingSupplier is null)
            preparedEntity.Validations.Add(new ValidationFailure(nameof(id), $"Supplier {id} does not exist"));
        else if (existingSupplier is not null && existingSupplier.SupplierType != Mapper.Map<SupplierTypeEntity>(supplierToPrepare.SupplierType))
            return Result.Failure<PreparedEntity<SupplierEntity>>(WrongSupplierTypeResponse());

        if (preparedEntity.Validations.Count == 0)
            preparedEntity.Entity = isUpdate
                ? Mapper.Map(supplierToPrepare, existingSupplier)
                : Mapper.Map<Supplier, SupplierEntity>(supplierToPrepare);

        return Result.Success(preparedEntity);
    }

    public async Task<Result<IReadOnlyList<SupplierLink>>> AddWithExpand(int? companyIdForLists, IEnumerable<SupplierLink> supplierList,
        CancellationToken cancellationToken = default)
    {
        _logger.LogTrace(nameof(AddWithExpand));
        return await DoPrepareSupplier(companyIdForLists, supplierList, true, false, cancellationToken);
    }

    public async Task<Result<IReadOnlyList<SupplierLink>>> UpdateWithExpand(int? companyIdForLists, IEnumerable<SupplierLink> supplierList,
        CancellationToken cancellationToken = default)
    {
        _logger.LogTrace(nameof(UpdateWithExpand));
        return await DoPrepareSupplier(companyIdForLists, supplierList, false, true, cancellationToken);
    }

    /// <summary>
    /// The list save: a supplier with an id is an update, one without an add. The stored suppliers, their company and
    /// tooling links and the companies and toolings named are read once; each supplier is prepared with its company
    /// links (CompanyIdList), tooling links (ToolingIdList), addresses and contacts, and any refusal stops the whole list
    /// before anything is written. The suppliers come back as stored, with all their links.
    /// </summary>
    private async Task<Result<IReadOnlyList<SupplierLink>>> DoPrepareSupplier(int? companyIdForLists, IEnumerable<SupplierLink>? supplierList,
        bool isAddAllowed, bool isUpdateAllowed, CancellationToken cancellationToken)
    {
        var suppliers = supplierList?.ToList() ?? [];
        if (suppliers.Count == 0)
            return Result.Failure<IReadOnlyList<SupplierLink>>(Error.EnumeratedListIsEmpty(nameof(supplierList)));

        var updateIds = suppliers.Where(s => s.Id > 0).Select(s => s.Id!.Value).ToHashSet();
        var companyIds = suppliers.Select(s => s.Data.CompanyId).OfType<int>().Concat(suppliers.SelectMany(s => s.CompanyIdList ?? [])).ToHashSet();
        var toolingIds = suppliers.SelectMany(s => s.ToolingIdList ?? []).ToHashSet();
        var existingSupplierList = updateIds.Count > 0 ? await GetByIdsAsEntityList(updateIds, true, cancellationToken) : [];
        var existingCompanyList = companyIds.Count > 0
            ? await GetService<IDbCompanyService>().GetByIdsAsEntityList(companyIds, false, cancellationToken) : [];
        var existingToolingList = toolingIds.Count > 0
            ? await GetService<IDbToolingService>().GetByIdsAsEntityList(toolingIds, false, cancellationToken) : [];
        var companyLinkDictionary = updateIds.Count > 0
            ? await GetService<IDbSupplierCompanyService>().GetBySupplierIdsAsDictionary(updateIds, true, cancellationToken) : null;
        var toolingLinkDictionary = updateIds.Count > 0
            ? await GetService<IDbSupplierToolingService>().GetBySupplierIdsAsDictionary(updateIds, true, cancellationToken) : null;
        var addressAndContactSave = await ReadAddressAndContactSave(suppliers, updateIds, cancellationToken);

        List<ValidationFailure> validations = [];
        List<SupplierEntity> supplierToAddList = [], supplierToUpdateList = [];
        List<SupplierCompanyEntity> companyLinkToAddList = [], companyLinkToRemoveList = [];
        List<SupplierToolingEntity> toolingLinkToAddList = [], toolingLinkToRemoveList = [];
        foreach (var supplier in suppliers)
        {
            var isUpdate = supplier.Id > 0;
            if (isUpdate ? !isUpdateAllowed : !isAddAllowed)
                return Result.Failure<IReadOnlyList<SupplierLink>>(BaseDbServiceError.ActionIsNotAllowed(
                    (isUpdate ? "Updating supplier is not allowed " : "Adding new supplier is not allowed ") + supplier.Data.Name));
            supplier.Action = isUpdate ? DomainAction.Update : DomainAction.Add;

            var prepared = isUpdate
                ? PrepareSupplierEntityForUpdate(supplier.Data, supplier.Id!.Value, existingSupplierList ?? [], existingCompanyList ?? [])
                : PrepareSupplierEntityForAdd(supplier.Data, existingCompanyList ?? []);
            if (prepared.IsFailure)
                return Result.Failure<IReadOnlyList<SupplierLink>>(prepared.Error);
            validations.AddRange(prepared.Value.Validations);
            var entity = prepared.Value.Entity;
            if (entity is null)
                continue;
            (isUpdate ? supplierToUpdateList : supplierToAddList).Add(entity);

            var companyLinks = PrepareSubitem(entity, supplier.CompanyIdList, supplier.Action,
                companyLinkDictionary?.GetValueOrDefault(entity.Id), existingCompanyList, link => link.CompanyId, companyIdForLists,
                company => company.Id, (toSave, companyId) => new SupplierCompanyEntity { SupplierId = toSave.Id, CompanyId = companyId },
                validations);
            var toolingLinks = PrepareSubitem(entity, supplier.ToolingIdList, supplier.Action,
                toolingLinkDictionary?.GetValueOrDefault(entity.Id), existingToolingList, link => link.ToolingId, companyIdForLists,
                tooling => tooling.CompanyId, (toSave, toolingId) => new SupplierToolingEntity { SupplierId = toSave.Id, ToolingId = toolingId },
                validations);
            foreach (var subitems in new Result[] { companyLinks, toolingLinks }.Where(r => r.IsFailure))
                validations.Add(new ValidationFailure(nameof(PrepareSubitem), subitems.Error.Message));
            if (companyLinks.IsFailure || toolingLinks.IsFailure)
                continue;

            // A new supplier has no id yet: its links go with it (the store keys them when the supplier is written).
            if (isUpdate)
            {
                companyLinkToAddList.AddRange(companyLinks.Value.Item1);
                toolingLinkToAddList.AddRange(toolingLinks.Value.Item1);
            }
            else
            {
                companyLinks.Value.Item1.ForEach(entity.SupplierCompanies.Add);
                toolingLinks.Value.Item1.ForEach(entity.SupplierToolings.Add);
            }
            companyLinkToRemoveList.AddRange(companyLinks.Value.Item2);
            toolingLinkToRemoveList.AddRange(toolingLinks.Value.Item2);
            PrepareAddressesAndContacts(entity, supplier, isUpdate, addressAndContactSave, validations);
        }

        if (validations.Count > 0)
            return Result.Failure<IReadOnlyList<SupplierLink>>(BaseDbServiceError.ValidationFailed(validations));

        await Repository.Add(supplierToAddList, cancellationToken);
        await Repository.Update(supplierToUpdateList, cancellationToken);
        await GetService<IDbSupplierCompanyService>().AddPrepared(companyLinkToAddList, cancellationToken);
        await GetService<IDbSupplierCompanyService>().Remove(companyLinkToRemoveList, false, cancellationToken);
        await GetService<IDbSupplierToolingService>().AddPrepared(toolingLinkToAddList, cancellationToken);
        await GetService<IDbSupplierToolingService>().Remove(toolingLinkToRemoveList, false, cancellationToken);
        await WriteAddressesAndContacts(addressAndContactSave, cancellationToken);
        await UnitOfWork.SaveChangesAsync(cancellationToken);

        return await GetByIds(supplierToAddList.Concat(supplierToUpdateList).Select(entity => entity.Id), null, SupplierLink.ExpandLinks.All,
            supplierAddressExpandLinks: SupplierAddressLink.ExpandLinks.Address, cancellationToken: cancellationToken);
    }

    public async Task<Result<IReadOnlyList<SupplierLink>>> GetAll(int? companyId = null, SupplierType? supplierType = null,
        SupplierLink.ExpandLinks? expandLinks = null, SupplierLink.AdditionalProperties? additionalProperties = null,
        SupplierAddressLink.ExpandLinks? supplierAddressExpandLinks = null, AddressLink.AdditionalProperties? addressAdditionalProperties = null,
        ContactLink.AdditionalProperties? contactAdditionalProperties = null, SupplierToolingLink.ExpandLinks? supplierToolingExpandLinks = null,
        SupplierCompanyLink.ExpandLinks? supplierCompanyExpandLinks = null, CancellationToken cancellationToken = default)
    {
        _logger.LogTrace(nameof(GetAll));
        return await GetAll(
            async () => await Repository.GetByCompany(companyId.GetValueOrDefault(), Mapper.Map<SupplierTypeEntity?>(supplierType), cancellationToken),
            async links => await ExpandLinksAsync(links, expandLinks, additionalProperties, supplierAddressExpandLinks,
                addressAdditionalProperties, contactAdditionalProperties, supplierToolingExpandLinks, supplierCompanyExpandLinks, cancellationToken),
            false, cancellationToken);
    }

    /// <summary>
    /// A supplier of another type than the one asked is refused (WrongSupplierType).
    /// </summary>
    public async Task<Result<SupplierLink>> GetById(int id, SupplierType? supplierType = null,
        SupplierLink.ExpandLinks? expandLinks = null, SupplierLink.AdditionalProperties? additionalProperties = null,
        SupplierAddressLink.ExpandLinks? supplierAddressExpandLinks = null, AddressLink.AdditionalProperties? addressAdditionalProperties = null,
        ContactLink.AdditionalProperties? contactAdditionalProperties = null, SupplierToolingLink.ExpandLinks? supplierToolingExpandLinks = null,
        SupplierCompanyLink.ExpandLinks? supplierCompanyExpandLinks = null, CancellationToken cancellationToken = default)
    {
        _logger.LogTrace(nameof(GetById));
        var result = await GetById(id, null,
            async link => await ExpandLinksAsync([link], expandLinks, additionalProperties, supplierAddressExpandLinks,
                addressAdditionalProperties, contactAdditionalProperties, supplierToolingExpandLinks, supplierCompanyExpandLinks, cancellationToken),
            false, cancellationToken);
        if (result.IsSuccess && supplierType.HasValue && result.Value.Data.SupplierType != supplierType.Value)
            return Result.Failure<SupplierLink>(WrongSupplierTypeResponse());
        return result;
    }

    /// <summary>
    /// The suppliers of the ids; with a type given, those of another type are left out.
    /// </summary>
    public async Task<Result<IReadOnlyList<SupplierLink>>> GetByIds(IEnumerable<int> ids, SupplierType? supplierType = null,
        SupplierLink.ExpandLinks? expandLinks = null, SupplierLink.AdditionalProperties? additionalProperties = null,
        SupplierAddressLink.ExpandLinks? supplierAddressExpandLinks = null, AddressLink.AdditionalProperties? addressAdditionalProperties = null,
        ContactLink.AdditionalProperties? contactAdditionalProperties = null, SupplierToolingLink.ExpandLinks? supplierToolingExpandLinks = null,
        SupplierCompanyLink.ExpandLinks? supplierCompanyExpandLinks = null, CancellationToken cancellationToken = default)
    {
        _logger.LogTrace(nameof(GetByIds));
        var result = await GetByIds(ids, null,
            async links => await ExpandLinksAsync(links, expandLinks, additionalProperties, supplierAddressExpandLinks,
                addressAdditionalProperties, contactAdditionalProperties, supplierToolingExpandLinks, supplierCompanyExpandLinks, cancellationToken),
            false, cancellationToken);
        if (result.IsFailure || !supplierType.HasValue)
            return result;
        return Result.Success<IReadOnlyList<SupplierLink>>(result.Value.Where(link => link.Data.SupplierType == supplierType.Value).ToList());
    }

    public async Task<Result<GetSupplierByNameResponse>> GetSupplierByName(string name, SupplierType supplierType, int? companyId,
        CancellationToken cancellationToken)
        => await GetSupplierSameNameSameTypeSameCompanyCheck(name, companyId, supplierType, cancellationToken);

    /// <summary>
    /// Deletes the suppliers of the ids (with a type given, only those of that type) with their addresses, contacts,
    /// tooling and company links (as .RemoveWithExpandAsync); none found is a failure naming the ids.
    /// </summary>
    public async Task<Result<int>> DeleteByIds(IEnumerable<int> ids, SupplierType? supplierType = null, CancellationToken cancellationToken = default)
    {
        _logger.LogTrace(nameof(DeleteByIds));
        var idList = ids?.ToList() ?? [];
        if (idList.Count == 0)
            return Result.Failure<int>(Error.InvalidResponse());

        var suppliers = (await GetByIdsAsEntityList(idList, true, cancellationToken))
            .Where(supplier => !supplierType.HasValue || supplier.SupplierType == Mapper.Map<SupplierTypeEntity>(supplierType.Value)).ToList();
        if (suppliers.Count == 0)
            return Result.Failure<int>(BaseDbServiceError.EntitiesNotFound([.. idList]));

        var supplierIds = suppliers.Select(supplier => supplier.Id).ToList();
        var supplierAddressService = GetService<IDbSupplierAddressService>();
        await supplierAddressService.RemoveWithExpand(await supplierAddressService.GetBySupplierIds(supplierIds, cancellationToken), cancellationToken);
        var contactService = GetService<IDbContactService>();
        await contactService.Remove(await contactService.GetByContactTypeIdsAsEntityList(supplierIds, ContactType.Supplier, true, cancellationToken),
            false, cancellationToken);
        var supplierToolingService = GetService<IDbSupplierToolingService>();
        await supplierToolingService.Remove(await supplierToolingService.GetBySupplierIds(supplierIds, cancellationToken), false, cancellationToken);
        var supplierCompanyService = GetService<IDbSupplierCompanyService>();
        await supplierCompanyService.Remove(await supplierCompanyService.GetBySupplierIds(supplierIds, cancellationToken), false, cancellationToken);

        await Remove(suppliers, true, cancellationToken);
        return Result.Success(suppliers.Count);
    }

    /// <summary>
    /// Fills the links asked for: the supplier addresses, contacts, company links (and their company ids), tooling links
    /// (and their tooling ids), each through its own service; the failures of those reads come back together.
    /// </summary>
    private async Task<Result> ExpandLinksAsync(IReadOnlyList<SupplierLink> supplierLinks, SupplierLink.ExpandLinks? expandLinks,
        SupplierLink.AdditionalProperties? additionalProperties, SupplierAddressLink.ExpandLinks? supplierAddressExpandLinks,
        AddressLink.AdditionalProperties? addressAdditionalProperties, ContactLink.AdditionalProperties? contactAdditionalProperties,
        SupplierToolingLink.ExpandLinks? supplierToolingExpandLinks, SupplierCompanyLink.ExpandLinks? supplierCompanyExpandLinks,
        CancellationToken cancellationToken)
    {
        var expand = expandLinks ?? SupplierLink.ExpandLinks.None;
        if (expand == SupplierLink.ExpandLinks.None || supplierLinks is null || supplierLinks.Count == 0)
            return Result.Success();

        List<Error> errors = [];
        var supplierIds = supplierLinks.Where(link => link.Id > 0).Select(link => link.Id!.Value).ToHashSet();

        if (expand.HasFlag(SupplierLink.ExpandLinks.SupplierAddressList))
        {
            var addresses = GetFromResult(await GetService<IDbSupplierAddressService>().GetBySupplierIds(supplierIds,
                supplierAddressExpandLinks, addressAdditionalProperties, cancellationToken), errors) ?? [];
            foreach (var link in supplierLinks)
                link.SupplierAddressList = addresses.Where(address => address.Data.SupplierId == link.Id).ToList();
        }

        if (expand.HasFlag(SupplierLink.ExpandLinks.ContactList))
        {
            var contacts = GetFromResult(await GetService<IDbContactService>().GetByContactTypeIds(supplierIds, ContactType.Supplier,
                contactAdditionalProperties, cancellationToken), errors) ?? [];
            foreach (var link in supplierLinks)
                link.ContactList = contacts.Where(contact => contact.Data.SupplierId == link.Id).ToList();
        }

        if (expand.HasFlag(SupplierLink.ExpandLinks.SupplierCompanyList) || expand.HasFlag(SupplierLink.ExpandLinks.CompanyIdList))
        {
            var companies = GetFromResult(await GetService<IDbSupplierCompanyService>().GetBySupplierIds(supplierIds,
                supplierCompanyExpandLinks, cancellationToken), errors) ?? [];
            foreach (var link in supplierLinks)
            {
                var ofSupplier = companies.Where(company => company.Data.SupplierId == link.Id).ToList();
                if (expand.HasFlag(SupplierLink.ExpandLinks.SupplierCompanyList))
                    link.SupplierCompanyList = ofSupplier;
                if (expand.HasFlag(SupplierLink.ExpandLinks.CompanyIdList))
                    link.CompanyIdList = ofSupplier.Select(company => company.Data.CompanyId).ToList();
            }
        }

        if (expand.HasFlag(SupplierLink.ExpandLinks.SupplierToolingList) || expand.HasFlag(SupplierLink.ExpandLinks.ToolingIdList))
        {
            var toolings = GetFromResult(await GetService<IDbSupplierToolingService>().GetBySupplierIds(supplierIds,
                supplierToolingExpandLinks, cancellationToken), errors) ?? [];
            foreach (var link in supplierLinks)
            {
                var ofSupplier = toolings.Where(tooling => tooling.Data.SupplierId == link.Id).ToList();
                if (expand.HasFlag(SupplierLink.ExpandLinks.SupplierToolingList))
                    link.SupplierToolingList = ofSupplier;
                if (expand.HasFlag(SupplierLink.ExpandLinks.ToolingIdList))
                    link.ToolingIdList = ofSupplier.Select(tooling => tooling.Data.ToolingId).ToList();
            }
        }

        return errors.Count > 0 ? GarteVia.Core.Messaging.ValidationResult.WithErrors([.. errors]) : Result.Success();
    }
}
