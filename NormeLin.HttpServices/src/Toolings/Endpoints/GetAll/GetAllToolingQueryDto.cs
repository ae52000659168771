/*
 * Query for listing toolings, with optional company and correlation filters bound from the query
 * string.
 */
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Toolings.Dto;

namespace NormeLin.HttpServices.Toolings.Endpoints.GetAll;

public sealed record GetAllToolingQueryDto(int? CompanyId, ToolingCorrelationDto? ToolingCorrelation) : IGetItemsQuery<ToolingDto>
{
    /// <summary>
    /// Redeclared positional properties carry the binding names; initializers copy the constructor
    /// arguments.
    /// </summary>
    [FromQuery(Name = "companyId")]
    public int? CompanyId { get; set; } = CompanyId;
    [FromQuery(Name = "toolingCorrelation")]
    public ToolingCorrelationDto? ToolingCorrelation { get; set; } = ToolingCorrelation;

    public GetAllToolingQueryDto() : this(null, null) { }
}
