/*
 * Declares the material template query, an empty record marked both as a template query and as a
 * query returning TemplateResponseDto of DataMaterialDto.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Materials.Dto;

namespace NormeLin.HttpServices.Materials.Endpoints.GetTemplate;

public sealed record GetMaterialTemplateQueryDto :
    ITemplateQuery<
        DataMaterialDto
    >,
    IQuery<TemplateResponseDto<DataMaterialDto>>
{
    public GetMaterialTemplateQueryDto()
        : base()
    {
    }
}
