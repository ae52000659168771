/*
 * Closes the generic template query handler over the treatment template types and gives it an
 * ITemplateService rather than the treatment database service.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using GarteVia.Core.SqlData.Services.Template;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.HttpServices.Treatments.Endpoints.GetTemplate;
using NormeLin.Treatments;

namespace NormeLin.Application.Treatments.Endpoints.GetTemplate;

/// <summary>
/// The logger is typed by the closed base handler type, so its log entries carry the base handler's
/// category rather than this class's.
/// </summary>
public class GetTreatmentTemplateHandler(
    ILogger<GetTemplateQueryHandler<GetTreatmentTemplateQueryDto, DataTreatmentDto, TemplateResponseDto<DataTreatmentDto>>> logger,
    IMapper mapper,
    ITemplateService templateService) : GetTemplateQueryHandler<GetTreatmentTemplateQueryDto, DataTreatmentDto, TemplateResponseDto<DataTreatmentDto>>(logger, mapper, templateService)
{
}
