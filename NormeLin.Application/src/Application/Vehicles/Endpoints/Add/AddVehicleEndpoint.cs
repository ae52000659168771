/*
 * Closes the generic add endpoint over AddVehicleCommandDto, its DataVehicleDto input and the
 * VehicleDto result.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.Vehicles.Dto;
using NormeLin.HttpServices.Vehicles.Endpoints.Add;

namespace NormeLin.Application.Vehicles.Endpoints.Add
{
	public partial class AddVehicleEndpoint : AddEndpoint<AddVehicleCommandDto, DataVehicleDto, VehicleDto>
	{
		/// <summary>
		/// Only EntityName is overridden here. DisplayEntityName, which the vehicle class endpoints
		/// set, is left to the base.
		/// </summary>
		protected override string EntityName => _EntityName;

		public AddVehicleEndpoint(IBackend backend, ILogger<AddVehicleEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
		{
		}
	}
}
