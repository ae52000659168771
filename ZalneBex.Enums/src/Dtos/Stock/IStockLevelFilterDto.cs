using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IStockLevelFilterDto
	{
		int CompanyId { get; set; }
		int ContractId { get; set; }
		DateTime? DateTime { get; set; }
		bool DestockPurpose { get; set; }
		double Length { get; set; }
		int LocationId { get; set; }
		bool MaterialEquivalence { get; set; }
		int MaterialId { get; set; }
		bool OnlyBelowMinimalThreshold { get; set; }
		int? PlateOffcutId { get; set; }
		ProductExpandMode ProductExpandMode { get; set; }
		int ProductId { get; set; }
		Profile_Category? ProfileCategory { get; set; }
		bool ProfileEquivalence { get; set; }
		int ProfileId { get; set; }
		int ProjectId { get; set; }
		bool ProjectManagerDetail { get; set; }
		StockArticleExpandMode StockArticleExpandMode { get; set; }
		HashSet<int> StockArticleIds { get; set; }
		bool StorageDetail { get; set; }
		int StorageId { get; set; }
		double? Tolerance { get; set; }
		bool TrackingDetail { get; set; }
		string TrackingNumber { get; set; }
		int TreatmentId { get; set; }
		bool Unbooked { get; set; }
		double Width { get; set; }
		bool WithEqualityProfile { get; set; }
		bool WithProducts { get; set; }
		bool WithProfiles { get; set; }
		bool WithThresholds { get; set; }
		bool WithoutDimensionDetail { get; set; }
	}
}
