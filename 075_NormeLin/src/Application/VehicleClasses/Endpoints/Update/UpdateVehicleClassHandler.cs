using AutoMapper;
using Microsoft.Extensions.Logging;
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
		/// Overridden to update one class at a time through the batch update call on the database
		/// service.
		/// </summary>
		protected override async Task<Result<VehicleClassDto>> Handle(UpdateVehicleClassCommandDto command, CancellationToken cancellationToken)
		{
			// The null-forgiving operator assumes validation has already rejected a command
			// without an item; otherwise this throws.
			Result<IReadOnlyList<VehicleClassLink>> linkRes = await DbService.DoUpdate(new [] { command.Item!.Data }, this.GetProperties(command), cancellationToken);
			return HandleResult(linkRes);
		}
	}
}
