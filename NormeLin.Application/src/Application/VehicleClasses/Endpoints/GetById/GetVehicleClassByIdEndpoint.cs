/*
 * Closes the generic get-by-id endpoint over GetVehicleClassByIdQueryDto and VehicleClassDto and
 * gives it the entity names. The names are overridden in the opposite order to the sibling
 * endpoints, which has no effect.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.VehicleClasses.Dto;
using NormeLin.HttpServices.VehicleClasses.Endpoints.GetById;

namespace NormeLin.Application.VehicleClasses.Endpoints.GetById
{
	public partial class GetVehicleClassByIdEndpoint : GetItemByIdEndpoint<GetVehicleClassByIdQueryDto, VehicleClassDto>
	{
		protected override string EntityName => _EntityName;
		protected override string DisplayEntityName => _DisplayEntityName;

		public GetVehicleClassByIdEndpoint(IBackend backend, ILogger<GetVehicleClassByIdEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
		{
		}
	}
}
