/*
 * Deletes an entity by id through a reusable minimal-API endpoint. The handler binds the command
 * from the request with AsParameters, sends it through MediatR, and turns the result into 200 with
 * the response value, 404, or an error response built by base-class helpers. Subclasses supply
 * only EntityName, and optionally DisplayEntityName, from which the name, description and group
 * derive; route, method and operation id stay fixed.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Endpoints;
using GarteVia.Core.SqlData.Dto;
using ObvaTec.Enums;
using ObvaTec.Errors;

namespace GarteVia.Core.SqlData.Endpoints.DeleteById;

public abstract class DeleteByIdEndpoint<TIdDeleteCommandDto>(
	IBackend backend,
	ILogger<DeleteByIdEndpoint<TIdDeleteCommandDto>> logger,
	IHttpContextAccessor httpContextAccessor)
	: EndpointBase(backend, logger, httpContextAccessor)
	
	where TIdDeleteCommandDto : BaseIdDeleteCommandDto, IIdDeleteCommand, new()
{
	protected abstract string EntityName { get; }
	
	protected virtual string DisplayEntityName =>
		EntityName;
	
	public sealed override Delegate Handler =>
		async Task<Results<Ok<DeleteResponseDto>, NotFound<ProblemDetails>, BadRequest<ProblemDetails>>>
			(ISender sender, CancellationToken cancellationToken, [AsParameters] TIdDeleteCommandDto command) =>
	{
		var result =
			await sender.Send(command, cancellationToken);

		if (result is null) return
			await ReturnsEmptyResponse(Error.InvalidResponse());

		// Not-found is checked before general failure, so a result that is both not-found and
		// failed gets the 404 answer.
		if (result.IsNotFound) return
			await ReturnsNotFound(result);

		if (result.IsFailure) return
			await ReturnsFailure(result);

		return
			TypedResults.Ok(result.Value);
	};
	
	public sealed override string Name =>
		$"{EntityName} Delete by Id";

	public sealed override string Description =>
		$"Deletes an existing {DisplayEntityName}";

	public sealed override string GroupName =>
		EntityName;

	public sealed override string OperationId =>
		"Delete by Id";

	public sealed override HttpMethodType Method =>
		HttpMethodType.Delete;
	
	public sealed override string Route =>
		"{id:int}";
}
