using FluentValidation;
using FluentValidation.Results;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.HttpServices.Companies;
using NormeLin.HttpServices.Companies.Dto;
using NormeLin.HttpServices.Companies.Endpoints.GetAll;
using NormeLin.HttpServices.Locations;
using NormeLin.HttpServices.Locations.Dto;
using NormeLin.HttpServices.Locations.Endpoints.GetByIds;
using NormeLin.HttpServices.Materials;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Materials.Endpoints.GetByIds;
using NormeLin.HttpServices.Paintings;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Paintings.Endpoints.GetByIds;
using NormeLin.HttpServices.Products;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Products.Endpoints.GetByIds;
using NormeLin.HttpServices.Profiles;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.HttpServices.Profiles.Endpoints.GetByIds;
using NormeLin.HttpServices.Profiles.Endpoints.GetProfileIdForStock;
using NormeLin.HttpServices.Storages;
using NormeLin.HttpServices.Storages.Dto;
using NormeLin.HttpServices.Storages.Endpoints.GetByIds;
using NormeLin.HttpServices.Treatments;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.HttpServices.Treatments.Endpoints.GetByIds;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using Jalvavel.Stock.Lib.Enums;
using Jalvavel.Stock.Services.DataBase.StorageThresholds;
using Jalvavel.Stock.StockArticles;

namespace Jalvavel.Stock.Services.DataBase.StockArticles;

/// <summary>
/// The add and update routines: the articles of a batch and their thresholds are prepared against the articles,
/// usages and thresholds already stored and against the profiles, materials, treatments, paintings, products,
/// companies, storages and locations of NormeLin, loaded once for the whole batch, then saved together.
/// </summary>
public partial class DbStockArticleService
{
    /// <summary>
    /// Shared preparation for add and update. Validation failures are collected in the returned entity's
    /// Validations, so a successful result can still carry failures and no Entity. The requested profile is
    /// replaced by the profile of the stock unit system; an article already used in stock keeps what it stands
    /// for; a profile article needs its profile and material, a product article its product; no other article
    /// may stand for the same combination; the name is built from the profile, material, treatment and painting
    /// (or the product) while the article is not used.
    /// </summary>
    private async Task<Result<PreparedEntity<StockArticleEntity>>> PrepareStockArticle(StockArticle stockArticleToPrepare,
        bool isUpdate, int id, IReadOnlyList<StockArticleEntity>? existingStockArticleList,
        IReadOnlyDictionary<int, StockArticleUsedType>? exisitingStockArticleIsUsed,
        IReadOnlyDictionary<int, int?>? profileIdForStockDictionary,
        IReadOnlyDictionary<int, ProfileDto>? existingProfileList, IReadOnlyDictionary<int, MaterialDto>? existingMaterialList,
        IReadOnlyDictionary<int, TreatmentDto>? existingTreatmentList, IReadOnlyDictionary<int, PaintingDto>? existingPaintingList,
        IReadOnlyDictionary<int, ProductDto>? existingProductList, CancellationToken cancellationToken)
    {
        var preparedEntity = new PreparedEntity<StockArticleEntity>();

        // Failures are appended to Validations; a failure result here (an argument is null) returns at once.
        var validationResult = ValidateDomain<IValidator<StockArticle>, StockArticle>(stockArticleValidator,
            stockArticleToPrepare, preparedEntity.Validations);
        if (validationResult.IsFailure)
            return Result.Failure<PreparedEntity<StockArticleEntity>>(validationResult.Error);
        if (preparedEntity.Validations.Count > 0)
            return Result.Success(preparedEntity);

        // On update the target is taken only from the preloaded list, never queried here.
        var existingStockArticle = isUpdate ? existingStockArticleList?.FirstOrDefault(e => e.Id == id) : null;
        if (isUpdate && existingStockArticle is null)
        {
            preparedEntity.Validations.Add(new ValidationFailure(nameof(StockArticleEntity.Id), $"Stock article with ID {id} not found."));
            return Result.Success(preparedEntity);
        }

        // Remplacer le profilId de l'article par celui du profil de stock
        var profileIsPrepared = true;
        if ((stockArticleToPrepare.ProfileId ?? 0) != (existingStockArticle?.ProfileId ?? 0) && stockArticleToPrepare.ProfileId > 0)
        {
            var profileId = stockArticleToPrepare.ProfileId.Value;
            if (profileIdForStockDictionary?.TryGetValue(profileId, out var stockProfileId) != true)
            {
                preparedEntity.Validations.Add(new ValidationFailure(nameof(StockArticle.ProfileId), $"Aucun profil défini à l'index '{profileId}'"));
                profileIsPrepared = false;
            }
            else if (stockProfileId.GetValueOrDefault() <= 0)
            {
                preparedEntity.Validations.Add(new ValidationFailure(nameof(StockArticle.ProfileId), $"Aucun profil de stock défini pour le profil '{profileId}'"));
                profileIsPrepared = false;
            }
            else
            {
                stockArticleToPrepare.ProfileId = stockProfileId;
            }
        }

        // Null and 0 both count as "not set", so null to 0 is not a change; a new article always has its links set.
        var profileHasChanged = (stockArticleToPrepare.ProfileId ?? 0) != (existingStockArticle?.ProfileId ?? 0);
        var materialHasChanged = (stockArticleToPrepare.MaterialId ?? 0) != (existingStockArticle?.MaterialId ?? 0);
        var productHasChanged = (stockArticleToPrepare.ProductId ?? 0) != (existingStockArticle?.ProductId ?? 0);
        var hasLinkedEntityId = existingStockArticle is null
            | profileHasChanged
            | materialHasChanged
            | (stockArticleToPrepare.TreatmentId ?? 0) != (existingStockArticle?.TreatmentId ?? 0)
            | (stockArticleToPrepare.PaintingId ?? 0) != (existingStockArticle?.PaintingId ?? 0)
            | productHasChanged
            | (stockArticleToPrepare.PartId ?? 0) != (existingStockArticle?.PartId ?? 0);
        var valuationUnitIdHasChanged = (stockArticleToPrepare.ValuationUnitId ?? 0) != (existingStockArticle?.ValuationUnitId ?? 0);

        StockArticleUsedType stockArticleUsedType = existingStockArticle is not null
            && exisitingStockArticleIsUsed?.TryGetValue(existingStockArticle.Id, out var exisitingStockArticleIsUsedType) == true
                ? exisitingStockArticleIsUsedType
                : 0;

        // Articles already used in stock keep their linked profile, material, treatment, painting, product and part.
        if (existingStockArticle is not null && hasLinkedEntityId
            && (stockArticleUsedType == StockArticleUsedType.Used || stockArticleUsedType == StockArticleUsedType.UsedWithDimensions))
            preparedEntity.Validations.Add(new(nameof(StockArticleEntity), "U článku v používaném skladu není možné změnit materiál, povrchovou úpravu, motiv, profil a profilový produkt."));

        // The unit is locked only for UsedWithDimensions; a plain Used article may still change its valuation unit.
        if (valuationUnitIdHasChanged && stockArticleUsedType == StockArticleUsedType.UsedWithDimensions)
            preparedEntity.Validations.Add(new(nameof(StockArticleEntity), "U článku v používaném skladu s rozměry není možné změnit jednotku."));

        if ((stockArticleToPrepare.ValuationUnitId ?? 0) <= 0)
            preparedEntity.Validations.Add(new(nameof(StockArticleEntity), "Jednotak není vyplněná."));

        ProfileDto? profile = null;
        MaterialDto? material = null;
        TreatmentDto? treatment = null;
        PaintingDto? painting = null;
        ProductDto? product = null;
        var materialIsPrepared = true;
        var productIsPrepared = true;
        var isProfile = stockArticleToPrepare.ProfileId > 0;
        var isProduct = stockArticleToPrepare.ProductId > 0;

        if (hasLinkedEntityId)
        {
            // A parent whose id changed must be known; one that did not change is taken when it was loaded.
            if (isProfile && profileIsPrepared)
            {
                profile = existingProfileList?.TryGetValue(stockArticleToPrepare.ProfileId!.Value, out var existingProfile) == true ? existingProfile : null;
                if (profile is null && profileHasChanged)
                {
                    preparedEntity.Validations.Add(new ValidationFailure(nameof(StockArticle.ProfileId), $"Aucun profil défini à l'index '{stockArticleToPrepare.ProfileId}'"));
                    profileIsPrepared = false;
                }
            }

            if (isProfile)
            {
                // A missing MaterialId becomes 0 and is reported as an unknown material at index 0.
                var materialId = stockArticleToPrepare.MaterialId.GetValueOrDefault();
                material = existingMaterialList?.TryGetValue(materialId, out var existingMaterial) == true ? existingMaterial : null;
                if (material is null && materialHasChanged)
                {
                    preparedEntity.Validations.Add(new ValidationFailure(nameof(StockArticle.MaterialId), $"Aucun matériau défini à l'index '{materialId}'"));
                    materialIsPrepared = false;
                }
            }

            if (isProduct)
            {
                product = existingProductList?.TryGetValue(stockArticleToPrepare.ProductId!.Value, out var existingProduct) == true ? existingProduct : null;
                if (product is null && productHasChanged)
                {
                    preparedEntity.Validations.Add(new ValidationFailure(nameof(StockArticle.ProductId), $"Aucun produit défini à l'index '{stockArticleToPrepare.ProductId}'"));
                    productIsPrepared = false;
                }
            }

            // Treatment and painting ids that cannot be resolved are skipped silently.
            if (stockArticleToPrepare.TreatmentId > 0 && existingTreatmentList?.TryGetValue(stockArticleToPrepare.TreatmentId.Value, out var existingTreatment) == true)
                treatment = existingTreatment;
            if (stockArticleToPrepare.PaintingId > 0 && existingPaintingList?.TryGetValue(stockArticleToPrepare.PaintingId.Value, out var existingPainting) == true)
                painting = existingPainting;

            // The name and key would be built from incomplete parents.
            if ((isProfile && (!profileIsPrepared || !materialIsPrepared)) || (isProduct && !productIsPrepared))
                return Result.Success(preparedEntity);

            // Duplicity hledej vždycky proti celé aktivní DB: a key match on the article's own id is not a duplicate.
            var key = StockArticle.GetKey(stockArticleToPrepare.ProfileId, stockArticleToPrepare.MaterialId, stockArticleToPrepare.TreatmentId,
                stockArticleToPrepare.PaintingId, stockArticleToPrepare.ProductId, stockArticleToPrepare.PartId);
            var existingStockArticleIdByKeyDictionary = await Repository.GetByKeys([key], cancellationToken);
            if (existingStockArticleIdByKeyDictionary.TryGetValue(key, out var existingArticleId) && existingArticleId != existingStockArticle?.Id)
            {
                preparedEntity.Validations.Add(new(nameof(StockArticleEntity), $"Zadaná kombinace článku již existuje v ID: {existingArticleId}"));
                return Result.Success(preparedEntity);
            }
        }

        // A new article, or one not used whose links changed, is named from its parents; any other keeps its name.
        if (existingStockArticle is null || (hasLinkedEntityId && stockArticleUsedType == StockArticleUsedType.NotUsed))
            stockArticleToPrepare.Name = isProfile
                ? (profile?.Name ?? string.Empty) + " - " + (material?.Name ?? string.Empty) + (treatment is not null ? " - " + treatment.Name : string.Empty) + (painting is not null ? " - " + painting.Name : string.Empty)
                : isProduct
                    ? (product?.Name ?? "")
                    : "";
        else
            stockArticleToPrepare.Name = existingStockArticle.Name;

        // Mapping runs only when nothing failed, so Entity stays unset whenever Validations has entries.
        if (preparedEntity.Validations.Count == 0)
            preparedEntity.Entity = isUpdate
                ? Mapper.Map(stockArticleToPrepare, existingStockArticle)
                : Mapper.Map<StockArticle, StockArticleEntity>(stockArticleToPrepare);

        return Result.Success(preparedEntity);
    }

    /// <summary>
    /// Checks that the action of every link is one the caller allows (a link without an action is the article
    /// the request names: an add without an id, an update with one), then saves the batch.
    /// </summary>
    private async Task<Result<IReadOnlyList<StockArticleLink>>> AddInternal(IEnumerable<StockArticleLink> stockArticleList, int companyId,
        bool isAddAllowed, bool isUpdateAllowed, bool isKeepAllowed, CancellationToken cancellationToken)
    {
        if (stockArticleList is null)
            return Result.Failure<IReadOnlyList<StockArticleLink>>(BaseDbServiceError.ArgumentNullError(nameof(stockArticleList), nameof(AddInternal)));

        var linkList = stockArticleList.ToList();
        foreach (var stockArticleLink in linkList)
        {
            var action = stockArticleLink.Action is DomainAction.None
                ? (stockArticleLink.Id > 0 ? DomainAction.Update : DomainAction.Add)
                : stockArticleLink.Action;
            var isAllowed = action switch
            {
                DomainAction.Add => isAddAllowed,
                DomainAction.Update => isUpdateAllowed,
                DomainAction.Keep => isKeepAllowed,
                _ => false
            };
            if (!isAllowed)
                return Result.Failure<IReadOnlyList<StockArticleLink>>(InvalidDomainAction(action, nameof(StockArticle)));
        }

        return await ImportDomainList(linkList, companyId, isAddAllowed, isUpdateAllowed || isKeepAllowed, false, cancellationToken);
    }

    /// <summary>
    /// Saves a batch: a link without an id adds its article, a link with one updates it (or, kept or with
    /// skipUpdateStockArticles, leaves it as stored). The thresholds a link carries are saved for the company:
    /// those without an id are added, those with one updated, the kept ones left, and the article's other
    /// thresholds of the company removed; a link without a threshold list leaves its thresholds as they are. Any
    /// validation failure rejects the whole batch before anything is saved; the rest is saved in one go.
    /// </summary>
    private async Task<Result<IReadOnlyList<StockArticleLink>>> ImportDomainList(IEnumerable<StockArticleLink> stockArticleList, int companyId,
        bool isAddAllowed, bool isUpdateAllowed, bool skipUpdateStockArticles, CancellationToken cancellationToken)
    {
        logger.LogTrace("ImportDomainList");

        if (stockArticleList is null)
            return Result.Failure<IReadOnlyList<StockArticleLink>>(BaseDbServiceError.ArgumentNullError(nameof(stockArticleList), nameof(ImportDomainList)));

        var linkList = stockArticleList.ToList();
        if (linkList.Count == 0)
            return Result.Success((IReadOnlyList<StockArticleLink>)Array.Empty<StockArticleLink>());

        // Every referenced id is collected first, so each referenced entity is fetched once for the batch.
        HashSet<int> staIdsToLoad = [], prfIdsToLoad = [], matIdsToLoad = [], trtIdsToLoad = [], pntIdsToLoad = [], prdIdsToLoad = [],
            strIdsToLoad = [], locIdsToLoad = [];
        var hasThresholdList = false;
        foreach (var stockArticleLink in linkList)
        {
            if (stockArticleLink.Id > 0)
                staIdsToLoad.Add(stockArticleLink.Id.Value);

            var stockArticle = stockArticleLink.Data;
            if (stockArticle?.ProfileId > 0) prfIdsToLoad.Add(stockArticle.ProfileId.Value);
            if (stockArticle?.MaterialId > 0) matIdsToLoad.Add(stockArticle.MaterialId.Value);
            if (stockArticle?.TreatmentId > 0) trtIdsToLoad.Add(stockArticle.TreatmentId.Value);
            if (stockArticle?.PaintingId > 0) pntIdsToLoad.Add(stockArticle.PaintingId.Value);
            if (stockArticle?.ProductId > 0) prdIdsToLoad.Add(stockArticle.ProductId.Value);

            foreach (var threshold in stockArticleLink.Thresholds ?? [])
            {
                hasThresholdList = true;
                if (threshold.Data?.StorageId > 0) strIdsToLoad.Add(threshold.Data.StorageId.Value);
                if (threshold.Data?.LocationId > 0) locIdsToLoad.Add(threshold.Data.LocationId.Value);
            }
        }

        IReadOnlyList<StockArticleEntity>? existingStockArticleList = null;
        IReadOnlyDictionary<int, StockArticleUsedType>? exisitingStockArticleIsUsed = null;
        IReadOnlyList<StorageThresholdEntity>? existingThresholdList = null;
        if (staIdsToLoad.Count > 0)
        {
            existingStockArticleList = await GetByIdsAsEntityList(staIdsToLoad, false, cancellationToken);
            var isUsedResult = await GetIsUsed(staIdsToLoad, cancellationToken);
            if (isUsedResult.IsFailure)
                return Result.Failure<IReadOnlyList<StockArticleLink>>(isUsedResult.Error);
            exisitingStockArticleIsUsed = isUsedResult.Value;
            // Thresholds are read for this company only, so thresholds of other companies are left alone.
            existingThresholdList = await GetService<IDbStorageThresholdService>().GetByStockArticleIdsAsEntityList(staIdsToLoad, companyId, cancellationToken);
        }

        // A lookup that cannot be had leaves its dictionary null, and what needs it fails its validation.
        IReadOnlyDictionary<int, int?>? profileIdForStockDictionary = null;
        IReadOnlyDictionary<int, ProfileDto>? profileDictionary = null;
        if (prfIdsToLoad.Count > 0)
        {
            profileIdForStockDictionary = (await Lookup<IProfileHttpService, GetProfileIdForStockResponseDto>(
                client => client.GetProfileIdForStock(new GetProfileIdForStockQueryDto(prfIdsToLoad), cancellationToken)))?.ProfileIdDictionary;

            // The profiles are those of the stock unit system that the requested ones are replaced by.
            var stockProfileIds = profileIdForStockDictionary?.Values.Where(stockProfileId => stockProfileId > 0)
                .Select(stockProfileId => stockProfileId!.Value).ToHashSet() ?? [];
            if (stockProfileIds.Count > 0)
                profileDictionary = await Lookup<IProfileHttpService, IReadOnlyDictionary<int, ProfileDto>>(
                    client => client.GetByIds(new GetProfileByIdsQueryDto(stockProfileIds), cancellationToken));
        }

        var materialDictionary = matIdsToLoad.Count > 0
            ? await Lookup<IMaterialHttpService, IReadOnlyDictionary<int, MaterialDto>>(
                client => client.GetByIds(new GetMaterialByIdsQueryDto(matIdsToLoad, null, null), cancellationToken))
            : null;
        var treatmentDictionary = trtIdsToLoad.Count > 0
            ? await Lookup<ITreatmentHttpService, IReadOnlyDictionary<int, TreatmentDto>>(
                client => client.GetByIds(new GetTreatmentByIdsQueryDto(trtIdsToLoad, null, null), cancellationToken))
            : null;
        var paintingDictionary = pntIdsToLoad.Count > 0
            ? await Lookup<IPaintingHttpService, IReadOnlyDictionary<int, PaintingDto>>(
                client => client.GetByIds(new GetPaintingByIdsQueryDto(pntIdsToLoad, null, null), cancellationToken))
            : null;
        var productDictionary = prdIdsToLoad.Count > 0
            ? await Lookup<IProductHttpService, IReadOnlyDictionary<int, ProductDto>>(
                client => client.GetByIds(new GetProductByIdsQueryDto(prdIdsToLoad), cancellationToken))
            : null;

        // Companies, storages and locations serve only the thresholds.
        var companyDictionary = hasThresholdList
            ? await Lookup<ICompanyHttpService, IReadOnlyDictionary<int, CompanyDto>>(
                client => client.GetAll(new GetAllCompanyQueryDto(), cancellationToken))
            : null;
        var storageDictionary = strIdsToLoad.Count > 0
            ? await Lookup<IStorageHttpService, IReadOnlyDictionary<int, StorageDto>>(
                client => client.GetByIds(new GetStorageByIdsQueryDto(strIdsToLoad), cancellationToken))
            : null;
        var locationDictionary = locIdsToLoad.Count > 0
            ? await Lookup<ILocationHttpService, IReadOnlyDictionary<int, LocationDto>>(
                client => client.GetByIds(new GetLocationByIdsQueryDto(locIdsToLoad), cancellationToken))
            : null;

        var validations = new List<ValidationFailure>();
        var savedStockArticleList = new List<StockArticleEntity>();
        var stockArticleToAddList = new List<StockArticleEntity>();
        var stockArticleToUpdateList = new List<StockArticleEntity>();
        var thresholdsToAddList = new List<StorageThresholdEntity>();
        var thresholdsToUpdateList = new List<StorageThresholdEntity>();
        var thresholdsToRemoveList = new List<StorageThresholdEntity>();
        var storageThresholdService = GetService<IDbStorageThresholdService>();

        foreach (var stockArticleLink in linkList)
        {
            var isUpdate = stockArticleLink.Id > 0;
            if (isUpdate ? !isUpdateAllowed : !isAddAllowed)
                return Result.Failure<IReadOnlyList<StockArticleLink>>(
                    InvalidDomainAction(isUpdate ? DomainAction.Update : DomainAction.Add, nameof(StockArticle)));

            StockArticleEntity? stockArticleEntity;
            if (isUpdate && (skipUpdateStockArticles || stockArticleLink.Action == DomainAction.Keep))
            {
                // The article stays as stored; only its thresholds are saved.
                stockArticleEntity = existingStockArticleList?.FirstOrDefault(e => e.Id == stockArticleLink.Id);
                if (stockArticleEntity is null)
                {
                    validations.Add(new ValidationFailure(nameof(StockArticleEntity.Id), $"Stock article with ID {stockArticleLink.Id} not found."));
                    continue;
                }
            }
            else
            {
                var preparedResult = await PrepareStockArticle(stockArticleLink.Data, isUpdate, stockArticleLink.Id ?? 0,
                    existingStockArticleList, exisitingStockArticleIsUsed, profileIdForStockDictionary, profileDictionary,
                    materialDictionary, treatmentDictionary, paintingDictionary, productDictionary, cancellationToken);
                if (preparedResult.IsFailure)
                    return Result.Failure<IReadOnlyList<StockArticleLink>>(preparedResult.Error);

                validations.AddRange(preparedResult.Value.Validations);
                stockArticleEntity = preparedResult.Value.Entity;
                if (stockArticleEntity is null)
                    continue;
                (isUpdate ? stockArticleToUpdateList : stockArticleToAddList).Add(stockArticleEntity);
            }
            savedStockArticleList.Add(stockArticleEntity);

            if (stockArticleLink.Thresholds is null)
                continue;

            // Length is entered only for an article of a profile, width only for one of a plate.
            var isStockArticleProfile = stockArticleEntity.ProfileId > 0;
            var isStockArticlePlate = isStockArticleProfile
                && profileDictionary?.TryGetValue(stockArticleEntity.ProfileId!.Value, out var stockArticleProfile) == true
                && stockArticleProfile.Category is ProfileCategoryDto.Plate or ProfileCategoryDto.TreadPlate or ProfileCategoryDto.GratingPlate;

            var thresholdIdsToKeep = new HashSet<int>();
            foreach (var thresholdLink in stockArticleLink.Thresholds)
            {
                if (thresholdLink.Action == DomainAction.Keep)
                {
                    if (thresholdLink.Id > 0)
                        thresholdIdsToKeep.Add(thresholdLink.Id.Value);
                    continue;
                }

                if (thresholdLink.Data is not null)
                {
                    thresholdLink.Data.CompanyId = companyId;
                    thresholdLink.Data.StockArticleId = stockArticleEntity.Id;
                }

                var isThresholdUpdate = thresholdLink.Id > 0;
                var preparedThresholdResult = isThresholdUpdate
                    ? storageThresholdService.PrepareStorageThresholdEntityForUpdate(thresholdLink.Data!, thresholdLink.Id!.Value,
                        existingThresholdList!, companyDictionary!, storageDictionary!, locationDictionary!, isStockArticleProfile, isStockArticlePlate)
                    : storageThresholdService.PrepareStorageThresholdEntityForAdd(thresholdLink.Data!,
                        companyDictionary!, storageDictionary!, locationDictionary!, isStockArticleProfile, isStockArticlePlate);
                if (preparedThresholdResult.IsFailure)
                    return Result.Failure<IReadOnlyList<StockArticleLink>>(preparedThresholdResult.Error);

                validations.AddRange(preparedThresholdResult.Value.Validations);
                var thresholdEntity = preparedThresholdResult.Value.Entity;
                if (thresholdEntity is null)
                    continue;

                if (isThresholdUpdate)
                {
                    thresholdIdsToKeep.Add(thresholdEntity.Id);
                    thresholdsToUpdateList.Add(thresholdEntity);
                }
                else
                {
                    // A new article gets its id on the save; the threshold follows it through its article.
                    if (!isUpdate)
                        thresholdEntity.StockArticle = stockArticleEntity;
                    thresholdsToAddList.Add(thresholdEntity);
                }
            }

            if (isUpdate)
                thresholdsToRemoveList.AddRange(existingThresholdList?.Where(threshold => threshold.StockArticleId == stockArticleEntity.Id
                    && !thresholdIdsToKeep.Contains(threshold.Id)) ?? []);
        }

        // Any failure rejects the whole batch before anything is added or saved.
        if (validations.Count > 0)
            return validations.AsValidationResult<IReadOnlyList<StockArticleLink>>();

        // A single SaveChangesAsync after every queued step, so all additions, updates and removals are saved together.
        await Repository.Add(stockArticleToAddList, cancellationToken);
        await Repository.Update(stockArticleToUpdateList, cancellationToken);
        await storageThresholdService.AddPrepared(thresholdsToAddList, cancellationToken);
        await storageThresholdService.UpdatePrepared(thresholdsToUpdateList, cancellationToken);
        await storageThresholdService.Remove(thresholdsToRemoveList, false, cancellationToken);
        await UnitOfWork.SaveChangesAsync(cancellationToken);

        // The links come back in the order of the batch, with the ids the save gave.
        return Result.Success<IReadOnlyList<StockArticleLink>>(savedStockArticleList.Select(Mapper.Map<StockArticleLink>).ToList());
    }

    /// <summary>
    /// Adds or updates one article (the id, when given, selects the one to update) and fills the link in place
    /// with what was saved, expanded as asked.
    /// </summary>
    private async Task<Result> AddOrUpdateInternal(SingleItemList<StockArticleLink> stockArticleList, int? stockArticleId,
        int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? partId, int? companyId,
        StockArticleLink.ExpandLinks? expandLinks, StockArticleLink.AdditionalProperties? additionalProperties,
        CancellationToken cancellationToken)
    {
        var stockArticleLink = stockArticleList[0];
        if (stockArticleId > 0)
            stockArticleLink.Id = stockArticleId;

        var savedResult = await ImportDomainList(stockArticleList, companyId ?? 0, true, true, false, cancellationToken);
        if (savedResult.IsFailure)
            return savedResult;

        var savedLink = savedResult.Value[0];
        stockArticleLink.Id = savedLink.Id;
        stockArticleLink.Data = savedLink.Data;
        stockArticleLink.CreationDate = savedLink.CreationDate;

        return await ValidateAsync(stockArticleList, stockArticleLink.Id, profileId, materialId, treatmentId, paintingId, productId, partId,
            cancellationToken, companyId, expandLinks, additionalProperties);
    }

    /// <summary>
    /// Calls a NormeLin client taken from the service provider; a client that is not registered, a failed
    /// result or an unreachable service give null, as a lookup that found nothing.
    /// </summary>
    private async Task<TValue?> Lookup<TClient, TValue>(Func<TClient, Task<Result<TValue>>> call)
        where TClient : notnull
        where TValue : class
    {
        var client = ServiceProvider.GetService<TClient>();
        if (client is null)
        {
            logger.LogWarning("{Client} is not registered", typeof(TClient).Name);
            return null;
        }

        try
        {
            var result = await call(client);
            if (result.IsSuccess)
                return result.Value;

            logger.LogWarning("{Client}: {Error}", typeof(TClient).Name, result.Error?.Message);
            return null;
        }
        catch (HttpRequestException exception)
        {
            logger.LogWarning(exception, "{Client} could not be reached", typeof(TClient).Name);
            return null;
        }
    }
}

/// <summary>
/// A read-only list of exactly one item, so that a single link goes the way of a batch.
/// </summary>
public sealed class SingleItemList<T>(T item) : IReadOnlyList<T>
{
    public T this[int index] => index == 0 ? item : throw new ArgumentOutOfRangeException(nameof(index));
    public int Count => 1;
    public IEnumerator<T> GetEnumerator() { yield return item; }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
}
