/*
 * Exposes a POST endpoint in the stock group whose handler reads a GetProfileIdForStockQueryDto
 * from the request body, sends it through MediatR and turns the returned result into either a 200
 * response or a bad-request problem. The route name and description are derived from the entity,
 * action and group names.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using NormeLin.HttpServices.Profiles.Endpoints.GetProfileIdForStock;
using ObvaTec.Enums;
using MediatR;

namespace NormeLin.Application.Profiles.Endpoints.GetProfileIdForStock;

public partial class GetProfileIdForStockEndpoint : EndpointBase
{
    public GetProfileIdForStockEndpoint(
        IBackend backend,
        ILogger<GetProfileIdForStockEndpoint> logger,
        IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
    {
        
    }

    public sealed override Delegate Handler => async Task<Results<Ok<GetProfileIdForStockResponseDto>, BadRequest<ProblemDetails>>> (
        ISender sender,
        CancellationToken cancellationToken,
        [FromBody] GetProfileIdForStockQueryDto query
        ) =>
    {
        // The query DTO itself is the MediatR request; the returned result is expected to carry
        // IsFailure and Value.
        var result = await sender.Send(query, cancellationToken);

        // A null result is checked before IsFailure so that a failure flag is never read from a
        // missing result.
        if (result == null)
        {
            return await ReturnsEmptyResponse(ObvaTec.Errors.Error.InvalidResponse());
        }

        if (result.IsFailure)
        {
            return await ReturnsFailure(result);
        }

        // Only a non-null, successful result reaches this line, and its Value becomes the 200
        // body.
        return TypedResults.Ok(result.Value);
    };


    /// <summary>
    /// The route is generated from EntityName rather than hard-coded.
    /// </summary>
    public sealed override string Name => EndpointPathHelper.GeneratePath(EntityName);

    public sealed override string Description =>
        EndpointPathHelper.GenerateDescription(ActionName, EntityName, GroupName);

    public sealed override string GroupName => Constants.DataEpNames.GroupNameStock;

    public sealed override HttpMethodType Method => HttpMethodType.Post;
}
