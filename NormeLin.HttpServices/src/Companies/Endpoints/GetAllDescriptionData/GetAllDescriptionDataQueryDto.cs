/*
 * Query asking for company description data, answered by a DescriptionDataResponseDto of
 * CompanyDescriptionDataDto; Ids is bound from the request body.
 */
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllDescriptionData;
using NormeLin.HttpServices.Companies.Dto;
using System.ComponentModel;

namespace NormeLin.HttpServices.Companies.Endpoints.GetAllDescriptionData;

/// <summary>
/// Request to get the description data of companies.
/// </summary>
public sealed record GetAllDescriptionDataQueryDto(
    [property: Description("Companies IDs to get description data for. If null, get all companies.")]
    [property: FromBody]
    IEnumerable<int> Ids) : IQuery<DescriptionDataResponseDto<CompanyDescriptionDataDto>>, IGetAllDescriptionData<CompanyDescriptionDataDto>
{
    /// <summary>
    /// Default passes an empty collection, so a default-built query carries no IDs rather than
    /// null.
    /// </summary>
    public GetAllDescriptionDataQueryDto() : this([]) { }
}
