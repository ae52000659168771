using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.VehicleClasses.Dto;
using NormeLin.HttpServices.VehicleClasses.Endpoints.Update;
using NormeLin.Services.DataBase.VehicleClasses;

namespace NormeLin.Application.VehicleClasses.Endpoints.Update
{
	public class UpdateVehicleClassHandler : IdUpdateCommandHandler<UpdateVehicleClassCommandDto, VehicleClassDto, IDbVehicleClassService, DataVehicleClassDto>
	{
		public UpdateVehicleClassHandler(ILogger<UpdateVehicleClassHandler> logger, IMapper mapper, IDbVehicleClassService dbService) : base(logger, mapper, dbService)
		{
		}

		/// <summary>
		/// Updates one class at a time through the batch update call on the database service, saving the data under
		/// the id from the command.
		/// </summary>
		protected override async Task<Result<VehicleClassDto>> ExecuteCommand(UpdateVehicleClassCommandDto command, CancellationToken cancellationToken)
		{
			var vehicleClassLink = Mapper.Map<VehicleClassLink>(command.Data);
			vehicleClassLink.Id = command.Id;
			Result<IReadOnlyList<VehicleClassLink>> linkRes = await DbService.Update(new [] { vehicleClassLink }, cancellationToken);
			return linkRes.ToResult(vehicleClasses => Mapper.Map<VehicleClassDto>(vehicleClasses.Single()));
		}
	}
}
