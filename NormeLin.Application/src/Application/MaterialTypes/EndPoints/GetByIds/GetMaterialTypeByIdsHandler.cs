/*
 * Binds the generic get-by-ids query handler to material types. Its query type matches the
 * get-by-ids endpoint, and results are MaterialTypeDto. The database service and MaterialTypeLink
 * arguments are the same as in the single-id read handler.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using NormeLin.HttpServices.MaterialTypes.Dto;
using NormeLin.HttpServices.MaterialTypes.Endpoints.GetById;
using NormeLin.Services.DataBase.MaterialTypes;
using System.Linq.Expressions;
using NormeLin.HttpServices.MaterialTypes.Endpoints.GetByIds;
using NormeLin.Application.MaterialTypes.Validators;

namespace NormeLin.Application.MaterialTypes.Endpoints.GetByIds
{
	public class GetMaterialTypeByIdsHandler
		: GetItemsByIdsQueryHandler<GetMaterialTypeByIdsQueryDto, MaterialTypeDto, IDbMaterialTypeService, MaterialTypeLink>
	{

		/// <summary>
		/// The logger, mapper and material type database service are handed to the base unchanged.
		/// </summary>
		public GetMaterialTypeByIdsHandler( ILogger< GetMaterialTypeByIdsHandler > logger
												 , IMapper                                    mapper
												 , IDbMaterialTypeService                     dbService
											   )
			: base(logger, mapper, dbService) {}
	}
}
