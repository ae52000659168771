/*
 * Serves the query for all translations of one language. The query's language DTO is mapped to the
 * service's Language type, the database translation service fetches the set, and its value is
 * mapped into a TranslationsDto. The logger, mapper and service are injected once and must be
 * non-null. A service failure passes through with its original error.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using Jalvavel.DbUtils.Application.Translations.Dto;
using Jalvavel.DbUtils.Services.DataBase.Tanslations;
using ZalneBex.Default.Enums;

namespace Jalvavel.DbUtils.Application.Translations.Endpoints.GetAllByLanguage
{
    public class GetAllTranslationsByLanguageHandler : IQueryHandler<GetAllTranslationsByLanguageQueryDto, TranslationsDto>
    {
        private readonly ILogger<GetAllTranslationsByLanguageHandler> _logger;
        private readonly IDbTranslationService _dbService;
        private readonly IMapper _mapper;

        public GetAllTranslationsByLanguageHandler(ILogger<GetAllTranslationsByLanguageHandler> logger, IMapper mapper, IDbTranslationService dbService)
        {
            _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _dbService = dbService ?? throw new ArgumentNullException(nameof(dbService));
        }

        public async Task<Result<TranslationsDto>> Handle(GetAllTranslationsByLanguageQueryDto query, CancellationToken cancellationToken)
        {
            _logger.LogDebug("ExecuteRequest");
            // Stops before any database call if cancellation was already requested; awaiting the
            // canceled task throws an OperationCanceledException instead of returning a Result.
            if (cancellationToken.IsCancellationRequested)
            {
                _logger.LogWarning("Request cancelled");
                return await Task.FromCanceled<TranslationsDto>(cancellationToken);
            }
            // A missing user flag counts as true, so merged user translations are the default.
            var allTranslations = await _dbService.GetAllByLanguage(_mapper.Map<Language>(query.Language), query.UserTranslation ?? true, cancellationToken);

            if (allTranslations.IsFailure)
            {
                _logger.LogError("Failed to fetch translation, error:" + allTranslations.Error.Message);
                return await Task.FromResult(Result.Failure<TranslationsDto>(allTranslations.Error));
            }

            return await Task.FromResult(Result.Success<TranslationsDto>(_mapper.Map<TranslationsDto>(allTranslations.Value)));
        }
    }

}
