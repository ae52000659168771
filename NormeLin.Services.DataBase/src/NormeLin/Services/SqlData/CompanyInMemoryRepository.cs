using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Company;

namespace NormeLin.Services.SqlData;

/// <summary>
/// ICompanyRepository over the in-memory DataDbContext, through LINQ (035's CompanyRepository reads by ids through
/// SQL, which the in-memory store cannot run).
/// </summary>
public class CompanyInMemoryRepository(IDbContext dbContext) : SqlRepository<CompanyEntity>(dbContext), ICompanyRepository
{
    public async Task<CompanyEntity?> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => await Get(tracked, e => e.Id == id, null, cancellationToken);

    public Task<IReadOnlyList<CompanyEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }

    public async Task<IDictionary<int, (string? name, string? colorCode)>> GetAllDescriptionData(IEnumerable<int> ids, CancellationToken cancellationToken)
    {
        var idList = ids?.ToList();
        var companies = await GetAll(false, idList is null ? null : e => idList.Contains(e.Id), null, null, cancellationToken);
        return companies.ToDictionary(e => e.Id, e => ((string?)e.Name, (string?)e.ColorCode));
    }
}
