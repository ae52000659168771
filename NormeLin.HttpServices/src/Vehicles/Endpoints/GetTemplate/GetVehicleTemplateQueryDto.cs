/*
 * Empty query record tagged as the template endpoint for vehicles, typed through ITemplateQuery to
 * DataVehicleDto.
 */
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Attributes;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Vehicles.Dto;

namespace NormeLin.HttpServices.Vehicles.Endpoints.GetTemplate
{

    [GetTemplateEndpoint]
    public sealed record GetVehicleTemplateQueryDto : ITemplateQuery<DataVehicleDto>
    {
    }
}
