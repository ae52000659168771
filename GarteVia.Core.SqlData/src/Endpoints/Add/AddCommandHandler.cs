using AutoMapper;
using Microsoft.Extensions.Logging;
using FluentValidation.Results;
using MediatR;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using ZalneBex.Core;

namespace GarteVia.Core.SqlData.Endpoints.Add;

/// <summary>
/// An abstract command handler for add commands.
/// </summary>
/// <typeparam name="TAddCommandDto">The type of the add command DTO.</typeparam>
/// <typeparam name="TResponseDto">The type of the response DTO.</typeparam>
/// <typeparam name="TDataDto">The type of the data DTO.</typeparam>
public abstract class AddCommandHandler<TAddCommandDto, TResponseDto, TDataDto>
    : AddCommandHandler<TAddCommandDto, TResponseDto, TDataDto, IDbService>
    where TAddCommandDto : BaseAddCommandDto<TResponseDto, TDataDto>, IAddCommand<TResponseDto, TDataDto>
    where TResponseDto : class
    where TDataDto : class, new()
{
    /// <summary>
    /// Initializes a new instance of the <see cref="AddCommandHandler{TAddCommandDto, TResponseDto, TDataDto}"/> class.
    /// </summary>
    /// <param name="logger">The logger.</param>
    /// <param name="mapper">The mapper.</param>
    /// <param name="unitOfWork">The unit of work.</param>
    /// <param name="dbService">The database service (optional, do not pass in).</param>
    protected AddCommandHandler(
        ILogger<AddCommandHandler<TAddCommandDto, TResponseDto, TDataDto, IDbService>> logger,
        IMapper mapper,
        IUnitOfWork unitOfWork,
        IDbService? dbService = null) : base(logger, mapper, unitOfWork, dbService)
    {
    }
}
