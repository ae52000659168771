using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using GarteVia.Service.Extensions;
using GarteVia.Service.Services;
using ObvaTec.Errors;
using MediatR;

namespace GarteVia.Service.Actions.Endpoints.StartApplication;

public class StartApplicationActionEndpoint(IBackend backend, ILogger<StartApplicationActionEndpoint> logger, IHttpContextAccessor httpContextAccessor) : EndpointBase(backend, logger, httpContextAccessor)
{
    /// <summary>
    /// Every outcome is typed as either Ok or BadRequest with ProblemDetails, so failures never
    /// surface as other status codes from this delegate.
    /// </summary>
    public sealed override Delegate Handler => async Task<Results<Ok<StartApplicationActionResponseDto>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken, [AsParameters] StartApplicationActionQueryDto query) =>
    {
        Core.Messaging.Result<StartApplicationActionResponseDto>? result = await sender.Send(query, cancellationToken);

        // A null reply from the mediator is treated as an invalid response rather than as success.
        if (result is null)
        {
            return await ReturnsEmptyResponse(Error.InvalidResponse());
        }

        if (result.IsFailure)
        {
            // The base class turns the failed result into the problem response.
            return await ReturnsFailure(result);
        }

        return TypedResults.Ok(result.Value);
    };

    public override string Name => ActionsEndpointsKeys.StartApplication;
    public override string Description => ActionsEndpointsKeys.StartApplicationDescription;
    public override string GroupName => ActionsEndpointsKeys.ActionsGroupName;
    public override bool IsServiceAllowed => true;

}
