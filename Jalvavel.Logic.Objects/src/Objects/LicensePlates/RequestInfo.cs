/*
 * Serializable record of the settings a recognition request used. Most values are strings, even
 * where the request sends numbers or objects. Only isolateTopBottom, nro_platenumber,
 * sampling_size and response_level are nullable ints.
 */
using System;
using Newtonsoft.Json;

namespace Jalvavel.Logic.Objects.Objects.LicensePlates
{
    [Serializable]
    public class RequestInfo
    {

        [JsonProperty("image_url")]
        public string ImageUrl { get; set; }

        [JsonProperty("contLevel")]
        public string ContLevel { get; set; }

        [JsonProperty("code_lvl")]
        public string CodeLvl { get; set; }

        [JsonProperty("code_lvl_ext")]
        public string CodeLvlExt { get; set; }

        /// <summary>
        /// Several keys here are camel case where the request uses snake case, such as devLanesCode
        /// against dev_LanesCode and isolateTopBottom against isolate_top_bottom.
        /// </summary>
        [JsonProperty("devLanesCode")]
        public string DevLanesCode { get; set; }

        /// <summary>
        /// This holds text only, while the request sends ras as a nested AutomaticRecognizeRas
        /// object, and Newtonsoft fails to read a JSON object into this string.
        /// </summary>
        [JsonProperty("ras")]
        public string Ras { get; set; }

        [JsonProperty("phase")]
        public string Phase { get; set; }

        [JsonProperty("isolateTopBottom")]
        public int? IsolateTopBottom { get; set; }

        /// <summary>
        /// Bound to nro_platenumber, the key the request uses for Plates, so it holds a count and
        /// not plate text like LicenseResponse.PlateNumber.
        /// </summary>
        [JsonProperty("nro_platenumber")]
        public int? PlateNumber { get; set; }

        /// <summary>
        /// A string here, though the request sends an int. Newtonsoft reads a JSON number into it
        /// as text, so 1 arrives as "1".
        /// </summary>
        [JsonProperty("analysis_speed")]
        public string AnalysisSpeed { get; set; }

        [JsonProperty("timmingActiv")]
        public string TimmingActive { get; set; }

        [JsonProperty("repeatPTLP")]
        public string RepeatPtlp { get; set; }

        [JsonProperty("blackPlate")]
        public string BlackPlate { get; set; }

        [JsonProperty("whitePlate")]
        public string WhitePlate { get; set; }

        [JsonProperty("smallFont")]
        public string SmallFont { get; set; }

        [JsonProperty("righttoleft")]
        public string RighttToLeft { get; set; }

        [JsonProperty("notPassingCounter")]
        public string NotPassouCounter { get; set; }

        [JsonProperty("apply_sum_threshold")]
        public string ApplySumThreshold { get; set; }

        [JsonProperty("simulPlates")]
        public string SimultPlates { get; set; }

        [JsonProperty("noiseRem")]
        public string NoiseRem { get; set; }

        [JsonProperty("justChecking")]
        public string JustChecking { get; set; }

        [JsonProperty("xYellowLn")]
        public string XYellowLn { get; set; }

        [JsonProperty("allFields")]
        public string AllFields { get; set; }

        [JsonProperty("erasMedCapt")]
        public string ErasMedCapt { get; set; }

        [JsonProperty("vehRedDetect")]
        public string VehRedDetect { get; set; }

        [JsonProperty("analTimeOver")]
        public string AnalTimeOver { get; set; }

        [JsonProperty("continuesCalls")]
        public string ContinuesCalls { get; set; }

        [JsonProperty("pdiReportLoad")]
        public string PdiReportLoad { get; set; }

        [JsonProperty("ocr_country")]
        public string OcrCountry { get; set; }

        /// <summary>
        /// The bounds are strings sitting flat here, but ints nested under dimensions in
        /// AutomaticRecognizeDimensionsRequest.
        /// </summary>
        [JsonProperty("plate_dimWidthLow")]
        public string PlateDimWidthLow { get; set; }

        [JsonProperty("plate_dimHeightLow")]
        public string PlateDimHeightLow { get; set; }

        [JsonProperty("plate_dimWidthHigh")]
        public string PlateDimWidthHigh { get; set; }

        [JsonProperty("plate_dimHeightHigh")]
        public string PlateDimHeightHigh { get; set; }

        /// <summary>
        /// Uses the same key as AutomaticRecognizeCustomProposalRequest rather than the
        /// duplicated_chars_rules key of AutomaticRecognizeRas.
        /// </summary>
        [JsonProperty("converter_rules")]
        public string ConverterRules { get; set; }

        [JsonProperty("rules_for_duplicated_chars")]
        public string RulesForDuplicatedChars { get; set; }

        [JsonProperty("sampling_size")]
        public int? SamplingSize { get; set; }

        [JsonProperty("response_level")]
        public int? ResponseLevel { get; set; }

        [JsonProperty("shutterChaCod")]
        public string ShutterChaCod { get; set; }

        [JsonProperty("banda")]
        public string Banda { get; set; }

        [JsonProperty("country_bag")]
        public string CountryBag { get; set; }
    }
}
