using Jalvavel.DbUtils.Application.Translations.Dto;
using ZalneBex.Default.Enums;

namespace Jalvavel.DbUtils.Application.Translations.Mappers;

// Written for the build: the two converters the mapper names, which no part held.
public partial class LanguageDtoMapper
{
    /// <summary>
    /// Converts by member name; a language without a transfer value throws.
    /// </summary>
    private static LanguageDto MapLanguage(Language source) => source.AsEnum<LanguageDto>();

    /// <summary>
    /// Converts by member name; a transfer value without a model language throws.
    /// </summary>
    private static Language MapTargetLanguage(LanguageDto source) => source.AsEnum<Language>();
}
