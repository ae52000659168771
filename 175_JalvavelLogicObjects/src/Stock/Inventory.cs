using Newtonsoft.Json;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Helpers;
using Jalvavel.Logic.Objects.Nesting;
using ZalneBex;
using ZalneBex.Enums;
using System;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IInventory
    {
        int Id { get; set; }
        int CompanyId { get; set; }
        int StockArticleId { get; set; }
        string StockArticleName { get; set; }
        /// <summary>
        /// TrackingId is nullable, so a record can exist with no tracking; TrackingName is only
        /// meaningful when it is set.
        /// </summary>
        int? TrackingId { get; set; }
        string TrackingName { get; set; }
        /// <summary>
        /// PlateOffcut has no matching id here, unlike the other linked objects; code that needs
        /// its id must read it from the object.
        /// </summary>
        IPlateOffcut PlateOffcut { get; set; }
        int StorageId { get; set; }
        int LocationId { get; set; }
        DateTime InventoryDateTime { get; set; }
        double Quantity { get; set; }
        double Length { get; set; }
        double Width { get; set; }
        string ErrorMessage { get; set; }
        ILocation Location { get; set; }
        IStorage Storage { get; set; }
        IStockArticle StockArticle { get; set; }
        ITracking Tracking { get; set; }
        /// <summary>
        /// Price and SupplierId are nullable, so readers must allow for a record with no price or
        /// supplier.
        /// </summary>
        double? Price { get; set; }
        bool IsPMP { get; set; }
        string CertificateNumber { get; set; }
        string HeatNumbers { get; set; }
        int? SupplierId { get; set; }
        ISupplier Supplier { get; set; }
    }

    /// <summary>
    /// Each linked object (Location, Storage, StockArticle, Tracking, Supplier) sits beside its id,
    /// and nothing here keeps the two in step.
    /// </summary>
    public class Inventory : IInventory, ILogicObject
    {
		public int Id { get; set; }
		public int CompanyId { get; set; }
		public int StockArticleId { get; set; }
		public string StockArticleName { get; set; }
		public int? TrackingId { get; set; }
		public string TrackingName { get; set; }
		public IPlateOffcut PlateOffcut { get; set; }
		public int StorageId { get; set; }
		public int LocationId { get; set; }
		public DateTime InventoryDateTime { get; set; }
		public double Quantity { get; set; }
		public double Length { get; set; }
		public double Width { get; set; }
		/// <summary>
		/// ErrorMessage holds a per-record error instead of throwing, so one bad record need not
		/// stop a batch.
		/// </summary>
		public string ErrorMessage { get; set; }
		public ILocation Location { get; set; }
		public IStorage Storage { get; set; }
		public IStockArticle StockArticle { get; set; }
		public ITracking Tracking { get; set; }
		public double? Price { get; set; }
		public bool IsPMP { get; set; }
		public string CertificateNumber { get; set; }
		public string HeatNumbers { get; set; }
		public int? SupplierId { get; set; }
		public ISupplier Supplier { get; set; }
    }
}
