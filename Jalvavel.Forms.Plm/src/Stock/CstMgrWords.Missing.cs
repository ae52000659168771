// CstMgrWords: the word keys of another version that the purchase requests list (FormStockPurchaseRequestsManager) translates its messages and state text with; in no part, written from its caller.

namespace Jalvavel.Forms.Plm.Stock
{
    // Each key read by Traduction.TradWord as a word holds its own name (chosen), as WordProgResources and ValidationMessages.
    // STR_13050 is used as the state text's format itself, not as a word; its text did not come with the commit: in words (chosen).
    internal static class CstMgrWords
    {
        internal const string STRING_ERROR = "STRING_ERROR";
        internal const string STRING_ERR = "STRING_ERR";
        internal const string STRING_CONFIRMATION = "STRING_CONFIRMATION";
        internal const string STRING_CHANGE_STATUS_CONFIRMATION = "STRING_CHANGE_STATUS_CONFIRMATION";
        internal const string STR_10071 = "STR_10071";
        internal const string STR_12450 = "STR_12450";
        internal const string STR_13070 = "STR_13070";
        internal const string STR_13130 = "STR_13130";
        // {0} the count of purchase requests shown, {1} the translated state label
        internal static string STR_13050 => "{0} purchase request(s): {1}";
    }
}
