/*
 * Describes one delivery line: an input material together with an order line number, an ordered
 * quantity, a nesting value and a clear flag. Order line and quantity get underscored JSON names.
 */
using Newtonsoft.Json;
using System;
using Jalvavel.Logic.Objects.Stock.ExportDataPNI;

namespace Jalvavel.Logic.Objects.Stock.ExportDataSOLVIVAN
{
    public class DeliveryStockMaterialElement : ICloneable
    {
        public InputStockMaterial InputItem { get; set; }

        [JsonProperty("Order_Line")]
        public int OrderLine { get; set; }

        [JsonProperty("Order_Quantity")]
        public double OrderQuantity { get; set; }

        public int Nesting { get; set; }

        public bool Clear { get; set; }

        public DeliveryStockMaterialElement()
        {
            // InputItem starts non-null, and Clone relies on that because it calls InputItem.Clone
            // with no null check.
            this.InputItem = new InputStockMaterial();
            this.OrderLine = 0;
            this.OrderQuantity = 0d;
            this.Nesting = 0;
            this.Clear = false;
        }

        public object Clone()
        {
            // The nested item is copied through its own Clone and cast with "as", so a Clone
            // result of another type leaves the copy's InputItem null.
            return new DeliveryStockMaterialElement()
            {
                InputItem = this.InputItem.Clone() as InputStockMaterial,
                OrderLine = this.OrderLine,
                OrderQuantity = this.OrderQuantity,
                Nesting = this.Nesting,
                Clear = this.Clear
            };
        }
    }
}
