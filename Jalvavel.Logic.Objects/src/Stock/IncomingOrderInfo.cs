/*
 * Plain data holder for an incoming order: its number, an optional delivery time, the supplier
 * name, quantity and weight.
 */
using System;
using System.Diagnostics;
using Jalvavel.Logic.Objects.Base;
namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// The debugger shows these five values inline instead of the type name, which makes lists of
    /// orders easier to scan.
    /// </summary>
    [DebuggerDisplay("OrderNumber={this.OrderNumber}, DeliveryDateTime={this.DeliveryDateTime}, SupplierName={this.SupplierName}, Quantity={this.Quantity}, Weight={this.Weight}")]
    public class IncomingOrderInfo : IIncomingOrderInfo, ILogicObject
    {
        public string OrderNumber { get; set; }
        public DateTime? DeliveryDateTime { get; set; }
        public string SupplierName { get; set; }
        public double Quantity { get; set; }
        public double Weight { get; set; }
    }
}
