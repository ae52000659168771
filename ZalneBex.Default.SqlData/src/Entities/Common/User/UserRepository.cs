/*
 * Reads user rows through the inherited SQL repository helpers, passing filters, ordering and
 * tracking flags, and verifies credentials with an existence query.
 */
using System.Linq.Expressions;

using Microsoft.EntityFrameworkCore;

using ZalneBex.Core;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.User;

namespace ZalneBex.Default.SqlData.Entities.Common.User;

public class UserRepository : SqlRepository<UserEntity>, IUserRepository
{
  public UserRepository(IDbContext db)
      : base(db)
  { }


  public Task<IReadOnlyList<UserEntity>> GetAll(CancellationToken cancellationToken = default)
  => GetAll(false, null, o => o.OrderBy(a => a.Id), null, cancellationToken);

  public Task<UserEntity?> GetById(int id, CancellationToken cancellationToken, bool tracked)
  => Get(tracked, o => o.Id == id, null, cancellationToken);

  /// <summary>
  /// Compares the stored password with the supplied hash by exact equality, and counts only rows
  /// whose Ad is null, so such a user fails the check.
  /// </summary>
  public Task<bool> CheckPassword(string login, string hash, CancellationToken cancellationToken = default)
  => Any(o => o.Login == login && o.Ad == null && o.Password == hash, cancellationToken);

  public async Task<UserEntity?> GetByLogin(string login, CancellationToken cancellationToken = default)
  => await Get(false, o =>
            o.Login == login, null, cancellationToken);

  public async Task<IReadOnlyList<UserEntity>?> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken, bool tracked)
  => await GetByIds(ids, tracked).ToListAsync(cancellationToken);

}
