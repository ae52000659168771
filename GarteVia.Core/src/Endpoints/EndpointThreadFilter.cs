/*
 * Runs the partial method InspectContext on each endpoint invocation context, then passes control
 * to the next filter or handler and returns its result unchanged.
 */
namespace GarteVia.Core.Endpoints;

public partial class EndpointThreadFilter
	(
		ILogger<EndpointThreadFilter> logger,
		IBackend backend
	)
	: IEndpointFilter
{
	/// <summary>
	/// Both dependencies are null-checked here, so construction fails at once rather than at the
	/// first request.
	/// </summary>
	private readonly ILogger<EndpointThreadFilter> logger = logger ??
	                                                        throw new ArgumentNullException(nameof(logger));

	private readonly IBackend backend = backend ??
	                                    throw new ArgumentNullException(nameof(backend));

	/// <inheritdoc />
	public async ValueTask<object> InvokeAsync(
		EndpointFilterInvocationContext context,
		EndpointFilterDelegate next)
	{
		InspectContext(context);
		return await next(context);
	}
}
