/*
 * Reads, creates and updates material code records through a repository and unit of work inherited
 * from a base domain service. Add and Update share one batch routine: it loads all referenced
 * existing entities in a single call, validates and maps each incoming link into an entity, and
 * saves additions and updates together only after every item has passed. Per-item preparation is
 * also public, so callers can validate and map a material code without saving it. The read methods
 * return a failure result or null when the repository returns null.
 */
using AutoMapper;
using FluentValidation;
using FluentValidation.Results;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Extensions.Data;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.MaterialCodes;
using NormeLin.Services.DataBase.Suppliers;
using ObvaTec.Errors;
using ZalneBex.Core;
using ZalneBex.Core.Extensions;
using ZalneBex.Default.Entities.Common.MaterialCode;
using System.Linq.Expressions;

namespace NormeLin.Services.DataBase.MaterialCodes;

public partial class DbMaterialCodService : BaseDbIdDomainService<IMaterialCodeRepository, MaterialCodeEntity,
    MaterialCodeLink>, IDbMaterialCodeService
{
    /// <summary>
    /// Set once in the constructor, which throws ArgumentNullException when the logger or validator
    /// is null; the other dependencies go to the base service.
    /// </summary>
    private readonly ILogger<DbMaterialCodService> _logger;
    private readonly IValidator<MaterialCode> _materialCodeValidator;

    public DbMaterialCodService(ILogger<DbMaterialCodService> logger,
        IValidator<MaterialCode> materialCodeValidator,
        IMaterialCodeRepository repository,
        IMapper mapper,
        IUnitOfWork unitOfWork,
        IServiceProvider serviceProvider) : base(repository, mapper, unitOfWork, serviceProvider)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _materialCodeValidator = materialCodeValidator ?? throw new ArgumentNullException(nameof(materialCodeValidator));
    }

    public async Task<Result<IReadOnlyList<MaterialCodeLink>>> GetAll(int? companyId, CancellationToken cancellationToken)
    {
        _logger.LogTrace("~DbSupplierService.GetAll");

        // The filter stays null, so no company restriction applies, when companyId is null, zero
        // or negative; a null int? compared with > 0 is false.
        Expression<Func<MaterialCodeEntity, bool>>? filter = null;
        if (companyId > 0)
        {
            filter = filter.AndAlso(entity => entity.CompanyId == companyId.Value);
        }

        // The loader below reads the filter built above when it runs, so the company restriction
        // reaches Repository.GetAll through that loader rather than through this call's arguments.
        return await GetAll(LoadMaterialCodeList, null, false, cancellationToken);

        async Task<IReadOnlyList<MaterialCodeEntity>> LoadMaterialCodeList()
        {
            return await Repository.GetAll(false, filter, null, null, cancellationToken);
        }
    }

    public async Task<Result<IReadOnlyList<MaterialCodeLink>>> Add(IEnumerable<MaterialCodeLink> materialCodeList,
        CancellationToken cancellationToken)
    {
        _logger.LogTrace("~DbSupplierService.Create");
        // Creation allowed, update refused: an item that carries a positive Id fails the whole
        // batch.
        return await UpdateInternal(materialCodeList, true, false, cancellationToken);
    }

    public async Task<Result<IReadOnlyList<MaterialCodeLink>>> Update(IEnumerable<MaterialCodeLink> materialCodeList,
         CancellationToken cancellationToken)
    {
        _logger.LogTrace("~DbSupplierService.Update");
        // The opposite of Add: an item whose Id is null or 0 fails the whole batch before anything
        // is saved.
        return await UpdateInternal(materialCodeList, false, true, cancellationToken);
    }

    public async Task<Result<IReadOnlyList<MaterialCodeEntity>>> GetByCompanyId(int id, CancellationToken cancellationToken)
    {
        _logger.LogTrace("~DbSupplierService.GetByCompany");

        // A null repository result becomes an InvalidResponse failure; an empty list is still a
        // success.
        var result = await Repository.GetByCompany(id, cancellationToken);
        if (result != null)
        {
            return Result.Success(result);
        }

        return Result.Failure<IReadOnlyList<MaterialCodeEntity>>(Error.InvalidResponse());
    }

    public async Task<IReadOnlyDictionary<int, MaterialCodeEntity>?> GetIndexedByIds(IEnumerable<int> ids,
        CancellationToken cancellationToken, bool tracked = false)
    {
        _logger.LogTrace("~DbSupplierService.GetByIds");

        var result = await Repository.GetByIds(ids, cancellationToken, tracked);
        // Null from the repository is passed on as null rather than as an empty dictionary.
        if (result != null!)
        {
            return result.ToDictionary();
        }

        return null;
    }

    public async Task<IReadOnlyDictionary<int, MaterialCodeEntity>?> GetIndexedForMaterials(IEnumerable<int> ids,
        int? companyId, CancellationToken cancellationToken)
    {
        _logger.LogTrace("~DbSupplierService.GetForMaterials");

        var result = await Repository.GetForMaterials(ids, companyId, cancellationToken);
        if (result != null!)
        {
            return result.ToDictionary();
        }

        return null;
    }

    public async Task<Result<PreparedEntity<MaterialCodeEntity>>> CreatePreparedEntity(
        MaterialCode materialCodeToPrepare, CancellationToken cancellationToken)
    {
        _logger.LogTrace("~DbMaterialCodService.CreatePreparedEntity");
        // A create never looks up existing entities, so the id is 0 and the existing list is null.
        return await CreatePreparedEntity(materialCodeToPrepare, false, 0, null, cancellationToken);
    }

    public async Task<Result<PreparedEntity<MaterialCodeEntity>>> UpdatePreparedEntity(
        MaterialCode materialCodeToPrepare, int id,
        IReadOnlyList<MaterialCodeEntity>? existingMaterialCodeList, CancellationToken cancellationToken)
    {
        _logger.LogTrace("~DbMaterialCodService.UpdatePreparedEntity");
        // The caller supplies the preloaded entities. If the list is null or lacks the id, the
        // result succeeds but carries a validation entry and no entity.
        return await CreatePreparedEntity(materialCodeToPrepare, true, id, existingMaterialCodeList, cancellationToken);
    }

    private async Task<Result<IReadOnlyList<MaterialCodeLink>>> UpdateInternal(IEnumerable<MaterialCodeLink> materialCodeList,
        bool isCreateAllowed, bool isUpdateAllowed, CancellationToken cancellationToken)
    {
        _logger.LogTrace("~DbSupplierService.UpdateInternal");

        var ctyIdsToLoad = new HashSet<int>();
        IReadOnlyList<MaterialCodeEntity>? existingMaterialCodeList = null;
        var MaterialCodeToAddList = new List<MaterialCodeEntity>();
        var MaterialCodeToUpdateList = new List<MaterialCodeEntity>();

        // The input is enumerated twice, here and in the main loop, so it must yield the same
        // items each time.
        foreach (var material in materialCodeList)
        {
            if (material.Id.HasValue)
            {
                ctyIdsToLoad.Add(material.Id.Value);
            }
        }

        // Loads every referenced entity in one call instead of one lookup per item. Ids of items
        // refused later are loaded as well.
        await GetExistingMaterialCodeList();

        foreach (var materialCodeLink in materialCodeList)
        {
            // The entity is built from the link's data (company, name, description and code).
            var materialCode = materialCodeLink.Data;

            Result<PreparedEntity<MaterialCodeEntity>> preparedEntityResult;

            // Id null or 0 means create. For example, Update with items {Id 7, Id null} prepares
            // item 7, then returns ActionIsNotAllowed for the second item, and item 7 is never
            // saved.
            bool IsCreateNeeded = materialCodeLink.Id == 0 || materialCodeLink.Id == null;

            if (IsCreateNeeded)
            {
                if (!isCreateAllowed)
                {
                    return Result.Failure<IReadOnlyList<MaterialCodeLink>>(BaseDbServiceError.ActionIsNotAllowed("Adding new material code is not allowed " + materialCode?.Name));
                }

                preparedEntityResult = await CreatePreparedEntity(materialCode, false,
                    0, null, cancellationToken);
            }
            else
            {
                if (!isUpdateAllowed)
                {
                    return Result.Failure<IReadOnlyList<MaterialCodeLink>>(BaseDbServiceError.ActionIsNotAllowed("Updating material code is not allowed " + materialCode?.Name));
                }

                preparedEntityResult = await CreatePreparedEntity(materialCode, true, materialCodeLink.Id!.Value,
                    existingMaterialCodeList, cancellationToken);
            }

            // A failure from the domain validator stops the batch at once with that error.
            if (preparedEntityResult.IsFailure)
            {
                return Result.Failure<IReadOnlyList<MaterialCodeLink>>(preparedEntityResult.Error);
            }

            // Entity stays null when CreatePreparedEntity recorded validation failures without
            // returning a failure result. Such an item fails the whole batch with its validation
            // entries before anything is saved.
            MaterialCodeEntity? materialCodeEntity = preparedEntityResult.Value.Entity;

            if (materialCodeEntity == null || preparedEntityResult.Value.Validations.Any())
            {
                return preparedEntityResult.Value.Validations.AsValidationResult<IReadOnlyList<MaterialCodeLink>>();
            }

            if (materialCodeEntity != null!)
            {
                if (IsCreateNeeded)
                {
                    MaterialCodeToAddList.Add(materialCodeEntity);
                }
                else
                {
                    MaterialCodeToUpdateList.Add(materialCodeEntity);
                }
            }
        }

        await SaveMaterialCodeList();

        // Maps the added entities first, then the updated ones; the union can merge entities that
        // compare as equal.
        return Result.Success(Mapper.Map<IReadOnlyList<MaterialCodeLink>>(MaterialCodeToAddList
            .Union(MaterialCodeToUpdateList)));

        async Task GetExistingMaterialCodeList()
        {
            // With no ids there is nothing to load, and the list stays null, so every update in
            // this batch would fail its lookup.
            if (ctyIdsToLoad.Count > 0)
            {
                existingMaterialCodeList = await GetByIdsAsEntityList(ctyIdsToLoad, false, cancellationToken);
            }
        }

        async Task SaveMaterialCodeList()
        {
            // Additions and updates are staged separately and committed by a single
            // SaveChangesAsync, so they persist together or not at all, as far as the unit of work
            // guarantees.
            if (MaterialCodeToAddList.Count > 0)
            {
                await Repository.Add(MaterialCodeToAddList, cancellationToken);
            }

            if (MaterialCodeToUpdateList.Count > 0)
            {
                await Repository.Update(MaterialCodeToUpdateList, cancellationToken);
            }

            await UnitOfWork.SaveChangesAsync(cancellationToken);
        }
    }

    private async Task<Result<PreparedEntity<MaterialCodeEntity>>> CreatePreparedEntity(MaterialCode materialCodeToPrepare,
        bool isUpdate, int id,
        IReadOnlyList<MaterialCodeEntity>? existingMaterialCodeList, CancellationToken cancellationToken)
    {
        var preparedEntity = new PreparedEntity<MaterialCodeEntity>();

        var mapForUpdateId = id;

        // Validation fills preparedEntity.Validations. A failure result returns here, before any
        // lookup or mapping.
        var validationResult = DbSupplierService.ValidateDomain(_materialCodeValidator, materialCodeToPrepare,
            preparedEntity.Validations);

        if (validationResult.IsFailure)
        {
            return Result.Failure<PreparedEntity<MaterialCodeEntity>>(validationResult.Error);
        }

        MaterialCodeEntity? existingMaterialCode = null;
        if (isUpdate)
        {
            // Matches by Id only within the preloaded list; nothing is fetched here, so an id
            // missing from that list counts as not found.
            existingMaterialCode = existingMaterialCodeList?.FirstOrDefault(x => x.Id == mapForUpdateId);
        }

        // A missing entity is recorded as a validation entry rather than returned as a failure, so
        // the result still succeeds but carries no entity.
        if (isUpdate && existingMaterialCode == null)
        {
            preparedEntity.Validations.Add(new ValidationFailure(nameof(mapForUpdateId),
                $"500 Data already exist in class for material {mapForUpdateId}"));
        }

        // An entity is built only when validation recorded nothing. Otherwise Entity stays null,
        // which UpdateInternal treats as a batch failure.
        if (!preparedEntity.Validations.Any())
        {
            if (isUpdate)
            {
                // AutoMapper's Map(source, destination) writes the incoming values onto the loaded
                // entity instance, so its Id and any unmapped members are kept.
                preparedEntity.Entity = Mapper.Map(materialCodeToPrepare, existingMaterialCode);
            }
            else
            {
                preparedEntity.Entity = Mapper.Map<MaterialCode, MaterialCodeEntity>(materialCodeToPrepare);
            }
        }

        // Nothing above awaits, so the result is wrapped in an already completed task.
        return await Task.FromResult(Result.Success(preparedEntity));
    }
}
