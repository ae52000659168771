namespace Jalvavel.Forms.Plm.Stock
{
    // Written from its callers: another version's grid image column keys in no part; the order lines column builder (BuildStockColumns.OrderDetails, piece .OrderDetails) names its status image
    // column by it; it holds its own name (chosen).
    internal static class SP_DataGridViewImageKeys
    {
        internal const string OrderDetailsStatus = nameof(OrderDetailsStatus);
    }
}
