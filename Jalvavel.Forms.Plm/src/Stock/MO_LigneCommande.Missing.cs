namespace Jalvavel.Forms.Plm.Stock
{
    // Written from its callers: another version's order-line table class in no part, whose name and column names the order lines column builder (BuildStockColumns.OrderDetails, piece .OrderDetails)
    // reads through nameof only; each member holds its own name (chosen).
    internal static class MO_LigneCommande
    {
        internal const string Statut = nameof(Statut);
        internal const string Status = nameof(Status);
        internal const string QU = nameof(QU);
        internal const string QuantiteRestante = nameof(QuantiteRestante);
        internal const string ReportedQty = nameof(ReportedQty);
        internal const string QuantityToDeliver = nameof(QuantityToDeliver);
        internal const string PriceExclTax = nameof(PriceExclTax);
        internal const string PriceWithDiscount = nameof(PriceWithDiscount);
    }
}
