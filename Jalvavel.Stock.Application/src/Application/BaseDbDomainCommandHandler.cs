/*
 * Adds a database domain service to the command handler base and exposes it to subclasses through
 * DbService. If no debug message is given, it logs "BaseDb command handler".
 */
using System;
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using Jalvavel.Stock.Services.DataBase;

namespace Jalvavel.Stock.Application;

public abstract class BaseDbDomainCommandHandler<TCommandDto, TResponseDto, TDbService>
    : BaseCommandHandler<TCommandDto, TResponseDto>
    where TCommandDto : ICommand<TResponseDto>
    where TResponseDto : class
    where TDbService : IDbDomainService
{
    private readonly TDbService dbService;

    protected TDbService DbService => dbService;

    /// <summary>
    /// The base constructor runs first, so a null logger or mapper throws before the dbService
    /// check. A blank loggerDebugMessage passed here still becomes "Command handler" in the base.
    /// </summary>
    protected BaseDbDomainCommandHandler(ILogger<BaseDbDomainCommandHandler<TCommandDto, TResponseDto, TDbService>> logger,
        IMapper mapper,
        TDbService dbService,
        string loggerDebugMessage = "BaseDb command handler")
        : base(logger, mapper, loggerDebugMessage)
        => this.dbService = dbService ?? throw new ArgumentNullException(nameof(dbService));
}
