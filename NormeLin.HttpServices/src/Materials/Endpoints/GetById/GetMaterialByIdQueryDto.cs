/*
 * Defines the material get-by-id query: the id goes to the base by-id query, and optional
 * companyId and expandLinks values come from the query string.
 */
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.MaterialTypes.Dto;

namespace NormeLin.HttpServices.Materials.Endpoints.GetById;

public sealed record GetMaterialByIdQueryDto(
        int Id,
        [property: Description("Company ID (used to filter expanded material codes)"), FromQuery(Name = "companyId")] int? CompanyId,
        [property: Description("Expand mode"), FromQuery(Name = "expandLinks")] MaterialExpandLinksDto? ExpandLinks
    ) : BaseGetByIdQueryDto<MaterialDto>(Id)
{
    /// <summary>
    /// Sets Id to 0 and leaves CompanyId and ExpandLinks null.
    /// </summary>
    public GetMaterialByIdQueryDto()
        : this(default, default, default)
    {
    }
}
