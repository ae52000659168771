/*
 * Serializable wrapper for a single string read from the JSON key result.
 */
using System;
using Newtonsoft.Json;

namespace Jalvavel.Logic.Objects.Objects.LicensePlates
{
    [Serializable]
    public class AutomaticRecognizeResponse
    {
        [JsonProperty("result")]
        public string Result { get; set; }
    }
}
