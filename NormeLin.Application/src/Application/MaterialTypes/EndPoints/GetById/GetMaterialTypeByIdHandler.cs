using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.MaterialTypes.Dto;
using NormeLin.HttpServices.MaterialTypes.Endpoints.GetById;
using NormeLin.Services.DataBase.MaterialTypes;

namespace NormeLin.Application.MaterialTypes.Endpoints.GetById
{
	/// <summary>
	/// Binds the generic get-by-id query handler to material types. Its query type matches the
	/// get-by-id endpoint, and it shares the database service and MaterialTypeLink with the other
	/// read handlers.
	/// </summary>
	public class GetMaterialTypeByIdHandler
		: GetItemByIdQueryHandler<GetMaterialTypeByIdQueryDto, MaterialTypeDto, IDbMaterialTypeService, MaterialTypeLink>
	{
		/// <summary>
		/// Dependencies pass to the base unchanged.
		/// </summary>
		public GetMaterialTypeByIdHandler( ILogger<GetMaterialTypeByIdHandler> logger
										 , IMapper                                 mapper
										 , IDbMaterialTypeService                  dbService
										 )
			: base(logger, mapper, dbService) {}
	}
}
