/*
 * Declares the asynchronous location operations: list, single lookup, multi-id lookup, delete and
 * template retrieval. Each takes a dedicated query or command DTO and an optional cancellation
 * token and returns a Result, and the interface also inherits IApplicationHttpService and
 * IService.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Locations.Dto;
using NormeLin.HttpServices.Locations.Endpoints.GetAll;
using NormeLin.HttpServices.Locations.Endpoints.GetById;
using NormeLin.HttpServices.Locations.Endpoints.GetByIds;
using NormeLin.HttpServices.Locations.Endpoints.GetTemplate;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SpLocations = NormeLin.HttpServices.Locations.Endpoints;

namespace NormeLin.HttpServices.Locations;

public interface ILocationHttpService : IApplicationHttpService, IService
{
    Task<Result<ItemsResponseDto<LocationDto>>> GetAll(
        GetAllLocationQueryDto query,
        CancellationToken cancellationToken = default);

    Task<Result<LocationDto>> GetById(
        GetLocationByIdQueryDto query,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// The delete command type is reached through the SpLocations alias for the Endpoints
    /// namespace, while the other parameter types come from directly imported namespaces.
    /// </summary>
    Task<Result<DeleteResponseDto>> Delete(
        SpLocations.Delete.DeleteLocationCommandDto command,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// The template payload is DataLocationDto, distinct from the LocationDto returned by the
    /// lookups.
    /// </summary>
    Task<Result<TemplateResponseDto<DataLocationDto>>> GetTemplate(
        GetLocationTemplateQueryDto query,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// GetByIds returns a read-only dictionary keyed by int, not the item list that GetAll returns.
    /// </summary>
    Task<Result<IReadOnlyDictionary<int, LocationDto>>> GetByIds(
        GetLocationByIdsQueryDto query,
        CancellationToken cancellationToken = default);
}
