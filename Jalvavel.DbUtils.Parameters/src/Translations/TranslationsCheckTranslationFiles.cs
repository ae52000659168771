using System.Text.Json.Serialization;

namespace Jalvavel.DbUtils.Translations;

using System.Diagnostics;
using System.Text.Json;
using System.Xml.Serialization;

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

    // Written for the build: the reader its callers use, which no part held.
    /// <summary>
    /// Reads a keys file: a JSON object of translation keys, each with its front-end key ("FEKey") and its Mobile
    /// flag, as in { "SAVE": { "FEKey": "BUTTONS.SAVE", "Mobile": true } }. An invalid key or front-end key throws.
    /// </summary>
    public static TranslationKeysFile Read(string json)
    {
        var entries = JsonSerializer.Deserialize<Dictionary<string, KeyEntry>>(json)
                      ?? throw new FormatException("The translation keys file is empty.");
        var file = new TranslationKeysFile();
        foreach (var entry in entries)
            file.Add(Key.Parse(entry.Key), new TranslationKeyData(ComposedFEKey.Parse(entry.Value.FrontEndKey), entry.Value.Mobile));
        return file;
    }
}

/// <summary>
/// Maps each Key to its text in a single language.
/// </summary>
public class TranslationLanguageFile : Dictionary<Key, string>
{
    // Written for the build: the reader its callers use, which no part held.
    /// <summary>
    /// Reads a language file: a JSON object of translation keys and their texts, as in { "SAVE": "Opslaan" }.
    /// An invalid key throws.
    /// </summary>
    public static TranslationLanguageFile Parse(string json)
    {
        var entries = JsonSerializer.Deserialize<Dictionary<string, string>>(json)
                      ?? throw new FormatException("The translation language file is empty.");
        var file = new TranslationLanguageFile();
        foreach (var entry in entries)
            file.Add(Key.Parse(entry.Key), entry.Value);
        return file;
    }
}
