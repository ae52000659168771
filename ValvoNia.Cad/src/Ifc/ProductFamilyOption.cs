/*
 * Sources for a product family. NoFamily is zero, so an unset field means none.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Ifc {
    public enum ProductFamilyOption {
        [TradKeyWord("Aucun")]
        NoFamily,
        [TradKeyWord("Nom")]
        ByName,
        [TradKeyWord("Type")]
        ByType,
        [TradKeyWord("Propriete")]
        ByProperty
    }
}
