/*
 * Serializable pair of strings, a Paam type and file, read and written as paam_type and paam_file.
 */
using System;
using Newtonsoft.Json;

namespace Jalvavel.Logic.Objects.Objects.LicensePlates
{
    [Serializable]
    public class AutomaticRecognizePaam
    {
        [JsonProperty("paam_type")]
        public string PaamType { get; set; }

        [JsonProperty("paam_file")]
        public string PaamFile { get; set; }
    }
}
