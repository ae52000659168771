/*
 * Declares supplier queries that, for one supplier id, return lists of related int ids for
 * addresses, tooling, contacts and companies, plus two lookups scoped to a company.
 */
using ZalneBex.Core;
using ZalneBex.Default.Enums;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.Supplier;

public interface ISupplierRepository : IIdRepository<SupplierEntity>
{
  Task<IReadOnlyList<int>> GetAddressesForSupplier(
    int id,
    CancellationToken cancellationToken = default (CancellationToken));

  Task<IReadOnlyList<int>> GetToolsForSupplier(
    int id,
    CancellationToken cancellationToken = default (CancellationToken));

  Task<IReadOnlyList<int>> GetContactsForSupplier(
    int id,
    CancellationToken cancellationToken = default (CancellationToken));

  Task<IReadOnlyList<int>> GetCompanyForSupplier(
    int id,
    CancellationToken cancellationToken = default (CancellationToken));

  /// <summary>
  /// GetIdsByCompany and GetByCompany take the same parameters. One yields only ids, the other full
  /// entities, and supplierType is nullable, so null is an accepted argument.
  /// </summary>
  Task<IReadOnlyList<int>> GetIdsByCompany(
    int cpyId,
    SupplierTypeEntity? supplierType,
    CancellationToken cancellationToken = default (CancellationToken));

  Task<IReadOnlyList<SupplierEntity>> GetByCompany(
    int cpyId,
    SupplierTypeEntity? supplierType,
    CancellationToken cancellationToken = default (CancellationToken));
}
