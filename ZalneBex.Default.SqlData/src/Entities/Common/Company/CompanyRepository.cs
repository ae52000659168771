/*
 * Reads companies through the inherited SqlRepository query helpers. It returns them either as
 * whole entities, one or a list, or as dictionaries keyed by company id that hold only a few text
 * columns. Each method hands its cancellation token to the async query it runs.
 */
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

        public async Task<IDictionary<int, (string Name, string Description)>> GetMapById(IEnumerable<int> ids, CancellationToken cancellationToken)
        {
            // The projection fetches only Id, Name and Description. A null Description becomes an
            // empty string, but Name is passed through as it is.
            return await GetSelectByIds(ids, selector: i => new { i.Id, i.Name, i.Description }).ToDictionaryAsync(i => i.Id, i => (i.Name, i.Description ?? string.Empty), cancellationToken);
        }
        /// <summary>
        /// Written for the build (no piece holds it): the name and colour code of the companies asked for, of every
        /// company when no id is given.
        /// </summary>
        public async Task<IDictionary<int, (string? name, string? colorCode)>> GetAllDescriptionData(IEnumerable<int> ids, CancellationToken cancellationToken)
        {
            // A null ids stays null and means no filter. An empty sequence gives an empty list, so
            // it matches no company and returns an empty dictionary.
            var idList = ids?.ToList();
            var companies = await GetAll(false, idList is null ? null : i => idList.Contains(i.Id), cancellationToken: cancellationToken);
            return companies.ToDictionary(i => i.Id, i => ((string?)i.Name, (string?)i.ColorCode));
        }

        public async Task<CompanyEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        {
            return await Get(tracked, i => i.Id == id, null, cancellationToken);
        }
        public async Task<IReadOnlyList<CompanyEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
        {
            // This resolves to the inherited GetByIds(ids, tracked) query, not to this method,
            // because a bool cannot stand in for the CancellationToken parameter.
            return await GetByIds(ids, tracked).ToListAsync(cancellationToken);
        }

    }
}
