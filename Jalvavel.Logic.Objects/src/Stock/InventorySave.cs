/*
 * Holds the field values of one inventory record queued for creation or update, as a plain
 * settable object with no logic of its own.
 */
using Newtonsoft.Json;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums;
using System;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Stock
{

    [DebuggerDisplay("InventoryId={this.InventoryId}, CompanyId={this.CompanyId}, StockArticleId={this.StockArticleId}, Quantity={this.Quantity}, Length={this.Length}, Width={this.Width}")]
    public class InventorySave : IInventorySave, ILogicObject
    {
		public int CompanyId { get; set; }
		/// <summary>
		/// InventoryId is the key used by InventorySaveKeyList, so it must be set before the record
		/// is added there.
		/// </summary>
		public int InventoryId { get; set; }
		/// <summary>
		/// Unlike Inventory, these link ids and Quantity are nullable, so a save can leave them
		/// null, whereas Length, Width and InventoryDateTime fall back to zero or DateTime.MinValue
		/// when not set.
		/// </summary>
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
