/*
 * Exposes the vehicle class list query by closing the generic get-all endpoint over
 * GetAllVehicleClassQueryDto and VehicleClassDto. Its matching handler keeps the base query logic
 * without an override.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.VehicleClasses.Dto;
using NormeLin.HttpServices.VehicleClasses.Endpoints.GetAll;

namespace NormeLin.Application.VehicleClasses.Endpoints.GetAll
{
	public partial class GetAllVehicleClassEndpoint : GetAllItemsEndpoint<GetAllVehicleClassQueryDto, VehicleClassDto>
	{
		protected override string DisplayEntityName => _DisplayEntityName;
		protected override string EntityName => _EntityName;

		public GetAllVehicleClassEndpoint(IBackend backend, ILogger<GetAllVehicleClassEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
		{
		}
	}
}
