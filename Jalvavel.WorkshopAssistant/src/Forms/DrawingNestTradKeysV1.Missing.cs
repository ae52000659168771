// The translation keys DrawingNestTradKeysV1 (in no part) that FormBarsLabelManager names (the bar list title and the bar's name format), declared from their caller: no piece shows the keys or how Tkn turns one into a text, so each throws.
namespace Jalvavel.WorkshopAssistant.Forms
{
    internal static class DrawingNestTradKeysV1
    {
        internal static string FORMNEST_CASE_B_1 => throw new System.NotImplementedException("DrawingNestTradKeysV1.FORMNEST_CASE_B_1: no piece shows the key");
        internal static string FORMNEST_CASE_D_3 => throw new System.NotImplementedException("DrawingNestTradKeysV1.FORMNEST_CASE_D_3: no piece shows the key");
        internal static string FRMMANBARLABEL_TITLE_LEFTLIST_001 => throw new System.NotImplementedException("DrawingNestTradKeysV1.FRMMANBARLABEL_TITLE_LEFTLIST_001: no piece shows the key");

        internal static string Tkn(this string key) => throw new System.NotImplementedException("DrawingNestTradKeysV1.Tkn: no piece shows its work");
    }
}
