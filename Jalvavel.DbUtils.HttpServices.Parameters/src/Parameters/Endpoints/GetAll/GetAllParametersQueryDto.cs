namespace Jalvavel.DbUtils.HttpServices.Parameters.Endpoints.GetAll;

using System.ComponentModel;

using Microsoft.AspNetCore.Mvc;

using GarteVia.Core.Messaging;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto;

/// <summary>
/// Parameters query dto
/// </summary>
public sealed record class GetAllParametersQueryDto
(
    [property: FromQuery(Name = "globals")][property: Description("Load global parameters or not (Yes by default).")] bool? Globals,
    [property: FromQuery(Name = "companyId")][property: Description("Filter for company (All by default)")] int? CompanyId
)
    : IQuery<ParameterCollectionDto>;
