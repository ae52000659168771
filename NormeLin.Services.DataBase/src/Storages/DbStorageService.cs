/*
 * Reads and writes storage records on top of a generic id-based domain service, which supplies the
 * repository, mapper, unit of work and service lookup. Add and update preparation both go through
 * one shared PrepareStorageEntity routine and differ only in the arguments they pass. Removal
 * first deletes the locations that belong to the storages, then the storages, and saves once at
 * the end. Queries build optional filters and map the entities to links, expanded as requested.
 */
using System.Linq.Expressions;
using AutoMapper;
using FluentValidation;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Extensions.Data;
using GarteVia.Core.SqlData.Services.Database;
using Microsoft.Extensions.Logging;
using NormeLin.Services.DataBase.Locations;
using NormeLin.Storages;
using ObvaTec.Errors;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Company;
using ZalneBex.Default.Entities.Common.Location;
using ZalneBex.Default.Entities.Common.Storage;
using ZalneBex.Default.Entities.Stock.StorageThreshold;

namespace NormeLin.Services.DataBase.Storages;

public partial class DbStorageService : BaseDbIdDomainService<IStorageRepository, StorageEntity, StorageLink>, IDbStorageService
{
    private readonly ILogger<DbStorageService> logger;
    private readonly IValidator<Storage> storageValidator;

    public DbStorageService(ILogger<DbStorageService> logger, IValidator<Storage> storageValidator,
        IStorageRepository repository, IMapper mapper, IUnitOfWork unitOfWork, IServiceProvider serviceProvider) : base(repository,
        mapper, unitOfWork, serviceProvider)
    {
        // A missing logger or validator fails at construction rather than at first use; the other
        // dependencies go straight to the base constructor.
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        this.storageValidator = storageValidator ?? throw new ArgumentNullException(nameof(storageValidator));
    }

    public Result<PreparedEntity<StorageEntity>> PrepareStorageEntityForAdd(Storage storageToPrepare,
        IReadOnlyList<CompanyEntity> existingCompanyList)
    {
        logger.LogTrace("PrepareStorageEntityForAdd()");
        // An add has no existing id and no existing storage list, so it passes false, 0 and
        // default for them; only the company list is forwarded.
        return PrepareStorageEntity(storageToPrepare, false, 0, default, existingCompanyList);
    }

    public Result<PreparedEntity<StorageEntity>> PrepareStorageEntityForUpdate(Storage storageToPrepare, int id,
        IReadOnlyList<StorageEntity> existingStorageList, IReadOnlyList<CompanyEntity> existingCompanyList)
    {
        logger.LogTrace("PrepareStorageEntityForUpdate()");
        return PrepareStorageEntity(storageToPrepare, true, id, existingStorageList, existingCompanyList);
    }

    public async Task<Result<int>> Remove(IEnumerable<int> ids, CancellationToken cancellationToken)
    {
        logger.LogTrace("Remove()");
        // A null or empty id set is rejected as a failure before any database access.
        if (ids?.Any() != true)
            return Result.Failure<int>(Error.InvalidResponse());
        var storageEntityList = await GetByIdsAsEntityList(ids, default, cancellationToken);
        if (storageEntityList is { Count: > 0 })
        {
            var locationService = GetService<IDbLocationService>();
            // Locations are looked up by every requested id, not only by the ids that were found,
            // and are deleted through stub entities that carry just the Id.
            var locationEntityList = await locationService.GetByStorageIds(ids, cancellationToken);
            if (locationEntityList is { Count: > 0 })
                await locationService.Remove(locationEntityList.Select(loc => new LocationEntity { Id = loc.Id }), false, cancellationToken);
            // Storages are removed after their locations, and a single SaveChangesAsync commits
            // both.
            await Repository.Remove(storageEntityList, cancellationToken);
            await UnitOfWork.SaveChangesAsync(cancellationToken);
            // The count is of storages actually found. For example, if ids {1, 2, 9} are requested
            // and only 1 and 2 exist, it returns 2.
            return Result.Success(storageEntityList.Count);
        }
        // NotFound lists all requested ids, since none of them matched.
        return Result.NotFound<int>(BaseDbServiceError.EntitiesNotFound([.. ids]));
    }

    public async Task<Result<IReadOnlyList<StorageLink>>> GetAll(int? companyId, double? maxLength, StorageLink.ExpandLinks? expandLinks,
        CancellationToken cancellationToken)
    {
        logger.LogTrace("GetAll()");
        Expression<Func<StorageEntity, bool>>? storageFilter = default;
        // The company filter applies only for a positive id, so null, 0 and negative values leave
        // storages unfiltered by company.
        if (companyId is > 0)
        {
            Expression<Func<StorageEntity, bool>> filterExpression = entity => entity.CompanyId == companyId;
            storageFilter = storageFilter.AndAlso(filterExpression);
        }
        // A null maxLength makes this comparison false, so the filter is skipped. When it applies,
        // it keeps entities whose MaxLength equals the value exactly.
        if (maxLength > 0)
        {
            Expression<Func<StorageEntity, bool>> filterExpression = entity => entity.MaxLength == maxLength;
            storageFilter = storageFilter.AndAlso(filterExpression);
        }
        return await GetAll(() => Repository.GetAll(false, storageFilter, null, null, cancellationToken),
            async list => await EntitiesToEntityLinksAsMaterialList(list, expandLinks, cancellationToken),
            false, cancellationToken);
    }

    public async Task<Result<StorageLink>> GetById(int id, StorageLink.ExpandLinks? expandLinks, CancellationToken cancellationToken)
    {
        logger.LogTrace("GetById()");
        // The single entity is wrapped in a one-element array so that the list conversion can be
        // reused for expanding links.
        return await GetById(id, default, async x => await EntitiesToEntityLinksAsMaterialList([x], expandLinks, cancellationToken),
            false, cancellationToken);
    }

    public async Task<Result<IReadOnlyList<StorageLink>>> Add(IEnumerable<StorageLink> storageList,
        CancellationToken cancellationToken)
    {
        logger.LogTrace("Add()");
        return await Add(storageList, true, false, cancellationToken);
    }

    public async Task<Result<IReadOnlyList<StorageLink>>> Update(IEnumerable<StorageLink> storageList,
        CancellationToken cancellationToken)
    {
        logger.LogTrace("Update()");
        // Update calls the same four-argument Add as the add path, with its two boolean flags
        // swapped.
        return await Add(storageList, false, true, cancellationToken);
    }

    public async Task<Result<IReadOnlyDictionary<int, StorageResults.ForStorageThreshold>>> GetForStorageThreshold(StorageThresholdFilter? filters,
        CancellationToken cancellationToken)
    {
        logger.LogTrace("GetForStorageThreshold()");
        var list = await Repository.GetForStorageThreshold(filters, cancellationToken);
        // The dictionary is keyed by StorageThresholdId, so ToDictionary throws ArgumentException
        // if the repository returns two rows with the same threshold id. An empty result gives an
        // empty dictionary, which is still reported as a success.
        return Result.Success(list.ToDictionary(x => x.StorageThresholdId, x => new StorageResults.ForStorageThreshold { Name = x.StorageName }) as
            IReadOnlyDictionary<int, StorageResults.ForStorageThreshold>);
    }
}
