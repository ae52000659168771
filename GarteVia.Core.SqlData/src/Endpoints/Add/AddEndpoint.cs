/*
 * Base class for POST endpoints that add one entity. Its handler sends the body-bound command
 * through MediatR and turns the outcome into a typed HTTP result. Derived classes supply only
 * EntityName, which feeds the sealed Name, Description and GroupName.
 */
using MediatR;
using Microsoft.AspNetCore.Http.HttpResults;
using GarteVia.Core.Endpoints;
using GarteVia.Core.SqlData.Endpoints;
using GarteVia.Core.SqlData.Endpoints.Add;
using ObvaTec.Enums;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using X = GarteVia.Core.Constants;

namespace GarteVia.Core.SqlData.Endpoints.Add;

public abstract class AddEndpoint<TAddCommandDto, TDataDto, TResponseDto>(IBackend backend,
  ILogger<AddEndpoint<TAddCommandDto, TDataDto, TResponseDto>> logger, IHttpContextAccessor httpContextAccessor)
  : EndpointBase(backend, logger, httpContextAccessor)
  where TAddCommandDto : BaseAddCommandDto<TResponseDto, TDataDto>, IAddCommand<TResponseDto, TDataDto>, new()
  where TDataDto : class, new()
  where TResponseDto : class
{
  protected abstract string EntityName { get; }

  /// <summary>
  /// Override this to change only the text used in Description; Name and GroupName keep using
  /// EntityName.
  /// </summary>
  protected virtual string DisplayEntityName => EntityName;

  /// <summary>
  /// The null check comes first because reading IsFailure on a null result would throw. After that,
  /// a failure maps to a bad request and a success returns 200 with the value.
  /// </summary>
  public sealed override Delegate Handler => async Task<Results<Ok<TResponseDto>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken,
    [AsParameters, FromBody]
    TAddCommandDto commandDto) =>
  {
    var result = await sender.Send(commandDto, cancellationToken);

    if (result is null) return await ReturnsEmptyResponse(ObvaTec.Errors.Error.InvalidResponse());

    if (result.IsFailure) return await ReturnsFailure(result);

    return TypedResults.Ok(result.Value);
  };

  public sealed override string Name => EntityName + X.C.DECTE;

  public sealed override string Description => X.C.DSCP + DisplayEntityName;
  /// <summary>
  /// This is the section in the api web page that the endpoint is listed under.
  /// </summary>
  public sealed override string GroupName => EntityName;

  public sealed override string OperationId => X.C.EVVETIA;

  public sealed override HttpMethodType Method => HttpMethodType.Post;

  public sealed override string Route => "";


}
