/*
 * Serializable JSON envelope pairing a result object under result with a RequestInfo under
 * request_info.
 */
using System;
using Newtonsoft.Json;

namespace Jalvavel.Logic.Objects.Objects.LicensePlates
{
    [Serializable]
    public class AutomaticRecognizeRequestInfo
    {
        [JsonProperty("result")]
        public AutomaticRecognizeRequestInfoResult Result { get; set; }

        [JsonProperty("request_info")]
        public RequestInfo RequestInfo { get; set; }
    }
}
