/*
 * Request shape for fetching one language's translations: the language comes from the route
 * segment and the optional user flag from the query string. The handler treats a null flag as
 * true.
 */
using System.ComponentModel;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Messaging;
using Jalvavel.DbUtils.Application.Translations.Dto;
using Jalvavel.DbUtils.Translations;
using System.ComponentModel.DataAnnotations;


namespace Jalvavel.DbUtils.Application.Translations.Endpoints.GetAllByLanguage
{
    public sealed record GetAllTranslationsByLanguageQueryDto(
        [FromRoute(Name = "language")]
        [Description("Language asked")]
        [Required] LanguageDto? Language,

        [FromQuery(Name = "user")]
        [Description("If true, merged with user translations, if false only standard translations. (True by default).")]
        bool? UserTranslation
    ) : IQuery<TranslationsDto>;
}
