namespace NormeLin.Plm.StockView
{
    public enum StockViewRowType
    {
        Standard,
        Raboutage,
        RaboutageElement,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        LocalStockItem = 3,
    }
}
