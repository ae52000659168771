/*
 * A query for vehicle classes that sets IGetItemsQuery's type to VehicleClassDto and adds nothing
 * else.
 */
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.VehicleClasses.Dto;

namespace NormeLin.HttpServices.VehicleClasses.Endpoints.GetAll;

public sealed record GetAllVehicleClassQueryDto
    : IGetItemsQuery<VehicleClassDto>;
