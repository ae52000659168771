using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

using MediatR;

using GarteVia.Core;
using GarteVia.Core.Messaging;
using GarteVia.Core.Endpoints;

using Jalvavel.Stock.HttpServices.StockArticles.Endpoints.GetIsUsed;

namespace Jalvavel.Stock.Application.StockArticles.Endpoints.GetIsUsed;

public class GetStockArticleIsUsedEndpoint : EndpointBase
{
    /// <summary>
    /// The group of the stock article routes, as the stock HTTP client calls them (articles/{id}/IsUsed).
    /// </summary>
    private const string _GROUP_NAME = "articles";

    public GetStockArticleIsUsedEndpoint(
        IBackend backend, 
        ILogger<GetStockArticleIsUsedEndpoint> logger,
        IHttpContextAccessor httpContextAccessor
    ) : base(backend, logger, httpContextAccessor)
    {
    }

    /// <summary>
    /// The handler is exposed as a Delegate so the endpoint base can register it; parameters bind
    /// from DI (sender), the request abort token, and the query string via AsParameters.
    /// </summary>
    public sealed override Delegate Handler => async Task<Results<Ok<GetStockArticleIsUsedResponseDto>, BadRequest<ProblemDetails>>> (
        ISender sender,
        CancellationToken cancellationToken,
        [AsParameters] GetStockArticleIsUsedQueryDto query
    ) =>
    {
        Result<GetStockArticleIsUsedResponseDto?> result = await sender.Send(query, cancellationToken);

        // A null result from the mediator is treated as an invalid response, not as an empty
        // success.
        if (result is null)
        {
            return await ReturnsEmptyResponse(ObvaTec.Errors.Error.InvalidResponse());
        }
        else if (result.IsFailure)
        {
            // Failures are passed through with their own error instead of being replaced by a
            // generic one.
            return await ReturnsFailure(result);
        }

        return await Task.FromResult(TypedResults.Ok(result.Value));
    };

    public sealed override string Name => "get-stock-article is-used";

    public sealed override string Description => "Endpoint per farsi dire se un articolo è utilizzato o meno.";

    public sealed override string GroupName => _GROUP_NAME;

    public sealed override ObvaTec.Enums.HttpMethodType Method => ObvaTec.Enums.HttpMethodType.Get;

    /// <summary>
    /// Appends to the base route, so the path changes if the base route changes; the query's id is bound from the route.
    /// </summary>
    public override string Route => $"{base.Route}/{{id:int}}/is-used";
}
