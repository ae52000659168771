/*
 * Exposes fetching several products by their ids over HTTP by closing the generic get-items-by-ids
 * endpoint over the product query and result DTOs.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Products.Endpoints.GetByIds;

namespace NormeLin.Application.Products.Endpoints.GetByIds;

public class GetProductByIdsEndpoint(IBackend backend, ILogger<GetProductByIdsEndpoint> logger, IHttpContextAccessor httpContextAccessor)
    : GetItemsByIdsEndpoint<GetProductByIdsQueryDto, ProductDto>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// Same DTO constant as the other product endpoints.
    /// </summary>
    protected override string EntityName => ProductDto.EntityName;
}
