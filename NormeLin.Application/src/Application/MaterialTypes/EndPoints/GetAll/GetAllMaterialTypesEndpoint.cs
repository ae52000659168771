/*
 * Binds the generic get-all endpoint to material types. It fixes the query type and the
 * MaterialTypeDto result and takes the entity names from MaterialTypeCodes. The constructor
 * forwards the backend, logger and HTTP context accessor to the base unchanged.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.MaterialTypes.Dto;
using NormeLin.HttpServices.MaterialTypes.Endpoints.GetAll;
using NormeLin.Services.DataBase.MaterialTypes;
using Microsoft.AspNetCore.Http;

namespace NormeLin.Application.MaterialTypes.Endpoints.GetAll
{
	public class GetAllMaterialTypesEndpoint
		: GetAllItemsEndpoint<GetAllMaterialTypeQueryDto, MaterialTypeDto>
	{

		/// <summary>
		/// These overrides are the class's only members, and renaming either one needs a matching
		/// change in the base class it overrides.
		/// </summary>
		protected override string DisplayEntityName => HttpServices.Codes.MaterialTypeCodes.DisplayEntityName;
		protected override string EntityName => HttpServices.Codes.MaterialTypeCodes.EntityName;

		public GetAllMaterialTypesEndpoint( IBackend                backend
										  , ILogger< GetAllMaterialTypesEndpoint > logger
										  , IHttpContextAccessor httpContextAccessor
										  )
		: base(backend, logger, httpContextAccessor) {}
	}
}
