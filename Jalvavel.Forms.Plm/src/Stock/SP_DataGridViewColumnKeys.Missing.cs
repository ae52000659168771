namespace Jalvavel.Forms.Plm.Stock
{
    // Written from its callers: another version's grid column keys in no part, the column names the order lines column builder (BuildStockColumns.OrderDetails, piece .OrderDetails)
    // creates its columns under (it renames most of them after); each holds its own name (chosen).
    internal static class SP_DataGridViewColumnKeys
    {
        internal const string CodeArticle = nameof(CodeArticle);
        internal const string CodeProjet = nameof(CodeProjet);
        internal const string ContratClient = nameof(ContratClient);
        internal const string CurrencyCode = nameof(CurrencyCode);
        internal const string Emplacement = nameof(Emplacement);
        internal const string EmplacementSav = nameof(EmplacementSav);
        internal const string Fab = nameof(Fab);
        internal const string ID = nameof(ID);
        internal const string Nomenclature = nameof(Nomenclature);
        internal const string Operation = nameof(Operation);
        internal const string Price = nameof(Price);
        internal const string PriceWithDiscount = nameof(PriceWithDiscount);
        internal const string Qty = nameof(Qty);
        internal const string TotalPrice = nameof(TotalPrice);
        internal const string TotalPriceWithDiscount = nameof(TotalPriceWithDiscount);
    }
}
