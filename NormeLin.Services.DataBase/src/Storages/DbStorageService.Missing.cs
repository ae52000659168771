using FluentValidation.Results;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Services.DataBase.Companies;
using NormeLin.Services.DataBase.Locations;
using NormeLin.Storages;
using ObvaTec.Errors;
using ZalneBex.Default.Entities.Common.Company;
using ZalneBex.Default.Entities.Common.Storage;

namespace NormeLin.Services.DataBase.Storages;

// Written here: the preparation step, the list save and the location expansion that the storage service calls as its
// own members, which no piece held; written as the unit and product services' (Units, Products).
public partial class DbStorageService
{
    /// <summary>
    /// The storage validator runs (a refusal stops the storage); its company must be among the companies the caller
    /// loaded, and on update the storage must be among the stored ones. With no failure the entity is built (add) or
    /// the storage mapped onto the stored one (update); otherwise Entity stays null and the failures are listed.
    /// </summary>
    private Result<PreparedEntity<StorageEntity>> PrepareStorageEntity(Storage storageToPrepare, bool isUpdate, int id,
        IReadOnlyList<StorageEntity>? existingStorageList, IReadOnlyList<CompanyEntity>? existingCompanyList)
    {
        var preparedEntity = new PreparedEntity<StorageEntity>();
        var result = ValidateDomain(storageValidator, storageToPrepare, preparedEntity.Validations);
        if (result.IsFailure)
            return Result.Failure<PreparedEntity<StorageEntity>>(result.Error);

        if (existingCompanyList?.Any(company => company.Id == storageToPrepare.CompanyId) != true)
            preparedEntity.Validations.Add(new ValidationFailure(nameof(Storage.CompanyId), $"Company {storageToPrepare.CompanyId} does not exist"));

        var existingStorage = isUpdate ? existingStorageList?.FirstOrDefault(storage => storage.Id == id) : null;
        if (isUpdate && existingStorage is null)
            preparedEntity.Validations.Add(new ValidationFailure(nameof(id), $"Storage {id} does not exist"));

        if (preparedEntity.Validations.Count == 0)
            preparedEntity.Entity = isUpdate
                ? Mapper.Map(storageToPrepare, existingStorage)
                : Mapper.Map<Storage, StorageEntity>(storageToPrepare);

        return Result.Success(preparedEntity);
    }

    /// <summary>
    /// The list save behind Add (adding allowed) and Update (updating allowed): a storage with an id is an update, one
    /// without an add. The companies named and the stored storages are read once; any storage refused stops the whole
    /// list before anything is written. The storages come back as stored, with their locations.
    /// </summary>
    private async Task<Result<IReadOnlyList<StorageLink>>> Add(IEnumerable<StorageLink> storageList, bool isAddAllowed,
        bool isUpdateAllowed, CancellationToken cancellationToken)
    {
        var storages = storageList?.ToList() ?? [];
        if (storages.Count == 0)
            return Result.Failure<IReadOnlyList<StorageLink>>(Error.EnumeratedListIsEmpty(nameof(storageList)));

        var companyIds = storages.Select(storage => storage.Data.CompanyId).Where(id => id > 0).Distinct().ToList();
        var existingCompanyList = companyIds.Count > 0
            ? await GetService<IDbCompanyService>().GetByIdsAsEntityList(companyIds, false, cancellationToken)
            : [];
        var storageIds = storages.Where(storage => storage.Id > 0).Select(storage => storage.Id!.Value).ToList();
        var existingStorageList = storageIds.Count > 0
            ? await GetByIdsAsEntityList(storageIds, false, cancellationToken)
            : [];

        var storageToAddList = new List<StorageEntity>();
        var storageToUpdateList = new List<StorageEntity>();
        foreach (var storage in storages)
        {
            var isUpdate = storage.Id > 0;
            if (isUpdate ? !isUpdateAllowed : !isAddAllowed)
                return Result.Failure<IReadOnlyList<StorageLink>>(BaseDbServiceError.ActionIsNotAllowed(
                    (isUpdate ? "Updating storage is not allowed " : "Adding new storage is not allowed ") + storage.Data.Name));

            var prepared = isUpdate
                ? PrepareStorageEntityForUpdate(storage.Data, storage.Id!.Value, existingStorageList, existingCompanyList)
                : PrepareStorageEntityForAdd(storage.Data, existingCompanyList);
            if (prepared.IsFailure)
                return Result.Failure<IReadOnlyList<StorageLink>>(prepared.Error);
            if (prepared.Value.Validations.Count > 0)
                return Result.Failure<IReadOnlyList<StorageLink>>(BaseDbServiceError.ValidationFailed(prepared.Value.Validations));
            (isUpdate ? storageToUpdateList : storageToAddList).Add(prepared.Value.Entity);
        }

        await Repository.Add(storageToAddList, cancellationToken);
        await Repository.Update(storageToUpdateList, cancellationToken);
        await UnitOfWork.SaveChangesAsync(cancellationToken);

        return await GetByIds(storageToAddList.Concat(storageToUpdateList).Select(entity => entity.Id), null,
            async list => await EntitiesToEntityLinksAsMaterialList(list, StorageLink.ExpandLinks.Locations, cancellationToken),
            false, cancellationToken);
    }

    /// <summary>
    /// The expansion of the read storages: with Locations asked for, each stored storage gets the locations whose
    /// StorageId names it (an empty list for a storage without any). Nothing else expands.
    /// </summary>
    private async Task<Result> EntitiesToEntityLinksAsMaterialList(IReadOnlyList<StorageLink> storageList,
        StorageLink.ExpandLinks? expandLinks, CancellationToken cancellationToken)
    {
        if (expandLinks?.HasFlag(StorageLink.ExpandLinks.Locations) != true || storageList is not { Count: > 0 })
            return Result.Success();

        var storageIds = storageList.Where(storage => storage.Id > 0).Select(storage => storage.Id!.Value).ToList();
        var locationEntityList = await GetService<IDbLocationService>().GetByStorageIds(storageIds, cancellationToken);
        foreach (var storage in storageList)
            storage.Locations = locationEntityList.Where(location => location.StorageId == storage.Id)
                .Select(location => Mapper.Map<LocationLink>(location)).ToList();

        return Result.Success();
    }
}
