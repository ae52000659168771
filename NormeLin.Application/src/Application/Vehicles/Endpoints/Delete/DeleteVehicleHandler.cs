/*
 * Deletes a vehicle by id through the base id delete handler, typed over IDbVehicleService and
 * VehicleLink, with no override of its own.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;

using NormeLin.HttpServices.Vehicles.Endpoints.Delete;
using NormeLin.Services.DataBase.Vehicles;

namespace NormeLin.Application.Vehicles.Endpoints.Delete
{
	public class DeleteVehicleHandler : IdDeleteCommandHandler<DeleteVehicleCommandDto, IDbVehicleService, VehicleLink>
	{
		public DeleteVehicleHandler(ILogger<DeleteVehicleHandler> logger, IMapper mapper, IDbVehicleService dbService) : base(logger, mapper, dbService)
		{
		}
	}
}
