using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.VehicleClasses.Dto;
using NormeLin.HttpServices.VehicleClasses.Endpoints.Add;
using NormeLin.HttpServices.VehicleClasses.Endpoints.Delete;
using NormeLin.HttpServices.VehicleClasses.Endpoints.GetAll;
using NormeLin.HttpServices.VehicleClasses.Endpoints.GetById;
using NormeLin.HttpServices.VehicleClasses.Endpoints.GetTemplate;
using NormeLin.HttpServices.VehicleClasses.Endpoints.Update;
using System.Threading;
using System.Threading.Tasks;

namespace NormeLin.HttpServices.VehicleClasses;

/// <summary>
/// Represents the interface for application HTTP service vehicle classes
/// </summary>
public interface IVehicleClassHttpService
{
    /// <summary>
    /// Gets the application HTTP service vehicle class items
    /// </summary>
    /// <param name="query">The query</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>The HTTP service vehicle class items result</returns>
    Task<Result<ItemsResponseDto<VehicleClassDto>>> GetAll(GetAllVehicleClassQueryDto query, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets the application HTTP service vehicle class by identifier
    /// </summary>
    /// <param name="query">The query</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>The HTTP service vehicle class result</returns>
    Task<Result<VehicleClassDto>> GetById(GetVehicleClassByIdQueryDto query, CancellationToken cancellationToken = default);

    /// <summary>
    /// Adds the application HTTP service vehicle class
    /// </summary>
    /// <param name="command">The command</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>The HTTP service vehicle class result</returns>
    Task<Result<VehicleClassDto>> Add(AddVehicleClassCommandDto command, CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates the application HTTP service vehicle class
    /// </summary>
    /// <param name="command">The command</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>The HTTP service vehicle class result</returns>
    Task<Result<VehicleClassDto>> Update(UpdateVehicleClassCommandDto command, CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes the application HTTP service vehicle class
    /// </summary>
    /// <param name="command">The command</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>The HTTP service vehicle class result</returns>
    Task<Result<DeleteResponseDto>> Delete(DeleteVehicleClassCommandDto command, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets the application HTTP service vehicle class template
    /// </summary>
    /// <param name="query">The query</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>The HTTP service vehicle class template result</returns>
    Task<Result<TemplateResponseDto<DataVehicleClassDto>>> GetTemplate(GetVehicleClassTemplateQueryDto query, CancellationToken cancellationToken = default);
}
