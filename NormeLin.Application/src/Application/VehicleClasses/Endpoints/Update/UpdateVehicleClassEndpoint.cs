/*
 * Closes the generic update-by-id endpoint over the command, its DataVehicleClassDto payload and
 * the VehicleClassDto response. The handler maps the payload to a VehicleClassLink carrying the
 * command's id and sends it alone to the batch update.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.VehicleClasses.Dto;
using NormeLin.HttpServices.VehicleClasses.Endpoints.Update;

namespace NormeLin.Application.VehicleClasses.Endpoints.Update
{
	public partial class UpdateVehicleClassEndpoint : UpdateByIdEndpoint< UpdateVehicleClassCommandDto, DataVehicleClassDto, VehicleClassDto >
	{
		protected override string EntityName => _EntityName;
		protected override string DisplayEntityName => _DisplayEntityName;

		public UpdateVehicleClassEndpoint(IBackend backend, ILogger<UpdateVehicleClassEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
		{
		}
	}
}
