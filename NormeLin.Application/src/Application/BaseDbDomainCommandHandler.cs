/*
 * Extends the command-handler base with a database domain service that subclasses reach through
 * DbService. The constructor forwards logger, mapper and debug message to the base and throws if
 * the service is null.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using NormeLin.Services.DataBase;

namespace NormeLin.Application;

public abstract class BaseDbDomainCommandHandler<TCommandDto, TResponseDto, TDbService> : BaseCommandHandler<TCommandDto, TResponseDto>
    where TCommandDto : ICommand<TResponseDto>
    where TResponseDto : class
    where TDbService : IDbDomainService
{
    private readonly TDbService _dbService;
    protected TDbService DbService => _dbService;

    /// <summary>
    /// When no message is passed, this class's default is used, so the base's own fallback applies
    /// only to blank strings.
    /// </summary>
    protected BaseDbDomainCommandHandler(ILogger<BaseDbDomainCommandHandler<TCommandDto, TResponseDto, TDbService>> logger, IMapper mapper, TDbService dbService, string loggerDebugMessage = "BaseDb command handler") : base(logger, mapper, loggerDebugMessage)
    {
        if (dbService == null)
        {
            throw new ArgumentNullException(nameof(dbService));
        }
        _dbService = dbService;
    }
}
