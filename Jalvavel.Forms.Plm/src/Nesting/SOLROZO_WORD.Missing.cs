// SOLROZO_WORD (in no part): the translation key of the message the bar nesting manager (FormImbricationManager.GraphicsObjectHandler) shows when jobs
// are left out for their status. Written from that caller; the key is named after itself (chosen), and Traduction.TradWord looks it up.
namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class SOLROZO_WORD
    {
        public const string NESTING_CACD_ERROR = "NESTING_CACD_ERROR";
    }
}
