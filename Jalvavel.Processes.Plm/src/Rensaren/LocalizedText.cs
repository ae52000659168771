/*
 * Holds a localization key with named string arguments, serialized by Json.NET under fixed names.
 * Every constructor leaves Arguments non-null, and the one taking a dictionary throws
 * ArgumentNullException when given null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Jalvavel.Processes.Plm.Rensaren
{
    public class LocalizedText
    {
        public LocalizedText()
        {
            Arguments = new Dictionary<string, string>();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so Arguments starts as an empty dictionary.
        /// </summary>
        public LocalizedText(string localizationKey) : this()
        {
            LocalizationKey = localizationKey;
        }

        public LocalizedText(string localizationKey, Dictionary<string, string> arguments)
        {
            LocalizationKey = localizationKey;
            Arguments = arguments ?? throw new ArgumentNullException(nameof(arguments));
        }

        [JsonProperty("LocalizationKey")]
        public string LocalizationKey { get; set; }

        [JsonProperty("Arguments")]
        public Dictionary<string, string> Arguments { get; set; }
    }
}
