/*
 * Maps each product operation onto a call against the Products route, returning the server's
 * answer wrapped in a Result. Every method builds a route from Routing.Products and hands it, with
 * an HTTP verb and a payload, to the base class's CallEndpoint; GetByIds alone goes through
 * GetByIdsAsync. The class keeps no state of its own beyond what its constructor passes to the
 * base.
 */
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Products.Endpoints.Add;
using NormeLin.HttpServices.Products.Endpoints.Delete;
using NormeLin.HttpServices.Products.Endpoints.GetAll;
using NormeLin.HttpServices.Products.Endpoints.GetById;
using NormeLin.HttpServices.Products.Endpoints.GetByIds;
using NormeLin.HttpServices.Products.Endpoints.GetTemplate;
using NormeLin.HttpServices.Products.Endpoints.Update;
using ObvaTec.Enums;

namespace NormeLin.HttpServices.Products;
public class ProductHttpService : DataHttpService, IProductHttpService
{
    public ProductHttpService(IHttpService httpService, IUserContext userContext) : base(httpService, userContext) { }

    /// <summary>
    /// Only command.Data is sent as the POST payload, so any other members of the command never
    /// reach the endpoint.
    /// </summary>
    public async Task<Result<ProductDto>> Add(AddProductCommandDto command, CancellationToken cancellationToken)
       => await CallEndpoint<DataProductDto, ProductDto>(HttpMethodType.Post, $"{Routing.Products}", command.Data, cancellationToken);

    /// <summary>
    /// The id goes into the route and the whole command is also passed as payload; the
    /// null-forgiving operator only silences the compiler, so a null command still fails when Id is
    /// read.
    /// </summary>
    public async Task<Result<DeleteResponseDto>> Delete(DeleteProductCommandDto command, CancellationToken cancellationToken)
        => await CallEndpoint<DeleteProductCommandDto, DeleteResponseDto>(HttpMethodType.Delete, $"{Routing.Products}/{command!.Id}", command, cancellationToken);

    public async Task<Result<ItemsResponseDto<ProductDto>>> GetAll(GetAllProductQueryDto query, CancellationToken cancellationToken)
        => await CallEndpoint<GetAllProductQueryDto, ItemsResponseDto<ProductDto>>(HttpMethodType.Get, $"{Routing.Products}", query, cancellationToken);

    /// <summary>
    /// The id is placed in the route path, while the full query object is passed to CallEndpoint as
    /// well.
    /// </summary>
    public async Task<Result<ProductDto>> GetById(GetProductByIdQueryDto query, CancellationToken cancellationToken)
        => await CallEndpoint<GetProductByIdQueryDto, ProductDto>(HttpMethodType.Get, $"{Routing.Products}/{query.Id}", query, cancellationToken);

    /// <summary>
    /// Answers are keyed by the int each ProductDto's Id selector returns, so a caller looks
    /// products up by the same ids it asked for; the null argument is passed through to
    /// GetByIdsAsync unchanged.
    /// </summary>
    public async Task<Result<IReadOnlyDictionary<int, ProductDto>>> GetByIds(GetProductByIdsQueryDto query, CancellationToken cancellationToken)
         => await GetByIdsAsync<ProductDto>($"{Routing.Products}/GetItemsByIdsQueryDto", query.Ids, product => product.Id, null, cancellationToken);

    public async Task<Result<TemplateResponseDto<DataProductDto>>> GetTemplate(GetProductTemplateQueryDto query, CancellationToken cancellationToken)
         => await CallEndpoint<GetProductTemplateQueryDto, TemplateResponseDto<DataProductDto>>(HttpMethodType.Get, $"{Routing.Products}/template", query, cancellationToken);

    /// <summary>
    /// The route id comes from command.Id, not from Data, while only Data is sent with the PUT.
    /// </summary>
    public async Task<Result<ProductDto>> Update(UpdateProductCommandDto command, CancellationToken cancellationToken)
        => await CallEndpoint<DataProductDto, ProductDto>(HttpMethodType.Put, $"{Routing.Products}/{command.Id}", command.Data, cancellationToken);
}
