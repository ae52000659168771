/*
 * Extends the ContactEntity repository with one batch query that takes both a set of ids and a
 * ContactTypeEntity.
 */
using ZalneBex.Core;
using ZalneBex.Default.Enums;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.Contact;

public interface IContactRepository : IIdRepository<ContactEntity>
{
  /// <summary>
  /// tracked defaults to false, so callers must pass true explicitly when they want it.
  /// </summary>
  Task<IReadOnlyList<ContactEntity>> GetByContactTypeIds(
    IEnumerable<int> ids,
    ContactTypeEntity contactType,
    CancellationToken cancellationToken = default (CancellationToken),
    bool tracked = false);
}
