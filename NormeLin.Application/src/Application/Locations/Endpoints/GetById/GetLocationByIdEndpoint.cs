using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Locations.Dto;
using NormeLin.HttpServices.Locations.Endpoints.GetById;

namespace NormeLin.Application.Locations.Endpoints.GetById;

/// <summary>
/// Backend Endpoint to Get Single Location by Id
/// </summary>
public class GetLocationByIdEndpoint(IBackend backend, ILogger<GetLocationByIdEndpoint> logger,
        IHttpContextAccessor httpContextAccessor)
    : GetItemByIdEndpoint<GetLocationByIdQueryDto, LocationDto>(backend, logger, httpContextAccessor)
{
    /// <inheritdoc />
    protected override string EntityName => "Location";
}
