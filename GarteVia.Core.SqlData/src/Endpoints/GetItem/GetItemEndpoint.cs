/*
 * Provides a generic base for read-one endpoints: the handler sends the bound query through the
 * MediatR sender and maps the result to an Ok, NotFound or BadRequest typed result. Derived
 * classes supply only ActionName and EntityName, from which the name, description, group and
 * operation id are built, and the route is fixed to an empty string.
 */
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using MediatR;
using ObvaTec.Errors;
namespace GarteVia.Core.SqlData.Endpoints.GetItem;

/// <summary>
///     Endpoint for when you need to ask the server for a record not already cached by the client.
///     Returns a copy of any existing record matching the ID passed in the query
/// </summary>
public abstract class GetItemEndpoint<TGetItemQueryDto, TResponseDto> : EndpointBase
    where TGetItemQueryDto : IQuery<TResponseDto>, new()
    where TResponseDto : class
{
    /// <inheritdoc />
    public GetItemEndpoint(IBackend backend, ILogger<GetItemEndpoint<TGetItemQueryDto, TResponseDto>> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
    {
    }
    /// <summary>
    /// The checks run in order: null, then not found, then failure. A not-found result therefore
    /// always gets the NotFound response, never the general failure path.
    /// </summary>
    public sealed override Delegate Handler => async Task<Results<Ok<TResponseDto>, NotFound<ProblemDetails>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken, TGetItemQueryDto query) =>
    {
        var result = await sender.Send(query, cancellationToken);

        // A null result from the sender is reported as an invalid-response error, not as a missing
        // record.
        if (result == null) return await ReturnsEmptyResponse(Error.InvalidResponse());

        if (result.IsNotFound) return await ReturnsNotFound(result);
        
        // Task.FromResult wraps the Ok result so that this branch is awaited like the other two.
        return result.IsFailure ? await ReturnsFailure(result) : await Task.FromResult(TypedResults.Ok(result.Value));
    };

    /// <summary>
    /// ActionName becomes OperationId and the end of Name, and EntityName becomes GroupName and the
    /// start of Name. For example, "Customer" and "Get" give the Name "CustomerGet" and the
    /// Description "Get a Customer".
    /// </summary>
    protected abstract string ActionName { get; } 
    protected abstract string EntityName { get; }

    /// <inheritdoc />
    public sealed override string Name => EntityName+ActionName;

    /// <summary>
    /// Overriding these display names changes only Description. Name, GroupName and OperationId
    /// stay the same.
    /// </summary>
    protected virtual string DisplayActionName => ActionName;
    protected virtual string DisplayEntityName => EntityName;

    /// <inheritdoc />
    public override string Description => DisplayActionName + " a " + DisplayEntityName;

    /// <inheritdoc />
    public override string GroupName => EntityName;

    /// <inheritdoc />
    public sealed override string OperationId => ActionName;

    /// <inheritdoc />
    public sealed override string Route { get; } = "";
}
