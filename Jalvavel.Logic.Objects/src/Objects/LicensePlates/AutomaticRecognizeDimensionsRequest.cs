/*
 * JSON block of low and high plate width and height bounds, nested under dimensions in
 * AutomaticRecognizeRequest.
 */
using Newtonsoft.Json;

namespace Jalvavel.Logic.Objects.Objects.LicensePlates
{
    public class AutomaticRecognizeDimensionsRequest
    {
        /// <summary>
        /// All four bounds are non-nullable ints, so an unset bound is sent as 0 instead of being
        /// left out.
        /// </summary>
        [JsonProperty("plate_dimWidthLow")]
        public int PlateDimWidthLow { get; set; }

        [JsonProperty("plate_dimHeightLow")]
        public int PlateDimHeightLow { get; set; }

        [JsonProperty("plate_dimWidthHigh")]
        public int PlateDimWidthHigh { get; set; }

        [JsonProperty("plate_dimHeightHigh")]
        public int PlateDimHeightHigh { get; set; }
    }
}
