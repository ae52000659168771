/*
 * Declares vehicle-class data access on the shared id-based domain service. It adds a projected
 * lookup by ids, batch add and update of links, and asynchronous entity preparation from a domain
 * vehicle class for add and update.
 */
using System.Linq.Expressions;
using GarteVia.Core.Messaging;
using ZalneBex.Default.Entities.Shipping.VehicleClass;

namespace NormeLin.Services.DataBase.VehicleClasses;

public interface IDbVehicleClassService : IDbIdDomainService<VehicleClassEntity, VehicleClassLink>
{
    /// <summary>
    /// Generic over the projection type. The selector is an expression tree, so a query provider
    /// can translate it. Tracked defaults to false, and because the token comes before tracked and
    /// selector, those two are usually passed by name.
    /// </summary>
    Task<IReadOnlyList<T>> GetSelectByIds<T>(
        IEnumerable<int> ids,
        CancellationToken cancellationToken = default,
        bool tracked = false,
        Expression<Func<VehicleClassEntity, T>>? selector = null);

    Task<Result<IReadOnlyList<VehicleClassLink>>> Add(
        IEnumerable<VehicleClassLink> vehicleClassList,
        CancellationToken cancellationToken = default);

    Task<Result<IReadOnlyList<VehicleClassLink>>> Update(
        IEnumerable<VehicleClassLink> vehicleClassList,
        CancellationToken cancellationToken = default);

    Task<Result<PreparedEntity<VehicleClassEntity>>> PrepareVehicleClassEntityForAdd(
        NormeLin.VehicleClasses.VehicleClass vehicleClassToPrepare,
        CancellationToken cancellationToken = default);

    Task<Result<PreparedEntity<VehicleClassEntity>>> PrepareVehicleClassEntityForUpdate(
        NormeLin.VehicleClasses.VehicleClass vehicleClassToPrepare,
        int id,
        IReadOnlyList<VehicleClassEntity> existingVehicleClassList,
        CancellationToken cancellationToken = default);
}
