/*
 * Sends the bound query DTO through MediatR's ISender and turns the reply into a typed HTTP
 * result: 200 OK with the value on success, and base-class helpers for a null or failed reply. The
 * sealed overrides fix the endpoint's name, description, group, operation id and empty route.
 */
namespace GarteVia.Core.Endpoints.WorkUnit.GetAll;

using System;
using System.Threading;
using System.Threading.Tasks;

using Dto.WorkUnit;

using MediatR;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

using ObvaTec.Errors;

/// <summary>
/// Get Status of current Work Units.
/// </summary>
/// <param name="backend">Backend for validation.</param>
/// <param name="logger">Injected logger.</param>
/// <param name="httpContextAccessor">Http Context accessor.</param>
public abstract class GetAllWorkUnitsEndpoint(IBackend backend
									   , ILogger<GetAllWorkUnitsEndpoint> logger
									   , IHttpContextAccessor httpContextAccessor)
	: EndpointBase(backend
				 , logger
				 , httpContextAccessor)
{
	/// <inheritdoc />
	public sealed override Delegate Handler
		=> async Task<Results<Ok<WorkUnitsResponseDto>, BadRequest<ProblemDetails>>>(ISender sender
														, CancellationToken cancellationToken
														, [AsParameters] GetAllWorkUnitsQueryDto commandDto)
			=>
		{
		   var response = await sender.Send(commandDto
										  , cancellationToken);

		   // A null reply is turned into an InvalidResponse error here, because the IsFailure
		   // check below would otherwise dereference null.
		   if (response is null)
		   {
			   return await this.ReturnsEmptyResponse(Error.InvalidResponse());
		   }

		   if (response.IsFailure)
		   {
			   // The failed result goes to the base class whole, so that class decides how the
			   // error is shaped.
			   return await this.ReturnsFailure(response);
		   }

		   // The result is awaited only so that this branch has the same form as the other two.
		   return await Task.FromResult(TypedResults.Ok(response.Value));
		};

	/// <inheritdoc />
	public sealed override string Name     => "GetStatus";

	/// <inheritdoc />
	public sealed override string Description => "Get status of a current or finished work unit if present.";

	/// <inheritdoc />
	public sealed override string GroupName => "WorkUnits";

	/// <inheritdoc />
	public sealed override string OperationId => "BackendGetStatusWorkUnit";

	/// <inheritdoc />
	public sealed override string Route => "";
}
