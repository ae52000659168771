using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.User;

namespace NormeLin.Services.SqlData;

/// <summary>
/// IUserRepository over the in-memory DataDbContext, through LINQ (035's UserRepository reads ids through SQL, which
/// the in-memory store cannot run).
/// </summary>
public class UserInMemoryRepository(IDbContext dbContext) : SqlRepository<UserEntity>(dbContext), IUserRepository
{
    public async Task<UserEntity?> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => await Get(tracked, e => e.Id == id, null, cancellationToken);

    public Task<IReadOnlyList<UserEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }

    public Task<IReadOnlyList<UserEntity>> GetAll(CancellationToken cancellationToken = default)
        => GetAll(false, null, o => o.OrderBy(a => a.Id), null, cancellationToken);

    public async Task<UserEntity?> GetByLogin(string name, CancellationToken cancellationToken = default)
        => await Get(false, o => o.Login == name, null, cancellationToken);

    public Task<bool> CheckPassword(string login, string hash, CancellationToken cancellationToken = default)
        => Any(o => o.Login == login && o.Ad == null && o.Password == hash, cancellationToken);
}
