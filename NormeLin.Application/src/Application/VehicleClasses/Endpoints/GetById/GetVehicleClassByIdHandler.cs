/*
 * Loads one vehicle class by id through the base get-by-id handler. The handler is given the
 * database service and mapper and is typed to return VehicleClassDto from VehicleClassLink.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;

using NormeLin.HttpServices.VehicleClasses.Dto;
using NormeLin.HttpServices.VehicleClasses.Endpoints.GetById;
using NormeLin.Services.DataBase.VehicleClasses;

namespace NormeLin.Application.VehicleClasses.Endpoints.GetById
{
	public class GetVehicleClassByIdHandler : GetItemByIdQueryHandler<GetVehicleClassByIdQueryDto, VehicleClassDto, IDbVehicleClassService, VehicleClassLink>
	{
		public GetVehicleClassByIdHandler(ILogger<GetVehicleClassByIdHandler> logger, IMapper mapper, IDbVehicleClassService dbService) : base(logger, mapper, dbService)
		{
		}
	}
}
