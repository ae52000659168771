/*
 * Binds the generic template endpoint to material types. A primary constructor passes the three
 * dependencies to the base, and the response type wraps DataMaterialTypeDto in
 * TemplateResponseDto.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.MaterialTypes.Dto;
using NormeLin.HttpServices.MaterialTypes.Endpoints.GetTemplate;

namespace NormeLin.Application.MaterialTypes.Endpoints.GetTemplate;

#nullable enable

public class GetMaterialTypeTemplateEndpoint(IBackend backend,
                                     ILogger<GetMaterialTypeTemplateEndpoint> logger,
                                     IHttpContextAccessor httpContextAccessor)
    : GetTemplateEndpoint<GetMaterialTypeTemplateQueryDto, DataMaterialTypeDto,
        TemplateResponseDto<DataMaterialTypeDto>>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// Unlike in the other material type endpoints, these overrides are public rather than
    /// protected, because an override must keep the accessibility that GetTemplateEndpoint
    /// declares.
    /// </summary>
    public override string DisplayEntityName => HttpServices.Codes.MaterialTypeCodes.DisplayEntityName;
    public override string EntityName => HttpServices.Codes.MaterialTypeCodes.EntityName;
}
