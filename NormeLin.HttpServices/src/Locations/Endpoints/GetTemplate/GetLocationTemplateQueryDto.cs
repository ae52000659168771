using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Locations.Dto;
using GarteVia.Core.Messaging;

namespace NormeLin.HttpServices.Locations.Endpoints.GetTemplate;

/// <summary>
/// Implements a get template query returning a <see cref="TemplateResponseDto{DataLocationDto}"/> with a template for an empty <see cref="DataLocationDto"/>
/// </summary>
#region snippet_Backend
public sealed record GetLocationTemplateQueryDto :
    ITemplateQuery<DataLocationDto, TemplateResponseDto<DataLocationDto>>,
    ITemplateQuery<DataLocationDto>
#endregion
{
}
