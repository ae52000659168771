using Microsoft.EntityFrameworkCore;
using ZalneBex.Core;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.ProjectManager.Project;

namespace Jalvavel.Analysis.Services.SqlData.InMemory;

/// <summary>
/// The id lookups of the dashboard repositories over the in-memory AnalysisDbContext, and what their dashboard
/// queries share: the company's projects, and the window test the dashboard service applies to the cards (a date in
/// the window, or a span across it).
/// </summary>
public abstract class AnalysisInMemoryRepository<TEntity>(IDbContext dbContext) : SqlRepository<TEntity>(dbContext), IIdRepository<TEntity>
    where TEntity : class, IIdEntity
{
    protected IDbContext DbContext { get; } = dbContext;

    public async Task<TEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => (await Get(tracked, e => e.Id == id, null, cancellationToken))!;

    public Task<IReadOnlyList<TEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
    {
        var idList = ids.ToList();
        return GetAll(tracked, e => idList.Contains(e.Id), null, null, cancellationToken);
    }

    protected Task<List<TEntity>> Rows(CancellationToken cancellationToken)
        => DbContext.Set<TEntity>().AsNoTracking().ToListAsync(cancellationToken);

    protected Task<Dictionary<int, string>> CompanyProjects(int companyId, CancellationToken cancellationToken)
        => DbContext.Set<ProjectEntity>().AsNoTracking().Where(p => p.CompanyId == companyId)
            .ToDictionaryAsync(p => p.Id, p => p.Name, cancellationToken);

    protected static bool InWindow(DateTime? start, DateTime? end, DateTime startDate, DateTime endDate)
        => start >= startDate && start <= endDate
           || end >= startDate && end <= endDate
           || start <= endDate && end >= startDate;
}
