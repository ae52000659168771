/*
 * Serves a token GET request: the query DTO bound from the request goes to MediatR's ISender, and
 * the handler turns the result into 200 OK with its value, or hands a null or failed result to
 * base-class helpers. The remaining properties supply the name, description, group, HTTP method
 * and API-key support.
 */
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.OpenApi.Models;
using Jalvavel.Authentication.HttpServices.Token.Endpoints.Get;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Messaging;
using ObvaTec.Enums;
using ObvaTec.Errors;
using Microsoft.Extensions.Logging;

namespace Jalvavel.Authentication.Application.Token.Endpoints.Get;

public class GetTokenEndpoint : EndpointBase
{
    public GetTokenEndpoint(IBackend backend, ILogger<GetTokenEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
    {
        // Built here because the examples object is handed this endpoint instance.
        examples = new GetTokenExamples(this);
    }

    /// <summary>
    /// [AsParameters] binds each property of the query DTO from the request, and the Results type
    /// allows only an OK or a BadRequest outcome.
    /// </summary>
    public sealed override Delegate Handler => async Task<Results<Ok<GetTokenResponseDto>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken, [AsParameters] GetTokenQueryDto query) =>
    {
        // Handle the query using the mediator
        var response = await sender.Send(query, cancellationToken);
        // Handle response
        if (response == null)
        {
            // Checked before IsFailure so that a null result is never dereferenced.
            return await ReturnsEmptyResponse(Error.InvalidResponse());
        }
        if (response.IsFailure)
        {
            return await ReturnsFailure(response);
        }
        // Return response
        return TypedResults.Ok(response.Value);
    };
    public override string Name => "[Get] Token";
    public override string Description => "Create or refresh user token";
    public override string GroupName => Tags.Auth;
    public override HttpMethodType Method => HttpMethodType.Get;
    public override bool SupportApiKey => true;
}
