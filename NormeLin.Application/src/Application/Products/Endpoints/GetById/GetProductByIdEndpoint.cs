/*
 * Exposes fetching one product by id over HTTP by closing the generic get-item-by-id endpoint over
 * the product query and result DTOs through a primary constructor.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Products.Endpoints.GetById;

namespace NormeLin.Application.Products.Endpoints.GetById;

public class GetProductByIdEndpoint(IBackend backend, ILogger<GetProductByIdEndpoint> logger, IHttpContextAccessor httpContextAccessor)
    : GetItemByIdEndpoint<GetProductByIdQueryDto, ProductDto>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// Same DTO constant as the other product endpoints.
    /// </summary>
    protected override string EntityName => ProductDto.EntityName;
}
