/*
 * Extends the ProfileEntity repository with two write-style calls that return a plain Task,
 * replacing one profile id with another and deleting an equivalence between two ids. The rest are
 * reads: a set of used ids, ids that depend on one profile, a stock-oriented id mapping and
 * listing keyed by UnitSystemEntity, and projections for stock articles and storage thresholds.
 */
using ZalneBex.Core;
using ZalneBex.Core.TableVariables;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using ZalneBex.Default.Enums;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.Profile;

public interface IProfileRepository : IIdRepository<ProfileEntity>
{
  /// <summary>
  /// The result is a HashSet, so its ids are distinct and suited to fast membership checks.
  /// </summary>
  Task<HashSet<int>> GetUsedProfile(CancellationToken cancellationToken = default (CancellationToken));

  /// <summary>
  /// exclude has no default, so callers with nothing to skip must still pass a sequence, such as an
  /// empty one.
  /// </summary>
  Task ReplaceProfileByAnother(
    int oldId,
    int newId,
    IEnumerable<TableAndColumn> exclude,
    CancellationToken cancellationToken = default (CancellationToken));

  Task DeleteProfileEquivalence(
    int id,
    int equivId,
    CancellationToken cancellationToken = default (CancellationToken));

  Task<IEnumerable<int>> GetPartsForProfile(int id, CancellationToken cancellationToken = default (CancellationToken));

  Task<IEnumerable<int>> GetProductionEntityForProfile(
    int id,
    CancellationToken cancellationToken = default (CancellationToken));

  /// <summary>
  /// Values are int?, so an id in the result may map to null as well as to another id.
  /// </summary>
  Task<IReadOnlyDictionary<int, int?>> GetIdForStock(
    IEnumerable<int> ids,
    UnitSystemEntity stockUnitSystem,
    CancellationToken cancellationToken = default (CancellationToken));

  Task<IReadOnlyList<ProfileEntity>> GetByUnitSystemForStock(
    UnitSystemEntity unitSystem,
    CancellationToken cancellationToken = default (CancellationToken));

  Task<IReadOnlyList<ProfileResults.ForStockArticle>> GetForStockArticle(
    StockArticleFilter? filters = null,
    CancellationToken cancellationToken = default (CancellationToken));

  Task<IReadOnlyList<ProfileResults.ForStorageThreshold>> GetForStorageThreshold(
    StorageThresholdFilter? filters = null,
    CancellationToken cancellationToken = default (CancellationToken));
}
