/*
 * Exposes a GET endpoint whose handler sends the query, bound from the request, through MediatR's
 * ISender and turns the returned result into an HTTP response. A null result goes to
 * ReturnsEmptyResponse with an InvalidResponse error. A failed result goes to ReturnsFailure.
 * Otherwise the result's value is returned as 200 OK. The overridden Name, Description, GroupName
 * and Method properties give the base class the route metadata.
 */
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using NormeLin.HttpServices.Toolings;
using NormeLin.HttpServices.Toolings.Endpoints.GetHasToolingForCorrelation;
using ObvaTec.Enums;

namespace NormeLin.Application.Toolings.Endpoints.GetHasToolingForCorrelation;

public class GetHasToolingForCorrelationEndpoint : EndpointBase
{
    public GetHasToolingForCorrelationEndpoint(IBackend backend, ILogger<GetHasToolingForCorrelationEndpoint> logger, IHttpContextAccessor httpContextAccessor)
        : base(backend, logger, httpContextAccessor)
    {
    }
    public sealed override Delegate Handler =>
        async Task<Results<Ok<GetHasToolingForCorrelationResponseDto>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken, [AsParameters] GetHasToolingForCorrelationQueryDto query) =>
    {
        var result = await sender.Send(query, cancellationToken);

        // The null check must come before IsFailure, because reading IsFailure on a null result
        // would throw.
        if (result is null)
        {
            return await ReturnsEmptyResponse(ObvaTec.Errors.Error.InvalidResponse());
        }

        if (result.IsFailure)
        {
            return await ReturnsFailure(result);
        }

        return await Task.FromResult(TypedResults.Ok(result.Value));
    };
    public sealed override string Name => "HasToolingForCorrelation";
    public sealed override string Description => "Проверяет наличие оснастки для корреляции";
    public sealed override string GroupName => "Toolings";
    public sealed override HttpMethodType Method => HttpMethodType.Get;
}
