/*
 * Exposes the vehicle update-by-id endpoint by closing the generic base over the update command,
 * vehicle data and vehicle DTO types, and passes every dependency to the base constructor
 * unchanged.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.Vehicles.Dto;
using NormeLin.HttpServices.Vehicles.Endpoints.Update;
using ObvaTec.GuardClauses.GCs;

namespace NormeLin.Application.Vehicles.Endpoints.Update
{
	public class UpdateVehicleEndpoint : UpdateByIdEndpoint<
		UpdateVehicleCommandDto,
		DataVehicleDto,
		VehicleDto>
	{
		public UpdateVehicleEndpoint(
			IBackend backend,
			ILogger<UpdateVehicleEndpoint> logger,
			IHttpContextAccessor httpContextAccessor)
			: base(backend, logger, httpContextAccessor)
		{ }

		/// <summary>
		/// Expression-bodied, so the call runs again each time the base class reads the name.
		/// </summary>
		protected override string EntityName => ic.apz(13537);

	}
}
