/*
 * Generic base for handlers of add commands whose command carries a TDataDto payload; it passes
 * logger, mapper and database service to the database base class and leaves ExecuteCommand to
 * concrete subclasses.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.Services.DataBase;

namespace NormeLin.Application;

public abstract class AddCommandHandler<TCommandDto, TResponseDto, TDbService, TDataDto> : BaseDbDomainCommandHandler<TCommandDto, TResponseDto, TDbService>
    where TCommandDto : BaseAddCommandDto<TResponseDto, TDataDto> 
    where TResponseDto : class 
    where TDbService : IDbDomainService
    where TDataDto : class, new()
{
    /// <summary>
    /// Passing this class's logger where the base expects its own logger type compiles because
    /// ILogger&lt;T&gt; is covariant.
    /// </summary>
    protected AddCommandHandler(ILogger<AddCommandHandler<TCommandDto, TResponseDto, TDbService, TDataDto>> logger, IMapper mapper, TDbService dbService) : base(logger, mapper, dbService, "AddSingle command handler")
    {
    }
}
