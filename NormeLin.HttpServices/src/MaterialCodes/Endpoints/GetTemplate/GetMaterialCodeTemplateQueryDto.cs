using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.MaterialCodes.Dto;

namespace NormeLin.HttpServices.MaterialCodes.Endpoints.GetTemplate;

/// <summary>
///     Get Material Code Template Query
/// </summary>
public sealed record GetMaterialCodeTemplateQueryDto :
    ITemplateQuery<DataMaterialCodeDto>
{
}
