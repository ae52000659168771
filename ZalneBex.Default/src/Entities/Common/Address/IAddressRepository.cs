/*
 * Extends the id-keyed repository contract for AddressEntity with one batch query that takes many
 * supplier ids at once and returns a read-only list.
 */
using ZalneBex.Core;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.Address;

public interface IAddressRepository : IIdRepository<AddressEntity>
{
  Task<IReadOnlyList<AddressEntity>> GetBySupplierIds(
    IEnumerable<int> ids,
    CancellationToken cancellationToken = default (CancellationToken),
    bool tracked = false);
}
