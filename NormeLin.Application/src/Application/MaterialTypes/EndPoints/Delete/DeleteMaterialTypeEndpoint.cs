/*
 * Binds the generic delete-by-id endpoint to material types. It supplies only the command type and
 * the two entity names. Unlike the add endpoint, it takes no data or result DTO type arguments.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using NormeLin.HttpServices.MaterialTypes.Endpoints.Delete;
using Microsoft.AspNetCore.Http;

namespace NormeLin.Application.MaterialTypes.Endpoints.Delete
{

	public class DeleteMaterialTypeEndpoint
		: DeleteByIdEndpoint<DeleteMaterialTypeCommandDto>
	{

		protected override string DisplayEntityName => HttpServices.Codes.MaterialTypeCodes.DisplayEntityName;

		protected override string EntityName => HttpServices.Codes.MaterialTypeCodes.EntityName;

		/// <summary>
		/// The constructor adds no work of its own. It only lets dependency injection supply the
		/// base's three dependencies, with a logger categorised by this class.
		/// </summary>
		public DeleteMaterialTypeEndpoint( IBackend backend, ILogger< DeleteMaterialTypeEndpoint > logger
										   , IHttpContextAccessor httpContextAccessor
										   )
		: base(backend, logger, httpContextAccessor) {}
	}
}
