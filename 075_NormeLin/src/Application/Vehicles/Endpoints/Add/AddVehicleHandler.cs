using AutoMapper;
using Microsoft.Extensions.Logging;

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
		public override async Task<Result<VehicleDto>> Handle(AddVehicleCommandDto command, CancellationToken cancellationToken)
		{
			// The null-forgiving operator assumes validation has already rejected a command
			// without a vehicle; otherwise this throws.
			Result<IReadOnlyList<VehicleLink>> linkRes = await DbService.DoAdd(new []{command.Vehicle!.Data}, this.GetProperties(command), cancellationToken);
			return HandleResult(linkRes);
		}
	}
}
