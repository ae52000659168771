/*
 * Handles an add-vehicle command: the command's data is mapped to a vehicle link and added through
 * the database service, and the returned link is mapped to a vehicle DTO. The base handler holds
 * the mapper and the service.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;

using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Vehicles.Dto;
using NormeLin.HttpServices.Vehicles.Endpoints.Add;
using NormeLin.Services.DataBase.Vehicles;

namespace NormeLin.Application.Vehicles.Endpoints.Add
{
	public class AddVehicleHandler : AddCommandHandler<AddVehicleCommandDto, VehicleDto, IDbVehicleService, DataVehicleDto>
	{
		public AddVehicleHandler(ILogger<AddVehicleHandler> logger, IMapper mapper, IDbVehicleService dbService) : base(logger, mapper, dbService)
		{
		}

		/// <summary>
		/// Overridden to add one vehicle at a time through the batch add call on the database
		/// service.
		/// </summary>
		protected override async Task<Result<VehicleDto>> ExecuteCommand(AddVehicleCommandDto command, CancellationToken cancellationToken)
		{
			Result<IReadOnlyList<VehicleLink>> linkRes = await DbService.Add(new []{Mapper.Map<VehicleLink>(command.Data)}, cancellationToken);
			// Single() throws unless the service hands back exactly one link, which it should,
			// since exactly one was sent.
			return linkRes.ToResult(vehicles => Mapper.Map<VehicleDto>(vehicles.Single()));
		}
	}
}
