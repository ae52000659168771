/*
 * Base for query handlers that fetch a list of entities and answer with them mapped to response
 * DTOs. A subclass supplies the fetch through GetEntityItems. Handle logs entry and stops early if
 * cancellation was already requested. Otherwise it hands the fetched Result to ToResult together
 * with a function that maps the entity list through AutoMapper and wraps it in an
 * ItemsResponseDto.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using GarteVia.Core.SqlData.Services.Database;
using System.Collections.Generic;
using AutoMapper;
using GarteVia.Core.Extensions.Data;
using ZalneBex.Core;

namespace GarteVia.Core.SqlData.Messaging
{
    public abstract class GetItemsQueryHandler<TGetItemsQueryDto, ResponseDto, TDbService>
        : IQueryHandler<TGetItemsQueryDto, ItemsResponseDto<ResponseDto>>
        where TGetItemsQueryDto : IGetItemsQuery<ResponseDto>
        where ResponseDto : class
        where TDbService : IDbService
    {
        private readonly ILogger<GetItemsQueryHandler<TGetItemsQueryDto, ResponseDto, TDbService>> _logger;
        private readonly TDbService _dbService;
        private readonly IMapper _mapper;
        protected TDbService DbService => _dbService;       
        protected IMapper Mapper => _mapper;
        /// <summary>
        /// Entities come back as IEntity, so the injected mapper must hold a mapping from these
        /// entities to ResponseDto for the call in Handle to work.
        /// </summary>
        protected abstract Task<Result<IReadOnlyList<IEntity>>> GetEntityItems(TGetItemsQueryDto query, CancellationToken cancellationToken);

        /// <summary>
        /// Each dependency is required; passing null throws ArgumentNullException before any query
        /// can run.
        /// </summary>
        public GetItemsQueryHandler(ILogger<GetItemsQueryHandler<TGetItemsQueryDto, ResponseDto, TDbService>> logger, IMapper mapper, TDbService dbService)
        {
            _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _dbService = dbService ?? throw new ArgumentNullException(nameof(dbService));
        }

        public async Task<Result<ItemsResponseDto<ResponseDto>>> Handle(TGetItemsQueryDto query, CancellationToken cancellationToken)
        {
            _logger.LogDebug($"Entered  GetItemsQueryHandler<{nameof(ResponseDto)}>.");
            if (cancellationToken.IsCancellationRequested)
            {
                _logger.LogWarning("Operation cancelled.");
                // Awaiting a task created by Task.FromCanceled throws an
                // OperationCanceledException, so the caller sees an exception here rather than a
                // failed Result.
                return await Task.FromCanceled<ItemsResponseDto<ResponseDto>>(cancellationToken);
            }
            // The token is passed on so the subclass's fetch can observe cancellation that happens
            // after this check.
            return (await GetEntityItems(query, cancellationToken)).ToResult(entities => new ItemsResponseDto<ResponseDto>(_mapper.Map<IReadOnlyList<ResponseDto>>(entities)));
        }
    }
}
