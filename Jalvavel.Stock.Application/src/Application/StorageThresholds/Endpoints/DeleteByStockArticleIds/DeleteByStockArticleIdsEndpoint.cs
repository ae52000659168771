/*
 * Exposes a POST endpoint that deletes storage thresholds belonging to the stock articles named in
 * the request body. The body is sent through MediatR's ISender, and the reply is turned into
 * either 200 with a DeleteResponseDto or 400 with ProblemDetails.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using GarteVia.Core.SqlData.Dto;
using ObvaTec.Enums;
using ObvaTec.Errors;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.DeleteByStockArticleIds;
using MediatR;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Extensions.Data;

namespace Jalvavel.Stock.Application.StorageThresholds.Endpoints.DeleteByStockArticleIds;

public class DeleteByStockArticleIdsEndpoint(IBackend backend, ILogger<DeleteByStockArticleIdsEndpoint> logger, IHttpContextAccessor httpContextAccessor) : EndpointBase(backend, logger, httpContextAccessor)
{
  public sealed override Delegate Handler
  {
    get => async Task<Results<Ok<DeleteResponseDto>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken, [FromBody] DeleteByStockArticleIdsQueryDto query) =>
      (await sender.Send(query, cancellationToken)) switch
      {
        var result when result is null => await ReturnsEmptyResponse(Error.InvalidResponse()),
        var result when result.IsFailure => await ReturnsFailure(result),
        var result => TypedResults.Ok(result.Value)
      };
  }

  public sealed override string Name => "Delete By Stock Article Ids";
  public sealed override string Description => "Delete a storage thresholds that concern some stock articles.";
  public sealed override string GroupName => "STORAGE THRESHOLDS";
  public sealed override HttpMethodType Method => HttpMethodType.Post;
  /// <summary>
  /// The route is added to the base Route, so the final path depends on what EndpointBase produces.
  /// </summary>
  public override string Route => base.Route + "delete_by_stock_article_ids/";
}
