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

        // Written for the build: the form its callers use, which no part held.
        /// <summary>
        /// Puts the message under the composed key's path, making the nested levels as needed: "A.B" gives
        /// { A: { B: message } }. A path that runs through an existing message, or a key already set, throws.
        /// </summary>
        public void Add(ComposedFEKey key, string message)
        {
            if (key is null || key.Count == 0)
                throw new ArgumentException("Een lege translation key kan niet toegevoegd worden.", nameof(key));

            var level = this;
            for (var i = 0; i < key.Count - 1; i++)
            {
                if (!level.TryGetValue(key[i], out var item))
                {
                    item = new TranslationKeyValue();
                    level.Add(key[i], item);
                }
                level = item as TranslationKeyValue
                        ?? throw new ArgumentException($"De translation key {key} loopt door een bestaande tekst.", nameof(key));
            }
            level.Add(key[key.Count - 1], new TranslationValue { Message = message });
        }
    }
}
