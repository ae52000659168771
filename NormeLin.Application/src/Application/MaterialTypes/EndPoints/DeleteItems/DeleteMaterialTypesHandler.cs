/*
 * Binds the generic multi-id delete handler to material types. It uses the same database service
 * and MaterialTypeLink arguments as the single-id delete handler.
 */
using GarteVia.Core.Messaging;
using Microsoft.Extensions.Logging;
using AutoMapper;
using NormeLin.HttpServices.MaterialTypes.Endpoints.DeleteItems;
using ILogger = Microsoft.Extensions.Logging.ILogger;
using IMapper = AutoMapper.IMapper;
using NormeLin.Services.DataBase.MaterialTypes;
using NormeLin.HttpServices.MaterialTypes.Dto;

namespace NormeLin.Application.MaterialTypes.Endpoints.DeleteItems
{
	public class DeleteMaterialTypesHandler
		: IdsDeleteCommandHandler<DeleteMaterialTypesCommandDto, IDbMaterialTypeService, MaterialTypeLink>
	{

		/// <summary>
		/// ILogger&lt;...&gt; still resolves to the generic logging interface, because the ILogger
		/// alias names only the non-generic one and C# matches a generic name by its type-parameter
		/// count.
		/// </summary>
		public DeleteMaterialTypesHandler( ILogger< DeleteMaterialTypesHandler > logger
										   , IMapper                                mapper
										   , IDbMaterialTypeService                 entityService
										   )
			: base(logger, mapper, entityService) {}
	}
}
