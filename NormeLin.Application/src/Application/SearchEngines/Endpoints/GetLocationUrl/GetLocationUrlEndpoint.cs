/*
 * Serves a GET route that returns a search-engine URL for a location. The query is bound from the
 * request's parameters and sent through MediatR, and the returned result becomes the HTTP
 * response. The overrides below supply the route, name and method, and the base class receives the
 * constructor's services.
 */
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.SearchEngines.Endpoints.GetLocationUrl;
using ObvaTec.Enums;
using ObvaTec.Errors;

namespace NormeLin.Application.SearchEngines.Endpoints.GetLocationUrl;

public class GetLocationUrlEndpoint(
    IBackend backend,
    ILogger<GetLocationUrlEndpoint> logger,
    IHttpContextAccessor httpContextAccessor)
    : EndpointBase(backend, logger, httpContextAccessor)
{
    public sealed override Delegate Handler =>
        async Task<Results<Ok<GetLocationUrlResponseDto>, BadRequest<ProblemDetails>>>
            (ISender sender, CancellationToken cancellationToken, [AsParameters] GetLocationUrlQueryDto query) =>
        {
            Result<GetLocationUrlResponseDto>?
                result = await sender.Send(query, cancellationToken);

            // Null is checked first so that result.IsFailure is never read on a null result. A
            // failure goes to ReturnsFailure, and only a success returns 200 with its value.
            return result is null
                ? await ReturnsEmptyResponse(Error.InvalidResponse())
                : result.IsFailure
                    ? await ReturnsFailure(result)
                    : TypedResults.Ok(result.Value);
        };


    public sealed override string Name => nameof(GetLocationUrl);
    public sealed override string Description => "Get the specified searh engine url for the specified location";
    /// <summary>The route 160's search-engine client calls: search/locationUrl.</summary>
    public sealed override string GroupName => "search";
    public sealed override string Route => "locationUrl";
    public sealed override HttpMethodType Method => HttpMethodType.Get;
}
