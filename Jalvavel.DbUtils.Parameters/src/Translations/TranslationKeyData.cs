/*
 * Pairs a composed front-end key with a mobile flag. Both are set once in the constructor, and the
 * frontEndKey argument is stored without validation.
 */
namespace Jalvavel.DbUtils.Translations
{
    public class TranslationKeyData
    {
        public ComposedFEKey FrontEndKey { get; private set; }

        public bool Mobile { get; private set; }

        public TranslationKeyData(ComposedFEKey frontEndKey, bool mobile)
        {
            FrontEndKey = frontEndKey;
            Mobile = mobile;
        }
    }
}
