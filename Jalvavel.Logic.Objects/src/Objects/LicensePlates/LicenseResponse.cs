/*
 * Serializable plate result read from JSON: the plate text, background and character colours,
 * processing error messages, two output images held as strings, a record type result, a special
 * character flag and a reject message.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Jalvavel.Logic.Objects.Objects.LicensePlates
{
    [Serializable]
    public class LicenseResponse
    {
        [JsonProperty("plate_number")]
        public string PlateNumber { get; set; }

        [JsonProperty("color_background")]
        public string ColorBackground { get; set; }

        [JsonProperty("color_character")]
        public string ColorCharacter { get; set; }

        /// <summary>
        /// When the key is missing this stays null, not an empty list.
        /// </summary>
        [JsonProperty("info_processing_errors")]
        public List<string> InfoProcessingErrors { get; set; }

        [JsonProperty("img_output_plate")]
        public string ImgOutputPlate { get; set; }

        [JsonProperty("img_output_plate_gray")]
        public string ImgOutputPlateGray { get; set; }

        [JsonProperty("firms_recordType_result")]
        public string FirmsRecordTypeResult { get; set; }

        /// <summary>
        /// Nullable, so a missing key stays null and can be told apart from an explicit false.
        /// </summary>
        [JsonProperty("isSpecialCharacter")]
        public bool? IsSpecialCharacter { get; set; }

        [JsonProperty("reject_message")]
        public string RejectMessage { get; set; }
    }
}
