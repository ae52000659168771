/*
 * Defines two-way AutoMapper conversions between Language and LanguageDto, each handled entirely
 * by a custom conversion method instead of member-by-member mapping.
 */
using AutoMapper;
using Jalvavel.DbUtils.Application.Translations.Dto;
using ZalneBex.Default.Enums;


namespace Jalvavel.DbUtils.Application.Translations.Mappers;

public partial class LanguageDtoMapper : Profile
{
    public LanguageDtoMapper()
    {
        CreateMap<Language, LanguageDto>()
            .ConvertUsing((source, _) => MapLanguage(source));

        CreateMap<LanguageDto, Language>()
            .ConvertUsing((source, _) => MapTargetLanguage(source));
    }
}
