/*
 * Publishes a bulk update-by-ids command as a POST endpoint. The handler sends the bound command
 * through ISender and returns Ok with the items, or a failure response built by the base class
 * helpers. Subclasses supply only EntityName, from which the sealed Name, GroupName and
 * Description are derived.
 */
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using ObvaTec.Enums;
using ObvaTec.Errors;

namespace GarteVia.Core.SqlData.Endpoints.UpdateByIds;

public abstract class UpdateByIdsEndpoint<TUpdateByIdsQueryDto, TDataDto, TResponseDto>(IBackend backend, ILogger<UpdateByIdsEndpoint<TUpdateByIdsQueryDto, TDataDto, TResponseDto>> logger, IHttpContextAccessor httpContextAccessor)
    : EndpointBase(backend, logger, httpContextAccessor) where TUpdateByIdsQueryDto : BaseIdsUpdateCommandDto<TResponseDto, TDataDto> where TDataDto : class, IUpdateIdData, new() where TResponseDto : class
{
    protected abstract string EntityName { get; }
    /// <summary>
    /// Override to change the wording of Description without altering Name or GroupName.
    /// </summary>
    protected virtual string DisplayEntityName => EntityName;
    public sealed override Delegate Handler => async Task<Results<Ok<ItemsResponseDto<TResponseDto>>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken, TUpdateByIdsQueryDto query) =>
    {
        var response = await sender.Send(query, cancellationToken);

        // A null result from the sender is reported as an invalid-response error rather than
        // returned as Ok.
        if (response is null) return await ReturnsEmptyResponse(Error.InvalidResponse());
        if (response.IsFailure) return await ReturnsFailure(response);

        return await Task.FromResult(TypedResults.Ok(response.Value));
    };
    /// <summary>
    /// For EntityName "Order", Name is "OrderUpdateByIds" and Description is "Update Order".
    /// </summary>
    public sealed override string Name => EntityName + "UpdateByIds";
    public sealed override string Description => "Update " + DisplayEntityName;
    public sealed override string GroupName => EntityName;
    public sealed override string OperationId => "UpdateByIds";
    public sealed override HttpMethodType Method => HttpMethodType.Post;
}
