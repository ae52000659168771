/*
 * Exposes a POST route that sends a work-unit run command through MediatR and maps the result to
 * HTTP. The handler awaits the sender, returns 200 with the work unit's identity on success, and
 * otherwise returns a bad-request problem result built by the base-class helpers.
 */
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using MediatR;
using ObvaTec.Enums;
using GarteVia.Core.Dto.WorkUnit;
using ObvaTec.Errors;
using GarteVia.Core.Messaging;

namespace GarteVia.Core.Endpoints.WorkUnit.Run;

public class RunWorkUnitEndpoint(IBackend backend, ILogger<RunWorkUnitEndpoint> logger, 
    IHttpContextAccessor httpContextAccessor) : EndpointBase(backend, logger, httpContextAccessor)
{
    public sealed override Delegate Handler => async Task<Results<Ok<WorkUnitIdentityDto>, BadRequest<ProblemDetails>>> (ISender sender, 
        CancellationToken cancellationToken, RunWorkUnitCommandDto commandDto) =>
    {
        Result<WorkUnitIdentityDto>? response = await sender.Send(commandDto, cancellationToken);
        // A null result becomes an invalid-response error here, so the failure check below never
        // sees null.
        if (response == null)
            return await ReturnsEmptyResponse(Error.InvalidResponse());

        if (response.IsFailure)
            return await ReturnsFailure(response);

        return await Task.FromResult(TypedResults.Ok(response.Value));
    };

    public sealed override string Name => "RunWorkUnit";

    public sealed override string Description => "Retrieves the run specific a work unit.";

    public sealed override string GroupName => WorkUnitStatusResult.WORK_UNIT_ENDPOINTS_GROUP;

    public sealed override string OperationId => "RunWorkUnit";

    public sealed override string Route => "/work-units/{guid:guid}/run";

    public override HttpMethodType Method => HttpMethodType.Post;
}
