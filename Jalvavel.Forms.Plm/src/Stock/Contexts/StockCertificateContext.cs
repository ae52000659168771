/*
 * Holds the data for a certificate step, seeded from an earlier stock context. The constructor
 * copies the delivery id from a delivery context and wraps an order context's supplier; callers
 * set the remaining properties afterwards.
 */
using System.Collections.Generic;
using System.Diagnostics;

using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Stock;

namespace Jalvavel.Forms.Plm.Stock.Contexts
{
    [DebuggerDisplay("DeliveryId={this.DeliveryId}")]
    internal class StockCertificateContext : StockContext
    {
        private int _deliveryId;
        private ICertificateDto _certificate;
        private SupplierViewModel _supplier;
        /// <summary>
        /// The constructor never sets this, so it stays null until assigned.
        /// </summary>
        private List<ITrackingDto> _trackings;
        private bool _closeAfterSave;
        private bool _resetAfterCancel;

        public int DeliveryId
        {
            get { return _deliveryId; }
            set { _deliveryId = value; }
        }
        public ICertificateDto Certificate
        {
            get { return _certificate; }
            set { _certificate = value; }
        }
        public SupplierViewModel Supplier
        {
            get { return _supplier; }
            set { _supplier = value; }
        }
        public List<ITrackingDto> Trackings
        {
            get { return _trackings; }
            set { _trackings = value; }
        }
        public bool CloseAfterSave
        {
            get { return _closeAfterSave; }
            set { _closeAfterSave = value; }
        }
        public bool ResetAfterCancel
        {
            get { return _resetAfterCancel; }
            set { _resetAfterCancel = value; }
        }

        internal StockCertificateContext(StockContext stockContext)
            : base(stockContext)
        {
            // The base constructor still receives a null context; this guard leaves DeliveryId at
            // 0 and Supplier null.
            if (stockContext != null)
            {
                if (stockContext is StockDeliveryContext)
                {
                    var deliveryContext = (StockDeliveryContext)stockContext;
                    this.DeliveryId = deliveryContext.DeliveryId;
                }
                // This is a separate test, not an else branch, so a context matching both types
                // gets both values.
                if (stockContext is StockOrderContext)
                {
                    var orderContext = (StockOrderContext)stockContext;
                    // If the order or its supplier is missing, Supplier stays null.
                    if (orderContext.Order != null && orderContext.Order.Supplier != null) this.Supplier = new SupplierViewModel(orderContext.Order.Supplier);
                }
            }
        }
    }
}
