using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Units.Dto;
using NormeLin.HttpServices.Units.Endpoints.Add;
using NormeLin.HttpServices.Units.Endpoints.Delete;
using NormeLin.HttpServices.Units.Endpoints.GetAll;
using NormeLin.HttpServices.Units.Endpoints.GetById;
using NormeLin.HttpServices.Units.Endpoints.GetTemplate;
using NormeLin.HttpServices.Units.Endpoints.Update;
using System.Threading;
using System.Threading.Tasks;

namespace NormeLin.HttpServices.Units;

/// <summary>
/// Represents the interface for application HTTP service units
/// </summary>
public interface IUnitHttpService
{
    /// <summary>
    /// Gets the application HTTP service unit items
    /// </summary>
    /// <param name="query">The query</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>The HTTP service unit items result</returns>
    Task<Result<ItemsResponseDto<UnitDto>>> GetAll(GetAllUnitQueryDto query, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets the application HTTP service unit by identifier
    /// </summary>
    /// <param name="query">The query</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>The HTTP service unit result</returns>
    Task<Result<UnitDto>> GetById(GetUnitByIdQueryDto query, CancellationToken cancellationToken = default);

    /// <summary>
    /// Adds the application HTTP service unit
    /// </summary>
    /// <param name="command">The command</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>The HTTP service unit result</returns>
    Task<Result<UnitDto>> Add(AddUnitCommandDto command, CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates the application HTTP service unit
    /// </summary>
    /// <param name="command">The command</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>The HTTP service unit result</returns>
    Task<Result<UnitDto>> Update(UpdateUnitCommandDto command, CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes the application HTTP service unit
    /// </summary>
    /// <param name="command">The command</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>The HTTP service unit result</returns>
    Task<Result<DeleteResponseDto>> Delete(DeleteUnitCommandDto command, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets the application HTTP service unit template
    /// </summary>
    /// <param name="query">The query</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>The HTTP service unit template result</returns>
    Task<Result<TemplateResponseDto<DataUnitDto>>> GetTemplate(GetUnitTemplateQueryDto query, CancellationToken cancellationToken = default);
}
