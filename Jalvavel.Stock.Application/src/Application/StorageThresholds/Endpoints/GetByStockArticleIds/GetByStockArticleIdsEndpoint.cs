/*
 * Defines a GET endpoint that returns storage thresholds for a set of stock article ids, built on
 * EndpointBase rather than one of the generic item endpoints its siblings use. Its delegate binds
 * the query from the request and sends it through MediatR to the matching handler. The result
 * becomes 200 OK with the response DTO, or a failure response.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetByStockArticleIds;
using ObvaTec.Enums;
using ObvaTec.Errors;

namespace Jalvavel.Stock.Application.StorageThresholds.Endpoints.GetByStockArticleIds;

public class GetByStockArticleIdsEndpoint(IBackend backend,
    ILogger<GetByStockArticleIdsEndpoint> logger,
    IHttpContextAccessor httpContextAccessor)
    : EndpointBase(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// The return type names both outcomes so OK and BadRequest are typed results, and AsParameters
    /// spreads the query DTO's properties over route and query-string binding.
    /// </summary>
    public override sealed Delegate Handler
        => async Task<Results<Ok<GetByStockArticleIdsResponseDto>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken,
            [AsParameters] GetByStockArticleIdsQueryDto query) =>
        {
            var result = await sender
                .Send(query, cancellationToken);

            // A null result carries neither a value nor an error, so it is answered with an
            // invalid-response error instead of being dereferenced.
            if (result == null) return await ReturnsEmptyResponse(Error.InvalidResponse());
            return result.IsFailure
                ? await ReturnsFailure(result)
                : await Task.FromResult(TypedResults.Ok(result.Value));
        };

    public override sealed string Name => "GetStorageThresholdsByStockArticleIds";
    public override sealed string Description => "Get Storage Thresholds by Stock Article IDs";
    public override sealed string GroupName => "StorageThresholds";
    public override sealed HttpMethodType Method => HttpMethodType.Get;
    /// <summary>
    /// Appends a fixed segment to the base route, so this endpoint sits under the same group path
    /// as the other threshold endpoints; the query's company id is bound from the route.
    /// </summary>
    public override string Route => base.Route + "/by-stock-article-ids/{companyId?}";
}
