/*
 * Adds to the plain IRepository for SupplierAddressEntity a generic batch lookup by ids, and if
 * keyFieldSelector is omitted, T has to be named at the call site.
 */
using ZalneBex.Core;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.SupplierAddress;

public interface ISupplierAddressRepository : IRepository<SupplierAddressEntity>
{
  Task<IReadOnlyList<SupplierAddressEntity>> GetByIds<T>(
    IEnumerable<int> ids,
    Expression<Func<SupplierAddressEntity, T>> keyFieldSelector = null,
    CancellationToken cancellationToken = default (CancellationToken),
    bool tracked = false);
}
