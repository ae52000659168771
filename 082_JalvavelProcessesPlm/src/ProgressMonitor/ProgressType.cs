using ValvoNia.Base.Attributes;

namespace Jalvavel.Processes.Plm.ProgressMonitor
{
    /// <summary>
    /// Members with TradKeyWord are the analysis choices shown to the user; the rest have no
    /// translation key.
    /// </summary>
    public enum ProgressType
    {
        StockQuantity,
        ProductionQuantity,
        ProductionWeight,
        ProductionQuantityWeight,
        Weight,
        Quantity,
        QuantityWeight,
        [TradKeyWord("Quantite")]
        AnalysisQuantity,
        [TradKeyWord("Poids")]
        AnalysisWeight,
        [TradKeyWord("Temps")]
        AnalysisTime
    }
}
