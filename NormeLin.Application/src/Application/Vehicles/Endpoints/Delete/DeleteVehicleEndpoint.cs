/*
 * Closes the generic delete-by-id endpoint over DeleteVehicleCommandDto. Unlike the vehicle class
 * delete endpoint, it overrides only EntityName, so the display name is whatever the base gives.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using NormeLin.HttpServices.Vehicles.Endpoints.Delete;

namespace NormeLin.Application.Vehicles.Endpoints.Delete
{
	public partial class DeleteVehicleEndpoint : DeleteByIdEndpoint<DeleteVehicleCommandDto>
	{
		protected override string EntityName => _EntityName;

		public DeleteVehicleEndpoint(IBackend backend, ILogger<DeleteVehicleEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
		{
		}
	}
}
