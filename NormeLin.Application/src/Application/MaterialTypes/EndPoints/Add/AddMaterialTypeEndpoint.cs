/*
 * Binds the generic add endpoint to material types. It fixes the command, data and result DTO
 * types and the two entity names. The constructor passes the backend, logger and HTTP context
 * accessor to the base unchanged.
 */
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.MaterialTypes.Dto;
using NormeLin.HttpServices.MaterialTypes.Endpoints.Add;
using IHttpContextAccessor = Microsoft.AspNetCore.Http.IHttpContextAccessor;
using Microsoft.Extensions.Logging;

namespace NormeLin.Application.MaterialTypes.Endpoints.Add
{

	public class AddMaterialTypeEndpoint
		: AddEndpoint< AddMaterialTypeCommandDto, DataMaterialTypeDto, MaterialTypeDto >
	{
		/// <summary>
		/// Both names come from MaterialTypeCodes, so editing a code there changes every endpoint
		/// that reads it.
		/// </summary>
		protected override string DisplayEntityName => HttpServices.Codes.MaterialTypeCodes.DisplayEntityName;
		protected override string EntityName => HttpServices.Codes.MaterialTypeCodes.EntityName;

		public AddMaterialTypeEndpoint( IBackend backend, ILogger< AddMaterialTypeEndpoint > logger, IHttpContextAccessor httpContextAccessor )
		: base(backend, logger, httpContextAccessor) {}
	}
}
