/*
 * Exposes product deletion by id over HTTP by closing the generic delete-by-id endpoint over the
 * product delete command DTO.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using NormeLin.HttpServices.Products.Endpoints.Delete;

namespace NormeLin.Application.Products.Endpoints.Delete;

public class DeleteProductEndpoint:DeleteByIdEndpoint<DeleteProductCommandDto>
{
	public DeleteProductEndpoint(IBackend backend, ILogger<DeleteProductEndpoint> logger, 
		IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
	{
	}

	/// <summary>
	/// Fully qualified because the DTO namespace is not imported here; it names the same constant
	/// the other product endpoints use.
	/// </summary>
	protected override string EntityName => NormeLin.HttpServices.Products.Dto.ProductDto.EntityName;
}
