/*
 * Exposes the health status endpoint: its handler sends an empty status query through the MediatR
 * sender and turns the outcome into a typed result of either 200 OK or 400 with problem details. A
 * null result is reported as an invalid-response error through the empty-response path. A failed
 * result goes through the base class's failure path. A success returns the response DTO as it is.
 */
using MediatR;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Health;
using GarteVia.Core.Messaging;

namespace GarteVia.Service.Health.Endpoints.GetStatus;

public class GetHealthStatusEndpoint(
    IBackend backend,
    ILogger<GetHealthStatusEndpoint> logger,
    IHttpContextAccessor httpContextAccessor
) : EndpointBase(backend, logger, httpContextAccessor)
{
    public sealed override Delegate Handler => async Task<Results<Ok<GetHealthStatusResponseDto>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken) =>
    {
        var result = await sender.Send(new GetHealthStatusQueryDto(), cancellationToken);
        if (result is null)
            return await ReturnsEmptyResponse(Error.InvalidResponse());
        if (result.IsFailure)
            return await ReturnsFailure(result);

        return TypedResults.Ok(result.Value);
    };

    public override string Name => "GetStatus";

    public override string Description => "Get the current health status of the backend.";

    public override string GroupName => "System";

    public override bool IsServiceAllowed => true;
}
