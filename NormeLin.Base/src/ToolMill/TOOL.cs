namespace NormeLin.Base.ToolMill
{
    /// <summary>
    /// Written here: no part held it. The translation keyword ToolMill_Row hands to Traduction.TradWord
    /// when the name or category is missing; the tree does not show it, so the key is chosen as its own name.
    /// </summary>
    internal static class TOOL
    {
        public const string TooL_MissingParameters = "TooL_MissingParameters";
    }
}
