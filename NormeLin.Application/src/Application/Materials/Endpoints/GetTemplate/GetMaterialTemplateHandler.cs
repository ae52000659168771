/*
 * Binds the generic template query handler to the material template types, reading through
 * ITemplateService rather than the material database service.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using GarteVia.Core.SqlData.Services.Template;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Materials.Endpoints.GetTemplate;

namespace NormeLin.Application.Materials.Endpoints.GetTemplate;

public class GetMaterialTemplateHandler : GetTemplateQueryHandler<GetMaterialTemplateQueryDto, DataMaterialDto, TemplateResponseDto<DataMaterialDto>>
{
  /// <summary>
  /// The logger is typed with the generic base handler, so its log category comes from that base
  /// type, not from this class.
  /// </summary>
  public GetMaterialTemplateHandler(ILogger<GetTemplateQueryHandler<GetMaterialTemplateQueryDto, DataMaterialDto, TemplateResponseDto<DataMaterialDto>>> logger, IMapper mapper, ITemplateService templateService) : base(logger, mapper, templateService)
  {
  }
}
