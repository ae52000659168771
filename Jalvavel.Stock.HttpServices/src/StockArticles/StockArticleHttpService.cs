/*
 * Wraps the stock articles REST resource as typed calls: each method builds a URL under articles,
 * picks an HTTP verb and passes the URL and a payload to the inherited CallEndpoint, returning its
 * Result unchanged. Reads carry their filters and expansion flags in the query string or path,
 * while Add and Update send only the command's Data object as the body. The HTTP client and user
 * context are only forwarded to the base class; this class keeps no state of its own.
 */
using Microsoft.AspNetCore.WebUtilities;
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using ObvaTec.Enums;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Add;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Delete;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetAll;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetById;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetIsUsed;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetTemplate;
using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.Update;

using System.Text.Json;

namespace Jalvavel.Stock.HttpServices.StockArticles;

public class StockArticleHttpService : StockHttpService, IStockArticleHttpService
{
    public StockArticleHttpService(
        IHttpService httpService,
        IUserContext userContext)
        : base(httpService, userContext)
    {
    }

    public async Task<Result<ItemsResponseDto<StockArticleDto>>> GetAll(
        GetAllStockArticleQueryDto query,
        CancellationToken cancellationToken)
    {
        string uri = $"articles?";
        // Each filter is keyed by its property name through nameof, so renaming a property on
        // GetAllStockArticleQueryDto also renames the query parameter the server receives. Values
        // are sent in their ToString text form.
        Dictionary<string, string>? queryNameValueCollection = new()
        {
            { nameof(query.ProfileId), query.ProfileId.ToString()! },
            { nameof(query.MaterialId), query.MaterialId.ToString()! },
            { nameof(query.TreatmentId), query.TreatmentId.ToString()! },
            { nameof(query.PaintingId), query.PaintingId.ToString()! },
            { nameof(query.ProductId), query.ProductId.ToString()! },
            { nameof(query.PartId), query.PartId.ToString()! },
            { nameof(query.ExpandLinks), query.ExpandLinks.ToString()! },
            { nameof(query.AdditionalProperties), query.AdditionalProperties.ToString()! }
        };
        // AddQueryString URL-encodes each key and value and appends them to uri in the
        // dictionary's order.
        string url = queryNameValueCollection is not null
            ? QueryHelpers.AddQueryString(uri, queryNameValueCollection)
            : uri;

        // The query object is also handed over as the payload, in addition to being encoded into
        // url.
        Result<ItemsResponseDto<StockArticleDto>> result = await CallEndpoint<GetAllStockArticleQueryDto, ItemsResponseDto<StockArticleDto>>(
            HttpMethodType.Get, url, query, cancellationToken);

        return result;
    }

    public async Task<Result<StockArticleDto>> GetById(
        GetStockArticleByIdQueryDto query,
        CancellationToken cancellationToken)
    {
        // The Id goes into the path, and only ExpandLinks and AdditionalProperties travel as query
        // parameters.
        string uri = $"articles/{query.Id}";
        Dictionary<string, string>? queryNameValueCollection = new()
        {
            { nameof(query.ExpandLinks), query.ExpandLinks.ToString()! },
            { nameof(query.AdditionalProperties), query.AdditionalProperties.ToString()! }
        };

        string url = queryNameValueCollection is not null
            ? QueryHelpers.AddQueryString(uri, queryNameValueCollection)
            : uri;

        var result = await CallEndpoint<GetStockArticleByIdQueryDto, StockArticleDto>(
            HttpMethodType.Get, url, query, cancellationToken);

        return result;
    }

    /// <summary>
    /// Uses a fixed path with no id, and the query object is the only input passed on.
    /// </summary>
    public async Task<Result<TemplateResponseDto<DataStockArticleDto>>> GetTemplate(
        GetStockArticleTemplateQueryDto query,
        CancellationToken cancellationToken)
    => await CallEndpoint<GetStockArticleTemplateQueryDto, TemplateResponseDto<DataStockArticleDto>>(
            HttpMethodType.Get, $"articles/template", query, cancellationToken);

    /// <summary>
    /// Asks whether the article is in use and returns the answer as a DeleteResponseDto, the same
    /// type that Delete returns.
    /// </summary>
    public async Task<Result<DeleteResponseDto>> GetIsUsed(
        GetStockArticleIsUsedQueryDto command,
        CancellationToken cancellationToken)
    => await CallEndpoint<GetStockArticleIsUsedQueryDto, DeleteResponseDto>(
            HttpMethodType.Get, $"articles/{command.Id}/IsUsed", command, cancellationToken);

    /// <summary>
    /// Only command.Data is sent as the POST body, so the payload type argument is
    /// DataStockArticleDto rather than the command type.
    /// </summary>
    public async Task<Result<StockArticleDto>> Add(
        AddStockArticleCommandDto command,
        CancellationToken cancellationToken)
    => await CallEndpoint<DataStockArticleDto, StockArticleDto>(
            HttpMethodType.Post, $"articles", command.Data, cancellationToken);

    /// <summary>
    /// The whole command is passed as the payload, while its Id also forms the path.
    /// </summary>
    public async Task<Result<DeleteResponseDto>> Delete(
        DeleteStockArticleCommandDto command,
        CancellationToken cancellationToken)
    => await CallEndpoint<DeleteStockArticleCommandDto, DeleteResponseDto>(
            HttpMethodType.Delete, $"articles/{command.Id}", command, cancellationToken);

    /// <summary>
    /// The Id for the path is taken from the command and only Data is sent as the PUT body, so
    /// nothing here checks the two against each other.
    /// </summary>
    public async Task<Result<StockArticleDto>> Update(
        UpdateStockArticleCommandDto command,
        CancellationToken cancellationToken)
    => await CallEndpoint<DataStockArticleDto, StockArticleDto>(
            HttpMethodType.Put, $"articles/{command.Id}", command.Data, cancellationToken);
}
