/*
 * Serializable multi-candidate recognition result: a list of scored candidates, plus one
 * LicenseResponse and the RequestInfo under keys named after their types.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Jalvavel.Logic.Objects.Objects.LicensePlates
{
    [Serializable]
    public class AutomaticRecognizeMoreCoincidenceResult
    {
        [JsonProperty("candidates")]
        public List<AutomaticRecognizeCandidate> Candidates { get; set; }

        [JsonProperty("LicenseResponse")]
        public LicenseResponse LicenseResponse { get; set; }
        
        [JsonProperty("RequestInfo")]
        public RequestInfo RequestInfo { get; set; }
    }
}
