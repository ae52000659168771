namespace NormeLin.Plm.Production
{
    /// <summary>
    /// The company parameter name that the equivalence reads add; it has to match @CPY_ID in their query text.
    /// </summary>
    internal static class ProdCtrl
    {
        public const string sCPY_ID = "@CPY_ID";
    }
}
