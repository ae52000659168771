using System;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// Indicates a logical object that represent inventory data
    /// </summary>
    public interface IInventory : ILogicObject
    {
        #region Default fields of inventory

        /// <summary>
        /// Inventory id
        /// </summary>
        int Id { set; get; }

        /// <summary>
        /// Company id
        /// </summary>
        int CompanyId { set; get; }

        /// <summary>
        /// Stock article id, it will contains stocks with quantity > 0
        /// </summary>
        int StockArticleId { set; get; }

        /// <summary>
        /// Stock article name
        /// </summary>
        string StockArticleName { set; get; }

        /// <summary>
        /// Tracking Id if exists to link inventory line with  a tracking
        /// </summary>
        int? TrackingId { set; get; }

        /// <summary>
        /// Tracking name 
        /// </summary>
        string TrackingName { set; get; }

        /// <summary>
        /// Plate offcut object
        /// </summary>
        IPlateOffcut PlateOffcut { set; get; }

        /// <summary>
        /// Storage object
        /// </summary>
        int StorageId { set; get; }

        /// <summary>
        /// Location object
        /// </summary>
        int LocationId { set; get; }

        /// <summary>
        /// Inventory data
        /// </summary>
        DateTime InventoryDateTime { set; get; }

        /// <summary>
        /// Quantity
        /// </summary>
        double Quantity { set; get; }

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
        /// Loaded objects matching the ids above.
        /// </summary>
        ILocation Location { get; set; }
        IStorage Storage { get; set; }
        IStockArticle StockArticle { get; set; }
        ITracking Tracking { get; set; }
        double? Price { get; set; }
        /// <summary>
        /// When true, Price is an average price.
        /// </summary>
        bool IsPMP { get; set; }
        string CertificateNumber { get; set; }
        /// <summary>
        /// Heat numbers are held in one string, which can hold several numbers.
        /// </summary>
        string HeatNumbers { get; set; }
        int? SupplierId { get; set; }
        ISupplier Supplier { get; set; }

 

        #endregion
    }
}
