/*
 * Serves profile records from the database as ProfileLink results, translating between
 * ProfileEntity and ProfileLink with AutoMapper and reporting missing rows as NotFound results
 * instead of exceptions. Reads go through the repository and, for GetById and GetAll, through
 * base-class helpers that take a loader delegate and an enrichment delegate. The enrichment step
 * is ApplyAdditionalProperties, which can mark each profile's used state. Writes map links onto
 * entities, stage them on the repository and then commit through the unit of work, so
 * SaveChangesAsync has to follow the repository call. Single-item Add and Update delegate to their
 * list versions and unwrap the first element, and the static error factories with the nested enum
 * supply this service's error codes.
 */
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Parameters;
using GarteVia.Core.Settings;
using GarteVia.Core.SqlData.Services.Database;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.Lib.Enums;
using NormeLin.Lib.Extensions;
using NormeLin.Lib.Parameters;
using ObvaTec.Errors;
using ObvaTec.Extensions;
using ObvaTec.Parameters;
using ZalneBex.Core;
using ZalneBex.Core.Extensions;
using ZalneBex.Default.Entities.Common.Profile;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using ZalneBex.Default.Enums;
using System.Linq.Expressions;

namespace NormeLin.Services.DataBase.Profiles;

/// <summary>
///     Handles creating, updating, deleting and retrieving profile data by using a <see cref="IProfileRepository" />
/// </summary>
public partial class DbProfileService : BaseDbIdDomainService<IProfileRepository, ProfileEntity, ProfileLink>, IDbProfileService
{
    #region Constructors

    /// <summary>
    /// Repository, mapper, unit of work and service provider go to the base class and are reached
    /// later through its Repository, Mapper and UnitOfWork members; only the logger and settings
    /// are kept here, and a null for either makes construction throw ArgumentNullException.
    /// </summary>
    public DbProfileService(ILogger<DbProfileService> logger, ApplicationsSettings applicationsSettings,
        IProfileRepository repository, IMapper mapper, IUnitOfWork unitOfWork, IServiceProvider serviceProvider)
        : base(repository, mapper, unitOfWork, serviceProvider)
    {
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        this.applicationsSettings = applicationsSettings
                                    ?? throw new ArgumentNullException(nameof(applicationsSettings));
    }

    #endregion Constructors

    #region Methods

    public async Task<Result<int>> Delete(int id, CancellationToken cancellationToken = default)
    {
        logger.LogTrace("Delete...");
        // Loaded untracked and removed through the repository; an empty or null lookup result
        // means the id does not exist, and NotFound is returned in that case.
        var getResult = await GetByIdsAsEntityList([id], false, cancellationToken);

        if (getResult != null && getResult.Count > 0)
        {
            // Removal is only staged on the repository, and the row is gone once SaveChangesAsync
            // commits; the count is fixed at 1 because exactly one id was looked up.
            await Repository.Remove(getResult[0], cancellationToken);
            await UnitOfWork.SaveChangesAsync(cancellationToken);
            return Result.Success(1);
        }

        return Result.NotFound<int>(BaseDbServiceError.EntityNotFound(id));
    }

    /// <summary>
    /// Loads the profile untracked and returns its raw Image bytes only for the Plate category; any
    /// other category gives NotFound carrying the Invalid error with the category name, not an
    /// empty array.
    /// </summary>
    public async Task<Result<byte[]>> GetProfileImageById(int id, CancellationToken cancellationToken = default)
    {
        var entity = await Repository.GetById(id, cancellationToken, false);

        if (entity is null)
        {
            return Result.NotFound<byte[]>(BaseDbServiceError.EntityNotFound(id));
        }

        if (entity.Category != ProfileCategoryEntity.Plate)
        {
            return Result.NotFound<byte[]>(Invalid(entity.Category.AsEnum<ProfileCategory>()));
        }

        return Result.Success(entity.Image);
    }

    /// <summary>
    /// Delegates to the base GetById with two callbacks: one loads the entity with the requested
    /// tracking, the other enriches the single link through ApplyAdditionalProperties, wrapped in a
    /// one-element list.
    /// </summary>
    public async Task<Result<ProfileLink>> GetById(
        int id,
        ProfileLink.AdditionalProperties? additionalProperties = null,
        bool tracked = true,
        CancellationToken cancellationToken = default)
    {
        logger.LogTrace("GetById...");
        return await GetById(
            id,
            async profileId => await Repository.GetById(profileId, cancellationToken, tracked),
            async profile => await ApplyAdditionalProperties([profile], additionalProperties, cancellationToken),
            false,
            cancellationToken);
    }

    /// <inheritdoc />
    public async Task<Result<IReadOnlyDictionary<int, int?>>> GetProfileIdForStock(IEnumerable<int> profileIds,
        CancellationToken cancellationToken = default)
    {
        // The unit system is not a parameter of this method: it is read from the global
        // DefaultStockUnitSystem data parameter and mapped to its entity enum on every call, so
        // the lookup follows whatever that setting holds at call time.
        var result = await Repository.GetIdForStock(profileIds,
            Mapper.Map<UnitSystemEntity>(GetParameters<DataParameters>().Get(p =>
                p.Global.DefaultStockUnitSystem)),
            cancellationToken);
        return Result.Success(result);
    }

    /// <inheritdoc />
    public async Task<Result<IReadOnlyList<ProfileLink>>> UpdateItems(IEnumerable<ProfileLink> dataList,
        CancellationToken cancellationToken = default)
    {
        logger.LogTrace("UpdateItems...");

        // A null list fails with an argument error before anything is loaded.
        if (dataList == null)
            return await Task.FromResult(Result.Failure<IReadOnlyList<ProfileLink>>(
                BaseDbServiceError.ArgumentNullError(nameof(dataList), $"{nameof(UpdateItems)}")));

        // check, which profiles exist
        var profileIds = new HashSet<int>();
        foreach (var profile in dataList)
        {
            // Every item must allow the update action; the first item that does not stops the
            // whole call before anything is loaded or changed. Ids go into a set, so a profile
            // listed twice is fetched once.
            if (!profile.CheckAction(isUpdateAllowed: true)) // add = false
            {
                return await Task.FromResult(Result.Failure<IReadOnlyList<ProfileLink>>(
                    InvalidDomainAction(profile.Action, nameof(UpdateItems))));
            }

            profileIds.Add(profile.Id.Value);
        }

        // get profile entity by profileIds
        IReadOnlyDictionary<int, ProfileEntity>? profiles = (await GetByIdsAsEntityList(profileIds, true, cancellationToken))?.ToDictionary();

        // The entities are loaded tracked, so mapping onto them below changes them in place and
        // SaveChangesAsync persists them without an explicit update call; a null lookup ends the
        // call as NotFound for all requested ids.
        if (profiles == null)
        {
            return Result.NotFound<IReadOnlyList<ProfileLink>>(BaseDbServiceError.EntitiesNotFound(profileIds.ToArray()));
        }

        // loop trough profiles and update
        HashSet<int> notUpdated = new();
        List<ProfileEntity> updated = new();
        foreach (var profile in dataList)
        {
            // Each link's Data is mapped onto its tracked entity; ids missing from the lookup, or
            // mapped to null, are collected in notUpdated. Example: links for ids 3 and 8 where
            // only 3 exists leave entity 3 modified and notUpdated = {8}.
            if (profiles.TryGetValue(profile.Id.Value, out var updateProfile))
            {
                if (updateProfile is not null)
                {
                    Mapper.Map(profile.Data, updateProfile);
                    updated.Add(updateProfile);
                    continue;
                }
            }

            notUpdated.Add(profile.Id.Value);
        }

        // save changes
        await UnitOfWork.SaveChangesAsync(cancellationToken);

        // if not all updated, return NotFound
        if (notUpdated.Count > 0)
            return await Task.FromResult(Result.NotFound<IReadOnlyList<ProfileLink>>(
                BaseDbServiceError.EntitiesNotFound(notUpdated.ToArray())));

        // return modified profiles
        return await Task.FromResult(Result.Success(Mapper.Map<IReadOnlyList<ProfileLink>>(updated)));
    }

    /// <summary>
    /// Builds the filter only from the arguments that are set: category alone, visibility alone, or
    /// both; with both null no filter is passed to the repository. Example: Plate with visible =
    /// true gives p.Category == Plate &amp;&amp; p.Visible == true.
    /// </summary>
    public async Task<Result<IReadOnlyList<ProfileLink>>> GetAll(
        ProfileCategory? profileCategory = null,
        bool? visible = null,
        bool tracked = true,
        ProfileLink.AdditionalProperties? additionalProperties = null,
        CancellationToken cancellationToken = default)
    {
        Expression<Func<ProfileEntity, bool>>? filter = null;
        if (profileCategory is not null) { filter = p => p.Category == (ProfileCategoryEntity?)profileCategory; }

        if (visible is not null)
        {
            // When a category filter already exists, the visibility predicate is joined to it with
            // AndAlso instead of replacing it.
            filter = filter is null ? p => p.Visible == visible : filter.AndAlso(p => p.Visible == visible);
        }

        // The repository query and the enrichment step are handed to the base GetAll as delegates;
        // no sorting is requested.
        return await GetAll(async () =>
        {
            return await Repository.GetAll(
                tracked,
                filter,
                null, // sorting
                null,
                cancellationToken);
        }, async list => await ApplyAdditionalProperties(list, additionalProperties, cancellationToken), cancellationToken: cancellationToken);
    }

    /// <inheritdoc />
    public async Task<Result<ProfileLink>> Add(ProfileLink profile,
        CancellationToken cancellationToken = default)
    {
        logger.LogTrace("Add...");
        // Reuses the list overload with a one-element array, so the value is the single mapped
        // profile at position 0, and a failure keeps its original error.
        var result = await Add([profile], cancellationToken);

        if (result.IsFailure)
        {
            return await Task.FromResult(Result.Failure<ProfileLink>(result.Error));
        }

        return await Task.FromResult(Result.Create(result.Value.First()));
    }

    /// <inheritdoc />
    public async Task<Result<IReadOnlyList<ProfileLink>>> Add(IEnumerable<ProfileLink> entities,
        CancellationToken cancellationToken = default)
    {
        logger.LogTrace("Add...");
        // New profiles are stored as visible whatever Visible value the incoming links carried,
        // because the flag is set on every entity after mapping and before the repository add.
        var profiles = Mapper.Map<IReadOnlyList<ProfileEntity>>(entities);
        foreach (var profile in profiles)
        {
            profile.Visible = true;
        }

        await Repository.Add(profiles, cancellationToken);
        await UnitOfWork.SaveChangesAsync(cancellationToken);

        // Links are mapped back from the entities after SaveChangesAsync, so they reflect the
        // entities as they stand after the commit.
        return await Task.FromResult(Result.Create(Mapper.Map<IReadOnlyList<ProfileLink>>(profiles)));
    }

    /// <inheritdoc />
    public async Task<Result<ProfileLink>> Update(ProfileLink profile,
        CancellationToken cancellationToken = default)
    {
        logger.LogTrace("Update...");
        var result = await UpdateItems([profile], cancellationToken);

        if (result.IsFailure)
        {
            // NotFound from the list update is narrowed to a single-entity error for this
            // profile's id, while other failures pass their error through unchanged.
            if (result.IsNotFound)
            {
                var profileId = profile.Id;
                return await Task.FromResult(Result.NotFound<ProfileLink>(BaseDbServiceError.EntityNotFound(profileId.GetValueOrDefault())));
            }

            return await Task.FromResult(Result.Failure<ProfileLink>(result.Error));
        }

        return await Task.FromResult(Result.Success(result.Value.First()));
    }

    /// <summary>
    /// Returns Success without touching the list when no property is requested or the list is
    /// empty. Only the UsedState flag is handled: the set of used profile ids is fetched once per
    /// call, not once per profile, and each profile is looked up in it by id.
    /// </summary>
    private async Task<Result> ApplyAdditionalProperties(IReadOnlyList<ProfileLink> profileList,
        ProfileLink.AdditionalProperties? additionalProperties, CancellationToken cancellationToken)
    {
        if (additionalProperties is null || additionalProperties == ProfileLink.AdditionalProperties.None)
        {
            return await Task.FromResult(Result.Success());
        }

        if (profileList == null || profileList.Count <= 0)
        {
            return await Task.FromResult(Result.Success());
        }

        var errors = new List<Error>();
        bool usedStateRequested = additionalProperties is not null && additionalProperties.Value.HasFlag(ProfileLink.AdditionalProperties.UsedState);

        // get used profiles if requested
        HashSet<int>? usedProfiles = null;
        if (usedStateRequested)
        {
            usedProfiles = await Repository.GetUsedProfile(cancellationToken);
        }

        // An empty used-profile set means no profile is in use, so every profile is marked unused.
        bool usedDataAvailable = usedProfiles is not null;

        // check, whether the profile is in use
        foreach (var profile in profileList)
        {
            if (usedStateRequested && usedDataAvailable)
            {
                var profileId = profile.Id;
                // Profiles without an id, or with an id of 0 or less, are skipped and keep
                // whatever UsedState they already had.
                if (profileId is not null && profileId.Value > 0)
                    profile.SetAdditionalProperty(ProfileLink.AdditionalProperties.UsedState, usedProfiles!.Contains(profileId.Value));
            }
        }

        if (errors.Count > 0)
        {
            return await Task.FromResult(ValidationResult.WithErrors(errors.ToArray()));
        }

        return await Task.FromResult(Result.Success());
    }

    /// <inheritdoc />
    public async Task<Result<IReadOnlyDictionary<int, ProfileResults.ForStockArticle>>> GetForStockArticle(
        StockArticleFilter? filters,
        CancellationToken cancellationToken = default)
    {
        logger.LogTrace($"{nameof(GetForStockArticle)}...");
        var result = new Dictionary<int, ProfileResults.ForStockArticle>();
        // Builds a map from stock article id to profile name and plate flag; a row without a
        // category counts as not a plate. Dictionary.Add throws if the repository returns the same
        // stock article id twice.
        var getForStockArticleResult = await Repository.GetForStockArticle(filters, cancellationToken);
        foreach (var profile in getForStockArticleResult)
        {
            var isPlate = profile.ProfileCategory?.AsEnum<ProfileCategory>().IsPlate() ?? false;
            result.Add(profile.StockArticleId, new ProfileResults.ForStockArticle(profile.ProfileName, isPlate));
        }
        return Result.Success<IReadOnlyDictionary<int, ProfileResults.ForStockArticle>>(result);
    }

    /// <inheritdoc />
    public async Task<Result<IReadOnlyDictionary<int, ProfileResults.ForStorageThreshold>>> GetForStorageThreshold(
        StorageThresholdFilter? filters,
        CancellationToken cancellationToken = default)
    {
        logger.LogTrace($"{nameof(GetForStorageThreshold)}...");
        var result = new Dictionary<int, ProfileResults.ForStorageThreshold>();
        var queryResult =
            await Repository.GetForStorageThreshold(filters, cancellationToken);
        foreach (var data in queryResult)
        {
            // Same null-category rule as the stock article lookup, keyed by storage threshold id
            // and keeping only the plate flag.
            var isPlate = data.ProfileCategory?.AsEnum<ProfileCategory>().IsPlate() ?? false;
            result.Add(data.StorageThresholdId,
                new ProfileResults.ForStorageThreshold(isPlate));
        }
        return Result.Success<IReadOnlyDictionary<int, ProfileResults.ForStorageThreshold>>(result);
    }

    /// <summary>
    /// Each error factory pairs a code from DbProfileServiceErrors with a readable message and the
    /// offending value as text; Invalid is the one used here, by GetProfileImageById for non-plate
    /// profiles.
    /// </summary>
    public static Error Invalid(ProfileCategory profileCategory)
        => new Error(
                DbProfileServiceErrors.Invalid,
                $"The profile with the category {profileCategory} is invalid.",
                profileCategory.ToString());

    public static Error NoEqualityProfile(int profileId)
        => new Error(
                DbProfileServiceErrors.NoEqualityProfile,
                $"There is no equality profile for profile with id {profileId}",
                profileId.ToString());

    public static Error NoProfileOrEqualityForStock(int profileId)
        => new Error(
                DbProfileServiceErrors.NoProfileOrEqualityForStock,
                $"There is no profile or equality for profile with id = {profileId}",
                profileId.ToString());

    #endregion Methods

    #region Fields

    private readonly ILogger<DbProfileService> logger;

    private readonly ApplicationsSettings applicationsSettings;

    #endregion Fields

    #region Nested type: DbProfileServiceErrors

    /// <summary>
    /// One code per static error factory above, passed as the first Error argument.
    /// </summary>
    public enum DbProfileServiceErrors
    {
        Invalid,
        NoEqualityProfile,
        NoProfileOrEqualityForStock
    }

    #endregion Nested type: DbProfileServiceErrors
}
