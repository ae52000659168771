/*
 * Exposes a diagnostic report as a minimal-API handler that sends a parameterless query through
 * MediatR's ISender and maps the outcome to an HTTP result. A success becomes 200 with the
 * result's value. A null result or a failed result is passed to helpers inherited from
 * EndpointBase.
 */
using System.Diagnostics.CodeAnalysis;
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Endpoints;
using GarteVia.Core.Messaging;
using ObvaTec.Errors;

namespace GarteVia.Service.Diagnostic.Endpoints.GetReport;

public class GetDiagnosticReportEndpoint(IBackend backend, ILogger<GetDiagnosticReportEndpoint> logger, IHttpContextAccessor httpContextAccessor) : EndpointBase(backend, logger, httpContextAccessor)
{
	public override sealed Delegate Handler => async Task<Results<Ok<GetDiagnosticReportResponseDto>, BadRequest<ProblemDetails>>> (ISender sender, CancellationToken cancellationToken) =>
	{
		var query = new GetDiagnosticReportQueryDto();
		var result = await sender.Send(query, cancellationToken);

		// A null reply is treated as an invalid response rather than an empty success, so the
		// handler never returns Ok without a value.
		if (result == null)
		{
			return await ReturnsEmptyResponse(Error.InvalidResponse());
		}

		if (result.IsFailure)
		{
			return await ReturnsFailure(result);
		}

		return TypedResults.Ok(result.Value);
	};

	public override string Name => "GetDiagnosticReportQuery";

	public override string Description => "Get Report";

	public override string GroupName => DiagnosticReportEndpointGroupBuilder.ApiEndpointVersion1DiagnosticReportGroupName;

	public override bool IsServiceAllowed => true;
}
