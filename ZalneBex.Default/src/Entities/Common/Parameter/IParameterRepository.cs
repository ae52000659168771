/*
 * Declares three ParameterEntity operations: a fetch driven by a list of id and name pairs, and
 * two calls that take an entity and a nullable company id, one returning id and name pairs and one
 * returning a bool.
 */
using ZalneBex.Core;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.Parameter;

public interface IParameterRepository : IRepository<ParameterEntity>
{
  /// <summary>
  /// Unlike most sibling methods, tracked comes before the token here, and the result is a plain
  /// IEnumerable rather than a read-only list.
  /// </summary>
  Task<IEnumerable<ParameterEntity>> GetByList(
    List<(int id, string name)> list,
    bool tracked = false,
    System.Threading.CancellationToken cancellationToken = default (System.Threading.CancellationToken));

  Task<IReadOnlyList<(int id, string name)>> GetResultTableQueryResult(
    ParameterEntity entity,
    int? companyId,
    System.Threading.CancellationToken cancellationToken = default (System.Threading.CancellationToken));

  Task<bool> ExecuteValidationQuery(
    ParameterEntity entity,
    int? companyId,
    System.Threading.CancellationToken cancellationToken = default (System.Threading.CancellationToken));
}
