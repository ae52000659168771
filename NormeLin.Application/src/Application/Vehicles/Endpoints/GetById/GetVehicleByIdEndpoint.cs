/*
 * Closes the generic get-by-id endpoint over GetVehicleByIdQueryDto and VehicleDto.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Vehicles.Dto;
using NormeLin.HttpServices.Vehicles.Endpoints.GetById;

namespace NormeLin.Application.Vehicles.Endpoints.GetById
{
	public partial class GetVehicleByIdEndpoint : GetItemByIdEndpoint<GetVehicleByIdQueryDto, VehicleDto>
	{
		/// <summary>
		/// DisplayEntityName is not overridden here, so the base value applies, as on the other
		/// vehicle endpoints.
		/// </summary>
		protected override string EntityName => _EntityName;

		public GetVehicleByIdEndpoint(IBackend backend, ILogger<GetVehicleByIdEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor) { }
	}
}
