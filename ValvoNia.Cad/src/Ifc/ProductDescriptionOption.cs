/*
 * Four sources for a product description. ByName is zero and the default.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Ifc {
    public enum ProductDescriptionOption {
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
