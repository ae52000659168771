using System.Text.Json.Serialization;

namespace Jalvavel.DbUtils.Translations;

using System.Diagnostics;
using System.Text.Json;
using System.Xml.Serialization;
using Db.Enums;

/// <summary>
/// Maps each Key to its translation data; one entry per key.
/// </summary>
public class TranslationKeysFile : Dictionary<Key, TranslationKeyData>
{
    [DebuggerDisplay("FEKey = {FrontEndKey}, Mobile = {Mobile}")]
    private class KeyEntry
    {
        /// <summary>
        /// The JSON name "FEKey" is used instead of the property name when serialized.
        /// </summary>
        [JsonPropertyName("FEKey")]
        public string FrontEndKey { get; set; } = string.Empty;

        public bool Mobile { get; set; }
    }
}

/// <summary>
/// Maps each Key to its text in a single language.
/// </summary>
public class TranslationLanguageFile : Dictionary<Key, string> { }
