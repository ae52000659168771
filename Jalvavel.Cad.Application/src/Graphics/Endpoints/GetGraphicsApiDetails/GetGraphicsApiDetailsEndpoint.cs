using System.Diagnostics.CodeAnalysis;
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Messaging;
using Jalvavel.Cad.HttpServices.Graphics.Endpoints.GetGraphicsApiDetails;
using ObvaTec.Errors;

namespace Jalvavel.Cad.Application.Graphics.Endpoints.GetGraphicsApiDetails;

/// <summary>
/// Represents an endpoint for retrieving details about graphics API support and configuration
/// </summary>
[SuppressMessage("C# Code Smells", "S101:Types should be named in camel case", Justification = "EndpointBase descriptive name")]
public class GetGraphicsApiDetailsEndpoint
   : EndpointBase
{
   /// <summary>
   /// Gets the delegate that specifies the handler method for the event.
   /// </summary>
   public override sealed Delegate Handler => async Task<Results<Ok<GetGraphicsApiDetailsResponseDto>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken) =>
   {
      // The query carries no data; everything returned comes from the graphics service in the
      // handler.
      var queryResult = await sender.Send(
         new GetGraphicsApiDetailsQueryDto { }, 
         cancellationToken
      );

      // A null result is answered as an invalid response instead of being dereferenced below.
      if (queryResult is null)
         return await ReturnsEmptyResponse(Error.InvalidResponse());
      
      // A failed result is passed on as a failure, so only a success reaches the OK response.
      if (queryResult.IsFailure)
         return await ReturnsFailure(queryResult);

      // Success returns the handler's response object as the body with status 200.
      return TypedResults.Ok(queryResult.Value);
   };

   /// <summary>
   /// Gets the name of the endpoint.
   /// </summary>
   public override string Name => "GetGraphicsApiDetails";

   /// <summary>
   /// Gets a description of the endpoint's functionality
   /// </summary>
   public override string Description => "Gets details about graphics API support and configuration";

   /// <summary>
   /// Gets the name of the group this endpoint belongs to.
   /// </summary>
   public override string GroupName => "ApiDetails";

   /// <summary>
   /// Initializes a new instance of the <see cref="GetGraphicsApiDetailsEndpoint"/> class.
   /// </summary>
   /// <param name="backend">The backend core instance</param>
   /// <param name="logger">The logger instance</param>
   /// <param name="httpContextAccessor">The HTTP context accessor instance</param>
   public GetGraphicsApiDetailsEndpoint(
      IBackend backend,
      ILogger<GetGraphicsApiDetailsEndpoint> logger,
      IHttpContextAccessor httpContextAccessor
   ) : base(backend, logger, httpContextAccessor)
   { }
}
