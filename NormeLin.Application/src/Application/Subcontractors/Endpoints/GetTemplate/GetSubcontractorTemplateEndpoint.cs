/*
 * Exposes the subcontractor template query over HTTP by closing the generic GetTemplateEndpoint
 * over the subcontractor query, data and response DTO types; request handling comes from that base
 * class.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Subcontractors.Endpoints.GetTemplate;
using NormeLin.HttpServices.Subcontractors.Dto;

namespace NormeLin.Application.Subcontractors.Endpoints.GetTemplate;

public class GetSubcontractorTemplateEndpoint(
  IBackend backend,
  ILogger<GetSubcontractorTemplateEndpoint> logger,
  IHttpContextAccessor httpContextAccessor)
  : GetTemplateEndpoint<GetSubcontractorTemplateQueryDto, DataSubcontractorDto, TemplateResponseDto<DataSubcontractorDto>>(
    backend, logger, httpContextAccessor)
{
  /// <summary>
  /// Supplies the entity name that the generic base endpoint asks for through this override.
  /// </summary>
  public override string EntityName => "Subcontractors";
}
