/*
 * Base for POST endpoints that take a work-unit command DTO from the request, send it through
 * MediatR and answer either 202 Accepted or a bad request. The Accepted reply carries the new work
 * unit's identity and a path to a named route for that work unit.
 */
using MediatR;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Dto.WorkUnit;
using GarteVia.Core.Endpoints.WorkUnit;
using GarteVia.Core.Messaging;
using ObvaTec.Enums;
using ObvaTec.Errors;

namespace GarteVia.Core.Endpoints.Standard;

/// <summary>
/// Names derive from two abstract parts: with EntityName "Order" and ActionName "Create", Name is
/// "OrderCreate", Description "Create Order", GroupName "Order" and OperationId "Create".
/// </summary>
public abstract class
	WorkUnitEndpoint<TWorkUnitCommandDto>(
		IBackend backend,
		ILogger<WorkUnitEndpoint<TWorkUnitCommandDto>> logger,
		IHttpContextAccessor httpContextAccessor
	)
	: EndpointBase(backend, logger, httpContextAccessor)
	where TWorkUnitCommandDto : BaseWorkUnitCommandDto, IWorkUnitCommand, new()
{
	public sealed override Delegate Handler => async Task<Results<Accepted<WorkUnitIdentityDto>, BadRequest<ProblemDetails>>> (
		[FromServices] ISender sender,
		CancellationToken cancellationToken,
		HttpContext ctx,
		[FromServices] LinkGenerator links,
		TWorkUnitCommandDto commandDto) =>
		{
			Result<WorkUnitIdentityDto> result =
				await sender.Send(commandDto, cancellationToken);
			// A null result from the handler is turned into an invalid-response error instead of
			// being dereferenced.
			if (result == null) return await ReturnsEmptyResponse(Error.InvalidResponse());
			if (result.IsFailure) return await ReturnsFailure(result);

			// The link looks up the route named by this endpoint's Name plus the work-unit suffix,
			// filling its Guid parameter from the returned identity.
			return TypedResults.Accepted(
				links.GetPathByName(ctx,
					Name + ControllerConstants.WorkUnitSuffix,
					new
					{
						Guid = result.Value.Guid
					}), result.Value);
		};

	public sealed override string Name => EntityName + ActionName;

	public sealed override string Description => DisplayActionName + " " + DisplayEntityName;

	public sealed override string GroupName => EntityName;

	public sealed override string OperationId => ActionName;

	public sealed override HttpMethodType Method => HttpMethodType.Post;
	public sealed override bool WithAntiForgery => false;

	protected abstract string EntityName { get; }
	protected abstract string ActionName { get; }

	protected virtual string DisplayEntityName => EntityName;
	protected virtual string DisplayActionName => ActionName;
}
