/*
 * Exposes a test-only endpoint in the Dev group. It sends an empty test query through MediatR and
 * turns the result into either an Ok carrying the value or a bad-request problem response.
 */
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using ObvaTec.Errors;

namespace Jalvavel.Cad.Application.Dev.Endpoints.Test;

public class TestEndpoint : EndpointBase
{
    #region Constructors
    public TestEndpoint(IBackend backend, ILogger<TestEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
    {
    }
    #endregion

    public override sealed Delegate Handler => HandlingAsync;

    #region Properties
    public override string Name => "Test";

    public override string Description => "For internal testing.";

    public override string GroupName => "Dev";

    public override bool IsTestOnly => true;
    #endregion

    #region Handler
    async Task<Results<Ok<TestResponseDto>, BadRequest<ProblemDetails>>> HandlingAsync(ISender sender, CancellationToken cancellationToken)
    {
        var test = await sender.Send(new TestQueryDto(), cancellationToken);

        // A null result has no failure of its own to report, so it is mapped to an
        // invalid-response error. A failed result goes to the base failure mapping instead.
        if (test == null)
        {
            return await ReturnsEmptyResponse(Error.InvalidResponse());
        }

        if (test.IsFailure)
        {
            return await ReturnsFailure(test);
        }

        // Only a non-null, successful result reaches this point.
        return TypedResults.Ok(test.Value);
    }
    #endregion
}
