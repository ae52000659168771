/*
 * Exposes a minimal-API endpoint that sends the request's query to MediatR and turns the outcome
 * into an HTTP result. The Handler delegate gets the sender, a cancellation token and a query
 * bound from the request. A null result goes to the base empty-response helper, a failed one goes
 * to the base failure helper, and a success becomes 200 with the value. The naming properties are
 * all built from EntityName and ActionName.
 */
using GarteVia.Core.Endpoints;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using MediatR;
using GarteVia.Core;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto;
using Jalvavel.DbUtils.HttpServices.Parameters.Endpoints.GetAll;

namespace Jalvavel.DbUtils.Application.Parameters.Endpoints.GetAll;

public class GetAllParametersEndpoint : EndpointBase
{
    protected string ActionName => "_GetAllParameters";

    protected virtual string DisplayEntityName => EntityName;

    protected string EntityName => "Parameter";

    public GetAllParametersEndpoint(
        IBackend backend,
        ILogger<GetAllParametersEndpoint> logger,
        IHttpContextAccessor httpContextAccessor)
        : base(backend, logger, httpContextAccessor) { }

    /// <summary>
    /// The result union allows only 200 with ParameterCollectionDto or 400 with ProblemDetails, so
    /// both base helpers must produce something convertible to one of these.
    /// </summary>
    public sealed override Delegate Handler => async Task<Results<Ok<ParameterCollectionDto>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken,
            [AsParameters] GetAllParametersQueryDto query) =>
    {
        var result = await sender.Send(query, cancellationToken);
        // Checked before IsFailure because reading a member of a null result would throw.
        if (result is null)
        {
            return await ReturnsEmptyResponse(ObvaTec.Errors.Error.InvalidResponse());
        }

        if (result.IsFailure)
        {
            return await ReturnsFailure(result);
        }

        return TypedResults.Ok(result.Value);
    };

    /// <summary>
    /// Example: "Parameter" + "_GetAllParameters" gives "Parameter_GetAllParameters".
    /// </summary>
    public sealed override string Name => this.EntityName + this.ActionName;

    public sealed override string Description => "Retrieves all parameteres.";

    public sealed override string GroupName => this.EntityName;

    public sealed override string OperationId => this.ActionName;
}
