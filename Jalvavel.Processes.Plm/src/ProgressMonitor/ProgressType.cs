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
        AnalysisTime,
        // Other-version member that ProgressMonitorHelper.GetProgressMonitorData switches on (stock types of a scheduling view); own value (chosen).
        Scheduling = 100,
        // Other-version member that 141's ProgressMonitorManager falls back to for a view with no progress type of its own; own value (chosen).
        Materiel = 101,
        // Other-version members that 141's ShippingProgressMonitorManager switches on (stock-type column bar, achieved work/quantity bars,
        // deleted quantity/time bars); own values (chosen).
        Col = 102, // chosen
        AchvWork = 103, // chosen
        AchvNbr = 104, // chosen
        AchvNbrWork = 105, // chosen
        ProgressNbr = 106, // chosen
        ProgressTime = 107, // chosen
        ProgressNbrTime = 108, // chosen
        // Other-version member that 053's alarms/messages screen gives its workstation column's alarm/message bar; own value (chosen).
        PositiveInductor = 109, // chosen
        // Other-version kinds 053's main shipping manager gives its progress columns; own values (chosen).
        ProgressMonitor = 110,
        Progress = 111,
        // Other-version kinds 053's project analysis screen gives its progress views (a percent with a bar, a real-time
        // value); own values (chosen).
        PercentWithBar = 112, // chosen
        RealTime = 113, // chosen
        // Other-version kind the affair screen gives its progress columns (each monitor's own progress); own value (chosen).
        MonitorSpecific = 114, // chosen
        // Other-version kinds 053's bar nesting screen gives its job, stock and section-nesting progress tables; own values (chosen).
        Stock = 115, // chosen
        Supply = 116, // chosen
        SectionNesting = 117, // chosen
    }
}
