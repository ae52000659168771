/*
 * Binds the generic delete-by-ids endpoint to material types, so one request can remove several
 * entries. It differs from the single delete endpoint only in its base class and command type.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.DeleteByIds;
using NormeLin.HttpServices.MaterialTypes.Endpoints.DeleteItems;
using Microsoft.AspNetCore.Http;

namespace NormeLin.Application.MaterialTypes.Endpoints.DeleteItems
{

	public class DeleteMaterialTypesEndpoint
		: DeleteByIdsEndpoint<DeleteMaterialTypesCommandDto>
	{
		protected override string DisplayEntityName => HttpServices.Codes.MaterialTypeCodes.DisplayEntityName;

		protected override string EntityName => HttpServices.Codes.MaterialTypeCodes.EntityName;

		/// <summary>
		/// The three dependencies go to the base unchanged, and the logger is categorised by this
		/// class.
		/// </summary>
		public DeleteMaterialTypesEndpoint( IBackend                  backend
										  , ILogger< DeleteMaterialTypesEndpoint > logger
										  , IHttpContextAccessor httpContextAccessor
										  )
		: base(backend, logger, httpContextAccessor) {}
	}
}
