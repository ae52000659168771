/*
 * Checks only Language, applying the shared SetNotEmptyRule to it; UserTranslation needs no rule
 * because a null value has a default.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace Jalvavel.DbUtils.Application.Translations.Endpoints.GetAllByLanguage
{
    public class GetAllTranslationsByLanguageQueryDtoValidator: AbstractValidator<GetAllTranslationsByLanguageQueryDto>
    {
        public GetAllTranslationsByLanguageQueryDtoValidator()
        {
            RuleFor(e => e.Language).SetNotEmptyRule();
        }
    }
}
