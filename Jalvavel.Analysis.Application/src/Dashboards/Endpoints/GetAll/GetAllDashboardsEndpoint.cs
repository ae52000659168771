/*
 * Exposes a minimal-API handler that binds the query DTO from request parameters, sends it through
 * MediatR and turns the outcome into a typed HTTP result. The route metadata (name, group,
 * operation id) is built from the entity and action strings at the bottom of the class.
 */
using MediatR;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Jalvavel.Analysis.HttpServices.Dashboards.Dto;
using Jalvavel.Analysis.HttpServices.Dashboards.Endpoints.GetAll;
using GarteVia.Core;
using GarteVia.Core.Endpoints;

namespace Jalvavel.Analysis.Application.Dashboards.Endpoints.GetAll;

/// <summary>
/// Получение всех заполнений дашбордов.
/// </summary>
public class GetAllDashboardsEndpoint(
	IBackend backend,
	ILogger<GetAllDashboardsEndpoint> logger,
	IHttpContextAccessor httpContextAccessor) : EndpointBase(backend, logger, httpContextAccessor)
{
	public sealed override Delegate Handler => 
		async Task<Results<Ok<DashboardsDto>, BadRequest<ProblemDetails>>> (
			ISender sender,
			CancellationToken cancellationToken,
			[AsParameters] GetAllDashboardsQueryDto query) =>
		{
			var result = await sender.Send(query, cancellationToken);
			// A null result from the pipeline is passed to the base helper as an invalid-response
			// error, so it never becomes an empty 200.
			if (result is null)
			{
				return await ReturnsEmptyResponse(ObvaTec.Errors.Error.InvalidResponse());
			}

			// On success the result's value is returned as 200; any failure is handed to the base
			// class to build the error response.
			return !result.IsFailure ? TypedResults.Ok(result.Value) : await ReturnsFailure(result);
		};

	/// <summary>
	/// Yields "DashboardsGetAll".
	/// </summary>
	public sealed override string Name => $"{EntityName}{ActionName}";

	public sealed override string Description => "Получение всех заполнений дашбордов";

	protected string ActionName => "GetAll";

	protected virtual string DisplayEntityName => EntityName;

	public sealed override string GroupName => EntityName;

	public sealed override string OperationId => ActionName;

	protected string EntityName => "Dashboards";
}
