using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Locations.Dto;
using NormeLin.HttpServices.Locations.Endpoints.GetTemplate;

namespace NormeLin.Application.Locations.Endpoints.GetTemplate;

/// <inheritdoc />
public class GetLocationTemplateEndpoint(IBackend backend, ILogger<GetLocationTemplateEndpoint> logger,
        IHttpContextAccessor httpContextAccessor)
    : GetTemplateEndpoint<GetLocationTemplateQueryDto,
        DataLocationDto, TemplateResponseDto<DataLocationDto>>(backend, logger,
        httpContextAccessor)
{
    /// <inheritdoc />
    public override string EntityName => "Location";
}
