/*
 * Extends the UserEntity repository with a full listing, a lookup by login string, and a bool
 * check that takes a login and a hash rather than a raw password.
 */
using ZalneBex.Core;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.User;

public interface IUserRepository : IIdRepository<UserEntity>
{
  Task<IReadOnlyList<UserEntity>> GetAll(CancellationToken cancellationToken = default (CancellationToken));

  Task<UserEntity> GetByLogin(string name, CancellationToken cancellationToken = default (CancellationToken));

  Task<bool> CheckPassword(
    string login,
    string hash,
    CancellationToken cancellationToken = default (CancellationToken));
}
