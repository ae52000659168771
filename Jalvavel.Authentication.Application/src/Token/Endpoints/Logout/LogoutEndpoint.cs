/*
 * Exposes a test-only HTTP route that sends the bound logout query through MediatR and turns the
 * handler's result into a 200 with the response body or a failure response. Null and failed
 * results go through the base class's helpers, and only a successful result reaches the Ok branch.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using MediatR;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using GarteVia.Core.SqlData.Dto;
using Microsoft.AspNetCore.Mvc;
using Jalvavel.Authentication.HttpServices.Token.Endpoints.Logout;
using ObvaTec.Errors;

namespace Jalvavel.Authentication.Application.Token.Endpoints.Logout;

public class LogoutEndpoint : EndpointBase
{
    public LogoutEndpoint(IBackend backend, ILogger<LogoutEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
    {
    }

    public sealed override Delegate Handler => async (ISender sender, CancellationToken cancellationToken, [AsParameters] LogoutQueryDto query) =>
    {
        var result = await sender.Send(query, cancellationToken);

        // A null result from the mediator is reported as an invalid-response error rather than as
        // an empty success.
        if (result == null)
        {
            // The cast gives every branch of the lambda the same Results union type, so the
            // delegate has a single return type.
            return (Results<Ok<LogoutResponseDto>, BadRequest<ProblemDetails>>)await ReturnsEmptyResponse(Error.InvalidResponse());
        }

        if (result.IsFailure)
        {
            return (Results<Ok<LogoutResponseDto>, BadRequest<ProblemDetails>>)await ReturnsFailure(result);
        }

        return TypedResults.Ok(result.Value);
    };

    public override string Name => "LogoutToken";
    public override string Description => "This route is provided for testing purposes.  In production it is called by the identity server using the standard end_session_endpoint route.";
    public override string GroupName => "Token";
    public override bool IsTestOnly => true;
}
