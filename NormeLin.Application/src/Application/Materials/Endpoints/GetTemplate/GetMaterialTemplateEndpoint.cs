/*
 * Specializes the generic template endpoint for materials, where the template is a DataMaterialDto
 * wrapped in a TemplateResponseDto, and forwards its dependencies.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Materials.Endpoints.GetTemplate;

namespace NormeLin.Application.Materials.Endpoints.GetTemplate;

public class GetMaterialTemplateEndpoint : GetTemplateEndpoint<GetMaterialTemplateQueryDto, DataMaterialDto, TemplateResponseDto<DataMaterialDto>> 
{
  /// <summary>
  /// Unlike the other material endpoints, this override is public, matching the public EntityName
  /// on this base.
  /// </summary>
  public override string EntityName => "material";
  public GetMaterialTemplateEndpoint(IBackend backend, ILogger<GetMaterialTemplateEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
  {
  }

}
