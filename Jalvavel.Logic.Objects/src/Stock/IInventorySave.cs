using System;
namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// Indicates a logical object that represent a a inventory on entity inventory
    /// </summary>
    public interface IInventorySave : ILogicObject
    {
        #region Default fields of inventory

        /// <summary>
        /// Company id
        /// </summary>
        int CompanyId { set; get; }

        /// <summary>
        /// Inventory id
        /// </summary>
        int InventoryId { set; get; }

        /// <summary>
        /// Stock article id
        /// </summary>
        int? StockArticleId { set; get; }

        /// <summary>
        /// Tracking id of the tracking
        /// </summary>
        int? TrackingId { set; get; }

        /// <summary>
        /// Purchase order detail id
        /// </summary>
        int? PlateOffcutId { set; get; }

        /// <summary>
        /// Storage id  indicates the couple storage & location 
        /// </summary>
        int? StorageId { set; get; }

        /// <summary>
        /// Location id
        /// </summary>
        int? LocationId { set; get; }

        /// <summary>
        /// Inventory data
        /// </summary>
        DateTime InventoryDateTime { set; get; }

        /// <summary>
        /// Quantity
        /// </summary>
        double? Quantity { set; get; }
        /// <summary>
        /// Length
        /// </summary>
        double Length { set; get; }
        /// <summary>
        /// Width
        /// </summary>
        double Width { set; get; }

        /// <summary>
        /// Extra message will be set if the inventory data provided is not saved
        /// </summary>
        string ErrorMessage { set; get; }

        /// <summary>
        /// Certificate number given with the inventory line.
        /// </summary>
        string CertificateNumber { get; set; }

        /// <summary>
        /// Heat numbers given as one string.
        /// </summary>
        string HeatNumbers { get; set; }

        /// <summary>
        /// Nullable: the supplier may not be known.
        /// </summary>
        int? SupplierId { get; set; }

        /// <summary>
        /// Nullable: the line may have no price.
        /// </summary>
        double? Price { get; set; }

        #endregion
    }
}
