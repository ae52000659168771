/*
 * Exposes a minimal-API endpoint that binds a query DTO from the request's parameters and sends it
 * through MediatR. The outcome is turned into a typed union of 200 OK or 400 with ProblemDetails.
 * A null result becomes an invalid-response error through the base class's empty-response helper,
 * a failed result goes to its failure helper, and otherwise the result's value is returned as OK.
 */
using System;
using GarteVia.Core;
using NormeLin.HttpServices.Views.Endpoints.GetForStorageThreshold;
using ObvaTec.Errors;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System.Threading;
using System.Threading.Tasks;
using MediatR;

namespace NormeLin.Application.Views.Endpoints.GetForStorageThreshold;

public class
  GetViewForStorageThresholdEndpoint : GarteVia.Core.Endpoints.EndpointBase
{
    public GetViewForStorageThresholdEndpoint(IBackend backend, ILogger<GetViewForStorageThresholdEndpoint> logger,
      IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor) {
    }

    public sealed override Delegate Handler =>
      async (ISender sender, CancellationToken cancellationToken,
        [AsParameters] GetViewForStorageThresholdQueryDto query) =>
      {
          var result = await sender.Send(query, cancellationToken);
          // The null check has to come before reading IsFailure, so that a missing result is never
          // dereferenced.
          if (result == null)
          {
              var badResponse = await ReturnsEmptyResponse(Error.InvalidResponse());
              // Each branch is cast to the same union type so the lambda has one common return
              // type, which the compiler needs to infer the delegate.
              return (Results<Ok<GetViewForStorageThresholdResponseDto>, BadRequest<ProblemDetails>>)
                badResponse;
          }

          if (result.IsFailure)
          {
              var badResponse = await ReturnsFailure(result);
              return (Results<Ok<GetViewForStorageThresholdResponseDto>, BadRequest<ProblemDetails>>)
                badResponse;
          }

          var response = await Task.FromResult(TypedResults.Ok(result.Value));
          return (Results<Ok<GetViewForStorageThresholdResponseDto>, BadRequest<ProblemDetails>>)
            response;
      };

    public sealed override string Name => "GetViewForStorageThreshold";
    public sealed override string Description => "Get Storage Threshold View";
    public sealed override string GroupName => "Views";
    /// <summary>The path 160's view client calls (Views/StorageThreshold, below api/).</summary>
    public sealed override string Route => "StorageThreshold";
}
