/*
 * Answers the unit template query via GetTemplateQueryHandler and ITemplateService instead of the
 * unit database service.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using GarteVia.Core.SqlData.Services.Template;
using NormeLin.HttpServices.Units.Dto;
using NormeLin.HttpServices.Units.Endpoints.GetTemplate;

namespace NormeLin.Application.Units.Endpoints.GetTemplate;

/// <summary>
/// Its logger is typed on the base handler, so log entries carry the base's category, not this
/// class's.
/// </summary>
public class GetUnitTemplateHandler(
    ILogger<GetTemplateQueryHandler<GetUnitTemplateQueryDto, DataUnitDto, TemplateResponseDto<DataUnitDto>>> logger,
    IMapper mapper,
    ITemplateService templateService
    )
    : GetTemplateQueryHandler<GetUnitTemplateQueryDto, DataUnitDto, TemplateResponseDto<DataUnitDto>>(logger, mapper,
        templateService);
