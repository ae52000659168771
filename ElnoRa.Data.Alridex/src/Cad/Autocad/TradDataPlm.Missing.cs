namespace ValvoNia.Base.Traductions
{
    /// <summary>
    /// The PLM data texts, by their names in the TradDataPlm resource (whose .resx did not come with the commit): each
    /// its own name in words (chosen). No part holds it; only this part reads it, so it stays internal here.
    /// </summary>
    internal static class TradDataPlm
    {
        internal static string All_Color => "Color";

        internal static string DRAWEXPORT_CLIPPED_CORNER_METHODE => "Clipped corner method";
    }
}
