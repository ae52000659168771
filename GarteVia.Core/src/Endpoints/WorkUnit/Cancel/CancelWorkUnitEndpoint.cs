/*
 * Exposes the cancel command as a POST endpoint under the work-unit route. The bound command goes
 * through MediatR, and the outcome is mapped to 200 with the identity or to a BadRequest
 * problem-details response.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Dto.WorkUnit;
using GarteVia.Core.Messaging;
using ObvaTec.Enums;
using ObvaTec.Errors;
using static Microsoft.AspNetCore.Http.TypedResults;

namespace GarteVia.Core.Endpoints.WorkUnit.Cancel
{
	public abstract class CancelWorkUnitEndpoint : EndpointBase
	{
		public CancelWorkUnitEndpoint(IBackend backend, ILogger<CancelWorkUnitEndpoint> logger
										   , IHttpContextAccessor httpContextAccessor)
			: base(backend, logger, httpContextAccessor)
		{ }

		/// <summary>
		/// Sealed so derived endpoints share this pipeline; Method is the only member here that
		/// they can still override.
		/// </summary>
		public sealed override Delegate Handler =>
			async Task<Results<Ok<WorkUnitIdentityDto>, BadRequest<Microsoft.AspNetCore.Mvc.ProblemDetails>>>
				(MediatR.ISender sender, CancellationToken cancellationToken, CancelWorkUnitCommandDto commandDto) =>
			{
				Result<WorkUnitIdentityDto>? response = await sender.Send(commandDto, cancellationToken);

				// Checked first because reading IsFailure on a null response would throw.
				if (response == null)
				{
					return await ReturnsEmptyResponse(Error.InvalidResponse());
				}
				if (response.IsFailure)
				{
					return await ReturnsFailure(response);
				}

				return await Task.FromResult(Ok(response.Value));
			};

		public sealed override string Name => "CancelWorkUnit";
		public sealed override string Description => "Cancelling a WorkUnit";
		public override ObvaTec.Enums.HttpMethodType Method => HttpMethodType.Post;
		public sealed override string GroupName => WorkUnitStatusResult.WORK_UNIT_ENDPOINTS_GROUP;
		public sealed override string OperationId => "Cancel";
		/// <summary>
		/// The group's base route with the cancel segment appended.
		/// </summary>
		public sealed override string Route => $"{WorkUnitStatusResult.WORK_UNIT_ENDPOINTS_ROUTE}/cancel";
	}
}
