/*
 * Exposes listing of all products over HTTP by closing the generic get-all-items endpoint over the
 * product query and result DTOs, with a primary constructor feeding the base.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Products.Endpoints.GetAll;

namespace NormeLin.Application.Products.Endpoints.GetAll;

public class GetAllProductEndpoint(
    IBackend backend,
    ILogger<GetAllProductEndpoint> logger,
    IHttpContextAccessor httpContextAccessor)
    : GetAllItemsEndpoint<GetAllProductQueryDto, ProductDto>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// Same DTO constant as the other product endpoints, so every product endpoint reports one
    /// entity name.
    /// </summary>
    protected override string EntityName => ProductDto.EntityName;
}
