/*
 * Four sources for a product name. ByName is zero and the default.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Ifc {
    public enum ProductNameOption {
        [TradKeyWord("Nom")]
        ByName,
        [TradKeyWord("Tag")]
        ByTag,
        [TradKeyWord("Propriete")]
        ByProperty,
        [TradKeyWord("GUID")]
        ByGuid
    }
}
