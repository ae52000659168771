/*
 * Base for every command handler. It holds the logger and mapper and logs a debug line on each
 * call. It refuses work whose token is already cancelled and passes everything else to the
 * subclass's ExecuteCommand. Subclasses reach the mapper only through the protected Mapper
 * property.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;

namespace Jalvavel.Stock.Application;

public abstract class BaseCommandHandler<TCommandDto, TResponseDto>
    : ICommandHandler<TCommandDto, TResponseDto>
    where TCommandDto : ICommand<TResponseDto>
    where TResponseDto : class
{
    private readonly ILogger<BaseCommandHandler<TCommandDto, TResponseDto>> logger;
    private readonly IMapper mapper;
    /// <summary>
    /// Never null or blank after construction, because the constructor substitutes "Command
    /// handler".
    /// </summary>
    private readonly string loggerDebugMessage;

    public BaseCommandHandler(ILogger<BaseCommandHandler<TCommandDto, TResponseDto>> logger, IMapper mapper, string loggerDebugMessage = null)
    {
        // Null checks run here, so a missing logger or mapper fails at construction rather than on
        // the first Handle call.
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        this.mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        this.loggerDebugMessage = string.IsNullOrWhiteSpace(loggerDebugMessage) ? "Command handler" : loggerDebugMessage;
    }

    protected IMapper Mapper => mapper;

    protected abstract Task<Result<TResponseDto>> ExecuteCommand(TCommandDto command, CancellationToken cancellationToken);

    public async Task<Result<TResponseDto>> Handle(TCommandDto command, CancellationToken cancellationToken = default)
    {
        logger.LogDebug(loggerDebugMessage);

        // Cancellation is checked only once, before execution. A token cancelled later is handled
        // only if ExecuteCommand observes it.
        if (cancellationToken.IsCancellationRequested)
        {
            logger.LogWarning("Command cannot be handled. The operation was cancelled before execution");

            // Awaiting a task created by FromCanceled throws TaskCanceledException to the caller,
            // so cancellation surfaces as an exception, not as a failure Result.
            return await Task.FromCanceled<Result<TResponseDto>>(cancellationToken);
        }

        return await ExecuteCommand(command, cancellationToken);
    }
}
