using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Import
{
    /// <summary>
    /// Undefined is 0. The levels after it run in containment order from project to part.
    /// </summary>
    public enum PlmEntity
    {
        [TradKeyWord("Undefined")]
        Undefined,
        [TradKeyWord("Affaire")]
        Project,
        [TradKeyWord("Plan")]
        Drawing,
        [TradKeyWord("Assemblage")]
        Assembly,
        [TradKeyWord("Piece")]
        Part
    }
}
