/*
 * Exposes a POST endpoint in the Configuration group that binds query fields into a request, sends
 * it through MediatR's sender, and turns the result into a typed Ok carrying the response DTO or a
 * BadRequest with problem details. The constructor hands its dependencies to the base class and
 * builds example payloads from configuration.
 */
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Endpoints ;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using ObvaTec.Enums ;
using ObvaTec.Errors;

namespace GarteVia.Service.Configuration.Endpoints.UpdateParameters;

public class UpdateParametersEndpoint : EndpointBase
{
   public UpdateParametersEndpoint(
      IBackend backend, 
      ILogger<UpdateParametersEndpoint> logger, 
      IHttpContextAccessor httpContextAccessor,
      IConfiguration configuration
   ) : base(backend, logger, httpContextAccessor)
   {
      examples = new UpdateParametersExamples(this, configuration);
   }

   public sealed override Delegate Handler =>
       async Task<Results<Ok<UpdateParametersResponseDto>, BadRequest<ProblemDetails>>>
       (
          ISender sender,
          CancellationToken cancellationToken,
          [AsParameters] UpdateParametersQueryDto query
       ) =>
       {
          var result = await sender.Send(query, cancellationToken);
             
          // A null result from the handler becomes an invalid-response error instead of an empty
          // success.
          if (result is null)
             return await ReturnsEmptyResponse(Error.InvalidResponse());

          if (result.IsFailure)
          {
             return await ReturnsFailure(result);
          }
            
          // Task.FromResult only wraps the finished Ok result, so every branch is awaited the same
          // way.
          return await Task.FromResult(TypedResults.Ok(result.Value));
       };

   public override string Name => """config.updateparameters""" ;
   public override string Description => """Update the node's parameters also as ip address used to connect to the main producer of the data""" ;
   public override string GroupName => """Configuration""";
   public override HttpMethodType Method => HttpMethodType.Post;
   public override bool IsServiceAllowed => true;
}
