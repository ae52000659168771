/*
 * Plain data carrier for one stock movement to be saved. It holds the company, time, type and
 * origin, the quantity and dimensions, and the storage and location. It also has optional tracking
 * and plate offcut links and pricing, with no behaviour of its own.
 */
#region Using

using ZalneBex.Enums.Stock;
using System;
using System.Diagnostics;
using Jalvavel.Logic.Objects.Base;

#endregion Using

namespace Jalvavel.Logic.Objects.Stock
{
    [DebuggerDisplay("Id={this.Id}")]
    public class StockMovementSave : IStockMovementSave
    {
        #region Public Properties

        public int Id { get; set; }

        public int CompanyId { get; set; }

        public DateTime MvtDateTime { get; set; }

        public StockMovementType MvtType { get; set; }

        public StockMovementOrigin MvtOrigin { get; set; }

        public double Length { get; set; }

        public double Width { get; set; }

        public double Quantity { get; set; }

        public int? OriginId { get; set; }

        public int StorageId { get; set; }

        public int LocationId { get; set; }

        public int? TrackingId { get; set; }

        public int? PlateOffcutId { get; set; }

        public int StockArticleId { get; set; }

        /// <summary>
        /// Price and Weight are nullable, unlike Length, Width and Quantity, which default to zero
        /// when not set.
        /// </summary>
        public double? Price { get; set; }
        public double? Weight { get; set; }

        public bool IsFixedPrice { get; set; }
        #endregion
    
    }
}
