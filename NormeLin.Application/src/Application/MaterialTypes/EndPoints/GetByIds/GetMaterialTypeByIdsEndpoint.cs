/*
 * Binds the generic get-by-ids endpoint to material types, for fetching several entries in one
 * request. It fixes the query type, the MaterialTypeDto result and the entity names, and forwards
 * its constructor dependencies to the base.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using NormeLin.HttpServices.MaterialTypes.Dto;
using NormeLin.HttpServices.MaterialTypes.Endpoints.GetByIds;
using NormeLin.Services.DataBase.MaterialTypes;
using Microsoft.AspNetCore.Http;

namespace NormeLin.Application.MaterialTypes.Endpoints.GetByIds
{
#nullable enable

	/// <summary>
	/// Because of the preceding #nullable enable, the compiler warns on possible nulls from that
	/// directive to the end of the file.
	/// </summary>
	public class GetMaterialTypeByIdsEndpoint
		: GetItemsByIdsEndpoint<GetMaterialTypeByIdsQueryDto, MaterialTypeDto>
	{
		protected override string DisplayEntityName => HttpServices.Codes.MaterialTypeCodes.DisplayEntityName;
		protected override string EntityName => HttpServices.Codes.MaterialTypeCodes.EntityName;

		public GetMaterialTypeByIdsEndpoint( IBackend                 backend
										   , ILogger< GetMaterialTypeByIdsEndpoint > logger
										   , IHttpContextAccessor httpContextAccessor
										   )
			: base(backend, logger, httpContextAccessor) {}
	}
}
