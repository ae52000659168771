// Written from its caller (FormStockCopyOrderDialogManager): the text keys of the stock screens that no part holds.
namespace Jalvavel.Forms.Plm.Stock
{
    internal static class ApplicationTraductionKeys
    {
        /// <summary>The number shown in a disabled number box while the server numbers the record on save,
        /// as the delivery screen's key reads with automatic numbering.</summary>
        internal const string STOCK_NUMBER_AUTOMATIC = "Automatique";
    }
}
