// Trad: the status lists' text table (TradPurchaseRequest, TradPurchaseOrder, CommonWord) of another version, in no part, written from its callers PurchaseRequestStatusCollection and OrderStatusCollection.

namespace Jalvavel.Forms.Plm.Stock.TradCombos
{
    /// <summary>
    /// The status labels the purchase-request and order status lists read; their texts did not come with the commit:
    /// each its own name in words (chosen).
    /// </summary>
    internal static class Trad
    {
        internal static class TradPurchaseRequest
        {
            internal static string NotTreat => "Not treated";
            internal static string Treated => "Treated";
            internal static string ToTreat => "To treat";
            internal static string IsTreated => "Is treated";
            internal static string WithoutResponse => "Without response";
        }

        internal static class TradPurchaseOrder
        {
            internal static string NotOrder => "Not ordered";
            internal static string OrderResponse => "Order answered";
            internal static string ToResponse => "To answer";
            internal static string Ordered => "Ordered";
            internal static string WithoutResponse => "Without response";
        }

        internal static class CommonWord
        {
            internal static string Canceled => "Canceled";
        }
    }
}
