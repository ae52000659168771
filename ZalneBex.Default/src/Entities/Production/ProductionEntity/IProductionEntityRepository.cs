/*
 * Adds a lookup to the ProductionEntityEntity repository whose ids parameter is one int, not a
 * sequence, and which returns a plain IEnumerable.
 */
using ZalneBex.Core;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Production.ProductionEntity;

public interface IProductionEntityRepository : IIdRepository<ProductionEntityEntity>
{
  Task<IEnumerable<ProductionEntityEntity>> GetForProductionEntityIds(
    int ids,
    CancellationToken cancellationToken = default (CancellationToken));
}
