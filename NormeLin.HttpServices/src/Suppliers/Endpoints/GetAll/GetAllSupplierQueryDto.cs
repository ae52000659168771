/*
 * Carries the optional companyId query value into a get-all supplier query yielding SupplierDto
 * items; null means all suppliers.
 */
using System.ComponentModel;

using Microsoft.AspNetCore.Mvc;

using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Suppliers.Dto;

namespace NormeLin.HttpServices.Suppliers.Endpoints.GetAll;

public sealed record GetAllSupplierQueryDto(int? CompanyId) : IGetItemsQuery<SupplierDto>
{
    /// <summary>
    /// Leaves CompanyId null, so no company filter applies.
    /// </summary>
    public GetAllSupplierQueryDto() : this(default(int?))
    {
    }

    [Description("Filters suppliers which are linked to this company, null for all.")]
    [FromQuery(Name = "companyId")]
    public int? CompanyId { get; set; } = CompanyId;
}
