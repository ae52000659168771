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
        Arc
    }
}
