/*
 * Copies a delivery-detail id and a quantity from an IDeliveryDetailProject into the generic
 * int-int-int-float row shape, with the id as Int1, the quantity as Float, and Int2 and Int3
 * always null.
 */
using Jalvavel.Logic.Objects.Stock;
using System.Diagnostics;

namespace NormeLin.Base.DeliveryDetailProject
{
    [DebuggerDisplay("Int1={this.Int1}, Float={this.Float}")]
    public class DeliveryDetailProjectQuantityUpdate : ITabGenericIntIntIntFloat
    {
        private int dldId;
        private double qty;

        public int DeliveryDetailId
        {
            get { return dldId; }
            set { dldId = value; }
        }

        public double Quantity
        {
            get { return qty; }
            set { qty = value; }
        }

        /// <summary>
        /// Both values are read once here, so later changes to dlp are not seen.
        /// </summary>
        public DeliveryDetailProjectQuantityUpdate(IDeliveryDetailProject dlp)
        {
            DeliveryDetailId = dlp.DeliveryDetailId;
            Quantity = dlp.Quantity;
        }

        public int? Int1 => DeliveryDetailId;

        public int? Int2 => null;

        public int? Int3 => null;

        public double? Float => Quantity;
    }
}
