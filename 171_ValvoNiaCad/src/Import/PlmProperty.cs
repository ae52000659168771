using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Import
{
    /// <summary>
    /// The keyword for Painting is "Peinture", not the "Finition" used in BomField. MasterPart is a
    /// property here, not an entity.
    /// </summary>
    public enum PlmProperty
    {
        [TradKeyWord("Indefini")]
        Undefined,
        [TradKeyWord("Nom")]
        Name,
        [TradKeyWord("Description")]
        Description,
        [TradKeyWord("Commentaire 1")]
        Comment1,
        [TradKeyWord("Commentaire 2")]
        Comment2,
        [TradKeyWord("Commentaire 3")]
        Comment3,
        [TradKeyWord("Commentaire 4")]
        Comment4,
        [TradKeyWord("Nuance")]
        Material,
        [TradKeyWord("Peinture")]
        Painting,
        [TradKeyWord("Traitement")]
        Treatment,
        [TradKeyWord("Piece maitre")]
        MasterPart
    }
}
