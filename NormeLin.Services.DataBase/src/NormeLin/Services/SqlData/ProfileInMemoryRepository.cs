using Microsoft.EntityFrameworkCore;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Profile;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.SqlData;

/// <summary>
/// IProfileRepository over the in-memory DataDbContext, through LINQ. The in-memory store holds no parts, production
/// entities, thresholds or profile equivalences; the stock articles' profiles are read from its stock article table.
/// </summary>
public class ProfileInMemoryRepository(IDbContext dbContext) : SqlRepository<ProfileEntity>(dbContext), IProfileRepository
{
    public async Task<ProfileEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => (await Get(tracked, e => e.Id == id, null, cancellationToken))!;

    public Task<IReadOnlyList<ProfileEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }

    /// <summary>
    /// Nothing in the store uses a profile.
    /// </summary>
    public Task<HashSet<int>> GetUsedProfile(CancellationToken cancellationToken = default) => Task.FromResult(new HashSet<int>());

    /// <summary>
    /// Repoints the store's stock articles of the old profile to the new one, at once (the SQL repository's update runs
    /// at once too); the plate offcuts and nesting bars are moved by their own services, and no other table of the
    /// store refers to a profile.
    /// </summary>
    public async Task ReplaceProfileByAnother(int oldId, int newId, IEnumerable<ZalneBex.Core.TableVariables.TableAndColumn> exclude, CancellationToken cancellationToken = default)
    {
        foreach (var article in await dbContext.Set<StockArticleEntity>().Where(a => a.ProfileId == oldId).ToListAsync(cancellationToken))
            article.ProfileId = newId;
        await dbContext.SaveChangesAsync(cancellationToken);
    }

    /// <summary>
    /// The store holds no equivalences between profiles.
    /// </summary>
    public Task DeleteProfileEquivalence(int id, int equivId, CancellationToken cancellationToken = default) => Task.CompletedTask;

    public Task<IEnumerable<int>> GetPartsForProfile(int id, CancellationToken cancellationToken = default) => Task.FromResult(Enumerable.Empty<int>());

    public Task<IEnumerable<int>> GetProductionEntityForProfile(int id, CancellationToken cancellationToken = default) => Task.FromResult(Enumerable.Empty<int>());

    /// <summary>
    /// A profile of the stock unit system is its own stock profile; one of the other unit system would take its
    /// equivalent, and the store holds none, so it maps to null, as an id that no profile has.
    /// </summary>
    public async Task<IReadOnlyDictionary<int, int?>> GetIdForStock(IEnumerable<int> ids, UnitSystemEntity stockUnitSystem, CancellationToken cancellationToken = default)
    {
        var idList = ids.Distinct().ToList();
        var inStockUnit = (await dbContext.Set<ProfileEntity>().AsNoTracking()
                .Where(p => idList.Contains(p.Id) && p.Unit == stockUnitSystem).Select(p => p.Id).ToListAsync(cancellationToken))
            .ToHashSet();
        return idList.ToDictionary(id => id, id => inStockUnit.Contains(id) ? id : (int?)null);
    }

    public Task<IReadOnlyList<ProfileEntity>> GetByUnitSystemForStock(UnitSystemEntity unitSystem, CancellationToken cancellationToken = default)
        => GetAll(false, p => p.Unit == unitSystem, null, null, cancellationToken);

    public async Task<IReadOnlyList<ProfileResults.ForStockArticle>> GetForStockArticle(StockArticleFilter? filters = null, CancellationToken cancellationToken = default)
        => await (from article in StockArticleInMemoryView.Articles(dbContext, filters)
                  join profile in dbContext.Set<ProfileEntity>() on article.ProfileId equals profile.Id
                  select new ProfileResults.ForStockArticle(article.Id, profile.Name, null, profile.Category)).ToListAsync(cancellationToken);

    public Task<IReadOnlyList<ProfileResults.ForStorageThreshold>> GetForStorageThreshold(StorageThresholdFilter? filters = null, CancellationToken cancellationToken = default)
        => Task.FromResult<IReadOnlyList<ProfileResults.ForStorageThreshold>>([]);
}
