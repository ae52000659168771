namespace NormeLin.Plm.StockView
{
    public enum StockViewRowType
    {
        Standard,
        Raboutage,
        RaboutageElement
    }
}
