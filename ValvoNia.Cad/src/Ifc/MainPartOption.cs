/*
 * Four ways to pick a part as the main part, each tagged with a French TradKeyWord string.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Ifc {
    public enum MainPartOption {
        [TradKeyWord("Type de piece")]
        ByType,
        [TradKeyWord("Nom de la piece")]
        ByName,
        [TradKeyWord("Propriete")]
        ByProperty,
        [TradKeyWord("Assemblage")]
        ByAssemblyName,
    }
}
