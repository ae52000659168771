/*
 * Maps the command's data to a VehicleClassLink, stores it through the database service's
 * list-based add, and maps the one returned link back to a VehicleClassDto.
 */
using AutoMapper;

using NormeLin.HttpServices.VehicleClasses.Dto;
using NormeLin.HttpServices.VehicleClasses.Endpoints.Add;
using NormeLin.Services.DataBase.VehicleClasses;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using Microsoft.Extensions.Logging;

namespace NormeLin.Application.VehicleClasses.Endpoints.Add;

public class AddVehicleClassHandler(
    ILogger<AddVehicleClassHandler> logger,
    IMapper mapper,
    IDbVehicleClassService dbService
) : AddCommandHandler<
    AddVehicleClassCommandDto,
    VehicleClassDto,
    IDbVehicleClassService,
    DataVehicleClassDto
>(logger, mapper, dbService)
{
    /// <summary>
    /// Adds one class through the batch add call on the database service, as the update handler updates one.
    /// </summary>
    protected override async Task<Result<VehicleClassDto>> ExecuteCommand(
        AddVehicleClassCommandDto command,
        CancellationToken cancellationToken
    )
    {
        // The link goes in a one-element array because Add takes a batch and answers with a list.
        Result<IReadOnlyList<VehicleClassLink>> linkRes = await DbService.Add(new[] { Mapper.Map<VehicleClassLink>(command.Data) }, cancellationToken);
        // Single() throws unless the list holds exactly one link, so one link in must give one
        // back.
        return linkRes.ToResult(vehicleClasses => Mapper.Map<VehicleClassDto>(vehicleClasses.Single()));
    }
}
