/*
 * Declares the asynchronous product operations: list, single lookup, add, update, delete, template
 * and lookup by several ids. Every method takes one query or command DTO plus an optional
 * cancellation token and returns its payload wrapped in Result. The aliases SpProductDtos and
 * SpProductEndpoints name the same namespaces the plain usings already import, so each signature
 * spells out where its types come from.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using GarteVia.Core.Services.Http;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Products.Endpoints.Add;
using NormeLin.HttpServices.Products.Endpoints.Delete;
using NormeLin.HttpServices.Products.Endpoints.GetAll;
using NormeLin.HttpServices.Products.Endpoints.GetById;
using NormeLin.HttpServices.Products.Endpoints.GetByIds;
using NormeLin.HttpServices.Products.Endpoints.GetTemplate;
using NormeLin.HttpServices.Products.Endpoints.Update;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SpProductDtos = NormeLin.HttpServices.Products.Dto;
using SpProductEndpoints = NormeLin.HttpServices.Products.Endpoints;

namespace NormeLin.HttpServices.Products;

/// <summary>
/// Full product contract, with types written out fully qualified through aliases.
/// </summary>
public interface IProductHttpService : IApplicationHttpService, IService
{
    /// <summary>
    /// The list comes back wrapped in the shared ItemsResponseDto, unlike GetByIds, which returns
    /// products keyed by id.
    /// </summary>
    Task<Result<GarteVia.Core.SqlData.Dto.ItemsResponseDto<SpProductDtos.ProductDto>>> GetAll(
        SpProductEndpoints.GetAll.GetAllProductQueryDto query,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// The product is selected by a query object rather than a bare int.
    /// </summary>
    Task<Result<SpProductDtos.ProductDto>> GetById(
        SpProductEndpoints.GetById.GetProductByIdQueryDto query,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Add returns a ProductDto rather than a bare status.
    /// </summary>
    Task<Result<SpProductDtos.ProductDto>> Add(
        SpProductEndpoints.Add.AddProductCommandDto command,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Update also returns a ProductDto, the same type Add returns.
    /// </summary>
    Task<Result<SpProductDtos.ProductDto>> Update(
        SpProductEndpoints.Update.UpdateProductCommandDto command,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// The result is the shared DeleteResponseDto rather than the removed product.
    /// </summary>
    Task<Result<GarteVia.Core.SqlData.Dto.DeleteResponseDto>> Delete(
        SpProductEndpoints.Delete.DeleteProductCommandDto command,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// The template returns a prefilled DataProductDto used as the basis for a new product.
    /// </summary>
    Task<Result<GarteVia.Core.SqlData.Endpoints.GetTemplate.TemplateResponseDto<SpProductDtos.DataProductDto>>> GetTemplate(
        SpProductEndpoints.GetTemplate.GetProductTemplateQueryDto query,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Keyed by product id, so each product appears at most once.
    /// </summary>
    Task<Result<IReadOnlyDictionary<int, SpProductDtos.ProductDto>>> GetByIds(
        GetProductByIdsQueryDto query,
        CancellationToken cancellationToken = default);
}
