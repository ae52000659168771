/*
 * Declares two single-id lookups for MaterialCodeTypEntity on the plain IRepository, each
 * returning a read-only list, so the return type allows several rows or none for one id.
 */
using ZalneBex.Core;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.MaterialCodeTyp;

public interface IMaterialCodeTypRepository : IRepository<MaterialCodeTypEntity>
{
  Task<IReadOnlyList<MaterialCodeTypEntity>> GetByMaterialCode(
    int id,
    CancellationToken cancellationToken = default (CancellationToken));

  Task<IReadOnlyList<MaterialCodeTypEntity>> GetByMaterialType(
    int id,
    CancellationToken cancellationToken = default (CancellationToken));
}
