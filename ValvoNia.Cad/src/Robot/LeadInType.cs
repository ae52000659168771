using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Robot {
    /// <summary>
    /// The two pre-hole variants extend Straight and Arc. LeadOutType has no such variants.
    /// </summary>
    public enum LeadInType {
        [TradKeyWord("Point")]
        Point,
        /// <summary>
        /// The keyword has a trailing underscore, which keeps it distinct from other "Droit"
        /// keywords. It is shared with LeadOutType.Straight.
        /// </summary>
        [TradKeyWord("Droit_")]
        Straight,
        [TradKeyWord("Arc")]
        Arc,
        [TradKeyWord("Droite avec pre trou")]
        StraightWithPreHole,
        [TradKeyWord("Arc avec pre trou")]
        ArcWithPreHole,
        // No lead-in, named by NormeLin.Plm's Part folders (another version, defaults of their rows); own values (chosen).
        None,
        // A lead-in drawn by hand on the path, named by 053's drafter lead-cut editors (another version); own value (chosen).
        Manual
    }
}
