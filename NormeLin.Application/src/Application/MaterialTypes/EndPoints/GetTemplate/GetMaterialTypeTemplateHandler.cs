/*
 * Binds the generic template query handler to material types. Unlike the other handlers, it takes
 * an ITemplateService instead of the material type database service, and its only content is the
 * primary constructor.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using GarteVia.Core.SqlData.Services.Template;
using NormeLin.HttpServices.MaterialTypes.Dto;
using NormeLin.HttpServices.MaterialTypes.Endpoints.GetTemplate;
using NormeLin.Services.DataBase;

namespace NormeLin.Application.MaterialTypes.Endpoints.GetTemplate
{
    /// <summary>
    /// The logger is typed by the closed generic base class, not by this class, so dependency
    /// injection must supply a logger for that base type, and log entries carry the base type's
    /// category name.
    /// </summary>
    public class GetMaterialTypeTemplateHandler(
        ILogger<GetTemplateQueryHandler<GetMaterialTypeTemplateQueryDto, DataMaterialTypeDto,
            TemplateResponseDto<DataMaterialTypeDto>>> logger,
        IMapper mapper,
        ITemplateService templateService)
        : GetTemplateQueryHandler<GetMaterialTypeTemplateQueryDto, DataMaterialTypeDto,
            TemplateResponseDto<DataMaterialTypeDto>>(logger, mapper, templateService);
}
