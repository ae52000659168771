/*
 * Reads, deletes and prepares storage thresholds kept in a repository, on top of a base service
 * that maps entities to StorageThresholdLink objects. Add and update share one preparation step:
 * it validates the input, then checks the named company, storage and location against dictionaries
 * the caller has already loaded, and only then maps to an entity. That step saves nothing. Reads
 * build a filter from optional ids, load entities, and can fill the returned links with names and
 * input flags from a view HTTP service and the stock article DB service. Both services are
 * resolved from the service provider. Empty id lists return early without a repository call.
 */
using System.Linq.Expressions;
using AutoMapper;
using FluentValidation;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Extensions;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Extensions.Data;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.HttpServices.Companies.Dto;
using NormeLin.HttpServices.Locations.Dto;
using NormeLin.HttpServices.Storages.Dto;
using NormeLin.HttpServices.Views;
using NormeLin.HttpServices.Views.Endpoints.GetForStorageThreshold;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using Jalvavel.Stock.Services.DataBase.StockArticles;
using Jalvavel.Stock.StockArticles;
using Jalvavel.Stock.StorageThresholds;
using AdditionalProperties = Jalvavel.Stock.StorageThresholds.StorageThresholdLink.AdditionalProperties;
using StockArticleResults = Jalvavel.Stock.Services.DataBase.StockArticles.StockArticleResults;

namespace Jalvavel.Stock.Services.DataBase.StorageThresholds;

/// <summary>
/// DB service for storageThresholds
/// </summary>
public partial class DbStorageThresholdService : BaseDbIdDomainService<IStorageThresholdRepository, StorageThresholdEntity,
    StorageThresholdLink>, IDbStorageThresholdService
{
    private readonly ILogger<DbStorageThresholdService> _logger;
    /// <summary>
    /// Runs first in preparation; its failures end up in the prepared entity's Validations.
    /// </summary>
    private readonly IValidator<StorageThreshold> _storageThresholdValidator;

    /// <inheritdoc />
    public DbStorageThresholdService(ILogger<DbStorageThresholdService> logger,
        IValidator<StorageThreshold> storageThresholdValidator, IStorageThresholdRepository repository, IMapper mapper,
        IUnitOfWork unitOfWork, IServiceProvider serviceProvider) : base(repository, mapper, unitOfWork, serviceProvider)
    {
        // A null logger or validator fails at construction rather than on first use.
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _storageThresholdValidator = storageThresholdValidator ??
                                     throw new ArgumentNullException(nameof(storageThresholdValidator));
    }

    /// <inheritdoc/>
    public Result<PreparedEntity<StorageThresholdEntity>> PrepareStorageThresholdEntityForAdd(
        StorageThreshold storageThresholdToPrepare, IReadOnlyDictionary<int, CompanyDto>? existingCompanyList,
        IReadOnlyDictionary<int, StorageDto>? existingStorageList, IReadOnlyDictionary<int, LocationDto>? existingLocationList,
        bool isStockArticleProfile, bool isStockArticlePlate)
    {
        _logger.LogTrace($"{nameof(DbStorageThresholdService)}: PrepareStorageThresholdEntityForAdd called");
        // Add passes id 0 and no threshold list, because preparation only looks for an existing
        // row when isForUpdate is true.
        return PrepareStorageThresholdEntityFunctionality(storageThresholdToPrepare, isForUpdate: false, 0, null,
            existingCompanyList, existingStorageList, existingLocationList,
            isStockArticleProfile, isStockArticlePlate);
    }

    /// <inheritdoc/>
    public Result<PreparedEntity<StorageThresholdEntity>> PrepareStorageThresholdEntityForUpdate(
        StorageThreshold storageThresholdToPrepare, int id, IReadOnlyList<StorageThresholdEntity>? existingStorageThresholdList,
        IReadOnlyDictionary<int, CompanyDto>? existingCompanyList, IReadOnlyDictionary<int, StorageDto>? existingStorageList,
        IReadOnlyDictionary<int, LocationDto>? existingLocationList, bool isStockArticleProfile, bool isStockArticlePlate)
    {
        _logger.LogTrace($"{nameof(DbStorageThresholdService)}: PrepareStorageThresholdEntityForUpdate called");
        // The id is matched against existingStorageThresholdList, so the caller must have loaded
        // the row being updated into that list.
        return PrepareStorageThresholdEntityFunctionality(storageThresholdToPrepare, isForUpdate: true, id,
            existingStorageThresholdList,
            existingCompanyList, existingStorageList, existingLocationList,
            isStockArticleProfile, isStockArticlePlate);
    }

    /// <summary>
    /// Shared preparation for add and update. Validation failures are collected in the returned entity's
    /// Validations, so a successful result can still carry failures and no Entity. The threshold belongs to the
    /// company it names, which must be known; its storage and location, when given, must be known, the storage
    /// of that company and the location of that storage. A length is only kept for an article of a profile and
    /// a width only for one of a plate, as CanInputLength and CanInputWidth tell the client.
    /// </summary>
    private Result<PreparedEntity<StorageThresholdEntity>> PrepareStorageThresholdEntityFunctionality(
        StorageThreshold storageThresholdToPrepare, bool isForUpdate, int id,
        IReadOnlyList<StorageThresholdEntity>? existingStorageThresholdList,
        IReadOnlyDictionary<int, CompanyDto>? existingCompanyList, IReadOnlyDictionary<int, StorageDto>? existingStorageList,
        IReadOnlyDictionary<int, LocationDto>? existingLocationList, bool isStockArticleProfile, bool isStockArticlePlate)
    {
        // Collects every failure from the checks below, so one call reports all problems instead
        // of stopping at the first.
        var preparedEntity = new PreparedEntity<StorageThresholdEntity>();

        // Failures are appended to Validations; a failure result here returns before any lookup.
        var validationResult = DbStockArticleService.ValidateDomain<IValidator<StorageThreshold>, StorageThreshold>(
            _storageThresholdValidator, storageThresholdToPrepare, preparedEntity.Validations);
        // Only a failure of the validation call itself ends the method with a failed Result;
        // ordinary rule failures stay in Validations and the checks go on.
        if (validationResult.IsFailure)
            return Result.Failure<PreparedEntity<StorageThresholdEntity>>(validationResult.Error);

        // On update the target is taken only from the preloaded list, never queried here.
        var existingStorageThreshold = isForUpdate
            ? existingStorageThresholdList?.FirstOrDefault(threshold => threshold.Id == id)
            : null;
        // A missing update target is recorded, but the company, storage and location checks still
        // run so all failures are reported together.
        if (isForUpdate && existingStorageThreshold is null)
            preparedEntity.Validations.Add(new FluentValidation.Results.ValidationFailure(nameof(StorageThresholdEntity.Id),
                $"Storage threshold with ID {id} not found."));

        // A null company dictionary makes the comparison null != true, so the company counts as
        // not found; for example, CompanyId 5 with no dictionary fails.
        if (existingCompanyList?.ContainsKey(storageThresholdToPrepare.CompanyId) != true)
            preparedEntity.Validations.Add(new FluentValidation.Results.ValidationFailure(nameof(StorageThreshold.CompanyId),
                $"Company not found ID: {storageThresholdToPrepare.CompanyId}"));

        // A null StorageId compares as false, so a threshold without a storage skips both storage
        // checks.
        if (storageThresholdToPrepare.StorageId > 0)
        {
            // The found StorageDto is reused for the company check. A storage of company 2 given
            // for a threshold of company 3 is rejected even though the storage exists.
            if (existingStorageList?.TryGetValue(storageThresholdToPrepare.StorageId.Value, out var storage) != true)
                preparedEntity.Validations.Add(new FluentValidation.Results.ValidationFailure(nameof(StorageThreshold.StorageId),
                    $"Storage not found ID: {storageThresholdToPrepare.StorageId}"));
            else if (storage!.CompanyId != storageThresholdToPrepare.CompanyId)
                preparedEntity.Validations.Add(new FluentValidation.Results.ValidationFailure(nameof(StorageThreshold.StorageId),
                    $"Storage {storageThresholdToPrepare.StorageId} of company {storage.CompanyId} is not in company {storageThresholdToPrepare.CompanyId} of the threshold."));
        }

        // As with storage, a null or non-positive LocationId skips the location checks.
        if (storageThresholdToPrepare.LocationId > 0)
        {
            // A location is accepted only when its StorageId equals the threshold's StorageId. For
            // example, location 7 in storage 4 fails for a threshold naming storage 9.
            if (existingLocationList?.TryGetValue(storageThresholdToPrepare.LocationId.Value, out var location) != true)
                preparedEntity.Validations.Add(new FluentValidation.Results.ValidationFailure(nameof(StorageThreshold.LocationId),
                    $"Location not found ID: {storageThresholdToPrepare.LocationId}"));
            else if (location!.StorageId != storageThresholdToPrepare.StorageId)
                preparedEntity.Validations.Add(new FluentValidation.Results.ValidationFailure(nameof(StorageThreshold.LocationId),
                    $"Location {storageThresholdToPrepare.LocationId} is not in storage {storageThresholdToPrepare.StorageId}."));
        }

        // Entity stays unset whenever any failure was recorded, so callers must check Validations
        // before using Entity.
        if (preparedEntity.Validations.Count == 0)
        {
            // On update AutoMapper writes the input into the existing entity instance and returns
            // that instance, so the loaded entity itself is changed; on add a new entity is
            // created.
            preparedEntity.Entity = isForUpdate
                ? Mapper.Map(storageThresholdToPrepare, existingStorageThreshold)
                : Mapper.Map<StorageThreshold, StorageThresholdEntity>(storageThresholdToPrepare);
            // Zeroing here overrides whatever was mapped. A length of 1200 sent for a non-profile
            // article is stored as 0.
            if (!isStockArticleProfile)
                preparedEntity.Entity.Length = 0;
            if (!isStockArticlePlate)
                preparedEntity.Entity.Width = 0;
        }

        // Success is returned even when Validations holds failures.
        return Result.Success(preparedEntity);
    }

    /// <inheritdoc />
    public async Task<Result<int>> DeleteByStockArticleIds(IEnumerable<int>? stockArticleIds,
        int? companyId = null,
        CancellationToken cancellationToken = default)
    {
        // The trace text names this method differently from its declared name.
        _logger.LogTrace($"{nameof(DbStorageThresholdService)}: RemoveIdsForStockArticles called");

        var deletedCount = 0;
        // A null or empty id list gives 0 without calling the repository; companyId is passed
        // through to the repository unchanged.
        if (stockArticleIds?.Any() ?? false)
            deletedCount = await Repository.DeleteByStockArticleIds(stockArticleIds, companyId, cancellationToken);

        // Success is returned in every path that gets here, with the repository's count or 0.
        return Result.Success(deletedCount);
    }

    /// <inheritdoc />
    public async Task<Result<IReadOnlyList<StorageThresholdLink>>> GetAll(int? companyId = null,
        int? stockArticleId = null, int? storageId = null, int? locationId = null,
        StorageThresholdLink.AdditionalProperties? additionalProperties = null,
        CancellationToken cancellationToken = default)
    {
        _logger.LogTrace($"{nameof(DbStorageThresholdService)}: GetAll called");

        // Starts with no condition; each id that is set and positive adds one equality test. For
        // example, companyId 3 and storageId 0 give only CompanyId == 3, while all nulls load
        // every row.
        Expression<Func<StorageThresholdEntity, bool>>? filter = null;
        if (companyId > 0)
            filter = filter.AndAlso(entity => entity.CompanyId == companyId);
        if (stockArticleId > 0)
            filter = filter.AndAlso(entity => entity.StockArticleId == stockArticleId);
        if (storageId > 0)
            filter = filter.AndAlso(entity => entity.StorageId == storageId);
        if (locationId > 0)
            filter = filter.AndAlso(entity => entity.LocationId == locationId);

        // The base GetAll runs the repository query and hands the mapped links to
        // AddAdditionalProperties, which receives the same four ids so that its lookups cover the
        // same thresholds.
        return await GetAll(
            async () => await Repository.GetAll(false, filter, null, null, cancellationToken),
            async list => await AddAdditionalProperties(list, companyId, stockArticleId, storageId, locationId,
                additionalProperties, cancellationToken),
            false, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<IReadOnlyList<StorageThresholdEntity>> GetByStockArticleIdsAsEntityList(
        IEnumerable<int>? stockArticleIds, int? companyId = null, CancellationToken cancellationToken = default)
    {
        // Used directly by callers that need entities, and wrapped by GetByStockArticleIds for
        // callers that need links.
        _logger.LogTrace($"{nameof(DbStorageThresholdService)}: GetByStockArticleIdsAsEntityList called");

        IReadOnlyList<StorageThresholdEntity>? storageThresholdEntities = null;
        // A null or empty id list returns an empty array, never null, and the repository is not
        // called.
        if (stockArticleIds?.Any() ?? false)
            storageThresholdEntities = await Repository.GetByStockArticleIds(stockArticleIds, companyId,
                cancellationToken, false);

        return storageThresholdEntities ?? Array.Empty<StorageThresholdEntity>();
    }

    /// <inheritdoc />
    public async Task<Result<IReadOnlyList<StorageThresholdLink>>> GetByStockArticleIds(
        IEnumerable<int> stockArticleIds, int? companyId = null, CancellationToken cancellationToken = default)
    {
        _logger.LogTrace($"{nameof(DbStorageThresholdService)}: GetByStockArticleIds called");

        // The same selection as GetByStockArticleIdsAsEntityList, mapped to links.
        return await GetAll(
            async () => await GetByStockArticleIdsAsEntityList(stockArticleIds, companyId, cancellationToken),
            null, false, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<Result<IReadOnlyDictionary<int, bool>>> GetHasThresholdsForStockArticle(int? companyId,
        StockArticleFilter? stockArticleFilters, CancellationToken cancellationToken = default)
    {
        // The repository answers one row per stock article matched by the company and filter.
        _logger.LogTrace($"{nameof(DbStorageThresholdService)}: GetHasThresholdsForStockArticle called");

        var hasThresholdsList =
            await Repository.GetHasThresholdsForStockArticle(companyId, stockArticleFilters, cancellationToken);

        // ToDictionary throws on a repeated StockArticleId, so the repository rows must be unique
        // per stock article.
        return Result.Success<IReadOnlyDictionary<int, bool>>(
            hasThresholdsList.ToDictionary(x => x.StockArticleId, x => x.HasStorageThresholds));
    }

    /// <summary>
    /// Fills the requested optional properties on each link in place; it changes nothing when no
    /// flag is requested or the list is empty.
    /// </summary>
    private async Task<Result> AddAdditionalProperties(IReadOnlyList<StorageThresholdLink>? storageThresholdList,
        int? companyId, int? stockArticleId, int? storageId, int? locationId,
        StorageThresholdLink.AdditionalProperties? additionalProperties,
        CancellationToken cancellationToken)
    {
        if (!additionalProperties.HasValue || additionalProperties.Value == AdditionalProperties.None)
            return Result.Success();

        // An empty or null list returns before either external service is called.
        if (storageThresholdList is not { Count: > 0 })
            return Result.Success();

        // Shared by the local functions below; load and lookup failures are gathered here and
        // reported once after every link has been processed.
        var errors = new List<ObvaTec.Errors.Error>();
        // Each flag is read once into a local, and the local functions below decide from these
        // what to load and what to set.
        var addStockArticleName = additionalProperties?.HasFlag(AdditionalProperties.StockArticleName) ?? false;
        var addStorageName = additionalProperties?.HasFlag(AdditionalProperties.StorageName) ?? false;
        var addLocationName = additionalProperties?.HasFlag(AdditionalProperties.LocationName) ?? false;
        var addCanInputLength = additionalProperties?.HasFlag(AdditionalProperties.CanInputLength) ?? false;
        var addCanInputWidth = additionalProperties?.HasFlag(AdditionalProperties.CanInputWidth) ?? false;

        GetViewForStorageThresholdResponseDto? viewForStorageThreshold = null;
        IReadOnlyDictionary<int, StockArticleResults.ForStorageThreshold>? stockArticleDictionary = null;

        // Loads run before the loop, so each link is served from one view response and one stock
        // article dictionary instead of a call per link.
        await LoadView();

        foreach (var storageThresholdLink in storageThresholdList)
        {
            SetStockArticleProperties(storageThresholdLink);
            SetStorageNameProperty(storageThresholdLink);
            SetLocationNameProperty(storageThresholdLink);
        }

        // Links processed before or after a failure keep the properties already set; errors only
        // change the returned result.
        if (errors.Count > 0)
            return ValidationResult.WithErrors([.. errors]);

        return Result.Success();

        async Task LoadView()
        {
            // The view holds storage names, location names and the plate flag, so it is fetched
            // only for those three flags.
            if (addStorageName || addLocationName || addCanInputWidth)
            {
                // The constructor arguments are placeholders overwritten by the initializer. The
                // profile data is requested only when CanInputWidth is wanted.
                var viewResult = await GetService<IViewHttpService>().GetViewForStorageThreshold(
                    new GetViewForStorageThresholdQueryDto(null, null, null, null, false,
                        false, false)
                    {
                        CompanyId = companyId,
                        StockArticleId = stockArticleId,
                        StorageId = storageId,
                        LocationId = locationId,
                        WithStorage = addStorageName,
                        WithLocation = addLocationName,
                        WithStockArticleProfile = addCanInputWidth,
                    }, cancellationToken);
                // GetFromResult receives the errors list, so a failed view call joins the lookup
                // errors reported at the end.
                viewForStorageThreshold =
                    GetFromResult<GetViewForStorageThresholdResponseDto>(viewResult, errors);
            }

            // The stock article service supplies the name and profile id, and the profile id is
            // needed for both input flags.
            if (addStockArticleName || addCanInputLength || addCanInputWidth)
            {
                var stockArticleResult = await GetService<IDbStockArticleService>().GetForStorageThreshold(
                    new StorageThresholdFilter
                    {
                        CompanyId = companyId,
                        StockArticleId = stockArticleId,
                        StorageId = storageId,
                        LocationId = locationId
                    },
                    cancellationToken);
                // The dictionary is keyed by the threshold's Id, as the lookup in
                // SetStockArticleProperties shows.
                stockArticleDictionary = GetFromResult(stockArticleResult, errors);
            }
        }

        void SetStockArticleProperties(StorageThresholdLink storageThresholdLink)
        {
            // Links without a positive StockArticleId, without a positive Id or without an entry
            // in the loaded dictionary get none of the three stock article properties.
            if (!(storageThresholdLink.Data?.StockArticleId > 0))
                return;
            if (!(addStockArticleName || addCanInputLength || addCanInputWidth))
                return;
            if (storageThresholdLink.Id is not > 0)
                return;
            if (stockArticleDictionary == null ||
                !stockArticleDictionary.TryGetValue(storageThresholdLink.Id.Value, out var stockArticleResults))
                return;

            if (addStockArticleName)
                storageThresholdLink.SetAdditionalProperty(AdditionalProperties.StockArticleName,
                    stockArticleResults.Name);

            // A profile id above 0 means length can be entered. A null or 0 ProfileId gives false.
            var stockArticleProfileId = stockArticleResults.ProfileId;
            var canInputLength = stockArticleProfileId.GetValueOrDefault() > 0;
            if (addCanInputLength)
                storageThresholdLink.SetAdditionalProperty(
                    AdditionalProperties.CanInputLength, canInputLength);

            if (!addCanInputWidth)
                return;

            // Width defaults to false. The view is consulted only when the article has a profile
            // and the view loaded, so a non-profile article gets CanInputWidth false without a
            // lookup.
            var canInputWidth = false;
            if (canInputLength && viewForStorageThreshold.HasValue)
            {
                var canInputWidthResult = GetAdditionalProperty<GetViewForStorageThresholdValueDto, bool>(
                    viewForStorageThreshold.Value.StorageThresholds,
                    storageThresholdLink.Id.Value,
                    GetViewForStorageThresholdValueDto.StockArticleProfileIsPlate);
                // On a failed lookup the error is recorded and CanInputWidth is left unset for
                // this link, rather than being set to false.
                if (!canInputWidthResult.IsSuccess)
                {
                    errors.Add(canInputWidthResult.Error);
                    return;
                }

                canInputWidth = canInputWidthResult.Value;
            }

            storageThresholdLink.SetAdditionalProperty(
                AdditionalProperties.CanInputWidth, canInputWidth);
        }

        void SetStorageNameProperty(StorageThresholdLink storageThresholdLink)
        {
            // Names are set only for links that have a positive StorageId and when StorageName was
            // requested.
            if (storageThresholdLink.Data?.StorageId > 0 && addStorageName)
                SetViewProperty<string>(storageThresholdLink, GetViewForStorageThresholdValueDto.StorageName,
                    AdditionalProperties.StorageName);
        }

        void SetLocationNameProperty(StorageThresholdLink storageThresholdLink)
        {
            // Same rule as storage: a positive LocationId and the LocationName flag are both
            // required.
            if (storageThresholdLink.Data?.LocationId > 0 && addLocationName)
                SetViewProperty<string>(storageThresholdLink, GetViewForStorageThresholdValueDto.LocationName,
                    AdditionalProperties.LocationName);
        }

        // Reads one column of the loaded view for this link's Id and stores it under the given
        // additional property.
        void SetViewProperty<TValue>(StorageThresholdLink storageThresholdLink,
            GetViewForStorageThresholdValueDto dtoProperty,
            AdditionalProperties additionalProperty)
        {
            // If the view was not requested or failed to load, the property is left unset without
            // adding a further error.
            if (storageThresholdLink.Id is not > 0 || !viewForStorageThreshold.HasValue)
                return;

            var dtoResult = GetAdditionalProperty<GetViewForStorageThresholdValueDto, TValue>(
                viewForStorageThreshold.Value.StorageThresholds,
                storageThresholdLink.Id.Value, dtoProperty);

            // A failed lookup for one link adds an error and leaves that property unset; later
            // links are still processed.
            if (dtoResult.IsSuccess)
                storageThresholdLink.SetAdditionalProperty(additionalProperty, dtoResult.Value);
            else
                errors.Add(dtoResult.Error);
        }
    }
}
