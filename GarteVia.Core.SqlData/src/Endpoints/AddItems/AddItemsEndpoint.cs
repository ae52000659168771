/*
 * Exposes a POST endpoint that adds a list of one kind of entity: the command DTO is bound from
 * the request, sent through MediatR's ISender, and its result is mapped to an HTTP response. A
 * null result is handed to ReturnsEmptyResponse with an invalid-response error, a failed result to
 * ReturnsFailure, and a success returns 200 with the result value. Subclasses supply only
 * EntityName, from which the sealed name, description and group are built.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System;
using MediatR;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using ObvaTec.Enums;
using ObvaTec.Errors;
using System.Threading.Tasks;
using System.Threading;

namespace GarteVia.Core.SqlData.Endpoints.AddItems;

/// <summary>
/// Add items endpoint
/// </summary>
public abstract class AddItemsEndpoint<TAddItemsCommandDto, TDataDto, TResponseDto> : EndpointBase
    where TAddItemsCommandDto : BaseAddItemsCommandDto<TResponseDto, TDataDto>, IAddItemsCommand<TResponseDto, TDataDto>, new()
    where TResponseDto : class
    where TDataDto : class, new()
{
    protected abstract string EntityName { get; }

    /// <summary>
    /// Defaults to EntityName; overriding it changes only the Description text, not Name or
    /// GroupName.
    /// </summary>
    protected virtual string DisplayEntityName => EntityName;

    public AddItemsEndpoint(
        IBackend backend,
        ILogger<AddItemsEndpoint<TAddItemsCommandDto, TDataDto, TResponseDto>> logger,
        IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor) { }

    public sealed override Delegate Handler => async Task<Results<Ok<ItemsResponseDto<TResponseDto>>, BadRequest<ProblemDetails>>>
   (ISender sender,
        CancellationToken cancellationToken,
        TAddItemsCommandDto query) =>
   {
       var result = await sender.Send(query, cancellationToken);

       // Checked before IsFailure, because reading IsFailure on a null result would throw.
       if (result == null)
           return await ReturnsEmptyResponse(Error.InvalidResponse());

       if (result.IsFailure)
           return await ReturnsFailure(result);

       return Microsoft.AspNetCore.Http.TypedResults.Ok(result.Value);
   };

    /// <summary>
    /// For example, EntityName "Order" gives Name "OrderItems", GroupName "Order" and Description
    /// "Add Order by list".
    /// </summary>
    public sealed override string Name => $"{EntityName}Items";

    public sealed override string Description => $"Add {DisplayEntityName} by list";

    public sealed override string GroupName => EntityName;

    public sealed override string OperationId => "Add_Items";

    public sealed override HttpMethodType Method => HttpMethodType.Post;
}
