/*
 * Standalone JSON body, not derived from AutomaticRecognizeRequest, carrying an image URL,
 * converter rules, duplicated character rules and an optional sampling size.
 */
using Newtonsoft.Json;

namespace Jalvavel.Logic.Objects.Objects.LicensePlates
{
    public class AutomaticRecognizeCustomProposalRequest
    {

        [JsonProperty("image_url")]
        public string ImageUrl { get; set; }

        [JsonProperty("converter_rules")]
        public string ConverterRules { get; set; }

        /// <summary>
        /// The key is rules_for_duplicated_chars here but duplicated_chars_rules in
        /// AutomaticRecognizeRas.
        /// </summary>
        [JsonProperty("rules_for_duplicated_chars")]
        public string RulesForDuplicatedChars { get; set; }

        [JsonProperty("sampling_size")]
        public int? SamplingSize { get; set; }
    }
}
