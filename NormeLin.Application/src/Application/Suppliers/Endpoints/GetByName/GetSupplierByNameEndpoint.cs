/*
 * Exposes a minimal-API handler that binds the by-name supplier query from the request, sends it
 * through MediatR and turns the reply into a typed HTTP result. The checks run in a fixed order: a
 * null reply becomes an invalid-response error, then not-found, then failure. Only a reply that
 * passes all three returns 200 with its value.
 */
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using NormeLin.Application.Resources.Endpoints;
using NormeLin.HttpServices.Suppliers.Endpoints.GetByName;
using ObvaTec.Errors;

namespace NormeLin.Application.Suppliers.Endpoints.GetByName;

public class GetSupplierByNameEndpoint : EndpointBase
{
    public GetSupplierByNameEndpoint(IBackend backend,
        ILogger<GetSupplierByNameEndpoint> logger,
        IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
    {
    }

    public sealed override Delegate Handler => async Task<Results<
        Ok<GetSupplierByNameResponseDto>,
        NotFound<ProblemDetails>,
        BadRequest<ProblemDetails>
    >> (ISender sender, CancellationToken cancellationToken,
        [AsParameters] GetSupplierByNameQueryDto query) =>
    {
        var request = await sender.Send(query, cancellationToken);
        
        if (request == null)
            return await ReturnsEmptyResponse(Error.InvalidResponse());

        // Not-found is checked before IsFailure, so a missing supplier maps to the 404 result
        // before the general failure branch can handle it.
        if (request.IsNotFound)
            return await ReturnsNotFound(request);

        if (request.IsFailure)
            return await ReturnsFailure(request);
        
        // The value is asserted non-null because the null, not-found and failure branches have
        // already returned.
        return TypedResults.Ok(request.Value!);
    };
    
    /// <summary>
    /// The two strings are joined with no separator, so the name is the group text followed
    /// directly by GetSuppliersByName.
    /// </summary>
    public sealed override string Name => GroupName + OperationId;
    
    public sealed override string Description => $"This Endpoint retrieves {EntityText.Suppliers} data by the {EntityText.Suppliers} name";
    public sealed override string GroupName => EntityText.Suppliers;


    public override string OperationId => "GetSuppliersByName";

    /// <summary>
    /// The name is a route segment, as the query binds it (suppliers/by-name/{name}, the path 160's supplier client calls).
    /// </summary>
    public sealed override string Route => "by-name/{name}";
}
