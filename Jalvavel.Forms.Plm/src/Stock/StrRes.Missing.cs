// StrRes: the word keys of another version that the delivery trackings dialog (FormStockDeliveryMultipleTrackingsManager) translates its messages with; in no part, written from its caller.
namespace Jalvavel.Forms.Plm.Stock
{
    // Each key read by Traduction.TradWord as a word holds its own name (chosen), as CstMgrWords and ValidationMessages.
    internal static class StrRes
    {
        internal const string ValueMustBeEqual = "ValueMustBeEqual";
        internal const string MsgTotalReach = "MsgTotalReach";
    }
}
