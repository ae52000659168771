namespace ValvoNia.Base.ProgressMonitor
{
    /// <summary>
    /// Column names of another version that 141's ShippingProgressMonitorManager reads from its progress views.
    /// No piece shows their text: each is its own name (chosen), as the manager's literal column names are written.
    /// </summary>
    public partial class ProgressMonitorData
    {
        public const string IndexTemp_E = "IndexTemp_E"; // chosen
        public const string IndexTemp_P = "IndexTemp_P"; // chosen
        public const string Stock = "Stock"; // chosen
        public const string TotWork_CCONTR = "TotWork_CCONTR"; // chosen
        public const string TimeToSpent_E = "TimeToSpent_E"; // chosen
        public const string TypeProd_E = "TypeProd_E"; // chosen
        public const string TypeProdTrad_T = "TypeProdTrad_T"; // chosen
        public const string Tot_Qty_EP = "Tot_Qty_EP"; // chosen
        public const string currQty = "currQty"; // chosen
    }
}
