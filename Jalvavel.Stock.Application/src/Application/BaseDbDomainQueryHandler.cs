/*
 * Query-side counterpart of the database command base. It stores a required domain service for
 * subclasses and leaves logging and mapping to BaseQueryHandler.
 */
using System;
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using Jalvavel.Stock.Services.DataBase;

namespace Jalvavel.Stock.Application;

public abstract class BaseDbDomainQueryHandler<TQueryDto, TResponseDto, TDbService>
    : BaseQueryHandler<TQueryDto, TResponseDto>
    where TQueryDto : IQuery<TResponseDto>
    where TResponseDto : class
    where TDbService : IDbDomainService
{
    private readonly TDbService dbService;

    protected TDbService DbService => dbService;

    /// <summary>
    /// The base constructor runs before the dbService null check, so its own argument checks fail
    /// first.
    /// </summary>
    protected BaseDbDomainQueryHandler(
        ILogger<BaseDbDomainQueryHandler<TQueryDto, TResponseDto, TDbService>> logger,
        IMapper mapper,
        TDbService dbService)
        : base(logger, mapper)
        => this.dbService = dbService ?? throw new ArgumentNullException(nameof(dbService));
}
