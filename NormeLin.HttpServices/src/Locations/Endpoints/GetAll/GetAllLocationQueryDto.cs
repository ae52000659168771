using System.ComponentModel;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Locations.Dto;
using GarteVia.Core.Messaging;


namespace NormeLin.HttpServices.Locations.Endpoints.GetAll;

/// <summary>
/// Implements a get all query returning a list of <see cref="LocationDto"/>
/// </summary>
/// <param name="CompanyId"><see cref="CompanyId"/></param>
/// <param name="IsDefault"><see cref="IsDefault"/></param>
#region snippet_Backend
public sealed record GetAllLocationQueryDto(int? CompanyId, bool? IsDefault) : IGetItemsQuery<LocationDto>
#endregion
{
    /// <summary>
    /// Indicates the company Id to filter on
    /// </summary>
    [FromQuery(Name = "companyId")]
    [Description("Indicates the company Id to filter on")]
    public int? CompanyId { get; set; } = CompanyId;

    /// <summary>
    /// Indicates the isDefault value to filter on
    /// </summary>
    [FromQuery(Name = "isDefault")]
    [Description("Indicates the isDefault value to filter on")]
    public bool? IsDefault { get; set; } = IsDefault;

    /// <summary>
    /// Parameterless constructor for binding; both filters start null, which leaves the query
    /// unfiltered by company and by default flag unless the query string sets them.
    /// </summary>
    public GetAllLocationQueryDto() : this(default, default)
    {
    }
}
