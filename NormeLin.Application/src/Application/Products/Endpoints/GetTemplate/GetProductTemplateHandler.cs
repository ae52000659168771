/*
 * Answers the product template query by closing the generic template handler over the product
 * query, the product data DTO and a template response of that DTO, using a template service.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using GarteVia.Core.SqlData.Services.Template;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Products.Endpoints.GetTemplate;

namespace NormeLin.Application.Products.Endpoints.GetTemplate;

public class GetProductTemplateHandler : GetTemplateQueryHandler<
    GetProductTemplateQueryDto,
    DataProductDto,
    TemplateResponseDto<DataProductDto>>
{
    /// <summary>
    /// The logger is typed on the closed generic base handler rather than this class, so dependency
    /// injection must supply that exact logger type.
    /// </summary>
    public GetProductTemplateHandler(
        ILogger<GetTemplateQueryHandler<GetProductTemplateQueryDto, DataProductDto, TemplateResponseDto<DataProductDto>>> logger,
        IMapper mapper,
        ITemplateService templateService)
        : base(logger, mapper, templateService)
    {
    }
}
