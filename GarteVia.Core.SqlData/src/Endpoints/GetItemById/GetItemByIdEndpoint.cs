using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using MediatR;
using GarteVia.Core.Endpoints;
using ObvaTec.Errors;

namespace GarteVia.Core.SqlData.Endpoints.GetItemById;

/// <summary>
///     Base abstract class for GetById endpoints.
/// </summary>
public abstract class GetItemByIdEndpoint<TGetItemByIdQueryDto, TResponseDto>(
    IBackend backend,
    ILogger<GetItemByIdEndpoint<TGetItemByIdQueryDto, TResponseDto>> logger,
    IHttpContextAccessor httpContextAccessor)
    : EndpointBase(backend, logger, httpContextAccessor)
    where TGetItemByIdQueryDto : BaseGetByIdQueryDto<TResponseDto>, IGetByIdQuery<TResponseDto>, new()
    where TResponseDto : class
{
    /// <summary>
    /// Abstract parameter to name entity
    /// </summary>
    protected abstract string EntityName { get; }

    /// <summary>
    ///     Constant property for the action name.
    /// </summary>
    protected string ActionName { get; } = $"{nameof(GetItemById)}";

    /// <summary>
    /// Virtual parameter to set display name
    /// </summary>
    protected virtual string DisplayEntityName => EntityName;

    /// <summary>
    /// Delegate for handling the GetById endpoint.
    /// </summary>
    public sealed override Delegate Handler => async Task<Results<Ok<TResponseDto>, NotFound<ProblemDetails>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken,
        [AsParameters] TGetItemByIdQueryDto query) =>
    {
        // The query type is both the bound route and query parameters and the MediatR request, so
        // it is sent as-is.
        var result = await sender.Send(query, cancellationToken);

        // A null result means the pipeline returned nothing at all, which is answered as an
        // invalid response rather than a not-found.
        if (result is null)
        {
            return await ReturnsEmptyResponse(Error.InvalidResponse());
        }
        else if (result.IsNotFound)
        {
            // Checked before IsFailure: if a not-found result also counts as a failure, this order
            // is what makes it a 404 and not a 400.
            return await ReturnsNotFound(result);
        }
        else if (result.IsFailure)
        {
            return await ReturnsFailure(result);
        }

        // Only reached when the result is neither null, not-found nor failed, so the value is
        // returned as the 200 body.
        return TypedResults.Ok(result.Value);
    };

    /// <summary>
    /// Sealed Name property for the GetById endpoint.
    /// </summary>
    public sealed override string Name => $"{EntityName}{this.ActionName}";

    /// <summary>
    ///     Sealed Description property for the GetById endpoint.
    /// </summary>
    public sealed override string Description =>
        $"{nameof(GetItemById)} endpoint for getting a {DisplayEntityName} by ID";

    /// <summary>
    ///     Sealed GroupName property for the GetById endpoint.
    /// </summary>
    public sealed override string GroupName => EntityName;

    /// <summary>
    ///     Sealed OperationId property for the GetById endpoint.
    /// </summary>
    public sealed override string OperationId => this.ActionName;

    /// <summary>
    ///     Route of an item by its id.
    /// </summary>
    protected const string RouteById = "{id:int}";

    /// <summary>
    ///     Sealed route for the GetById endpoint.
    /// </summary>
    public sealed override string Route => RouteById;
}
