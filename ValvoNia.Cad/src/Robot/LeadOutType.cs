using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Robot {
    /// <summary>
    /// Its first three values match LeadInType, 0 to 2.
    /// </summary>
    public enum LeadOutType {
        [TradKeyWord("Point")]
        Point,
        [TradKeyWord("Droit_")]
        Straight,
        [TradKeyWord("Arc")]
        Arc,
        // No lead-out, named by 053's drafter lead-cut views as LeadOutType.NONE (another version), as LeadInType.None; own value (chosen, as LeadInType's).
        None = 5,
        // A lead-out drawn by hand on the path, named by 053's drafter lead-cut editors (another version); own value (chosen, as LeadInType's).
        Manual = 6
    }
}
