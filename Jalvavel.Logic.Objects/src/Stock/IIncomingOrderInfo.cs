/*
 * Carries incoming order details as plain values with no ids: order number, optional delivery
 * date, supplier name, quantity and weight.
 */
using System;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IIncomingOrderInfo : ILogicObject
    {

        #region Default fields 

        string OrderNumber { set; get; }

        DateTime? DeliveryDateTime { set; get; }

        string SupplierName { set; get; }

        double Quantity { set; get; }

        double Weight { set; get; }

        #endregion
    }
}
