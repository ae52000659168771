using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.MaterialCodes.Dto;
using NormeLin.HttpServices.MaterialCodes.Endpoints.GetTemplate;

namespace NormeLin.Application.MaterialCodes.Endpoints.GetTemplate;

/// <inheritdoc />
public class GetMaterialCodeTemplateEndpoint(
    IBackend backend,
    ILogger<GetMaterialCodeTemplateEndpoint> logger,
    IHttpContextAccessor httpContextAccessor)
    : GetTemplateEndpoint<GetMaterialCodeTemplateQueryDto,
        DataMaterialCodeDto, TemplateResponseDto<DataMaterialCodeDto>>(backend, logger, httpContextAccessor)
{
    /// <inheritdoc />
    public override string DisplayEntityName => "Material Code";

    /// <inheritdoc />
    public override string EntityName => "MaterialCode";
}
