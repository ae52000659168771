/*
 * Implements the command-handler contract as a template method: Handle logs a debug message, stops
 * early when cancellation is already requested, and otherwise delegates to the abstract
 * ExecuteCommand that each subclass supplies. The constructor rejects a null logger or mapper and
 * exposes the mapper to subclasses through the Mapper property.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;

namespace NormeLin.Application;

public abstract class BaseCommandHandler<TCommandDto, TResponseDto> : ICommandHandler<TCommandDto, TResponseDto>
    where TCommandDto : ICommand<TResponseDto>
    where TResponseDto : class
{
	private readonly ILogger<BaseCommandHandler<TCommandDto, TResponseDto>> _logger;
	
	private readonly IMapper _mapper;
	
	protected IMapper Mapper => _mapper;

	private readonly string _loggerDebugMessage;


	public BaseCommandHandler(ILogger<BaseCommandHandler<TCommandDto, TResponseDto>> logger, IMapper mapper, string? loggerDebugMessage = null)
	{
		if (logger == null)
		{
			throw new ArgumentNullException(nameof(logger));
		}

		_logger = logger;

		if (mapper == null)
		{
			throw new ArgumentNullException(nameof(mapper));
		}
		_mapper = mapper;

        // A null, empty or whitespace-only message falls back to the default text, so the debug
        // log line is never blank.
        _loggerDebugMessage = string.IsNullOrWhiteSpace(loggerDebugMessage) ? "BaseCommandHandler" : loggerDebugMessage;		
	}

	public virtual async Task<Result<TResponseDto>> Handle(TCommandDto command, CancellationToken cancellationToken)
    {
        _logger.LogDebug(_loggerDebugMessage);

        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning($"Operation request is cancelled.");
            // The token is already cancelled here, so FromCanceled yields a cancelled task and
            // awaiting it throws OperationCanceledException rather than returning a Result.
            return await Task.FromCanceled<TResponseDto>(cancellationToken);
        }

        return await ExecuteCommand(command, cancellationToken);
    }

    protected abstract Task<Result<TResponseDto>> ExecuteCommand(TCommandDto command, CancellationToken cancellationToken);

}
