using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.Update;
using NormeLin.HttpServices.Vehicles.Dto;
using NormeLin.HttpServices.Vehicles.Endpoints.Update;
using NormeLin.Services.DataBase.Vehicles;

namespace NormeLin.Application.Vehicles.Endpoints.Update;

/// <summary>
/// All update logic lives in the base handler. It maps DataVehicleDto to the stored form and calls
/// IDbVehicleService.
/// </summary>
public class UpdateVehicleHandler(ILogger<UpdateVehicleHandler> logger, IMapper mapper, IDbVehicleService dbService)
    : IdUpdateCommandHandler<UpdateVehicleCommandDto, VehicleDto, IDbVehicleService, DataVehicleDto>(logger, mapper, dbService)
{
}
