/*
 * Answers a single-item query. It looks up query.Id in the domain service, maps a found value to
 * the response DTO and forwards any failure's error unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using Jalvavel.Stock.Services.DataBase;

namespace Jalvavel.Stock.Application;

public abstract class GetItemByIdQueryHandler<TGetByIdQueryDto, TResponseDto, TDbService, TDomainLink>
    : BaseDbDomainQueryHandler<TGetByIdQueryDto, TResponseDto, TDbService>
    where TGetByIdQueryDto : BaseGetByIdQueryDto<TResponseDto>
    where TResponseDto : class
    where TDbService : IDbIdDomainService<TDomainLink>
    where TDomainLink : class, IDomainLink
{
    /// <summary>
    /// The constructor is public, but the class is abstract, so it can only be called through a
    /// subclass.
    /// </summary>
    public GetItemByIdQueryHandler(
        ILogger<GetItemByIdQueryHandler<TGetByIdQueryDto, TResponseDto, TDbService, TDomainLink>> logger,
        IMapper mapper,
        TDbService dbService)
        : base(logger, mapper, dbService)
    { }

    protected override async Task<Result<TResponseDto>> GetResult(
        TGetByIdQueryDto query,
        CancellationToken cancellationToken)
    {
        var result = await DbService.GetById(query.Id, cancellationToken);

        // Mapping happens only on success. On failure the error is rewrapped as a Result of the
        // response type without touching Value.
        return result.IsSuccess ? Result.Success(Mapper.Map<TResponseDto>(result.Value)) : Result.Failure<TResponseDto>(result.Error);
    }
}
