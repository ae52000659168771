/*
 * Four sources for a part name. ByName is zero and the default.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Ifc {
    public enum PartNameOption {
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
