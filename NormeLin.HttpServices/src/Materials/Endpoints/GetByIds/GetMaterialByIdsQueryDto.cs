/*
 * Defines the material get-by-ids query: the id list goes to the base by-ids query, and optional
 * companyId and expandLinks values come from the query string.
 */
using System.ComponentModel;
using NormeLin.HttpServices.Materials.Dto;
using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using Microsoft.AspNetCore.Mvc;
using NormeLin.HttpServices.MaterialTypes.Dto;

namespace NormeLin.HttpServices.Materials.Endpoints.GetByIds;

public sealed record GetMaterialByIdsQueryDto(
        IEnumerable<int> Ids,

        [property: Description("Company ID."),
        FromQuery(Name = "companyId")]
        int? CompanyId,

        [property: Description("Expand mode"),
        FromQuery(Name = "expandLinks")]
        MaterialExpandLinksDto? ExpandLinks
    )
    :
        BaseGetByIdsQueryDto<MaterialDto>(Ids)
{
    /// <summary>
    /// Ids becomes a one-element collection holding 0, not an empty collection, so code reading Ids
    /// sees one id.
    /// </summary>
    public GetMaterialByIdsQueryDto()
        : this(Ids: [default], default, default)
    {
    }
}
