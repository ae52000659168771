using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using GarteVia.Core.SqlData.Services.Template;
using NormeLin.HttpServices.MaterialCodes.Dto;
using NormeLin.HttpServices.MaterialCodes.Endpoints.GetTemplate;

namespace NormeLin.Application.MaterialCodes.Endpoints.GetTemplate;

/// <inheritdoc />
public class GetMaterialCodeTemplateHandler(
    ILogger<GetMaterialCodeTemplateHandler> logger,
    IMapper mapper,
    ITemplateService templateService) :
    GetTemplateQueryHandler<GetMaterialCodeTemplateQueryDto,
        DataMaterialCodeDto, TemplateResponseDto<DataMaterialCodeDto>>(logger, mapper, templateService);
