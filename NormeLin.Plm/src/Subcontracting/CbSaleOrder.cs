namespace NormeLin.Plm.Subcontracting
{
    /// <summary>Sale-order column name of another version read by SubcontractingPart_Table (chosen: named after itself).</summary>
    internal static class CbSaleOrder
    {
        public const string SaleOrderNr = "SaleOrderNr";
    }
}
