using Newtonsoft.Json;
using System.ComponentModel;

namespace Jalvavel.Hmi.Models
{
    /// <summary>
    /// Encapsulates all editable (both required and optional) Piece Attributes
    /// </summary>
    public class PieceAttributes
    {
		/// <summary>
		/// The number of Pieces already manufactured
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(-1)]
		public int ExecutedQuantity { get; set; } = -1;

		/// <summary>
		/// The total number of Pieces to manufacture
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(-1)]
		public int TotalQuantity { get; set; } = -1;

        /// <summary>
        /// Indicates if the Piece should be manufactured again, even if it has already been made before
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool IsFrequentlyManufactured { get; set; } = false;

        /// <summary>
        /// Indicates if the Piece cut length should be calculated, because sufficient initial information is available
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool IsPieceToMeasure { get; set; } = false;

        /// <summary>
        /// Width, in Millimeters
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double Width { get; set; }

        /// <summary>
        /// Thickness, in Millimeters
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double Thickness { get; set; }

        /// <summary>
        /// Length, in Millimeters
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double Length { get; set; }

        /// <summary>
        /// Material code from Profile database
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string MaterialCode { get; set; }

        /// <summary>
        /// Profile code from Profile database
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string ProgarlaVel { get; set; }

        /// <summary>
        /// Web cut initial cut angle
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(double.NaN)]
        public double WebInitialAngle { get; set; } = double.NaN;

        /// <summary>
        /// Web cut final cut angle
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(double.NaN)]
        public double WebFinalAngle { get; set; } = double.NaN;

        /// <summary>
        /// Flanges cut initial cut angle
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(double.NaN)]
        public double FlangesInitialAngle { get; set; } = double.NaN;

        /// <summary>
        /// Flanges cut final cut angle
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(double.NaN)]
        public double FlangesFinalAngle { get; set; } = double.NaN;

        /// <summary>
        /// Free notes
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Notes { get; set; }

        /// <summary>
        /// Gross weight
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(double.NaN)]
        public double GrossWeight { get; set; } = double.NaN;

        /// <summary>
        /// Net weight
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore), DefaultValue(double.NaN)]
        public double NetWeight { get; set; } = double.NaN;
    }
}
