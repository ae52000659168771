/*
 * Abstract GET endpoint that sends the bound ids query through MediatR and maps the outcome to a
 * typed result: 200 with the items, or a BadRequest with ProblemDetails. Subclasses supply only
 * EntityName, which drives the name, group and description; the handler and HTTP metadata are
 * sealed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Endpoints;
using GarteVia.Core.SqlData.Dto;
using ObvaTec.Enums;
using ObvaTec.Errors;

namespace GarteVia.Core.SqlData.Endpoints.GetItemsByIds;

public abstract class GetItemsByIdsEndpoint<TGetItemsByIdsQueryDto, TResponseDto>
        : EndpointBase
    where TGetItemsByIdsQueryDto : BaseGetByIdsQueryDto<TResponseDto>, IGetItemsByIdsQuery<TResponseDto>
    where TResponseDto : class
{
    protected abstract string EntityName { get; }
    /// <summary>
    /// OperationId is this same constant for every entity, while Name prefixes it with EntityName,
    /// e.g. Order gives OrderGetItemsByIdsQueryDto.
    /// </summary>
    private string OperationIdValue => "GetItemsByIdsQueryDto";
    protected virtual string DisplayEntityName => EntityName;

    public GetItemsByIdsEndpoint( IBackend backend, ILogger<GetItemsByIdsEndpoint<TGetItemsByIdsQueryDto,TResponseDto>> logger, IHttpContextAccessor httpContextAccessor )
        : base( backend, logger, httpContextAccessor ) { }

    public override sealed Delegate Handler => async Task<Results<Ok<ItemsResponseDto<TResponseDto>>, BadRequest<ProblemDetails>>> (
        ISender sender,
        CancellationToken cancellationToken,
        [AsParameters] TGetItemsByIdsQueryDto query ) =>
    {
        var result = await sender.Send( query, cancellationToken );
        // A null mediator result is reported as an invalid response, not as an empty list.
        if ( result is null )
            return await ReturnsEmptyResponse(Error.InvalidResponse());

        if ( result.IsFailure )
            return await ReturnsFailure( result );

        return TypedResults.Ok( result.Value! );
    };

    public override sealed string Name => $"{EntityName}{OperationIdValue}";

    /// <summary>
    /// Pluralises by appending s, e.g. Order gives "Retrieves a list of Orders by ids from the
    /// database."
    /// </summary>
    public override sealed string Description
        => $"Retrieves a list of {DisplayEntityName}s by ids from the database.";

    public override sealed string GroupName => EntityName;
    public override sealed string OperationId => OperationIdValue;
    public override sealed HttpMethodType Method => HttpMethodType.Get;
}
