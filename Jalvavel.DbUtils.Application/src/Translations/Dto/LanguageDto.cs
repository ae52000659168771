namespace Jalvavel.DbUtils.Application.Translations.Dto;

// Written for the build: no part held this transfer type; it names the languages of the model's Language, which
// LanguageDtoMapper converts it to and from.
/// <summary>
/// The language asked for, by name (as in "French" or "English") or by number.
/// </summary>
public enum LanguageDto
{
    French,
    English,
    Italian,
    German,
    Spanish,
    Dutch,
    Portuguese,
    Russian,
    EnglishUS,
    Chinese,
    Polish,
    Korean,
    Turkish,
    Japanese,
    ChineseTraditional,
    Slovak,
}
