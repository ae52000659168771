/*
 * Rights-to-Function helpers plus a family of stock context classes, one per screen or entity such
 * as delivery, internal movement, inventory, stock level, movement, order, order detail, price
 * enquiry and purchase request. Every context derives from StockContext and forwards the given
 * StockContext to the base constructor; most constructors default it to null. The delivery context
 * derives from the order context, so it also carries the Order and adds numbering logic that
 * depends on the StockAutoNum setting.
 */
using System.Collections.Generic;
using System.Diagnostics;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Cad;
using NormeLin.Plm;
using Jalvavel.Forms.Data.Plm;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using Jalvavel.Hmi;
using Jalvavel.Logic;
using ZalneBex.Plm;
using ZalneBex.Rights;
using ZalneBex.Stock;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using TeldaRia;



namespace Jalvavel.Forms.Plm.Stock.Contexts
{
    #region ExtensionMethods
    public static class Extensions
    {
        /// <summary>
        /// Maps CanCreate, CanModify and CanDelete one-to-one onto the Function creation,
        /// modification and delete flags; any other Function members keep their defaults.
        /// </summary>
        public static Function ToFunction(this ModuleFunctionRightsDto rights)
        {
            return new Function { bCreation = rights.CanCreate, bModification = rights.CanModify, bDelete = rights.CanDelete };
        }

        /// <summary>
        /// A plain static method, not an extension: it ignores any rights object and sets all three
        /// flags to true.
        /// </summary>
        public static Function AdminFunction()
        {
            return new Function() { bCreation = true, bDelete = true, bModification = true };
        }
    }
    #endregion

    /// <summary>
    /// A context for the delivery
    /// </summary>
    [DebuggerDisplay("DeliveryId={this.DeliveryId}")]
    internal class StockDeliveryContext : StockOrderContext
    {
        /// <summary>
        /// Shown in the debugger as DeliveryId=… through the attribute above the class.
        /// </summary>
        public int DeliveryId { get; set; }
        public string DeliveryNumber { get; set; }

        /// <summary>
        /// Returns the stored pattern only while StockAutoNum is on; for example, with StockAutoNum
        /// false it returns an empty string whatever the stored pattern holds.
        /// </summary>
        public string StockDeliveryAutoNumPattern
        {
            get
            {
                return this.StockAutoNum ? this.stockDeliveryAutoNumPattern : string.Empty;
            }
        }

        /// <summary>
        /// False when the pattern is null, empty or only whitespace, so a pattern of spaces counts
        /// as none and automatic numbering off also gives false.
        /// </summary>
        public bool HasStockDeliveryAutoNumPattern
        {
            get
            {
                return !string.IsNullOrWhiteSpace(this.StockDeliveryAutoNumPattern);
            }
        }

        /// <summary>
        /// Passes the context on through StockOrderContext, so the Order property is available here
        /// as well.
        /// </summary>
        internal StockDeliveryContext(StockContext stockContext = null)
            : base(stockContext)
        {
        }
    }

    internal class StockInternalMovementContext : StockContext
    {
        public List<StockLevelViewModel> StockLevels { get; set; }

        /// <summary>
        /// The three Has…Detail flags are plain settable values with no logic here; callers set
        /// them.
        /// </summary>
        public bool HasDimensionsDetail { get; set; }

        public bool HasTrackingDetail { get; set; }

        public bool HasStorageDetail { get; set; }

        public StockInternalMovementViewModel StockInternalMovement { get; set; }

        internal StockInternalMovementContext(StockContext stockContext = null)
            : base(stockContext)
        {
        }
    }

    internal class StockInventoryContext : StockContext
    {
        /// <summary>
        /// Unlike most contexts here, this constructor has no null default, so a StockContext must
        /// always be supplied.
        /// </summary>
        internal StockInventoryContext(StockContext stockContext)
            : base(stockContext)
        {
        }
    }

    internal class StockLevelContext : StockContext
    {
        public ProfileViewModel Profile { get; set; }

        /// <summary>
        /// Pour l'utilisation du "sqlEquality"
        /// </summary>
        public ProfileViewModel EqualityProfile { get; set; }

        public MaterialViewModel Material { get; set; }

        public TreatmentViewModel Treatment { get; set; }

        public ProductViewModel Product { get; set; }

        public StorageViewModel Storage { get; set; }

        public LocationViewModel Location { get; set; }

        /// <summary>
        /// Length and Width are nullable, so a missing dimension stays distinct from zero.
        /// </summary>
        public double? Length { get; set; }

        public double? Width { get; set; }

        public TrackingViewModel Tracking { get; set; }

        public PlateOffcutViewModel PlateOffcut { get; set; }

        public bool IsOriginStockLevels { get; set; }

        internal StockLevelContext(StockContext stockContext = null)
            : base(stockContext)
        {
        }
    }

    internal class StockMovementContext : StockContext
    {
        public StockMovementViewModel StockMovement { get; set; }

        internal StockMovementContext(StockContext stockContext = null)
            : base(stockContext)
        {
        }
    }

    /// <summary>
    /// A context for the order
    /// </summary>
    [DebuggerDisplay("OrderId={this.Order.Id}")]
    public class StockOrderContext : StockContext
    {
        public IOrderDto Order { get; set; }

        /// <summary>
        /// The class is public but its constructor is internal, so code outside this assembly
        /// cannot create one directly.
        /// </summary>
        internal StockOrderContext(StockContext stockContext = null)
            : base(stockContext)
        {
        }
    }

    internal class StockOrderDetailContext : StockContext
    {
        public IOrderDetailDto OrderDetail { get; set; }

        /// <summary>
        /// Holds the project list tied to the order detail, next to the OrderDetail DTO itself.
        /// </summary>
        public OrderDetailProjectViewModelList OrderDetailProjectViewModelList { get; set; }

        internal StockOrderDetailContext(StockContext stockContext = null)
            : base(stockContext)
        {
        }
    }

    public class StockPriceEnquiryContext : StockContext
    {
        public IPriceEnquiryDto PriceEnquiry { get; set; }

        /// <summary>
        /// Public class with an internal constructor, like StockOrderContext, so only this assembly
        /// can create it.
        /// </summary>
        internal StockPriceEnquiryContext(StockContext stockContext = null)
            : base(stockContext)
        {
        }
    }

    internal class StockPurchaseRequestContext : StockContext
    {
        public IPurchaseRequestDto PurchaseRequest { get; set; }

        internal StockPurchaseRequestContext(StockContext stockContext = null)
            : base(stockContext)
        {
        }
    }

}
