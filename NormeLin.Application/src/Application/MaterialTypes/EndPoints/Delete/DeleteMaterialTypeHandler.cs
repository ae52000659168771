/*
 * Binds the generic single-id delete handler to material types. It pairs the delete command with
 * the material type database service and MaterialTypeLink, which takes the place of the data DTO
 * that the add and update handlers use.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.MaterialTypes.Dto;
using NormeLin.HttpServices.MaterialTypes.Endpoints.Delete;
using NormeLin.Services.DataBase.MaterialTypes;

namespace NormeLin.Application.MaterialTypes.Endpoints.Delete
{
	public class DeleteMaterialTypeHandler
		: IdDeleteCommandHandler<DeleteMaterialTypeCommandDto, IDbMaterialTypeService, MaterialTypeLink>
	{

		/// <summary>
		/// The injected services pass to the base unchanged.
		/// </summary>
		public DeleteMaterialTypeHandler( ILogger< DeleteMaterialTypeHandler > logger
									  , IMapper                                mapper
									  , IDbMaterialTypeService                 entityService
									  )
			: base(logger, mapper, entityService) {}
	}
}
