/*
 * Carries one inventory record as a plain property bag with no logic. Several related entities
 * appear twice, once as an id and once as an object (tracking, plate offcut, supplier, storage,
 * location and stock article), and nothing here keeps each pair in step.
 */
using Newtonsoft.Json;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using ZalneBex.Enums;
using System;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;

namespace Jalvavel.Logic.Objects.Stock
{

    public class Inventory : IInventory, ILogicObject
    {
		public int Id { get; set; }
		public int CompanyId { get; set; }
		public int StockArticleId { get; set; }
		public string StockArticleName { get; set; }
		/// <summary>
		/// Null when the record has no tracking; TrackingName is a separate string and is not
		/// derived from Tracking.
		/// </summary>
		public int? TrackingId { get; set; }
		public string TrackingName { get; set; }
		public IPlateOffcut PlateOffcut { get; set; }
		/// <summary>
		/// Null when the record is not tied to a plate offcut.
		/// </summary>
		public int? PlateOffcutId { get; set; }
		public int StorageId { get; set; }
		public int LocationId { get; set; }
		public DateTime InventoryDateTime { get; set; }
		public double Quantity { get; set; }
		public double Length { get; set; }
		public double Width { get; set; }
		public string ErrorMessage { get; set; }
		public ILocation Location { get; set; }
		public IStorage Storage { get; set; }
		public IStockArticle StockArticle { get; set; }
		public ITracking Tracking { get; set; }
		/// <summary>
		/// Nullable, so a missing price stays distinct from a price of zero.
		/// </summary>
		public double? Price { get; set; }
		public bool IsPMP { get; set; }
		public string CertificateNumber { get; set; }
		public string HeatNumbers { get; set; }
		public int? SupplierId { get; set; }
		public ISupplier Supplier { get; set; }
    }
}
