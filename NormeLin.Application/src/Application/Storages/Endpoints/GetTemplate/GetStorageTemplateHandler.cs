/*
 * Answers the storage template query through the generic template query handler. It supplies the
 * storage DTO types and passes the logger, mapper and template service to the base.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using GarteVia.Core.SqlData.Services.Template;
using NormeLin.HttpServices.Storages.Dto;
using NormeLin.HttpServices.Storages.Endpoints.GetTemplate;

namespace NormeLin.Application.Storages.Endpoints.GetTemplate;

public class GetStorageTemplateHandler : GetTemplateQueryHandler<GetStorageTemplateQueryDto, DataStorageDto, TemplateResponseDto<DataStorageDto>>
{
    /// <summary>
    /// The logger is typed with the base handler's closed generic type, not this class, so its log
    /// category is the base's.
    /// </summary>
    public GetStorageTemplateHandler(ILogger<GetTemplateQueryHandler<GetStorageTemplateQueryDto, DataStorageDto, TemplateResponseDto<DataStorageDto>>> logger, IMapper mapper, ITemplateService templateService) : base(logger, mapper, templateService)
    {
    }
}
