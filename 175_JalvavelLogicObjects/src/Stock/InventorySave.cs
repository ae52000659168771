using Newtonsoft.Json;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Helpers;
using ZalneBex;
using ZalneBex.Enums;
using System;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// This is the write shape of an inventory record; its nullable fields let a change carry only
    /// the values that are set.
    /// </summary>
    public interface IInventorySave
    {
		int CompanyId { get; set; }
		int InventoryId { get; set; }
		int? StockArticleId { get; set; }
		int? TrackingId { get; set; }
		int? PlateOffcutId { get; set; }
		int? StorageId { get; set; }
		int? LocationId { get; set; }
		DateTime InventoryDateTime { get; set; }
		/// <summary>
		/// Quantity is nullable here but not on Inventory, so a save may carry no quantity.
		/// </summary>
		double? Quantity { get; set; }
		/// <summary>
		/// Length and Width are not nullable, so they always hold a value, zero by default.
		/// </summary>
		double Length { get; set; }
		double Width { get; set; }
		string ErrorMessage { get; set; }
		string CertificateNumber { get; set; }
		string HeatNumbers { get; set; }
		int? SupplierId { get; set; }
		double? Price { get; set; }
    }

    [DebuggerDisplay("InventoryId={this.InventoryId}, CompanyId={this.CompanyId}, StockArticleId={this.StockArticleId}, Quantity={this.Quantity}, Length={this.Length}, Width={this.Width}")]
    public class InventorySave : IInventorySave, ILogicObject
    {
		public int CompanyId { get; set; }
		/// <summary>
		/// InventoryId is the key used by InventorySaveKeyList, so it must be set before the record
		/// is added there.
		/// </summary>
		public int InventoryId { get; set; }
		public int? StockArticleId { get; set; }
		public int? TrackingId { get; set; }
		public int? PlateOffcutId { get; set; }
		public int? StorageId { get; set; }
		public int? LocationId { get; set; }
		public DateTime InventoryDateTime { get; set; }
		public double? Quantity { get; set; }
		public double Length { get; set; }
		public double Width { get; set; }
		public string ErrorMessage { get; set; }
		public string CertificateNumber { get; set; }
		public string HeatNumbers { get; set; }
		public int? SupplierId { get; set; }
		public double? Price { get; set; }
    }
}
