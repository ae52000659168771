using Microsoft.EntityFrameworkCore;
using ObvaTec;
using ZalneBex.Core;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Company;
using System.Linq.Expressions;

namespace ZalneBex.Default.SqlData.Entities.Common.Company
{
    public class CompanyRepository: SqlRepository<CompanyEntity>, ICompanyRepository
    {
        public CompanyRepository(IDbContext db) : base(db)
        {
        }

        /// <summary>
        /// Returns only id, name and description rather than whole entities; ids with no row are
        /// simply absent from the map.
        /// </summary>
        public async Task<IDictionary<int, (string Name, string Description)>> GetMapById(IEnumerable<int> ids, CancellationToken cancellationToken)
        {
            // A null description is stored as empty text, so callers never see null in the tuple.
            // Duplicate ids in the input do not break the dictionary, since each row comes back
            // once per id.
            return await GetSelectByIds(ids, select: i => new { i.Id, i.Name, i.Description }).ToDictionaryAsync(i => i.Id, i => (i.Name, i.Description ?? string.Empty), cancellationToken);
        }
        public async Task<CompanyEntity> Get(int id, bool tracked, CancellationToken cancellationToken)
        {
            return await Get(tracked, i => i.Id == id, null, cancellationToken);
        }
        public async Task<IReadOnlyList<CompanyEntity>> Get(IEnumerable<int> ids, bool tracked, CancellationToken cancellationToken)
        {
            return await GetByIds(ids, tracked).ToListAsync(cancellationToken);
        }

    }
}
