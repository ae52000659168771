/*
 * Base for a PUT /Update endpoint that sends the request body as a command through the mediator
 * and turns the reply into a typed HTTP result. Derived classes supply EntityName, from which the
 * sealed Name, Description and GroupName are built. The handler checks for an empty reply first,
 * then not found, then failure, and only after all three returns 200 with the value.
 */
using System.ComponentModel.DataAnnotations;
using AutoMapper;
using FluentValidation;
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

namespace GarteVia.Core.SqlData.Endpoints.UpdateById;

///     <summary>
///     Id model update
///     </summary>
public abstract class UpdateByIdEndpoint<TIdUpdateCommandDto, TDataDto, TResponseDto>(
    IBackend backend,
    ILogger<UpdateByIdEndpoint<TIdUpdateCommandDto, TDataDto, TResponseDto>> logger, IHttpContextAccessor httpContextAccessor)
    : GarteVia.Core.Endpoints.EndpointBase(backend, logger, httpContextAccessor) where TIdUpdateCommandDto : BaseIdUpdateCommandDto<TResponseDto, TDataDto>, IIdUpdateCommand<TResponseDto, TDataDto>, new()
    where TDataDto : class, new()
    where TResponseDto : class
{
    /// <summary>
    /// For EntityName "Order", Name is "OrderUpdate", GroupName is "Order" and Description is
    /// "Update a Order".
    /// </summary>
    protected abstract string EntityName { get; }
    /// <summary>
    /// Defaults to EntityName; override it to change only the description text.
    /// </summary>
    protected virtual string DisplayEntityName => EntityName;

    public sealed override Delegate Handler =>
        async Task<Results<Ok<TResponseDto>, NotFound<ProblemDetails>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken,
            [FromBody] TIdUpdateCommandDto command) =>
        {
            var result = await sender.Send(command, cancellationToken);
            // A null reply is turned into an invalid-response error instead of being passed on.
            if (result is null)
                return await ReturnsEmptyResponse(Error.InvalidResponse());
            // Checked before IsFailure, so a result flagged as not found takes this branch even if
            // it also counts as a failure.
            if (result.IsNotFound)
                return await ReturnsNotFound(result);
            if (result.IsFailure)
                return await ReturnsFailure(result);
            return TypedResults.Ok(result.Value);
        };

    public sealed override string Name => $"{EntityName}Update";
    public sealed override string Description => "Update a " + DisplayEntityName;

    public sealed override string GroupName => EntityName;

    public sealed override string OperationId => "Update";

    public sealed override HttpMethodType Method => HttpMethodType.Put;
    public sealed override string Route => "/Update";
}
