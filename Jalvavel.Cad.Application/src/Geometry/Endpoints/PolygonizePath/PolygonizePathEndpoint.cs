/*
 * Exposes path polygonization as a POST endpoint in the "Geometry" group. Its handler delegate
 * binds the request body as a query DTO, sends it through the MediatR sender and turns the outcome
 * into an HTTP result. A null result becomes an invalid-response error, a failed result goes to
 * the base class failure helper, and a success returns 200 with the response DTO. The constructor
 * attaches a set of OpenAPI request examples.
 */
using System.Threading;
using Microsoft.AspNetCore.Http.HttpResults;
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.OpenApi.Models;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Messaging;
using Jalvavel.Cad.HttpServices.Geometry.Endpoints.PolygonizePath;
using ObvaTec.Enums;
using ObvaTec.Errors;

namespace Jalvavel.Cad.Application.Geometry.Endpoints.PolygonizePath;

public class PolygonizePathEndpoint : EndpointBase
{
    public PolygonizePathEndpoint(IBackend backend, ILogger<PolygonizePathEndpoint> logger
        , IHttpContextAccessor httpContextAccessor)
        : base(backend, logger, httpContextAccessor)
    {
        // Assigns the inherited examples field and passes this endpoint instance to the example
        // set.
        examples = new PolygonizePathExamples(this);
    }

    /// <summary>
    /// The Results union of Ok and BadRequest lets the delegate return either type. Sender,
    /// cancellation token and body are bound by minimal API parameter binding.
    /// </summary>
    public sealed override Delegate Handler => async Task<Results<Ok<PolygonizePathResponseDto>, BadRequest<ProblemDetails>>>
    (ISender sender, CancellationToken cancellationToken, [FromBody] PolygonizePathQueryDto query)
    =>
    {
        var result = await sender.Send(query, cancellationToken);
        // Null is checked before IsFailure because reading IsFailure on a null result would throw.
        if (result is null)
            return await ReturnsEmptyResponse(Error.InvalidResponse());
        
        if (result.IsFailure)
            return await ReturnsFailure(result);

        return await Task.FromResult(TypedResults.Ok(result.Value));
    };

    public override string Name => "Polygonize Path Query";
    
    public override string Description =>
        "Query that polygonizes the path.\n" +
        "Examples:\n" +
        "https://localhost:7195/cad/PolygonizePath";
    
    public override string GroupName => "Geometry";
    public override HttpMethodType Method => HttpMethodType.Post;
}

public partial class PolygonizePathExamples : EndpointExamples<PolygonizePathEndpoint>
{
    public PolygonizePathExamples(PolygonizePathEndpoint endpoint)
        : base(endpoint)
    {
        // Registers a single valid request example for the documentation.
        AddRange(new List<OpenApiExample>
        {
            new PolygonizePathQueryDtoExample_Valid()
        });
    }
}
