namespace Jalvavel.Forms.Plm.Stock
{
    // The orders list form's key field names (FormStockOrders.Designer: the code and id its key box reads); in no part (another
    // version's names). Each holds its own name (chosen), as DtbStocks'.
    internal static class StockOrdersDataDescription
    {
        internal const string IdCode = "IdCode";
        internal const string IdOrder = "IdOrder";
    }
}
