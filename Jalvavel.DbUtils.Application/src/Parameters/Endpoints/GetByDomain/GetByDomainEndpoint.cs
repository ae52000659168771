/*
 * Exposes an HTTP endpoint that sends a domain-filtered parameter query through MediatR and turns
 * the outcome into a typed HTTP result. The handler sends the bound query, then checks the reply
 * in order: a null reply becomes an invalid-response error, a failed result is passed to the base
 * failure path, and a success returns 200 with the parameter dictionary. Name, group and operation
 * id are all built from two fixed strings, and the route adds a domain segment to the base route.
 */
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using ObvaTec.Errors;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;

using Jalvavel.DbUtils.HttpServices.Parameters.Dto.Reading;
using Jalvavel.DbUtils.HttpServices.Parameters.Endpoints.GetByDomain;
using MediatR;
using Microsoft.Extensions.Logging;

namespace Jalvavel.DbUtils.Application.Parameters.Endpoints.GetByDomain;

public class GetByDomainEndpoint : EndpointBase
{
    protected string ActionName => "GetByDomain";

    protected virtual string DisplayEntityName => EntityName;

    protected string EntityName => "Parameters";

    public GetByDomainEndpoint(IBackend backend, ILogger<GetByDomainEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
    {
    }

    /// <summary>
    /// The query DTO's properties are bound from the request through AsParameters, and sender and
    /// token come from the request pipeline.
    /// </summary>
    public sealed override Delegate Handler => async Task<Results<Ok<Dictionary<string, DataBaseParameterDto>>, BadRequest<ProblemDetails>>>
        (ISender sender, CancellationToken cancellationToken, [AsParameters] GetByDomainQueryDto query) =>
    {
        {
            var result = await sender.Send(query, cancellationToken);

            // This check must come before IsFailure, which would throw on a null reply.
            if (result == null)
            {
                return await ReturnsEmptyResponse(Error.InvalidResponse());
            }

            if (result.IsFailure)
            {
                return await ReturnsFailure(result);
            }

            return TypedResults.Ok(result.Value);
        }
    };

    /// <summary>
    /// This evaluates to "ParametersGetByDomain".
    /// </summary>
    public sealed override string Name => EntityName + ActionName;

    public sealed override string Description =>
        "Retrieves configuration parameters filtered by domain/scope. " +
        "Returns all parameters in the specified domain (e.g., Translation, Repository, Security). " +
        "Scope matching is exact and supports hierarchical domains using dot notation (e.g., 'Repository.Write').";

    public sealed override string GroupName => EntityName;

    public sealed override string OperationId => ActionName;

    /// <summary>
    /// The {domain} segment is added after whatever route the base class supplies.
    /// </summary>
    public override string Route => base.Route + "/domain/{domain}";
}
