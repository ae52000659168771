/*
 * Serializable pairing of one LicenseResponse and its RequestInfo, shaped like
 * AutomaticRecognizeMoreCoincidenceResult without the candidates list.
 */
using System;
using Newtonsoft.Json;

namespace Jalvavel.Logic.Objects.Objects.LicensePlates
{
    [Serializable]
    public class AutomaticRecognizeResult
    {
        [JsonProperty("LicenseResponse")]
        public LicenseResponse LicenseResponse { get; set; }

        [JsonProperty("RequestInfo")]
        public RequestInfo RequestInfo { get; set; }
    }
}
