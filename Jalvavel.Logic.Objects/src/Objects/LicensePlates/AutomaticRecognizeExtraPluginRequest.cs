/*
 * Names an extra plugin and sends its string parameters as a JSON object under params.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Jalvavel.Logic.Objects.Objects.LicensePlates
{
    public class AutomaticRecognizeExtraPluginRequest
    {
        [JsonProperty("extra_plugin")]
        public string ExtraPlugin { get; set; }

        /// <summary>
        /// A null dictionary is written as JSON null, while an empty one is written as {}.
        /// </summary>
        [JsonProperty("params")]
        public Dictionary<string, string> Params { get; set; }
    }
}
