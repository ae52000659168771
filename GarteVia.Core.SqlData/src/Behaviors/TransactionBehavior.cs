/*
 * Wraps each MediatR request that is not an IQueryRequest in a unit-of-work transaction: it begins
 * the transaction, runs the rest of the pipeline, then commits on success or logs, rolls back and
 * rethrows on any exception. Query requests go straight to the next step with no transaction.
 */
using MediatR;
using NLog;
using GarteVia.Core.Messaging;
using ZalneBex.Core;

namespace GarteVia.Core.SqlData.Behaviors;

public sealed class TransactionBehavior<TRequest, TResponse>(IUnitOfWork unitOfWork)
  : IPipelineBehavior<TRequest, TResponse>
  where TRequest : class, IRequest<TResponse> where TResponse : class
{
  public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next,
    CancellationToken cancellationToken)
  {
    if (request is not IQueryRequest)
    {
      var logger = LogManager.GetCurrentClassLogger();

      logger.Trace("Transaction begin");

      // Disposal at the end of the block runs after either commit or rollback.
      await using var transaction = await unitOfWork.BeginTransactionAsync(cancellationToken);

      try
      {
        var result = await next();

        logger.Trace("Transaction milestone");

        await transaction.CommitAsync(cancellationToken);

        return result;
      }
      catch (Exception exc)
      {
        logger.Error(exc, "Transaction rollback");
        await transaction.RollbackAsync(cancellationToken);

        // Rethrowing keeps the original stack trace for callers.
        throw;
      }
    }

    return await next();
  }
}
