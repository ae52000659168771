/*
 * Four sources for a part description. ByName is zero and therefore the default.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Ifc {
    public enum PartDescriptionOption {
        [TradKeyWord("Nom")]
        ByName,
        [TradKeyWord("Tag")]
        ByTag,
        [TradKeyWord("Propriete")]
        ByProperty,
        [TradKeyWord("Description")]
        ByDescription
    }
}
