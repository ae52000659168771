/*
 * Handles the get-product-by-id query by closing the generic get-by-id handler over the product
 * query, result DTO, database service and ProductLink.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Products.Endpoints.GetById;
using NormeLin.Services.DataBase.Products;

namespace NormeLin.Application.Products.Endpoints.GetById;

public class GetProductByIdHandler : GetItemByIdQueryHandler<
    GetProductByIdQueryDto,
    ProductDto,
    IDbProductService,
    ProductLink>
{
    /// <summary>
    /// Only forwards its dependencies; lookup and mapping live in the base handler.
    /// </summary>
    public GetProductByIdHandler(
        ILogger<GetProductByIdHandler> logger,
        IMapper mapper,
        IDbProductService dbService)
        : base(logger, mapper, dbService)
    {
    }
}
