/*
 * Exposes a minimal-API handler that binds the incoming query, forwards it through MediatR and
 * maps the reply onto an HTTP result. The backend, logger and context accessor are passed
 * unchanged to the endpoint base class, which supplies the response helpers used below.
 */
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Endpoints;

namespace GarteVia.Service.Actions.Endpoints.StopApplication;

public class StopApplicationActionEndpoint : EndpointBase
{
    public StopApplicationActionEndpoint(IBackend backend, ILogger<StopApplicationActionEndpoint> logger,
        IHttpContextAccessor httpContextAccessor)
        : base(backend, logger, httpContextAccessor)
    {
    }

    /// <summary>
    /// A null reply goes to ReturnsEmptyResponse with an InvalidResponse error, and a failed reply
    /// goes to ReturnsFailure. Only a successful reply produces 200 with its Value.
    /// </summary>
    public sealed override Delegate Handler => async Task<Results<Ok<StopApplicationActionResponseDto>
        , BadRequest<ProblemDetails>>>(ISender sender, CancellationToken cancellationToken,
        [AsParameters] StopApplicationActionQueryDto query) =>
        await sender.Send(query, cancellationToken)
            is { } answer
            ? answer.IsFailure ? await ReturnsFailure(answer) : TypedResults.Ok(answer.Value)
            : await ReturnsEmptyResponse(ObvaTec.Errors.Error.InvalidResponse());

    public override string Name => "StopNotification";
    public override string Description => "Stops the application with the specified notification.";
    public override string GroupName => "Action";
    public override bool IsServiceAllowed => true;
}
