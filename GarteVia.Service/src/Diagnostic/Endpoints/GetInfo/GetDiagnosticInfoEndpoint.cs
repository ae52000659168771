/*
 * Exposes an anonymous HTTP endpoint that sends an empty GetDiagnosticInfoQueryDto through
 * MediatR's ISender and turns the outcome into an HTTP result. A null result becomes an
 * invalid-response error, a failed result goes through the base class failure path, and a success
 * returns 200 OK carrying the result's value.
 */
using MediatR;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Messaging;
using ObvaTec.Errors;
using IResult = Microsoft.AspNetCore.Http.IResult;

namespace GarteVia.Service.Diagnostic.Endpoints.GetInfo;

public class GetDiagnosticInfoEndpoint(
    IBackend backend,
    ILogger<GetDiagnosticInfoEndpoint> logger,
    IHttpContextAccessor httpContextAccessor)
    : EndpointBase(backend, logger, httpContextAccessor)
{
    public sealed override Delegate Handler => (async Task<Results<Ok<GetDiagnosticInfoResponseDto>, BadRequest<ProblemDetails>>>
        (ISender sender, CancellationToken cancellationToken) =>
    {
        var result = await sender.Send(
            new GetDiagnosticInfoQueryDto(),
            cancellationToken);

        // The null check must come before IsFailure, because reading IsFailure on a null result
        // would throw instead of producing an error response.
        if (result is null) return await ReturnsEmptyResponse(Error.InvalidResponse());
        if (result.IsFailure) return await ReturnsFailure(result);

        return Microsoft.AspNetCore
            .Http
            .TypedResults
            .Ok(result.Value);
    });

    public override string Name => nameof(GetDiagnosticInfoEndpoint);
    public override string Description => "Returns the environment information";
    public override string GroupName => "Diagnostic";
    public override bool IsAnonymous => true;
}
