/*
 * Adds to the plain IRepository for SupplierCompanyEntity a generic batch lookup by ids, and if
 * keyFieldSelector is omitted, T has to be named at the call site.
 */
using ZalneBex.Core;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.SupplierCompany;

public interface ISupplierCompanyRepository : IRepository<SupplierCompanyEntity>
{
  Task<IReadOnlyList<SupplierCompanyEntity>> GetByIds<T>(
    IEnumerable<int> ids,
    Expression<Func<SupplierCompanyEntity, T>> keyFieldSelector = null,
    CancellationToken cancellationToken = default (CancellationToken),
    bool tracked = false);
}
