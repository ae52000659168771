/*
 * Exposes product creation over HTTP by closing the generic add endpoint over the product command,
 * data and result DTOs; the constructor only forwards its dependencies to the base.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Products.Endpoints.Add;

namespace NormeLin.Application.Products.Endpoints.Add;

public class AddProductEndpoint:
	AddEndpoint<AddProductCommandDto, DataProductDto, ProductDto>
{
	public AddProductEndpoint(IBackend backend, ILogger<AddProductEndpoint> logger, 
		IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
	{
	}

	/// <summary>
	/// Reads the name from the DTO's constant so the endpoint and the DTO report the same entity
	/// name.
	/// </summary>
	protected override string EntityName => ProductDto.EntityName;
}
