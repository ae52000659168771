/*
 * Binds the generic get-by-id endpoint to material types. It fixes the query type and the
 * MaterialTypeDto result and supplies the two entity names from MaterialTypeCodes. The constructor
 * forwards its three dependencies to the base.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.MaterialTypes.Dto;
using NormeLin.HttpServices.MaterialTypes.Endpoints.GetById;
using NormeLin.Services.DataBase.MaterialTypes;
using Microsoft.AspNetCore.Http;

namespace NormeLin.Application.MaterialTypes.Endpoints.GetById
{
	public class GetMaterialTypeByIdEndpoint
		: GetItemByIdEndpoint<GetMaterialTypeByIdQueryDto, MaterialTypeDto>
	{

		/// <summary>
		/// The order of these two overrides has no effect. Each override only returns a constant
		/// from MaterialTypeCodes.
		/// </summary>
		protected override string EntityName => HttpServices.Codes.MaterialTypeCodes.EntityName;
		protected override string DisplayEntityName => HttpServices.Codes.MaterialTypeCodes.DisplayEntityName;

		public GetMaterialTypeByIdEndpoint( IBackend                backend
										  , ILogger< GetMaterialTypeByIdEndpoint > logger
										  , IHttpContextAccessor httpContextAccessor
										  )
		: base(backend, logger, httpContextAccessor) {}
	}
}
