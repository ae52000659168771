/*
 * Defines the database service contract for nesting bar entities. On top of the base id service it
 * adds a batch recompute-state setter and an id lookup by profile.
 */
using GarteVia.Core.SqlData.Services.Database;
using ZalneBex.Default.Entities.Nesting.NestingBar;

namespace NormeLin.Services.DataBase.NestingBars
{
    public interface IDbNestingBarService : IDbIdService<NestingBarEntity>
    {
        Task SetRecomputeState(IEnumerable<int> nestingBarIds, CancellationToken cancellationToken = default);

        Task<IEnumerable<int>> GetIdsForProfile(int id, CancellationToken cancellationToken = default);
    }
}
