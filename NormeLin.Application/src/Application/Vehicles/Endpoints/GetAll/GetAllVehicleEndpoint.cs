/*
 * Closes the generic get-all endpoint over GetAllVehicleQueryDto and VehicleDto. Its handler
 * overrides the query to filter by company and vehicle class and to expand links and properties as
 * the query asks.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Vehicles.Dto;
using NormeLin.HttpServices.Vehicles.Endpoints.GetAll;

namespace NormeLin.Application.Vehicles.Endpoints.GetAll
{
	public partial class GetAllVehicleEndpoint : GetAllItemsEndpoint<GetAllVehicleQueryDto, VehicleDto>
	{
		protected override string EntityName => _EntityName;

		public GetAllVehicleEndpoint(IBackend backend, ILogger<GetAllVehicleEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
		{
		}
	}
}
