using GarteVia.Core.Messaging;
using GarteVia.Core.Services.WorkUnit;
using ObvaTec.Process;
using NormeLin.Lib.Enums;
using ZalneBex.Default.Enums;

namespace NormeLin.Services.DataBase.Profiles;

/// <summary>
/// What IDbProfileService names and no piece of the service held.
/// </summary>
public partial class DbProfileService
{
    /// <summary>
    /// The profiles of the unit system.
    /// </summary>
    public async Task<Result<IReadOnlyList<ProfileLink>>> GetByUnitSystem(UnitSystem unitSystem, CancellationToken cancellationToken = default)
    {
        var unit = Mapper.Map<UnitSystemEntity>(unitSystem);
        return await GetAll(async () => await Repository.GetAll(false, p => p.Unit == unit, null, null, cancellationToken), null, false, cancellationToken);
    }

    /// <summary>
    /// The profiles of the unit system that the repository gives for stock.
    /// </summary>
    public async Task<Result<IReadOnlyList<ProfileLink>>> GetByUnitSystemForStock(UnitSystem unitSystem, CancellationToken cancellationToken = default)
        => await GetAll(async () => await Repository.GetByUnitSystemForStock(Mapper.Map<UnitSystemEntity>(unitSystem), cancellationToken), null, false, cancellationToken);

    /// <summary>
    /// The replace work unit (WorkUnit/Replace/ReplaceWorkUnit.cs) waits for the plate offcut and nesting bar services
    /// and for BaseWorkUnit's OnRun form; nothing shows how its builder is made.
    /// </summary>
    public Task<IWorkUnitBuilder> GetReplaceWorkUnit(int id, int newId, CancellationToken cancellationToken = default)
        => throw new NotSupportedException("DbProfileService.GetReplaceWorkUnit: the replace work unit is not in the build");
}
