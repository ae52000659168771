/*
 * Generic base for handlers of update-by-id commands carrying a TDataDto payload; it only sets its
 * debug message and passes logger, mapper and database service up, leaving ExecuteCommand to
 * concrete subclasses.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using NormeLin.Services.DataBase;

namespace NormeLin.Application;

public abstract class IdUpdateCommandHandler<TCommandDto, TResponseDto, TDbService, TDataDto> : BaseDbDomainCommandHandler<TCommandDto, TResponseDto, TDbService>
    where TCommandDto : BaseIdUpdateCommandDto<TResponseDto, TDataDto> 
    where TResponseDto : class 
    where TDbService : IDbDomainService
    where TDataDto : class, new()
{
    protected IdUpdateCommandHandler(ILogger<IdUpdateCommandHandler<TCommandDto, TResponseDto, TDbService, TDataDto>> logger, IMapper mapper, TDbService dbService) : base(logger, mapper, dbService, "IdUpdate command handler")
    {
    }
}
