/*
 * Client-side wrapper that turns each location operation into an HTTP call on routes under
 * "Locations". Each method picks an HTTP method and a route, then hands the query or command DTO
 * to the base class's CallEndpoint or GetByIdsAsync, which returns the response as a
 * Result-wrapped DTO. The class keeps no state of its own beyond what the constructor passes to
 * the base.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using NormeLin.HttpServices.Locations.Dto;
using NormeLin.HttpServices.Locations.Endpoints.Delete;
using NormeLin.HttpServices.Locations.Endpoints.GetAll;
using NormeLin.HttpServices.Locations.Endpoints.GetById;
using NormeLin.HttpServices.Locations.Endpoints.GetByIds;
using NormeLin.HttpServices.Locations.Endpoints.GetTemplate;
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using ObvaTec.Enums;

namespace NormeLin.HttpServices.Locations;

public class LocationHttpService : DataHttpService, ILocationHttpService
{
    /// <summary>
    /// Both dependencies go straight to the base class, which makes the calls.
    /// </summary>
    public LocationHttpService(IHttpService httpService, IUserContext userContext) : base(httpService, userContext)
    {
    }

    /// <summary>
    /// Uses a fixed GET route, so the query DTO is the only per-call input.
    /// </summary>
    public async Task<Result<TemplateResponseDto<DataLocationDto>>> GetTemplate(
        GetLocationTemplateQueryDto query, CancellationToken cancellationToken)
        => await CallEndpoint<GetLocationTemplateQueryDto, TemplateResponseDto<DataLocationDto>>(
            HttpMethodType.Get, "Locations/GetTemplate", query, cancellationToken);

    /// <summary>
    /// Targets the bare "Locations" route, which GetById and Delete extend with an Id segment.
    /// </summary>
    public async Task<Result<ItemsResponseDto<LocationDto>>> GetAll(
        GetAllLocationQueryDto query, CancellationToken cancellationToken)
        => await CallEndpoint<GetAllLocationQueryDto, ItemsResponseDto<LocationDto>>(
            HttpMethodType.Get, "Locations", query, cancellationToken);

    /// <summary>
    /// The Id is placed in the route and the whole query is also passed on; for example, Id 5
    /// yields "Locations/5".
    /// </summary>
    public async Task<Result<LocationDto>> GetById(
        GetLocationByIdQueryDto query, CancellationToken cancellationToken)
        => await CallEndpoint<GetLocationByIdQueryDto, LocationDto>(
            HttpMethodType.Get, $"Locations/{query.Id}", query, cancellationToken);

    /// <summary>
    /// Results are keyed by each returned location's Id, so a location with Id 7 lands under key 7.
    /// </summary>
    public async Task<Result<IReadOnlyDictionary<int, LocationDto>>> GetByIds(
        GetLocationByIdsQueryDto query, CancellationToken cancellationToken)
        => await GetByIdsAsync<LocationDto>("Locations/GetByIds", query.Ids, location => location.Id, null, cancellationToken);

    /// <summary>
    /// Delete uses the same route shape as GetById, told apart only by the HTTP method.
    /// </summary>
    public async Task<Result<DeleteResponseDto>> Delete(
        DeleteLocationCommandDto command, CancellationToken cancellationToken)
        => await CallEndpoint<DeleteLocationCommandDto, DeleteResponseDto>(
            HttpMethodType.Delete, $"Locations/{command.Id}", command, cancellationToken);
}
