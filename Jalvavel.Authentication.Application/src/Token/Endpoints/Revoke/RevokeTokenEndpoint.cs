/*
 * Exposes a POST endpoint that sends a RevokeTokenQueryDto through the mediator and maps the
 * result to HTTP: a null result becomes an invalid-response error, a failed result goes through
 * the base failure path, and success returns 200 with the response DTO.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Jalvavel.Authentication.HttpServices.Token.Endpoints.Revoke;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using ObvaTec.Enums;
using ObvaTec.Errors;

namespace Jalvavel.Authentication.Application.Token.Endpoints.Revoke;

public class RevokeTokenEndpoint(IBackend backend, ILogger<RevokeTokenEndpoint> logger, IHttpContextAccessor httpContextAccessor)
    : EndpointBase(backend, logger, httpContextAccessor)
{
    public sealed override Delegate Handler =>
        async Task<Results<Ok<RevokeTokenResponseDto>, BadRequest<ProblemDetails>>>(
            ISender sender,
            CancellationToken cancellationToken,
            RevokeTokenQueryDto query
        ) =>
        {
            var dataResult = await sender.Send(query, cancellationToken);

            // A null result is turned into an error response instead of being read.
            if (dataResult is null)
                return await ReturnsEmptyResponse(Error.InvalidResponse());

            if (dataResult.IsFailure)
                return await ReturnsFailure(dataResult);

            // Value is read only after the failure check, so successful results are expected to
            // carry a value.
            return TypedResults.Ok(dataResult.Value!);
        };

    public override string Name => "KILL SESSION"!;
    public override string Description => "Revokes a session's refresh token. If no session id is provided, the refresh token is revoked from the current session."!;
    public override string GroupName => "TOKEN";
    public override HttpMethodType Method => HttpMethodType.Post;
    public override bool IsTestOnly => true;
}
