using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using GarteVia.Core.SqlData.Services.Template;
using NormeLin.HttpServices.Locations.Dto;
using NormeLin.HttpServices.Locations.Endpoints.GetTemplate;

namespace NormeLin.Application.Locations.Endpoints.GetTemplate;

/// <inheritdoc />
public class GetLocationTemplateHandler(ILogger<GetTemplateQueryHandler<GetLocationTemplateQueryDto,
            DataLocationDto, TemplateResponseDto<DataLocationDto>>> logger, IMapper mapper,
        ITemplateService templateService)
    : GetTemplateQueryHandler<GetLocationTemplateQueryDto,
        DataLocationDto, TemplateResponseDto<DataLocationDto>>(logger, mapper, templateService);
