/*
 * Optional rule settings nested under ras in AutomaticRecognizeRequest, with each field marked
 * NullValueHandling.Ignore so a null field is dropped from the JSON instead of being sent as null.
 */
using Newtonsoft.Json;

namespace Jalvavel.Logic.Objects.Objects.LicensePlates
{
    public class AutomaticRecognizeRas
    {
        [JsonProperty("converter_rules", NullValueHandling = NullValueHandling.Ignore)]
        public string ConverterRules { get; set; }

        [JsonProperty("duplicated_chars_rules", NullValueHandling = NullValueHandling.Ignore)]
        public string DuplicatedRules { get; set; }

        [JsonProperty("sampling_size", NullValueHandling = NullValueHandling.Ignore)]
        public int? SamplingSize { get; set; }
    }
}
