using MediatR;

namespace GarteVia.Core.Messaging;

/// <summary>
/// A MediatR request whose answer is a Result of the response type.
/// </summary>
public interface ICommand<TResponse> : IRequest<Result<TResponse>>
{
}
