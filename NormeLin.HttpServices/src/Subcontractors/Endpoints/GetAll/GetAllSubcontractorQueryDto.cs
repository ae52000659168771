/*
 * Query for listing subcontractors, bound from the companyId and additionalProperties query
 * parameters; both are nullable, so leaving either out of the request leaves it null.
 */
using System.ComponentModel;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Subcontractors.Dto;

namespace NormeLin.HttpServices.Subcontractors.Endpoints.GetAll;

/// <inheritdoc cref="IGetItemsQuery{TSubcontractor}"/>
public sealed record GetAllSubcontractorQueryDto(
    [property: Description(
        "Filters suppliers which are linked to this company, null for all.")]
    [property: FromQuery(Name = "companyId")]
    int? CompanyId,
    [property: Description("Indicates which additional property to add to each supplier.")]
    [property: FromQuery(Name = "additionalProperties")]
    SubcontractorAdditionalPropertiesDto? AdditionalProperties
    ) : IGetItemsQuery<SubcontractorDto>
{
    /// <summary>
    /// Leaves both values null, which by the CompanyId description means no company filter and no
    /// additional properties requested.
    /// </summary>
    public GetAllSubcontractorQueryDto() : this(default, default)
    {
    }
}
