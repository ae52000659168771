/*
 * Binds the generic get-all query handler to material types. The query DTO matches the one the
 * get-all endpoint names, and results are MaterialTypeDto. The database service and
 * MaterialTypeLink are the same arguments the id-based handlers use.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.MaterialTypes.Dto;
using NormeLin.HttpServices.MaterialTypes.Endpoints.GetById;
using NormeLin.HttpServices.MaterialTypes.Endpoints.GetAll;
using NormeLin.Services.DataBase.MaterialTypes;

namespace NormeLin.Application.MaterialTypes.Endpoints.GetAll
{
	public class GetAllMaterialTypesHandler
		: GetAllItemsQueryHandler<GetAllMaterialTypeQueryDto, MaterialTypeDto, IDbMaterialTypeService, MaterialTypeLink>
	{

		/// <summary>
		/// The logger, mapper and database service are passed to the base unchanged.
		/// </summary>
		public GetAllMaterialTypesHandler( ILogger< GetAllMaterialTypesHandler > logger
												 , IMapper                                 mapper
												 , IDbMaterialTypeService                  dbService
												 )
			: base(logger, mapper, dbService) {}
	}
}
