using MediatR;

namespace GarteVia.Core.Messaging;

/// <summary>
/// Handles a command and answers with a Result of the response type.
/// </summary>
public interface ICommandHandler<TCommand, TResponse> : IRequestHandler<TCommand, Result<TResponse>>
    where TCommand : ICommand<TResponse>
{
}
