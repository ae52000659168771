using AutoMapper;
using Microsoft.Extensions.Logging;

using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Vehicles.Dto;
using NormeLin.HttpServices.Vehicles.Endpoints.GetAll;
using NormeLin.Services.DataBase.Vehicles;

namespace NormeLin.Application.Vehicles.Endpoints.GetAll
{
	public class GetAllVehicleHandler : GetAllItemsQueryHandler<GetAllVehicleQueryDto, VehicleDto, IDbVehicleService, VehicleLink>
	{
		public GetAllVehicleHandler(ILogger<GetAllVehicleHandler> logger, IMapper mapper, IDbVehicleService dbService) : base(logger, mapper, dbService)
		{
		}

		/// <summary>
		/// Overridden to add the active-only filter on top of the caller's constraints and paging,
		/// so inactive vehicles never appear in the list.
		/// </summary>
		protected override async Task<Result<ItemsResponseDto<VehicleDto>>> Handle(GetAllVehicleQueryDto query, CancellationToken cancellationToken)
		{
			// Unlike the other database calls here, this one is not given the cancellation token,
			// so an aborted request does not stop the query.
			Result<IReadOnlyList<VehicleLink>> result = await DbService.GetAllByConstraints(query.Constraints, IsActiveConstraint.ConstrainActiveOnly, this.GetProperties(query), query.Pagination);
			return HandleResult(result);
		}
	}
}
