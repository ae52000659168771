/*
 * Base for handlers that add an entity from a command carrying a data DTO. It only fixes the debug
 * log text and the generic constraints. Each concrete subclass still has to implement
 * ExecuteCommand.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.Add;
using Jalvavel.Stock.Services.DataBase;

namespace Jalvavel.Stock.Application;

public abstract class AddCommandHandler<TCommandDto, TResponseDto, TDbService, TDataDto>
    : BaseDbDomainCommandHandler<TCommandDto, TResponseDto, TDbService>
    where TCommandDto : BaseAddCommandDto<TResponseDto, TDataDto>
    where TResponseDto : class
    where TDbService : IDbDomainService
    where TDataDto : class, new()
{
    /// <summary>
    /// The logger is typed to this concrete generic class and still fits the base parameters
    /// because ILogger&lt;T&gt; is covariant, so log entries carry this class's category.
    /// </summary>
    protected AddCommandHandler(ILogger<AddCommandHandler<TCommandDto, TResponseDto, TDbService, TDataDto>> logger, IMapper mapper, TDbService dbService)
        : base(logger, mapper, dbService, "Add command dto")
    { }
}
