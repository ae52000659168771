/*
 * Defines the database service contract for plate offcut entities. It adds an id lookup from a
 * single id and a batch reassignment of the profile id for the given offcut ids.
 */
using GarteVia.Core.SqlData.Services.Database;
using ZalneBex.Default.Entities.Nesting.PlateOffcut;

namespace NormeLin.Services.DataBase.PlateOffcuts
{
    public interface IDbPlateOffcutService : IDbIdService<PlateOffcutEntity>
    {
        Task<IEnumerable<int>> GetPlateOffcuts(int id, CancellationToken cancellationToken = default);

        Task UpdateProfileId(IEnumerable<int> ids, int newProfileId, CancellationToken cancellationToken = default);
    }
}
