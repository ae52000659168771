/*
 * Binds the generic add command handler to material types. It fixes the command, result, database
 * service and data types. The add endpoint uses the same DTO types in a different order: here the
 * result type is second and the data type is last.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using NormeLin.Application.MaterialTypes.Validators;
using NormeLin.HttpServices.MaterialTypes.Dto;
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.Services.DataBase.MaterialTypes;
using NormeLin.HttpServices.MaterialTypes.Endpoints.Add;

namespace NormeLin.Application.MaterialTypes.Endpoints.Add
{
	public partial class AddMaterialTypeHandler
		: AddCommandHandler<AddMaterialTypeCommandDto, MaterialTypeDto, IDbMaterialTypeService, DataMaterialTypeDto>
	{

		/// <summary>
		/// The injected logger, mapper and material type database service go straight to the base,
		/// and the logger's category is this handler type.
		/// </summary>
		public AddMaterialTypeHandler( ILogger< AddMaterialTypeHandler > logger
									   , IMapper                         mapper
									   , IDbMaterialTypeService          dbService
									   )
			: base(logger, mapper, dbService) {}
	}
}
