using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Vehicles.Dto;
using NormeLin.HttpServices.Vehicles.Endpoints.Add;
using NormeLin.HttpServices.Vehicles.Endpoints.Delete;
using NormeLin.HttpServices.Vehicles.Endpoints.GetAll;
using NormeLin.HttpServices.Vehicles.Endpoints.GetById;
using NormeLin.HttpServices.Vehicles.Endpoints.GetTemplate;
using NormeLin.HttpServices.Vehicles.Endpoints.Update;
using System.Threading;
using System.Threading.Tasks;

namespace NormeLin.HttpServices.Vehicles;

/// <summary>
/// Represents the interface for application HTTP service vehicles
/// </summary>
public interface IVehicleHttpService
{
    /// <summary>
    /// Gets the application HTTP service vehicle items
    /// </summary>
    /// <param name="query">The query</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>The HTTP service vehicle items result</returns>
    Task<Result<ItemsResponseDto<VehicleDto>>> GetAll(GetAllVehicleQueryDto query, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets the application HTTP service vehicle by identifier
    /// </summary>
    /// <param name="query">The query</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>The HTTP service vehicle result</returns>
    Task<Result<VehicleDto>> GetById(GetVehicleByIdQueryDto query, CancellationToken cancellationToken = default);

    /// <summary>
    /// Adds the application HTTP service vehicle
    /// </summary>
    /// <param name="command">The command</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>The HTTP service vehicle result</returns>
    Task<Result<VehicleDto>> Add(AddVehicleCommandDto command, CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates the application HTTP service vehicle
    /// </summary>
    /// <param name="command">The command</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>The HTTP service vehicle result</returns>
    Task<Result<VehicleDto>> Update(UpdateVehicleCommandDto command, CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes the application HTTP service vehicle
    /// </summary>
    /// <param name="command">The command</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>The HTTP service vehicle result</returns>
    Task<Result<DeleteResponseDto>> Delete(DeleteVehicleCommandDto command, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets the application HTTP service vehicle template
    /// </summary>
    /// <param name="query">The query</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>The HTTP service vehicle template result</returns>
    Task<Result<TemplateResponseDto<DataVehicleDto>>> GetTemplate(GetVehicleTemplateQueryDto query, CancellationToken cancellationToken = default);
}
