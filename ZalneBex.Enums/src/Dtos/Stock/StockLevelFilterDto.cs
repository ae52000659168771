using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock back-end (Jalvavel.Processes.Base BackendApi clients).
	/// </summary>
	public class StockLevelFilterDto : IStockLevelFilterDto
	{
		public int CompanyId { get; set; }
		public int ContractId { get; set; }
		public DateTime? DateTime { get; set; }
		public bool DestockPurpose { get; set; }
		public double Length { get; set; }
		public int LocationId { get; set; }
		public bool MaterialEquivalence { get; set; }
		public int MaterialId { get; set; }
		public bool OnlyBelowMinimalThreshold { get; set; }
		public int? PlateOffcutId { get; set; }
		public ProductExpandMode ProductExpandMode { get; set; }
		public int ProductId { get; set; }
		public Profile_Category? ProfileCategory { get; set; }
		public bool ProfileEquivalence { get; set; }
		public int ProfileId { get; set; }
		public int ProjectId { get; set; }
		public bool ProjectManagerDetail { get; set; }
		public StockArticleExpandMode StockArticleExpandMode { get; set; }
		public HashSet<int> StockArticleIds { get; set; }
		public bool StorageDetail { get; set; }
		public int StorageId { get; set; }
		public double? Tolerance { get; set; }
		public bool TrackingDetail { get; set; }
		public string TrackingNumber { get; set; }
		public int TreatmentId { get; set; }
		public bool Unbooked { get; set; }
		public double Width { get; set; }
		public bool WithEqualityProfile { get; set; }
		public bool WithProducts { get; set; }
		public bool WithProfiles { get; set; }
		public bool WithThresholds { get; set; }
		public bool WithoutDimensionDetail { get; set; }
		// another version's member (053's stock levels screen sends the user's language with its filter; nothing here reads it)
		public int LanguageNumber { get; set; }
	}
}
