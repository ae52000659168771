/*
 * Answers the vehicle class template query through the base template handler. It is given an
 * ITemplateService and the mapper rather than IDbVehicleClassService, so the template comes from
 * that service.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;

using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using GarteVia.Core.SqlData.Services.Template;
using NormeLin.HttpServices.VehicleClasses.Dto;
using NormeLin.HttpServices.VehicleClasses.Endpoints.GetTemplate;

namespace NormeLin.Application.VehicleClasses.Endpoints.GetTemplate
{
	public class GetVehicleClassTemplateHandler : GetTemplateQueryHandler<GetVehicleClassTemplateQueryDto, DataVehicleClassDto, TemplateResponseDto< DataVehicleClassDto >>
	{
		public GetVehicleClassTemplateHandler(ILogger<GetVehicleClassTemplateHandler> logger, IMapper mapper, ITemplateService templateService)
			: base(logger, mapper, templateService)
		{
		}
	}
}
