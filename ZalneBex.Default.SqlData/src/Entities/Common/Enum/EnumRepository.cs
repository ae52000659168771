/*
 * Reads enum entities through a generic SQL repository, by one id or by a set of ids, and declares
 * an Entity Framework configuration for employee entities. Both lookups pass false to base-class
 * helpers and return read-only lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using ObvaTec;
using ZalneBex.Default.Entities.Common.Enum;
using ZalneBex.Default.Entities.Common.Employee;
using ZalneBex.Core.SqlData;

namespace ZalneBex.Default.SqlData.Entities.Common.Enum
{
	public class EnumRepository : SqlRepository<EnumEntity>, IEnumRepository
    {
		public EnumRepository(IDbContext db) : base(db)
		{
		}


        /// <summary>
        /// Returns a list, not one entity, because it filters GetAll by Id instead of fetching a
        /// single row.
        /// </summary>
        public async Task<IReadOnlyList<EnumEntity>> GetById(int id, CancellationToken cancellationToken)
        {
            var data = await this.GetAll(false, x => x.Id == id, cancellationToken: cancellationToken);
            return data;
        }

        public async Task<IReadOnlyList<EnumEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken)
        {
            // Passing false matches GetById; the list is materialised here so the
            // cancellation token applies.
            var data = await this.GetByKeyFieldIds<int>(ids, false, x => x.Id).ToListAsync(cancellationToken);
            return data;
        }

    }
}

namespace ZalneBex.Default.SqlData.Entities.Common.Employee
{
    /// <summary>
    /// Adds no mappings of its own; the constructor only calls the base constructor.
    /// </summary>
    internal sealed class EmployeeConfiguration : EntityTypeConfiguration<EmployeeEntity>
    {
        public EmployeeConfiguration()
            : base()
        {

        }
    }


}
