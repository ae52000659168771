/*
 * Binds the generic update-by-id endpoint to material types. It fixes the command, data and result
 * DTO types in the same order as the add endpoint. It supplies the entity names from
 * MaterialTypeCodes and forwards its constructor dependencies to the base.
 */
using Microsoft.Extensions.Logging;
using AutoMapper;
using Microsoft.AspNetCore.Http;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.MaterialTypes.Dto;
using NormeLin.HttpServices.MaterialTypes.Endpoints.Update;
using NormeLin.Services.DataBase.MaterialTypes;

namespace NormeLin.Application.MaterialTypes.Endpoints.Update
{
#nullable enable

	/// <summary>
	/// The type arguments must match the update handler's command type, because both classes name
	/// UpdateMaterialTypeCommandDto.
	/// </summary>
	public class UpdateMaterialTypeEndpoint
		: UpdateByIdEndpoint<UpdateMaterialTypeCommandDto, DataMaterialTypeDto, MaterialTypeDto>
	{

		protected override string DisplayEntityName => HttpServices.Codes.MaterialTypeCodes.DisplayEntityName;
		protected override string EntityName => HttpServices.Codes.MaterialTypeCodes.EntityName;

		public UpdateMaterialTypeEndpoint( IBackend backend
										 , ILogger<UpdateMaterialTypeEndpoint> logger
										 , IHttpContextAccessor httpContextAccessor
										 )
		: base(backend, logger, httpContextAccessor) {}
	}
}
