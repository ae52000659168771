/*
 * Holds a language code with an optional subcode, both required to be given already lowercase and
 * without surrounding whitespace. Neither value is altered; anything that would change under
 * trimming or lowercasing is rejected. ToString joins them with '-'.
 */
using System;

namespace Jalvavel.DbUtils.Translations
{
    public class LanguageCode
    {
        private string Code_;
        private string SubCode_;

        public string Code => Code_;

        public string SubCode => SubCode_;


        public LanguageCode(string code, string? subCode = null)
        {
            if (string.IsNullOrWhiteSpace(code))
                throw new ArgumentNullException(nameof(code), "De landcode is verplicht.");

            var orig = code;
            var trimmed = code.Trim().ToLower();

            // Comparing against the trimmed, lowercased copy rejects "NL" and " nl" alike, while
            // "nl" passes unchanged.
            if (trimmed != orig)
                throw new ArgumentException("De landcode mag geen hoofdletters bevatten en mag geen witruimte aan het begin of einde hebben.", nameof(code));


            // A null subcode means none; an empty or whitespace subcode throws instead.
            if (subCode is not null)
            {
                if (string.IsNullOrWhiteSpace(subCode))
                    throw new ArgumentNullException(nameof(subCode), "De subcode mag niet leeg zijn.");

                orig = subCode;
                trimmed = subCode.Trim().ToLower();

                if (trimmed != orig)
                    throw new ArgumentException("De subcode mag geen hoofdletters bevatten en mag geen witruimte aan het begin of einde hebben.", nameof(subCode));
            }


            Code_ = code;
            SubCode_ = subCode;
        }


        public override string ToString()
        {
            if (string.IsNullOrEmpty(SubCode))
                return Code;

            // For example, code "en" with subcode "eu" gives "en-eu".
            return Code + '-' + SubCode;
        }
    }
}
