/*
 * Base for handlers that update an entity by id from a command with a data DTO. It only sets the
 * debug log text to "Update command dto", and subclasses must implement ExecuteCommand.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using Jalvavel.Stock.Services.DataBase;

namespace Jalvavel.Stock.Application;

public abstract class IdUpdateCommandHandler<TCommandDto, TResponseDto, TDbService, TDataDto>
    : BaseDbDomainCommandHandler<TCommandDto, TResponseDto, TDbService>
    where TCommandDto : BaseIdUpdateCommandDto<TResponseDto, TDataDto>
    where TResponseDto : class
    where TDbService : IDbDomainService
    where TDataDto : class, new()
{
    protected IdUpdateCommandHandler(ILogger<IdUpdateCommandHandler<TCommandDto, TResponseDto, TDbService, TDataDto>> logger, IMapper mapper, TDbService dbService)
        : base(logger, mapper, dbService, "Update command dto")
    { }
}
