/*
 * Answers the painting template query through the generic template handler, which takes a template
 * service rather than the painting database service.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using GarteVia.Core.SqlData.Services.Template;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Paintings.Endpoints.GetTemplate;

namespace NormeLin.Application.Paintings.Endpoints.GetTemplate {
    public class GetPaintingTemplateHandler : GetTemplateQueryHandler<GetPaintingTemplateQueryDto, DataPaintingDto, TemplateResponseDto<DataPaintingDto>> {
        /// <summary>
        /// The logger's category is the closed generic base handler type, not this class.
        /// </summary>
        public GetPaintingTemplateHandler(ILogger<GetTemplateQueryHandler<GetPaintingTemplateQueryDto, DataPaintingDto, TemplateResponseDto<DataPaintingDto>>> logger, IMapper mapper, ITemplateService templateService) : base(logger, mapper, templateService) { }
    }
}
