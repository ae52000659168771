/*
 * Declares vehicle data access on the shared id-based domain service. Its reads take both expand
 * options and additional-property options. It also adds batch add and update of links and
 * asynchronous entity preparation from a domain vehicle.
 */
using GarteVia.Core.Messaging;
using ZalneBex.Default.Entities.Shipping.Vehicle;

namespace NormeLin.Services.DataBase.Vehicles;

public interface IDbVehicleService : IDbIdDomainService<VehicleEntity, VehicleLink>
{
    /// <summary>
    /// Every parameter is optional, so a call with no arguments is valid; the company and
    /// vehicle-class ids are nullable.
    /// </summary>
    Task<Result<IReadOnlyList<VehicleLink>>> GetAll(
        int? companyId = default,
        int? vehicleClassId = default,
        VehicleLink.ExpandLinks? expandLinks = default,
        VehicleLink.AdditionalProperties? additionalProperties = default,
        CancellationToken cancellationToken = default);

    Task<Result<VehicleLink>> GetById(
        int id,
        VehicleLink.ExpandLinks? expandLinks = default,
        VehicleLink.AdditionalProperties? additionalProperties = default,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes the same expand and additional-property options as GetById, so a batch can be
    /// requested in the same shape as a single vehicle.
    /// </summary>
    Task<Result<IReadOnlyList<VehicleLink>>> GetByIds(
        IEnumerable<int> ids,
        VehicleLink.ExpandLinks? expandLinks = default,
        VehicleLink.AdditionalProperties? additionalProperties = default,
        CancellationToken cancellationToken = default);

    Task<Result<IReadOnlyList<VehicleLink>>> Add(
        IEnumerable<VehicleLink> vehicleList,
        CancellationToken cancellationToken = default);

    Task<Result<IReadOnlyList<VehicleLink>>> Update(
        IEnumerable<VehicleLink> vehicleList,
        CancellationToken cancellationToken = default);

    Task<Result<PreparedEntity<VehicleEntity>>> PrepareVehicleEntityForAdd(
        NormeLin.Vehicles.Vehicle vehicleToPrepare,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Update preparation also needs the target id and the existing vehicle entities, which the
    /// caller passes in already loaded.
    /// </summary>
    Task<Result<PreparedEntity<VehicleEntity>>> PrepareVehicleEntityForUpdate(
        NormeLin.Vehicles.Vehicle vehicleToPrepare,
        int id,
        IReadOnlyList<VehicleEntity> existingVehicleList,
        CancellationToken cancellationToken = default);
}
