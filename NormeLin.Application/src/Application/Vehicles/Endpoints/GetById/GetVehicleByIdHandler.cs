/*
 * Answers a get-vehicle-by-id query. The query's id goes to the database service together with its
 * expand and additional-property choices, each mapped to the vehicle link's own nullable types.
 * The found link is then mapped to a vehicle DTO.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;

using GarteVia.Core.Extensions.Data;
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
		/// The vehicle of the query's id, expanded as asked (this tree's vehicles have no active flag to
		/// filter on).
		/// </summary>
		protected override async Task<Result<VehicleDto>> GetResult(GetVehicleByIdQueryDto query, CancellationToken cancellationToken)
		{
			// The two choices are mapped separately because the service takes them as distinct
			// VehicleLink enum types, not as the query's own values.
			Result<VehicleLink> linkRes = await DbService.GetById(query.Id, Mapper.Map<VehicleLink.ExpandLinks?>(query.ExpandLinks),
				Mapper.Map<VehicleLink.AdditionalProperties?>(query.AdditionalProperties), cancellationToken);
			// The mapper's Map method is passed as a delegate, so the link-to-DTO mapping runs
			// inside ToResult.
			return linkRes.ToResult(Mapper.Map<VehicleDto>);
		}
	}
}
