/*
 * Serves a DataVehicleClassDto template wrapped in TemplateResponseDto through the generic
 * template endpoint.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.VehicleClasses.Dto;
using NormeLin.HttpServices.VehicleClasses.Endpoints.GetTemplate;

namespace NormeLin.Application.VehicleClasses.Endpoints.GetTemplate
{
	public partial class GetVehicleClassTemplateEndpoint : GetTemplateEndpoint<GetVehicleClassTemplateQueryDto, DataVehicleClassDto, TemplateResponseDto< DataVehicleClassDto >>
	{
		public GetVehicleClassTemplateEndpoint(IBackend backend, ILogger<GetVehicleClassTemplateEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
		{
		}

		/// <summary>
		/// These overrides are public because the template base declares them public, unlike the
		/// protected names on the other endpoints. Changing the access here would not compile.
		/// </summary>
		public override string DisplayEntityName => _DisplayEntityName;
		public override string EntityName => _EntityName;
	}
}
