namespace Jalvavel.Forms.Plm.Stock
{
    // Written from its callers: another version's table class in no part, whose name the order lines column builder (BuildStockColumns.OrderDetails, piece .OrderDetails) reads through nameof only.
    internal static class GEN_Affaire
    {
    }
}
