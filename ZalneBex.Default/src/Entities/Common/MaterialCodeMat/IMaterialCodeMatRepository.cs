/*
 * Builds on the plain IRepository for MaterialCodeMatEntity and declares two single-id lookups
 * through different keys, plus a batch lookup over many ids.
 */
using ZalneBex.Core;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.MaterialCodeMat;

public interface IMaterialCodeMatRepository : IRepository<MaterialCodeMatEntity>
{
  Task<IReadOnlyList<MaterialCodeMatEntity>> GetByMaterialCod(int id, CancellationToken cancellationToken = default (CancellationToken));

  Task<IReadOnlyList<MaterialCodeMatEntity>> GetByMaterial(int id, CancellationToken cancellationToken = default (CancellationToken));

  /// <summary>
  /// companyId and tracked default to null and false, so a call with only ids compiles, and because
  /// the token sits between them, named arguments help when setting tracked.
  /// </summary>
  Task<IReadOnlyList<MaterialCodeMatEntity>> GetForMaterials(
    IEnumerable<int> ids,
    int? companyId = null,
    CancellationToken cancellationToken = default (CancellationToken),
    bool tracked = false);
}
