/*
 * Handles the vehicle update command by mapping the incoming data to a link that carries the
 * command's id, sending it to the database service, and mapping the updated link back to a vehicle
 * DTO.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.Extensions.Data;
using NormeLin.HttpServices.Vehicles.Dto;
using NormeLin.HttpServices.Vehicles.Endpoints.Update;
using NormeLin.Services.DataBase.Vehicles;

namespace NormeLin.Application.Vehicles.Endpoints.Update;

public class UpdateVehicleHandler(ILogger<UpdateVehicleHandler> logger, IMapper mapper, IDbVehicleService dbService)
    : IdUpdateCommandHandler<UpdateVehicleCommandDto, VehicleDto, IDbVehicleService, DataVehicleDto>(logger, mapper, dbService)
{
    /// <summary>
    /// Updates the vehicle of the command's id through the service's list update, as the vehicle class update.
    /// </summary>
    protected override async Task<Result<VehicleDto>> ExecuteCommand(UpdateVehicleCommandDto command, CancellationToken cancellationToken)
    {
        var vehicleLink = Mapper.Map<VehicleLink>(command.Data);
        // Assigned after mapping, so the command's id overrides whatever the mapping put in Id.
        vehicleLink.Id = command.Id;
        Result<IReadOnlyList<VehicleLink>> linkRes = await DbService.Update(new[] { vehicleLink }, cancellationToken);
        // Single throws if the returned list holds zero or several links, so a successful update
        // must yield exactly one link.
        return linkRes.ToResult(vehicles => Mapper.Map<VehicleDto>(vehicles.Single()));
    }
}
