/*
 * Serves the subcontractor-by-name lookup as an endpoint: the handler delegate binds the query DTO
 * from the request, sends it through the MediatR sender and turns the returned result into a typed
 * HTTP result. A null result becomes an empty-response error, not-found becomes 404, other
 * failures become 400 and success returns 200 with the mapped DTO.
 */
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Subcontractors.Endpoints.GetByName;
using ObvaTec.Errors;

namespace NormeLin.Application.Subcontractors.Endpoints.GetByName;

public class GetSubcontractorByNameEndpoint(GarteVia.Core.IBackend backend,
	ILogger<GetSubcontractorByNameEndpoint> logger,
	IHttpContextAccessor httpContextAccessor)
	: EndpointBase(backend, logger, httpContextAccessor)
{
	public sealed override Delegate Handler =>
		async Task<Results<Ok<GetSubcontractorByNameResponseDto>, NotFound<ProblemDetails>, BadRequest<ProblemDetails>>>
			(ISender sender,
				CancellationToken cancellationToken,
				[AsParameters] GetSubcontractorByNameQueryDto query) =>
		{
			// The result is nullable, so a missing result is handled before any of its flags are
			// read.
			Result<GetSubcontractorByNameResponseDto>? result = 
				await sender.Send(query, cancellationToken);

			if (result is null)
			{
				return await ReturnsEmptyResponse(Error.InvalidResponse());
			}

			// Not-found is tested before the general failure check so that a result reporting both
			// maps to 404 rather than 400.
			if (result.IsNotFound)
			{
				return await ReturnsNotFound(result);
			}

			if (result.IsFailure)
			{
				return await ReturnsFailure(result);
			}

			return TypedResults.Ok(result.Value);
		};

	/// <summary>
	/// For example, "Subcontractors" plus "GetSubcontractorByName" gives
	/// "SubcontractorsGetSubcontractorByName".
	/// </summary>
	public sealed override string Name => GroupName + OperationId;
	public sealed override string Description => "Get subcontractor by name";
	public sealed override string GroupName => "Subcontractors";
	/// <summary>
	/// Only this member is left unsealed, so a subclass may change it and Name follows.
	/// </summary>
	public override string OperationId => "GetSubcontractorByName";
	/// <summary>
	/// The name is a route segment, as the query binds it (Subcontractors/ByName/{name}, the path 160's subcontractor
	/// client calls).
	/// </summary>
	public sealed override string Route => "ByName/{name}";
}
