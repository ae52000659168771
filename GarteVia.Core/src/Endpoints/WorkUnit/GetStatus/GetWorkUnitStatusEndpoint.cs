/*
 * Exposes the work unit status query over HTTP: the handler binds route and query values into a
 * query record, sends it through MediatR and maps the outcome to a typed 200 or 400 result. The
 * other members are sealed overrides returning fixed metadata, so derived classes cannot change
 * the name, group, operation id or route.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using MediatR;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Dto.WorkUnit;
using GarteVia.Core.Messaging;

namespace GarteVia.Core.Endpoints.WorkUnit.GetStatus
{
    public abstract class GetWorkUnitStatusEndpoint(
        IBackend backend,
        ILogger<GetWorkUnitStatusEndpoint> logger,
        IHttpContextAccessor httpContextAccessor
    )
        : EndpointBase(backend, logger, httpContextAccessor)
    {
        public sealed override Delegate Handler
        {
            get
            {
                // The Results union allows only two outcomes, Ok with the status DTO or BadRequest
                // with ProblemDetails, so every branch below must return one of them.
                return async Task<Results<Ok<WorkUnitStatusDto>, BadRequest<ProblemDetails>>> (
                    ISender sender,
                    CancellationToken cancellationToken,
                    [AsParameters] GetWorkUnitStatusQueryDto commandDto
                ) =>
                {
                    var result = await sender.Send(commandDto, cancellationToken);
                    // A null result is handled apart from a failed one and answered with an
                    // invalid-response error.
                    if (result == null)
                    {
                        return await ReturnsEmptyResponse(ObvaTec.Errors.Error.InvalidResponse());
                    }
                    if (result.IsFailure)
                    {
                        return await ReturnsFailure(result);
                    }
                    return TypedResults.Ok(result.Value);
                };
            }
        }

        public sealed override string Name
        {
            get { return nameof(GetWorkUnitStatusEndpoint); }
        }

        public sealed override string Description
        {
            get { return """Get work unit status"""; }
        }

        public sealed override string GroupName
        {
            get { return """Work units"""; }
        }

        public sealed override string OperationId
        {
            get { return "GetWorkUnitStatus"; }
        }

        public sealed override string Route
        {
            // Doubled braces escape interpolation, leaving the literal {guid} placeholder in the
            // route.
            get { return $"/endpoints/work-units/{{guid}}/status/"; }
        }
    }
}
