using System.ComponentModel;

namespace ElnoRa.Stock {
    /// <summary>
    /// The Description attributes hold the display text for each kind.
    /// </summary>
    public enum StockKindFilter {
        [Description("Stock")]Stock,
        [Description("Consommable")]Consumable,
        // Other-version kinds that 141's StockKindFilterSelector offers; own values (chosen).
        ClientStock = 2,
        AqStock = 3

    }
}
