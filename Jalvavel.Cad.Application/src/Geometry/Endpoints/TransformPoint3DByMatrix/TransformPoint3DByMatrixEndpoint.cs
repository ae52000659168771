/*
 * Exposes a POST endpoint in the Geometry group that dispatches the request body as a MediatR
 * query through ISender and turns the outcome into a typed HTTP result. The constructor attaches
 * this endpoint's OpenAPI example set. The handler converts a null outcome or a failed result into
 * a problem response, and otherwise returns 200 with the result's value.
 */
namespace Jalvavel.Cad.Application.Geometry.Endpoints.TransformPoint3DByMatrix;

using GarteVia.Core;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Messaging;
using ObvaTec;
using ObvaTec.Errors;
using Jalvavel.Cad.HttpServices;
using ObvaTec.Enums;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using FluentValidation;
using MediatR;

public class TransformPoint3DByMatrixEndpoint : EndpointBase
{
    public TransformPoint3DByMatrixEndpoint(IBackend backend, ILogger<TransformPoint3DByMatrixEndpoint> logger, Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor)
        : base(backend, logger, httpContextAccessor)
    {
        // The endpoint passes itself in so the examples are bound to this endpoint type.
        this.examples = new TransformPoint3DByMatrixExamples(this);
    }
    /// <summary>
    /// Declaring the Ok-or-BadRequest union lets OpenAPI describe both responses.
    /// </summary>
    public sealed override System.Delegate Handler => async Task<Results<Ok<Jalvavel.Cad.HttpServices.Geometry.Endpoints.TransformPoint3DByMatrix.TransformPoint3DByMatrixResponseDto>, BadRequest<ProblemDetails>>> ( ISender sender, CancellationToken cancellationToken, [FromBody] Jalvavel.Cad.HttpServices.Geometry.Endpoints.TransformPoint3DByMatrix.TransformPoint3DByMatrixQueryDto query ) =>
    {
        // Execute Mediatr request to send a query
        var result = await sender.Send ( query, cancellationToken );

        // A missing result object is reported as an invalid-response error rather than
        // dereferenced below.
        if ( result == null )
        {
            return await this.ReturnsEmptyResponse ( Error.InvalidResponse () );
        }

        // Failure is checked before Value is read, so Value is only used on success.
        if ( result.IsFailure )
        {
            return await this.ReturnsFailure ( result );
        }

        // Return the result using TypedResults for OpenAPI support
        return await Task.FromResult ( Microsoft.AspNetCore.Http.TypedResults.Ok ( result.Value ) );
    };

    public override string Name => "TransformPoint3DByMatrix";

    public override string Description => "This endpoint transforms a 3D point using a homogeneous transformation matrix (TRS combination).";

    public override string GroupName => "Geometry";

    public override HttpMethodType Method => HttpMethodType.Post;
}
