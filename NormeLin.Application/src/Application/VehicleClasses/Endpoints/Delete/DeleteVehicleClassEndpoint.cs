/*
 * Binds the generic delete-by-id endpoint to DeleteVehicleClassCommandDto. It supplies the two
 * entity names its base declares, read from the underscore-prefixed members of this partial class,
 * and adds no routing or checks.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using NormeLin.HttpServices.VehicleClasses.Endpoints.Delete;

namespace NormeLin.Application.VehicleClasses.Endpoints.Delete
{
	public partial class DeleteVehicleClassEndpoint : DeleteByIdEndpoint<DeleteVehicleClassCommandDto>
	{
		protected override string DisplayEntityName => _DisplayEntityName;
		protected override string EntityName => _EntityName;

		public DeleteVehicleClassEndpoint(IBackend backend, ILogger<DeleteVehicleClassEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
		{
		}
	}
}
