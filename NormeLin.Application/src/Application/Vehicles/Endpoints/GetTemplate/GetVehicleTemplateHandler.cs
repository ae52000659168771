/*
 * Answers the vehicle template query through the base template handler. It passes the handler the
 * mapper and an ITemplateService rather than IDbVehicleService, so the template comes from that
 * service.
 */
using AutoMapper;

using Microsoft.Extensions.Logging;

using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using GarteVia.Core.SqlData.Services.Template;
using NormeLin.HttpServices.Vehicles.Dto;
using NormeLin.HttpServices.Vehicles.Endpoints.GetTemplate;

namespace NormeLin.Application.Vehicles.Endpoints.GetTemplate
{
	public class GetVehicleTemplateHandler : GetTemplateQueryHandler<GetVehicleTemplateQueryDto, DataVehicleDto, TemplateResponseDto< DataVehicleDto >>
	{
		public GetVehicleTemplateHandler(ILogger<GetVehicleTemplateHandler> logger, IMapper mapper, ITemplateService templateService) : base(logger, mapper, templateService)
		{
		}
	}
}
