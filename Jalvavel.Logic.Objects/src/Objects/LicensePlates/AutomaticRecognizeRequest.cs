/*
 * Base JSON body for a plate recognition call: an image URL, a lane code, optional nested ras,
 * dimension and plugin blocks, and defaults for isolation, plate count and analysis speed. Every
 * property is virtual, so subclasses can override them.
 */
using System;
using Newtonsoft.Json;

namespace Jalvavel.Logic.Objects.Objects.LicensePlates
{
    [Serializable]
    public class AutomaticRecognizeRequest
    {
        [JsonProperty("image_url")]
        public virtual string ImageUrl { get; set; }

        [JsonProperty("dev_LanesCode")]
        public virtual string DevLanesCode { get; set; }

        [JsonProperty("ras")]
        public virtual AutomaticRecognizeRas Ras { get; set; }

        /// <summary>
        /// Defaults to 0. Because it is nullable and has no Ignore setting, a null value is sent as
        /// explicit JSON null.
        /// </summary>
        [JsonProperty("isolate_top_bottom")]
        public virtual int? IsolateTopBottom { get; set; } = 0;

        [JsonProperty("nro_platenumber")]
        public virtual int Plates { get; set; } = 1;

        [JsonProperty("analysis_speed")]
        public virtual int AnalysisSpeed { get; set; } = SpeedConstant.LowSpeed;

        /// <summary>
        /// These three use NullValueHandling.Ignore, so leaving them null drops their keys, unlike
        /// image_url or ras, which are sent as null.
        /// </summary>
        [JsonProperty("dimensions", NullValueHandling = NullValueHandling.Ignore)]
        public virtual AutomaticRecognizeDimensionsRequest AutomaticRecognizeDimensions { get; set; }

        [JsonProperty("showauto", NullValueHandling = NullValueHandling.Ignore)]
        public virtual int? Showauto { get; set; }

        [JsonProperty("extra_plugin", NullValueHandling = NullValueHandling.Ignore)]
        public virtual AutomaticRecognizeExtraPluginRequest ExtraPluginRequest { get; set; }
    }
}
