/*
 * Declares two EnumEntity lookups that both return lists, so even the single-id GetById yields a
 * list of rows, and neither token parameter is optional.
 */
using ZalneBex.Core;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.Enum;

public interface IEnumRepository : IRepository<EnumEntity>
{
  Task<IReadOnlyList<EnumEntity>> GetById(int id, CancellationToken cancellationToken);

  Task<IReadOnlyList<EnumEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken);
}
