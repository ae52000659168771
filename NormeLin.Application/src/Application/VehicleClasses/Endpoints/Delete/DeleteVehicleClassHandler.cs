/*
 * Serves the vehicle class delete command through the generic id delete handler, typed over
 * IDbVehicleClassService and VehicleClassLink, so the deletion runs in the base with no override
 * here.
 */
using AutoMapper;

using Microsoft.Extensions.Logging;

using NormeLin.HttpServices.VehicleClasses.Endpoints.Delete;
using NormeLin.Services.DataBase.VehicleClasses;

namespace NormeLin.Application.VehicleClasses.Endpoints.Delete
{
	public class DeleteVehicleClassHandler : IdDeleteCommandHandler< DeleteVehicleClassCommandDto, IDbVehicleClassService, VehicleClassLink >
	{
		public DeleteVehicleClassHandler(ILogger<DeleteVehicleClassHandler> logger, IMapper mapper, IDbVehicleClassService dbService) : base(logger, mapper, dbService)
		{
		}
	}
}
