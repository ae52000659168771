/*
 * Serializable recognition candidate read from JSON: a proposal id bound to proposalId, its
 * accuracy and the LicenseResponse found under plate.
 */
using System;
using Newtonsoft.Json;

namespace Jalvavel.Logic.Objects.Objects.LicensePlates
{
    [Serializable]
    public class AutomaticRecognizeCandidate
    {
        [JsonProperty("proposalId")]
        public string Id { get; set; }

        [JsonProperty("accuracy")]
        public double Accuracy { get; set; }

        [JsonProperty("plate")]
        public LicenseResponse Plate { get; set; }
    }
}
