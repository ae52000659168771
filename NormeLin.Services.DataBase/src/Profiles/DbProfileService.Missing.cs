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
    /// The builder of the replace work unit (WorkUnit/Replace/ReplaceWorkUnit.cs) that replaces the profile of the id by
    /// the new one; the work-unit queue runs it.
    /// </summary>
    public Task<IWorkUnitBuilder> GetReplaceWorkUnit(int id, int newId, CancellationToken cancellationToken = default)
        => Task.FromResult<IWorkUnitBuilder>(new WorkUnitBuilder<WorkUnit.Replace.ReplaceWorkUnit, WorkUnit.Replace.ReplaceWorkUnitArgs>(
            new WorkUnit.Replace.ReplaceWorkUnitArgs { Id = id, NewId = newId }));
}
