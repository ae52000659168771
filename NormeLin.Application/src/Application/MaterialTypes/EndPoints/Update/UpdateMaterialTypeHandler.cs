/*
 * Binds the generic id-based update command handler to material types. Its type arguments follow
 * the add handler's order: command, result, database service, then the data DTO.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.MaterialTypes.Dto;
using NormeLin.HttpServices.MaterialTypes.Endpoints.Update;
using NormeLin.Services.DataBase.MaterialTypes;
using GarteVia.Core;
using IMapper = AutoMapper.IMapper;


namespace NormeLin.Application.MaterialTypes.Endpoints.Update
{
	public partial class UpdateMaterialTypeHandler
		: IdUpdateCommandHandler<UpdateMaterialTypeCommandDto, MaterialTypeDto, IDbMaterialTypeService, DataMaterialTypeDto>
	{

		/// <summary>
		/// The injected logger, mapper and database service go to the base unchanged.
		/// </summary>
		public UpdateMaterialTypeHandler( ILogger< UpdateMaterialTypeHandler >       logger
										  , IMapper                                  mapper
										  , IDbMaterialTypeService dbService
										  )
			: base(logger, mapper, dbService) {}
	}
}
