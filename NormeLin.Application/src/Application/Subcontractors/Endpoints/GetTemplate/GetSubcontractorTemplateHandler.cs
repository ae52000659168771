/*
 * Answers subcontractor template queries by closing GetTemplateQueryHandler over the subcontractor
 * types and forwarding the logger, mapper and template service to it.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using GarteVia.Core.SqlData.Services.Template;
using NormeLin.HttpServices.Subcontractors.Endpoints.GetTemplate;
using NormeLin.HttpServices.Subcontractors.Dto;

namespace NormeLin.Application.Subcontractors.Endpoints.GetTemplate;

/// <summary>
/// The logger's category is the closed base handler type rather than this class, so its log entries
/// appear under that name.
/// </summary>
public class GetSubcontractorTemplateHandler(
  ILogger<GetTemplateQueryHandler<GetSubcontractorTemplateQueryDto, DataSubcontractorDto, TemplateResponseDto<DataSubcontractorDto>>> logger,
  IMapper mapper,
  ITemplateService templateService)
  : GetTemplateQueryHandler<GetSubcontractorTemplateQueryDto, DataSubcontractorDto, TemplateResponseDto<DataSubcontractorDto>>(
    logger, mapper, templateService)
{
}
