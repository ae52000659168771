namespace Jalvavel.Forms.Plm.Stock
{
    // Written from its callers: another version's image-name holder in no part; the order lines column builder (BuildStockColumns.OrderDetails, piece .OrderDetails) takes the check-box images'
    // keys from it through nameof only, so each member holds its own name (chosen); the forms' image lists hold other keys, so those cells show no image.
    internal static class Espece
    {
        internal static class CheckBox
        {
            internal const string Coche = nameof(Coche);
            internal const string DeCoche = nameof(DeCoche);
        }
    }
}
