/*
 * Provides a base endpoint that sends a work-unit status query through MediatR and turns the
 * outcome into a typed HTTP result. Subclasses supply entity and action names, from which the
 * sealed name, description, group, operation id and route are built. A null result, a not-found
 * result and a failure return early; otherwise the status value selects 202, 200, 400 or 499.
 */
using MediatR;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Dto.WorkUnit;
using GarteVia.Core.Messaging;
using ObvaTec.Errors;

namespace GarteVia.Core.Endpoints.WorkUnit;

public abstract class WorkUnitStatusEndpoint<TWorkUnitStatusQueryDto>(
	IBackend backend,
	ILogger<WorkUnitStatusEndpoint<TWorkUnitStatusQueryDto>> logger,
	IHttpContextAccessor httpContextAccessor)
	: EndpointBase(backend, logger, httpContextAccessor)
	where TWorkUnitStatusQueryDto : BaseWorkUnitStatusQueryDto, IWorkUnitStatusQuery
{
	protected abstract string EntityName { get; }
	protected abstract string ActionName { get; }

	protected virtual string DisplayEntityName => EntityName;
	protected virtual string DisplayActionName => ActionName;

	/// <summary>
	/// The query DTO is bound with AsParameters, and the Results union must list every type the
	/// lambda returns, so a new branch needs a new type argument here.
	/// </summary>
	public sealed override Delegate Handler => async Task<Results<Accepted<WorkUnitStatusDto>, Ok<WorkUnitStatusDto>, BadRequest<WorkUnitStatusDto<Error>>, JsonHttpResult<WorkUnitStatusDto<string>>, NotFound<ProblemDetails>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken, [AsParameters] TWorkUnitStatusQueryDto commandDto) =>
	{
		var result = await sender.Send(commandDto, cancellationToken);
		if (result == null)
		{
			return (await ReturnsEmptyResponse(Error.InvalidResponse()));
		}
		if (result.IsNotFound)
		{
			return (await ReturnsNotFound(result));
		}
		if (result.IsFailure)
		{
			return (await ReturnsFailure(result));
		}

		var workUnitStatus = result.Value;
		// Pending and Running both give 202 with an empty location string.
		if (workUnitStatus.Value.Status is WorkUnitStatusValueDto.Pending or WorkUnitStatusValueDto.Running)
			return (await Task.FromResult(TypedResults.Accepted("", workUnitStatus.Value)));

		if (workUnitStatus.Value.Status is WorkUnitStatusValueDto.Completed)
			return (await Task.FromResult(TypedResults.Ok(workUnitStatus.Value)));

		if (workUnitStatus.Value.Status is WorkUnitStatusValueDto.Failed)
			return (await Task.FromResult(TypedResults.BadRequest(workUnitStatus.Value.To(workUnitStatus.Error!))));

		if (workUnitStatus.Value.Status is WorkUnitStatusValueDto.Canceled)
			return (await Task.FromResult(TypedResults.Json(workUnitStatus.Value.To(ErrorLiterals.WorkUnitCanceled), statusCode: 499)));

		// Reached only for a status value outside the five handled above.
		throw new InvalidOperationException("Not supported response type for WorkUnitStatusEndpoint handler");
	};
	public sealed override string Name => EntityName + ActionName + ControllerConstants.WorkUnitSuffix;
	public sealed override string Description => $"{DisplayActionName} {DisplayEntityName} {ControllerConstants.WorkUnitSuffix}";
	public sealed override string GroupName => EntityName;
	public sealed override string OperationId => $"{ActionName}{ControllerConstants.WorkUnitSuffix}";
	/// <summary>
	/// With ActionName "Import", the route is "Import" plus the suffix, then "/{guid}"; the doubled
	/// braces emit a literal route parameter.
	/// </summary>
	public sealed override string Route => $"{ActionName}{ControllerConstants.WorkUnitSuffix}/{{guid}}";

	/// <summary>
	/// Maps 499, used for Canceled, to its response body type.
	/// </summary>
	public sealed override Dictionary<int, Type> AdditionalStatusCodes => new()
		{
			{ 499, typeof(WorkUnitStatusDto<string>) }
		};
}
