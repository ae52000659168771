using System.Collections.Generic;

namespace Jalvavel.DbUtils.Translations
{
    /// <summary>
    /// Leaf item holding one text value.
    /// </summary>
    public class TranslationValue : ITranslationItem
    {
        public TranslationItemType Type => TranslationItemType.Value;


        public string Message
        {
            get => Message_;
            set => Message_ = value;
        }
        /// <summary>
        /// Starts empty so Message is not null unless null is assigned.
        /// </summary>
        private string Message_ = string.Empty;
    }

    /// <summary>
    /// Nested item: each FEKey maps to a value or another keyed set, so a ComposedFEKey path can
    /// walk down through the levels.
    /// </summary>
    public class TranslationKeyValue : Dictionary<FEKey, ITranslationItem>, ITranslationItem

    {
        public TranslationItemType Type => TranslationItemType.KeyValue;
    }
}
