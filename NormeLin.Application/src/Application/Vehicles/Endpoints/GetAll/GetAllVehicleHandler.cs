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
		/// The vehicles of the query's company and class (-1: those without a class), expanded as asked (this
		/// tree's vehicles have no active flag to filter on).
		/// </summary>
		protected override async Task<Result<ItemsResponseDto<VehicleDto>>> GetResult(GetAllVehicleQueryDto query, CancellationToken cancellationToken)
		{
			Result<IReadOnlyList<VehicleLink>> result = await DbService.GetAll(query.CompanyId, query.VehicleClassId,
				Mapper.Map<VehicleLink.ExpandLinks?>(query.ExpandLinks), Mapper.Map<VehicleLink.AdditionalProperties?>(query.AdditionalProperties), cancellationToken);
			return result.ToItemsResponseDto(Mapper.Map<VehicleDto>);
		}
	}
}
