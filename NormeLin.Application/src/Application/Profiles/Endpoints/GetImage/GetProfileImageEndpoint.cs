/*
 * Serves a profile's stored image bytes over HTTP. The handler binds the route values into a
 * GetProfileImageQueryDto, sends it through MediatR and turns the returned result into a typed
 * response. A missing result, a not-found result and a failure each map to a problem response
 * through the base class helpers. Only a successful result yields the bytes as a file. Name,
 * description, group, operation id and route all derive from the two resolver values.
 */
#region Usings

using System.Net.Mime;
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Profiles.Endpoints.GetImage;
using ObvaTec.Errors;

#endregion

namespace NormeLin.Application.Profiles.Endpoints.GetImage;

public class GetProfileImageEndpoint(IBackend backend, ILogger<GetProfileImageEndpoint> logger, IHttpContextAccessor httpContextAccessor)
    : EndpointBase(backend, logger, httpContextAccessor) {
    protected string ActionName => ApiActionResolver.GetImage;

    protected string DisplayEntityName => EntityName;
    protected string EntityName => ApiEntityResolver.Profile;

    public sealed override Delegate Handler => async Task<Results<FileContentHttpResult, NotFound<ProblemDetails>, BadRequest<ProblemDetails>>>
        (ISender sender, CancellationToken cancellationToken, [AsParameters] GetProfileImageQueryDto query) => {

            if (await sender.Send(query, cancellationToken) is not { } result) {
                return await ReturnsEmptyResponse(Error.InvalidResponse());
            }

            // Not-found is tested ahead of IsFailure, so a result flagged as not found takes this
            // branch even if it also counts as a failure.
            if (result.IsNotFound) {
                return await ReturnsNotFound(result);
            }

            if (result.IsFailure) {
                return await ReturnsFailure(result);
            }

            // The content type is always JPEG, whatever format the stored bytes are in.
            return await Task.FromResult(TypedResults.File(result.Value, MediaTypeNames.Image.Jpeg));
        };

    public sealed override string Name => EntityName + ActionName;

    public sealed override string Description => "Returns the image of the " + DisplayEntityName;

    public sealed override string GroupName => EntityName;

    public sealed override string OperationId => ActionName;

    /// <summary>
    /// Route, Name and OperationId all come from the same two resolver values, so changing either
    /// one changes the public route and the operation identifier together. The route holds the id the query binds,
    /// under the entity's group: Profile/{id}/image.
    /// </summary>
    public sealed override string Route => $"{{id:int}}/{ActionName}";
}
