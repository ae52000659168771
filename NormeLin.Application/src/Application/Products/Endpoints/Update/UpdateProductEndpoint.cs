/*
 * Binds the generic update-by-id endpoint to products through UpdateProductCommandDto,
 * DataProductDto and ProductDto, leaving all request handling to UpdateByIdEndpoint.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Products.Endpoints.Update;

namespace NormeLin.Application.Products.Endpoints.Update;

public class UpdateProductEndpoint(
    IBackend backend, 
    ILogger<UpdateProductEndpoint> logger, 
    IHttpContextAccessor httpContextAccessor)

    : UpdateByIdEndpoint<UpdateProductCommandDto, DataProductDto, ProductDto>(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// This name matches the one used by the product template endpoint.
    /// </summary>
    protected override string EntityName => "Product";
}
