/*
 * Supplies the query handler for the storage-threshold template request with the same three type
 * arguments as the endpoint, so the two pair up; building the template is left to the generic base
 * handler.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using GarteVia.Core.SqlData.Services.Template;
using Jalvavel.Stock.HttpServices.StorageThresholds.Dto;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetTemplate;

namespace Jalvavel.Stock.Application.StorageThresholds.Endpoints.GetTemplate;

public class GetStorageThresholdTemplateHandler : GetTemplateQueryHandler<GetStorageThresholdTemplateQueryDto, DataStorageThresholdDto, TemplateResponseDto<DataStorageThresholdDto>>
{
    /// <summary>
    /// The logger is typed on the generic base handler rather than on this class, so its log
    /// category is the base type's name.
    /// </summary>
    public GetStorageThresholdTemplateHandler(ILogger<GetTemplateQueryHandler<GetStorageThresholdTemplateQueryDto, DataStorageThresholdDto, TemplateResponseDto<DataStorageThresholdDto>>> logger, IMapper mapper, ITemplateService templateService) : base(logger, mapper, templateService)
    {
    }
}
