using Jalvavel.DbUtils.Lib.Enums;
using System;

namespace Jalvavel.DbUtils.Translations
{
    public static class TranslationHelper
    {
        /// <summary>
        /// Maps each Language to its code. A value not listed here throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static LanguageCode GetCodeForLanguage(Language language)
        {
            switch (language)
            {
                case Language.Dutch: return new LanguageCode("nl");
                case Language.English: return new LanguageCode("en");
                case Language.French: return new LanguageCode("fr");
                case Language.German: return new LanguageCode("de");

                // Umbraco codes
                case Language.Croatian: return new LanguageCode("hr");
                case Language.Danish: return new LanguageCode("da");
                case Language.Finnish: return new LanguageCode("fi");
                case Language.Greek: return new LanguageCode("el");

                // Zelfde code, met de bijkomende subcode '-EU'
                case Language.EnglishEU: return new LanguageCode("en", "eu");

                // Umbraco codes
                case Language.Italian: return new LanguageCode("it");
                case Language.Norwegian: return new LanguageCode("no");
                case Language.Portuguese: return new LanguageCode("pt");
                case Language.Spanish: return new LanguageCode("es");
                case Language.Swedish: return new LanguageCode("sv");

                // Omwille van niet geclariceerde standaard en gebruikers in andere talen zal ik hier een subcode
                // mee meegeven zoals voor de EU codes hierboven.
                case Language.MexicoEU: return new LanguageCode("es", "mx");

                // Undefined still yields an object whose code is "n/a".
                case Language.Undefined: return new LanguageCode("n/a");

                // Any Language value added to the enum needs a case here, or this line throws for
                // it.
                default: throw new ArgumentOutOfRangeException("language");
            }
        }
    }
}
