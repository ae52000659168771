/*
 * Binds the request's parameters into a query object, sends it through MediatR and turns the
 * outcome into a typed result: a success returns its value with a 200 response, while a null or
 * failed result goes to the base class helpers.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using MediatR;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Messaging;
using ObvaTec.Errors;
using NormeLin.HttpServices.Views.Endpoints.GetForStockArticle;
using Microsoft.Extensions.Logging;
using IHttpContextAccessor = Microsoft.AspNetCore.Http.IHttpContextAccessor;

namespace NormeLin.Application.Views.Endpoints.GetForStockArticle;

public class GetViewForStockArticleEndpoint(IBackend backend,  ILogger<GetViewForStockArticleEndpoint> logger, IHttpContextAccessor httpContextAccessor) : EndpointBase(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// ISender comes from dependency injection, and the token is cancelled if the request is
    /// aborted; the Results union lists both response shapes in the endpoint metadata.
    /// </summary>
    public sealed override Delegate Handler => async Task<Results<Ok<GetViewForStockArticleResponseDto>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken, [AsParameters] GetViewForStockArticleQueryDto query) =>
    {
        var queryResult = await sender.Send(query, cancellationToken);
        // Null is checked first, so the IsFailure test below never dereferences a missing result.
        if (queryResult == null) return await ReturnsEmptyResponse(Error.InvalidResponse());
        if (queryResult.IsFailure) return await ReturnsFailure(queryResult);
        return TypedResults.Ok(queryResult.Value);

    };

    public sealed override string Name => nameof(GetViewForStockArticleEndpoint);
    public sealed override string Description => "Recursively retrieves a view with all its associated data.";
    public sealed override string GroupName => "Views";
    /// <summary>The path 160's view client calls (Views/StockArticle, below api/).</summary>
    public sealed override string Route => "StockArticle";
}
