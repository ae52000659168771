/*
 * Handles the get-products-by-ids query by closing the generic by-ids handler over the product
 * query, result DTO, product database service and ProductLink.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Products.Endpoints.GetByIds;
using NormeLin.Services.DataBase.Products;

namespace NormeLin.Application.Products.Endpoints.GetByIds;

public class GetProductByIdsHandler : GetItemsByIdsQueryHandler<
    GetProductByIdsQueryDto,
    ProductDto,
    IDbProductService,
    ProductLink>
{
    /// <summary>
    /// Only forwards logger, mapper and database service; fetching and mapping are done by the base
    /// handler.
    /// </summary>
    public GetProductByIdsHandler(
        ILogger<GetProductByIdsHandler> logger,
        IMapper mapper,
        IDbProductService dbService)
        : base(logger, mapper, dbService)
    {
    }
}
