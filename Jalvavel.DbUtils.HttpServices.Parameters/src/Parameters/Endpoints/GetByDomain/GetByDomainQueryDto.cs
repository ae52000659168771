/*
 * Carries a read-by-domain query: the domain name binds from the route and an optional company id
 * from the query string, answered with string-keyed parameter DTOs.
 */
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Messaging;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto.Reading;
using System.ComponentModel;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Endpoints.GetByDomain;

public sealed record GetByDomainQueryDto(
    [property : FromRoute(Name = "domain")][property : Description("Domain name")] string DomainName,
    [property: FromQuery(Name = "companyId")][property: Description("Company ID")] int? CompanyId) :
    IQuery<Dictionary<string, DataBaseParameterDto>>;
