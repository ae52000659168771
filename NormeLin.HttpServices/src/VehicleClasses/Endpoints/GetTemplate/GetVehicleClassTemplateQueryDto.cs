/*
 * A template query for vehicle classes, typed to DataVehicleClassDto through ITemplateQuery, with
 * no members of its own.
 */
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.VehicleClasses.Dto;

namespace NormeLin.HttpServices.VehicleClasses.Endpoints.GetTemplate;

public sealed record GetVehicleClassTemplateQueryDto
    : ITemplateQuery<DataVehicleClassDto>;
