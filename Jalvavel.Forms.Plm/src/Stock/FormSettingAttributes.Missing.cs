namespace Jalvavel.Forms.Plm.Stock
{
    // The user-setting key that the stock options screen (FormStockOptionsManager) keeps its level filter under; in no part
    // (another version's name). It holds its own name (chosen).
    internal static class FormSettingAttributes
    {
        internal const string StockBookingFilter = "StockBookingFilter";
    }
}
