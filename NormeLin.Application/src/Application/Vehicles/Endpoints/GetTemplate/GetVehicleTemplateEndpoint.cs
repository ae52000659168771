/*
 * Serves a DataVehicleDto template wrapped in TemplateResponseDto through the generic template
 * endpoint.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Vehicles.Dto;
using NormeLin.HttpServices.Vehicles.Endpoints.GetTemplate;

namespace NormeLin.Application.Vehicles.Endpoints.GetTemplate
{
	
	public partial class GetVehicleTemplateEndpoint : GetTemplateEndpoint<GetVehicleTemplateQueryDto, DataVehicleDto, TemplateResponseDto< DataVehicleDto >>
	{
		public GetVehicleTemplateEndpoint(IBackend backend, ILogger<GetVehicleTemplateEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
		{

		}

		/// <summary>
		/// This override is public to match the template base's declaration. Only EntityName is
		/// set, so the display name comes from the base.
		/// </summary>
		public override string EntityName => _EntityName;
	}
}
