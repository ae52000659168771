/*
 * Extends the base recognition request with region and plate_check strings, sent together with the
 * inherited fields.
 */
using System;
using Newtonsoft.Json;

namespace Jalvavel.Logic.Objects.Objects.LicensePlates
{
    [Serializable]
    public class AutomaticRecognizeCheckExceptionRequest : AutomaticRecognizeRequest
    {
        [JsonProperty("region")]
        public string Region { get; set; }

        [JsonProperty("plate_check")]
        public string PlateCheck { get; set; }
    }
}
