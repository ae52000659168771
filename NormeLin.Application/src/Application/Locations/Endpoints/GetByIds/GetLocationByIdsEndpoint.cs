using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using NormeLin.HttpServices.Locations.Dto;
using NormeLin.HttpServices.Locations.Endpoints.GetByIds;

namespace NormeLin.Application.Locations.Endpoints.GetByIds;

/// <summary>
/// Backend Endpoint to Get Multiple Locations by Id List
/// </summary>
public class GetLocationByIdsEndpoint(IBackend backend, ILogger<GetLocationByIdsEndpoint> logger,
        IHttpContextAccessor httpContextAccessor)
    : GetItemsByIdsEndpoint<GetLocationByIdsQueryDto, LocationDto>(backend, logger,
        httpContextAccessor)
{
    /// <inheritdoc />
    protected override string EntityName => "Location";
}
