/*
 * Base class for an HTTP endpoint that deletes records by their ids. The JSON body is bound to the
 * command type and sent through MediatR, and the result becomes either a 200 with the delete
 * response or a 400 problem. Subclasses supply only the entity name, from which the name, group
 * and description follow.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using ObvaTec.Enums;
using Microsoft.AspNetCore.Http.HttpResults;
using GarteVia.Core.Endpoints;
using MediatR;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Dto;

namespace GarteVia.Core.SqlData.Endpoints.DeleteByIds;

public abstract class DeleteByIdsEndpoint<TIdsDeleteCommandDto>(
    IBackend backend,
    ILogger<DeleteByIdsEndpoint<TIdsDeleteCommandDto>> logger,
    IHttpContextAccessor httpContextAccessor)
    : EndpointBase(backend, logger, httpContextAccessor)
    where TIdsDeleteCommandDto : BaseIdsDeleteCommandDto, IIdsDeleteCommand, new()
{
    /// <summary>
    /// Also the group name and the endpoint name prefix; for example "Order" gives
    /// "Order_DeleteRecord".
    /// </summary>
    protected abstract string EntityName { get; }
    protected virtual string DisplayEntityName => EntityName;

    public sealed override Delegate Handler =>
        async Task<Results<Ok<DeleteResponseDto>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken, [FromBody] TIdsDeleteCommandDto query) =>
        {
            var result = await sender.Send(query, cancellationToken);

            // A null reply is answered with an invalid-response error rather than a success.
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

    public sealed override string Name => $"{EntityName}_DeleteRecord";
    public sealed override string Description => $"Delete {DisplayEntityName}";
    public sealed override string GroupName => EntityName;
    /// <summary>
    /// Every derived endpoint shares this same operation id.
    /// </summary>
    public sealed override string OperationId => "Delete";
    public sealed override HttpMethodType Method => HttpMethodType.Post;
}
