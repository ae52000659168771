using System.ComponentModel;
using GarteVia.Core.SqlData.Dto;
using Jalvavel.Stock.HttpServices.StorageThresholds.Dto;
using System.Text.Json.Serialization;

namespace Jalvavel.Stock.HttpServices.StockArticles.Dto {
    /// <summary>
    /// Stock article object
    /// </summary>
    public record StockArticleDto(int Id, string Name, int? ProfileId, int? MaterialId, int? TreatmentId, int? PaintingId, int? ProductId, int? PartId, int? ValuationUnitId, string ExternalKey, DateTime CreationDate, List<StorageThresholdDto>? Thresholds, AdditionalPropertiesDto<StockArticleAdditionalPropertiesDto>? AdditionalProperties) {
        #region Properties
        /// <summary>
        /// Id
        /// </summary>
        [Description("ID")]
        public int Id { get; set; } = Id;
		/// <summary>
		/// Name
		/// </summary>
		[Description("Name")]
		public string Name { get; set; } = Name;
        /// <summary>
        /// Profile id
        /// </summary>
        [Description("Profile id")]
        public int? ProfileId { get; set; } = ProfileId;
        /// <summary>
        /// Material id
        /// </summary>
        [Description("Material id")]
        public int? MaterialId { get; set; } = MaterialId;
        /// <summary>
        /// Treatment id
        /// </summary>
        [Description("Treatment id")]
        public int? TreatmentId { get; set; } = TreatmentId;
        /// <summary>
        /// Painting id
        /// </summary>
        [Description("Painting id")]
        public int? PaintingId { get; set; } = PaintingId;
        /// <summary>
        /// Product id
        /// </summary>
        [Description("Product id")]
        public int? ProductId { get; set; } = ProductId;
        /// <summary>
        /// Part id
        /// </summary>
        [Description("Part id")]
        public int? PartId { get; set; } = PartId;
        /// <summary>
        /// Valuation Unit id
        /// </summary>
        [Description("Valuation Unit id")]
        public int? ValuationUnitId { get; set; } = ValuationUnitId;
        /// <summary>
        /// External key
        /// </summary>
        [Description("External key")]
        public string ExternalKey { get; set; } = ExternalKey;
        /// <summary>
        /// Creation date
        /// </summary>
        [Description("Creation date")]
        public DateTime CreationDate { get; set; } = CreationDate;
        /// <summary>
        /// Thresholds if expanded.
        /// </summary>
        [Description("Thresholds when expanded.")]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public List<StorageThresholdDto>? Thresholds { get;set;} = Thresholds;
        /// <summary>
        /// Additional properties
        /// </summary>
        [Description("Additional properties associated with the stock article when expanded")]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public AdditionalPropertiesDto<StockArticleAdditionalPropertiesDto>? AdditionalProperties { get; set; } = AdditionalProperties;
		#endregion Properties

		#region Constructors
		/// <summary>
		/// Default
		/// </summary>
		public StockArticleDto() : this(0, string.Empty, null, null, null, null, null, null, null, null, DateTime.Now, null, null) { }
        #endregion Constructors
    }
}
