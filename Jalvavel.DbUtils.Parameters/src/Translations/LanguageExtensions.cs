/*
 * Lets a Language value be turned into its LanguageCode through TranslationHelper's shared
 * mapping.
 */
using Jalvavel.DbUtils.Lib.Enums;

namespace Jalvavel.DbUtils.Translations
{
    public static class LanguageExtensions
    {
        public static LanguageCode GetCode(this Language language)
        {
            return TranslationHelper.GetCodeForLanguage(language);
        }
    }
}
