using MediatR;

namespace GarteVia.Core.Messaging;

/// <summary>
/// Handles a query and answers with a Result of the response type.
/// </summary>
public interface IQueryHandler<TQuery, TResponse> : IRequestHandler<TQuery, Result<TResponse>>
    where TQuery : IQuery<TResponse>
{
}
