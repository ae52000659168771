using Microsoft.AspNetCore.Mvc;
using MediatR;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Materials.Dto;
using System.ComponentModel;
using NormeLin.HttpServices.MaterialTypes.Dto;

namespace NormeLin.HttpServices.Materials.Endpoints.GetAll;

/// <summary>
///     Get materials.
/// </summary>
/// <param name="CompanyId">Company ID (used to filter expanded material codes)</param>
/// <param name="ExpandLinks">Expand mode (none, expand codes)</param>
public sealed record GetAllMaterialQueryDto(
        [property: Description("Company ID (used to filter expanded material codes)"), FromQuery(Name = "companyId")]
        int? CompanyId,
        [property: Description("Expand mode"), FromQuery(Name = "expandLinks")]
        MaterialExpandLinksDto? ExpandLinks
    )
    :
        IGetItemsQuery<
            MaterialDto
        >
{

    /// <inheritdoc cref="GetAllMaterialQueryDto(int?, MaterialExpandLinksDto?)" />
    public GetAllMaterialQueryDto()
        :
            this(
                default, 
                default
            )
    {
    }
}
