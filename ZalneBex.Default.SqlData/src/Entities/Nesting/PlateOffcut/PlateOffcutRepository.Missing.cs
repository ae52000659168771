using ZalneBex.Default.Entities.Nesting.PlateOffcut;

namespace ZalneBex.Default.SqlData.Entities.Nesting.PlateOffcut;

/// <summary>
/// IPlateOffcutRepository's names joined to the repository's own methods (written against another version of the
/// interface): GetPlateOffcuts is the offcut ids of a profile (004's GetPlateOffcutIdsByProfileId calls it so).
/// </summary>
public partial class PlateOffcutRepository
{
    public async Task<PlateOffcutEntity> GetById(int id, CancellationToken cancellationToken = default, bool tracked = false)
        => await GetExistedOffcut(id, tracked, cancellationToken);

    public Task<IReadOnlyList<PlateOffcutEntity>> GetByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default, bool tracked = false)
        => GetExistedOffcuts(ids, tracked);

    public Task<IEnumerable<int>> GetPlateOffcuts(int id, CancellationToken cancellationToken = default)
        => GetOffcutIdsByProfile(id, cancellationToken);
}
