// TradFormStock: the stock screens' text keys of another version that the price enquiry screen (FormStockPriceEnquiryManager) reads
// for the placeholder number of an auto-numbered new enquiry; in no part, written from its caller. The key holds its own name
// (chosen), as ValidationMessages; the server gives the real number on save.
namespace Jalvavel.Forms.Plm.Stock
{
    internal static class TradFormStock
    {
        internal const string StockPriceEnquiry = "StockPriceEnquiry";
    }
}
