namespace Jalvavel.DbUtils.Lib.Enums;

// Written for the build: no part held this enum; its members are the languages TranslationHelper maps to a code.
/// <summary>
/// The languages the translation files come in; TranslationHelper gives each its language code.
/// </summary>
public enum Language
{
    Undefined,
    Dutch,
    English,
    French,
    German,
    Croatian,
    Danish,
    Finnish,
    Greek,
    EnglishEU,
    Italian,
    Norwegian,
    Portuguese,
    Spanish,
    Swedish,
    MexicoEU
}
