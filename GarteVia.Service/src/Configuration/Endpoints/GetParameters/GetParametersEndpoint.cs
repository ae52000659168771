/*
 * Exposes an HTTP endpoint that sends a parameterless query through the sender. It answers 200
 * with the parameters, or with a failure response when no result or a failed result comes back.
 */
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;

namespace GarteVia.Service.Configuration.Endpoints.GetParameters;

public class GetParametersEndpoint : EndpointBase
{
    public GetParametersEndpoint(IBackend backend, ILogger<GetParametersEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend,logger, httpContextAccessor)
    {
    }

    public sealed override Delegate Handler =>
        async Task<Results<Ok<GetParametersResponseDto>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken) =>
        {
            // A null result is checked apart from a failed one, because only a non-null result has
            // IsFailure and Value to read.
            Result<GetParametersResponseDto>? query = await sender.Send(new GetParametersQueryDto(), cancellationToken);
            if (query is null)
            {
                return await ReturnsEmptyResponse(Error.InvalidResponse()); 
            }
            if (query.IsFailure)
            {
                return await ReturnsFailure(query);
            }
            // The value is already at hand, so Task.FromResult only fits it to the awaited shape
            // of the async lambda.
            return await Task.FromResult(TypedResults.Ok(query.Value));
        };
    public override string Name => Configuration.GetParameters_Endpoint_Name;
    public override string? Description => Configuration.GetParameters_Endpoint_Description;
    public override string? GroupName => Configuration.GroupName;
    public override bool IsServiceAllowed => true;

}
