/*
 * Answers GetAllVehicleClassQueryDto with VehicleClassDto items using the base get-all handler
 * over IDbVehicleClassService. Unlike the vehicle get-all handler, it does not override how the
 * database is queried or filtered.
 */
using AutoMapper;

using Microsoft.Extensions.Logging;

using NormeLin.HttpServices.VehicleClasses.Dto;
using NormeLin.HttpServices.VehicleClasses.Endpoints.GetAll;
using NormeLin.Services.DataBase.VehicleClasses;

namespace NormeLin.Application.VehicleClasses.Endpoints.GetAll
{
	public class GetAllVehicleClassHandler : GetAllItemsQueryHandler<GetAllVehicleClassQueryDto, VehicleClassDto, IDbVehicleClassService, VehicleClassLink>
	{
		public GetAllVehicleClassHandler(ILogger<GetAllVehicleClassHandler> logger, IMapper mapper, IDbVehicleClassService dbService) : base(logger, mapper, dbService)
		{
		}
	}
}
