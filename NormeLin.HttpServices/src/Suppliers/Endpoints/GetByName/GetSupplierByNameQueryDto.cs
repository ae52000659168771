/*
 * Defines the request and reply for a supplier lookup by name. Name comes from the route and the
 * optional CompanyId from the query string. The reply gives the matching supplier's id, whether it
 * is a subcontractor, and whether it is available to the requested company.
 */
using System.ComponentModel;

using MediatR;

using Microsoft.AspNetCore.Mvc;

using GarteVia.Core.Messaging;

namespace NormeLin.HttpServices.Suppliers.Endpoints.GetByName;

public sealed record GetSupplierByNameQueryDto(string Name, int? CompanyId) : IQuery<GetSupplierByNameResponseDto>
{
    public GetSupplierByNameQueryDto() : this(string.Empty, default)
    {
    }

    [FromRoute(Name = "name")]
    [Description("Name")]
    public required string Name { get; set; } = Name;

    [FromQuery(Name = "companyId")]
    [Description("Company id in which search the supplier, null for all")]
    public required int? CompanyId { get; set; } = CompanyId;
}

public record GetSupplierByNameResponseDto(int Id, bool IsSubcontractor, bool SameCompany)
{
    /// <summary>
    /// Defaults to id 0 with both flags false.
    /// </summary>
    public GetSupplierByNameResponseDto() : this(0, false, false)
    {
    }

    [Description("ID")]
    public int Id { get; set; } = Id;

    [Description("Indicates if the existing supplier of type Subcontractor.")]
    public bool IsSubcontractor { get; set; } = IsSubcontractor;

    [Description("Indicates if the existing supplier is available for the requested company. If the requested company is headquarter, this value is always true.")]
    public bool SameCompany { get; set; } = SameCompany;
}
