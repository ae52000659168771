/*
 * Exposes token refresh as an HTTP POST endpoint. The handler takes the query DTO bound from the
 * request and sends it through MediatR to the query handler. It then turns the reply into a 200
 * carrying the refreshed token DTO, or into a failure through the base class's helpers. The
 * override properties give the base class the endpoint's name, group, method and API-key setting.
 */
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Jalvavel.Authentication.HttpServices.Token.Endpoints.Refresh;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using ObvaTec.Enums;
using ObvaTec.Errors;

namespace Jalvavel.Authentication.Application.Token.Endpoints.Refresh;

public class RefreshTokenEndpoint : EndpointBase
{
    public RefreshTokenEndpoint(IBackend backend, ILogger<RefreshTokenEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
    {
    }

    /// <summary>
    /// The declared result union allows only Ok with the response DTO or BadRequest with problem
    /// details, so both base helpers must yield one of these.
    /// </summary>
    public sealed override Delegate Handler => async Task<Results<Ok<RefreshTokenResponseDto>, BadRequest<ProblemDetails>>> 
        (ISender sender, CancellationToken cancellationToken, RefreshTokenQueryDto query) =>
        {
            var response = await sender.Send(query, cancellationToken);
        
            // A null reply from the sender becomes an invalid-response error and is never
            // dereferenced.
            if (response == null) return await ReturnsEmptyResponse(Error.InvalidResponse());
        
            if (response.IsFailure) return await ReturnsFailure(response);
        
            return TypedResults.Ok(response.Value);
        };
    
    public override string Name => $"RefreshToken";
    public override string Description => $"Refresh a token";
    public override string GroupName => $"Token";
    public override HttpMethodType Method => HttpMethodType.Post;
    public override bool SupportApiKey => true;
}
