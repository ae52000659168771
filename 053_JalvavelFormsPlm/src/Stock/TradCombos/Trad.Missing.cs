// Trad: the status lists' text table (TradPurchaseRequest, TradPurchaseOrder, CommonWord) of another version, in no part, written from its callers PurchaseRequestStatusCollection and OrderStatusCollection.
using System;

namespace Jalvavel.Forms.Plm.Stock.TradCombos
{
    /// <summary>
    /// The status labels the purchase-request and order status lists read; their texts did not come with the commit
    /// and have no id to hand on, so each read throws.
    /// </summary>
    internal static class Trad
    {
        internal static class TradPurchaseRequest
        {
            internal static string NotTreat => throw Missing(nameof(NotTreat));
            internal static string Treated => throw Missing(nameof(Treated));
            internal static string ToTreat => throw Missing(nameof(ToTreat));
            internal static string IsTreated => throw Missing(nameof(IsTreated));
            internal static string WithoutResponse => throw Missing(nameof(WithoutResponse));
        }

        internal static class TradPurchaseOrder
        {
            internal static string NotOrder => throw Missing(nameof(NotOrder));
            internal static string OrderResponse => throw Missing(nameof(OrderResponse));
            internal static string ToResponse => throw Missing(nameof(ToResponse));
            internal static string Ordered => throw Missing(nameof(Ordered));
            internal static string WithoutResponse => throw Missing(nameof(WithoutResponse));
        }

        internal static class CommonWord
        {
            internal static string Canceled => throw Missing(nameof(Canceled));
        }

        private static Exception Missing(string name) => new NotSupportedException("Trad." + name + ": the status list's text did not come with the commit");
    }
}
