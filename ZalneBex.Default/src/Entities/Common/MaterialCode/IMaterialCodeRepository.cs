/*
 * Declares two MaterialCodeEntity queries, one by a single company id and one by a batch of ids.
 */
using ZalneBex.Core;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.MaterialCode;

public interface IMaterialCodeRepository : IIdRepository<MaterialCodeEntity>
{
  Task<IReadOnlyList<MaterialCodeEntity>> GetByCompany(int id, CancellationToken cancellationToken = default (CancellationToken));

  /// <summary>
  /// companyId is nullable and has no default, so callers must pass it, even as null.
  /// </summary>
  Task<IReadOnlyList<MaterialCodeEntity>> GetForMaterials(
    IEnumerable<int> ids,
    int? companyId,
    CancellationToken cancellationToken = default (CancellationToken));
}
