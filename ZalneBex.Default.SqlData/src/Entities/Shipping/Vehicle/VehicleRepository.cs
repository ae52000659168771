/*
 * Reads VehicleEntity rows through the SqlRepository base by wrapping its generic GetAll, Get and
 * GetByIds calls in vehicle-specific queries. Only GetById and GetByIds let callers choose the
 * tracked flag, and the other methods pass false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using ZalneBex.Default.Entities.Shipping.Vehicle;
using ZalneBex.Core.SqlData;
using ZalneBex.Core;
namespace ZalneBex.Default.SqlData.Entities.Shipping.Vehicle
{
    public class VehicleRepository : SqlRepository<VehicleEntity>, IVehicleRepository
    {
        public VehicleRepository(IDbContext db) : base(db) { }

        public Task<IReadOnlyList<VehicleEntity>> GetAll(CancellationToken cancellationToken = default)
        {
            // Results are ordered by Id so callers get a stable sequence; GetByCompany passes null
            // in that slot and asks for no order.
            return GetAll(false, null, x => x.OrderBy(o => o.Id), null, cancellationToken);
        }

        public async Task<IReadOnlyList<VehicleEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
        {
            // The base overload yields a query that EF Core's ToListAsync runs here, so the token
            // covers the database round trip.
            return await GetByIds(ids, tracked).ToListAsync(cancellationToken);
        }

        public async Task<VehicleEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        {
            return await Get(tracked, x => x.Id == id, null, cancellationToken);
        }

        public async Task<IReadOnlyList<VehicleEntity>> GetByCompany(int id, CancellationToken cancellationToken = default)
        {
            return await GetAll(false, x => x.CompanyId == id, null, null, cancellationToken);
        }
    }
}
