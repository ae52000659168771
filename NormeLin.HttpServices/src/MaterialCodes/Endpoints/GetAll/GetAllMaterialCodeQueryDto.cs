using System.ComponentModel;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.MaterialCodes.Dto;

namespace NormeLin.HttpServices.MaterialCodes.Endpoints.GetAll;

/// <summary>
///     All Material Codes Query
/// </summary>
public sealed record GetAllMaterialCodeQueryDto(int? CompanyId) : IGetItemsQuery<MaterialCodeDto>
{
    /// <summary>
    ///     All Material Codes has the Company Id
    /// </summary>
    [FromQuery(Name = "companyId")]
    [Description("Company ID")]
    public int? CompanyId { get; set; } = CompanyId;
}
