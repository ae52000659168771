using AutoMapper;
using Microsoft.Extensions.Logging;

using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Vehicles.Dto;
using NormeLin.HttpServices.Vehicles.Endpoints.GetById;
using NormeLin.Services.DataBase.Vehicles;

namespace NormeLin.Application.Vehicles.Endpoints.GetById
{
	public class GetVehicleByIdHandler : GetItemByIdQueryHandler< GetVehicleByIdQueryDto ,VehicleDto, IDbVehicleService, VehicleLink >
	{
		public GetVehicleByIdHandler(ILogger<GetVehicleByIdHandler> logger, IMapper mapper, IDbVehicleService dbService) : base(logger, mapper, dbService)
		{
		}

		/// <summary>
		/// Overridden so lookups are limited to active vehicles; an inactive vehicle's id gives the
		/// same result as an unknown one.
		/// </summary>
		protected override async Task<Result<VehicleDto>> Handle(GetVehicleByIdQueryDto query, CancellationToken cancellationToken)
		{
			// The nullable link lets the base result handling tell a missing vehicle apart from a
			// failed query.
			Result<VehicleLink?> linkRes = await DbService.GetByIdIsActive(query.EntityId, IsActiveConstraint.ConstrainActiveOnly, this.GetProperties(query), cancellationToken);
			return HandleResult(linkRes);
		}
	}
}
