using System.ComponentModel;

namespace ElnoRa.Data.Alridex.Stock
{
    /// <summary>
    /// Mode du selecteur de status des achats
    /// </summary>
    public enum StockPurchaseRequestsStatusSelectorMode
    {
        /// <summary>
        /// Standard (0) is the default mode.
        /// </summary>
        Standard = 0,
        Import = 1,
        // chosen: the horizontal bar of another version (StockPurchaseRequestsStatusSelector lays its buttons out in a row and offers no None button)
        Horizontal = 2
    }

    /// <summary>
    /// Any (-1) means no grouping. The other values 0 to 4 are explicit, and Description gives the
    /// label.
    /// </summary>
    public enum StockView
    {
        [Description("Aucun")]
        Any= -1,
        [Description("Famille")]
        FunctFamily= 0,
        [Description("Profil")]
        Profil= 1,
        [Description("Affaire")]
        Project = 2,
        [Description("Contrat")]
        Contract = 3,
        [Description("Entrepot")]
        Storage = 4,
    }

}
