/*
 * Handle logs the concrete handler's type name at Debug, checks the token once, then delegates to
 * the subclass's GetResult. Logger and mapper are null-checked when the handler is constructed.
 * Subclasses reach the mapper through Mapper. Any cancellation after that single check is left to
 * GetResult.
 */
using AutoMapper;
using MediatR;
using Microsoft.Extensions.Logging;
using ObvaTec.Errors;

namespace GarteVia.Core.Messaging;

/// <summary>
/// Pure-logic base query handler that eliminates repeated logging + null-check boilerplate.
/// No framework/HTTP types — injectable, easily testable.
/// Subclasses implement <see cref="GetResult"/>, returning a <see cref="Result{TValue}"/>.
/// </summary>
public abstract class BaseQueryHandler<TQuery, TResponse>(
    ILogger<BaseQueryHandler<TQuery, TResponse>> logger,
    IMapper mapper
) : IQueryHandler<TQuery, TResponse>
    where TQuery : IQuery<TResponse>
{
    private readonly ILogger<BaseQueryHandler<TQuery, TResponse>> _logger =
        logger ?? throw new ArgumentNullException(nameof(logger));

    private readonly IMapper _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));

    protected IMapper Mapper => _mapper;

    public async Task<Result<TResponse>> Handle(TQuery query, CancellationToken cancellationToken)
    {
        _logger.LogDebug(GetType().Name + " is incoming");

        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Cancellation requested for {HandlerType}", GetType().Name);
            // Awaiting a cancelled task throws an OperationCanceledException to the caller instead
            // of returning a failure Result.
            return await Task.FromCanceled<TResponse>(cancellationToken);
        }

        return await GetResult(query, cancellationToken);
    }

    protected abstract Task<Result<TResponse>> GetResult(
        TQuery query,
        CancellationToken cancellationToken
    );
}
